/*
 * Recolours a UI graphic's vertices with a two-colour gradient, vertical by default or left to
 * right when Horizontal is set. ModifyVertices finds the extent of the vertices along the chosen
 * axis, then lerps each vertex colour from bottomColor to topColor by its place in that range.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseVertexEffect
{
    public bool Horizontal;
    [SerializeField]
    private Color32 topColor = Color.white;
    [SerializeField]
    private Color32 bottomColor = Color.black;

    public void SetColors(Color top, Color bottom)
    {
        topColor = top;
        bottomColor = bottom;
    }

    public override void ModifyVertices(List<UIVertex> vertexList)
    {
        // Vertex 0 is read next, so an empty list has to stop here, as does an inactive component.
        if (!IsActive() || vertexList.Count == 0)
            return;

        if (Horizontal == true)
        {
            var count = vertexList.Count;
            var left = vertexList[0].position.x;
            var right = vertexList[0].position.x;

            // A single pass finds the smallest and largest x. The else-if is enough because left
            // never exceeds right.
            for (int i = 1; i < count; ++i)
            {
                float x = vertexList[i].position.x;
                if (x > right)
                    right = x;
                else if (x < left)
                    left = x;
            }

            float width = right - left;
            for (int i = 0; i < count; ++i)
            {
                UIVertex uiVertex = vertexList[i];
                // For example, with left 0 and right 100, a vertex at x 25 gets a colour a quarter
                // of the way from bottomColor to topColor, and the left edge gets bottomColor.
                uiVertex.color = Color32.Lerp(bottomColor, topColor, (uiVertex.position.x - left) / width);
                vertexList[i] = uiVertex;
            }
        }
        else
        {
            var count = vertexList.Count;
            var bottomY = vertexList[0].position.y;
            var topY = vertexList[0].position.y;

            for (int i = 1; i < count; ++i)
            {
                float y = vertexList[i].position.y;
                if (y > topY)
                    topY = y;
                else if (y < bottomY)
                    bottomY = y;
            }

            // Same steps on y: the lowest vertex gets bottomColor and the highest gets topColor.
            float height = topY - bottomY;
            for (int i = 0; i < count; ++i)
            {
                UIVertex uiVertex = vertexList[i];
                uiVertex.color = Color32.Lerp(bottomColor, topColor, (uiVertex.position.y - bottomY) / height);
                vertexList[i] = uiVertex;
            }
        }
    }
}

/*
 * Puts this object's particle renderer on a named sorting layer and order at Start.
 */
using UnityEngine;

public enum SortingType
{
    particle,
    renderer
}

public class RendererSortingLayer : MonoBehaviour 
{
    public SortingType Type;
    public string ParticleLayerName = "foreground";
    public int ParticleSortingOrder = 2;
    // Use this for initialization
    void Start () 
    {
        switch (Type)
        {
            case SortingType.particle:
            particleSystem.renderer.sortingLayerName = ParticleLayerName;
            particleSystem.renderer.sortingOrder = ParticleSortingOrder;
            break;

            // The renderer type leaves sorting untouched; only the particle type applies the
            // layer, by default "foreground" with order 2.
            case SortingType.renderer:
            break;
        }
    }
}

// Stand-in for Unity's uGUI (UnityEngine.UI, 4.6): the components hold their values; nothing is drawn.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems {
	public class UIBehaviour : MonoBehaviour {
		public virtual bool IsActive() { return isActiveAndEnabled; }
	}
}

namespace UnityEngine.UI {

[RequireComponent(typeof(RectTransform))]
public class Graphic : UIBehaviour {
	public Color color = Color.white;
	public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }
}

public class MaskableGraphic : Graphic { }

public class Text : MaskableGraphic {
	public string text = "";
	public Font font;
	public int fontSize = 14;
}

public class Image : MaskableGraphic {
	public Sprite sprite;
	Sprite _override;
	public Sprite overrideSprite { get { return _override != null ? _override : sprite; } set { _override = value; } }
}

[RequireComponent(typeof(RectTransform))]
public class Selectable : UIBehaviour {
}

public class Button : Selectable { }

public class Slider : Selectable {
	public float minValue, maxValue = 1f;
	float _value;
	public float value { get { return _value; } set { _value = Mathf.Clamp(value, minValue, maxValue); } }
}

public class Toggle : Selectable {
	public bool isOn = true;
}

[RequireComponent(typeof(RectTransform))]
public class ScrollRect : UIBehaviour {
	public RectTransform content;
}

public abstract class BaseVertexEffect : UIBehaviour {
	public abstract void ModifyVertices(List<UIVertex> verts);
}

public class Shadow : BaseVertexEffect {
	public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
	/// <summary>
	/// The vertex list is left unchanged here; Unity's Shadow adds offset copies of the vertices in
	/// effectColor.
	/// </summary>
	public override void ModifyVertices(List<UIVertex> verts) { }
}

public class Outline : Shadow { }
}

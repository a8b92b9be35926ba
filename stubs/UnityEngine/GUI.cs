// Stand-in for Unity's immediate-mode GUI: OnGUI's labels and buttons are recorded for the host
// (EngineHost.GuiLabels/GuiButtons); Button returns true for a click the host queued for its caption.
namespace UnityEngine {

public static class GUI {
	public static bool Button(Rect position, string text) {
		EngineHost.GuiButtons.Add(text);
		return EngineHost.clicks.Remove(text);
	}
	public static void Label(Rect position, string text) { EngineHost.GuiLabels.Add(text); }
	public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
}

public class GUIStyle {
	public GUIStyleState normal = new GUIStyleState();
	public int fontSize;
	public FontStyle fontStyle;
	public TextAnchor alignment;
	public bool wordWrap;
}

public class GUIStyleState {
	public Color textColor;
}
}

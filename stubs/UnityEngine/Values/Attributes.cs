// Stand-in for the Unity engine's script attributes.
using System;

namespace UnityEngine {
[AttributeUsage(AttributeTargets.Field)]
public sealed class SerializeField : Attribute { }

[AttributeUsage(AttributeTargets.Field)]
public sealed class HideInInspector : Attribute { }

[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public class HeaderAttribute : Attribute {
	/// <summary>
	/// The header text is dropped here; Unity keeps it in a public header field.
	/// </summary>
	public HeaderAttribute(string header) { }
}

[AttributeUsage(AttributeTargets.Field)]
public class TooltipAttribute : Attribute {
	public TooltipAttribute(string tooltip) { }
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class RequireComponent : Attribute {
	public Type m_Type0;
	public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
}

[AttributeUsage(AttributeTargets.Class)]
public sealed class AddComponentMenu : Attribute {
	public AddComponentMenu(string menuName) { }
}
}

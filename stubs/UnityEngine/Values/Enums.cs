// Stand-in for the Unity engine's plain enums.
using System;

namespace UnityEngine {
public enum KeyCode { None = 0, Space = 32 }

public enum RuntimePlatform {
	OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4,
	WindowsWebPlayer = 5, WindowsEditor = 7, IPhonePlayer = 8, PS3 = 9, XBOX360 = 10, Android = 11,
	NaCl = 12, LinuxPlayer = 13, FlashPlayer = 15, MetroPlayerX86 = 18, MetroPlayerX64 = 19,
	MetroPlayerARM = 20, WP8Player = 21, BB10Player = 22, TizenPlayer = 23, PSP2 = 24, PS4 = 25,
	PSM = 26, XboxOne = 27, SamsungTVPlayer = 28
}

public enum SystemLanguage {
	Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
	Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian,
	Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
	Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown,
	Hungarian = Hugarian
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public enum TextAnchor {
	UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight
}

public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7 }

[Flags]
public enum RigidbodyConstraints {
	None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
	FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
	FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
}

public enum PhysicMaterialCombine { Average = 0, Multiply = 1, Minimum = 2, Maximum = 3 }
}

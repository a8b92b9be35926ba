// Stand-in for the Unity engine's Random number source.
namespace UnityEngine {
public static class Random {
	static readonly System.Random rng = new System.Random();

	public static float value { get { return (float)rng.NextDouble(); } }

	// Both ends included.
	public static float Range(float min, float max) { return min + (max - min) * value; }

	// max excluded; min back when the range is empty.
	public static int Range(int min, int max) { return max > min ? rng.Next(min, max) : min; }
}
}

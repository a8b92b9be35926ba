// Stand-in for the Immersion TouchSense haptics SDK: no device here, so it records the built-in
// effect that is playing (-1 when none).
using UnityEngine;

public class TouchSense : MonoBehaviour {
	static TouchSense _instance;

	public static TouchSense instance {
		get {
			if (_instance == null) _instance = new GameObject("TouchSense").AddComponent<TouchSense>();
			return _instance;
		}
	}

	public int PlayingEffect = -1;

	public void playBuiltinEffect(int effect) { PlayingEffect = effect; }
	public void stopPlayingBuiltinEffect() { PlayingEffect = -1; }
}

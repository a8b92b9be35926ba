// Stand-in for the Immersion TouchSense haptics SDK: no device here, so it records the built-in
// effect that is playing (-1 when none).
public class TouchSense : SA_Singleton<TouchSense> {
	public int PlayingEffect = -1;

	public void playBuiltinEffect(int effect) { PlayingEffect = effect; }
	public void stopPlayingBuiltinEffect() { PlayingEffect = -1; }
}

using UnityEngine;
using Xunit;

public class GameServicesTests : EngineTest {
	[Fact]
	public void RaceIsRecordedPausedThenReplayedAndShared() {
		EveryplayController rec = Make<EveryplayController>("Everyplay");
		EngineHost.RunFrames(1);
		Everyplay recorder = Everyplay.Recorder;

		rec.StartRecording();
		Assert.True(rec.IsRecording);
		rec.PauseRecording();
		Assert.True(recorder.Paused);
		rec.ResumeRecording();
		Assert.False(recorder.Paused);
		rec.PlayLastRecording();
		rec.StopRecording();
		Assert.True(rec.IsRecordingFinished && !recorder.Recording);

		rec.PlayLastRecording();
		rec.ShareNewVideo();
		Assert.Equal(1, recorder.Plays);
		Assert.Equal(1, recorder.SharingModals);
	}

	[Fact]
	public void ANewRecordingRefusesReplayAndShareUntilItStops() {
		EveryplayController rec = Make<EveryplayController>("Everyplay");
		EngineHost.RunFrames(1);
		rec.StartRecording();
		rec.StopRecording();
		rec.StartRecording();

		rec.PlayLastRecording();
		rec.ShareNewVideo();
		Assert.Equal(0, Everyplay.Recorder.Plays + Everyplay.Recorder.SharingModals);
	}
}

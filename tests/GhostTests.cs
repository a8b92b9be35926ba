/*
 * Checks that finishing a race saves a ghost recording, that loading the track again replays it on
 * a physics-free copy of the saved bike, and that one recorded bundle survives a Base64 round
 * trip. RecordRun drives a race to the finish and returns the saved text split into lines: the
 * bike name first, then one encoded bundle per line, and the time in ticks second to last.
 */
using System;
using UnityEngine;
using Xunit;

public class GhostTests : EngineTest {
	/// <summary>
	/// Lets 1.5 seconds pass after the finish, then reads the Track1 ghost slot whatever scene was
	/// loaded.
	/// </summary>
	static string[] RecordRun(string scene = "Track1") {
		TrackScene track = TrackScene.Load(scene);
		GameUIController.instance.GoPress();
		EngineHost.RunSeconds(2);
		TrackScene.Enter(track.Finish);
		EngineHost.RunSeconds(1.5f);
		return PlayerData.instance.GetGhostData(Track.Track1).Split('\n');
	}

	[Fact]
	public void ARecordRunIsSavedAndReplayedByAGhostOfTheSavedBike() {
		string[] lines = RecordRun();
		Assert.Equal("doomboom", lines[0]);
		Assert.Equal(RaceTimer.instance.GetTimeInTicks().ToString(), lines[lines.Length - 2]);
		// The first bundle sits at the origin; the last one, three lines from the end, is past x =
		// 5.
		GhostDataBundle first = new GhostDataBundle(lines[1]), last = new GhostDataBundle(lines[lines.Length - 3]);
		Assert.Equal(Vector3.zero, first.Position);
		Assert.True(last.Position.x > 5);

		TrackScene.Load();
		GhostPlayer ghost = UnityEngine.Object.FindObjectOfType<GhostPlayer>();
		Assert.StartsWith("doomboom", ghost.name);
		// Without colliders, joints or rigid bodies the ghost cannot collide with or push the live
		// bike.
		Assert.Empty(ghost.GetComponentsInChildren<Collider>());
		Assert.Empty(ghost.GetComponentsInChildren<Joint>());
		Assert.Empty(ghost.GetComponentsInChildren<Rigidbody>());
		Assert.Equal("GhostMaterial", ghost.GetComponentInChildren<MeshRenderer>().material.name);
		Assert.Equal(first.Position, ghost.bike.transform.position);

		EngineHost.RunSeconds(1);
		float x = ghost.bike.transform.position.x;
		Assert.InRange(x, 1, last.Position.x);
		EngineHost.RunSeconds(3);
		// Worked example: a ghost at x = 4 after one second and a run ending at x = 20 allows a
		// gap of at most 1.6 units here.
		Assert.True(Vector3.Distance(last.Position, ghost.bike.transform.position) < 0.1f * (last.Position.x - x));
		Vector3 end = ghost.bike.transform.position;
		EngineHost.RunSeconds(1);
		Assert.Equal(end, ghost.bike.transform.position);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ABundleRoundTripsThroughItsBase64Form() {
		Player player = ResourcesManager.LoadPlayersPrefab("fastmax");
		player.bike.transform.position = new Vector3(12.5f, -3.25f, 0.1f);
		player.bike.transform.rotation = Quaternion.Euler(0, 0, 33);
		player.bike.parts.wheels[1].suspension.transform.localPosition = new Vector3(-0.7f, -0.45f, 0);
		player.bike.parts.wheels[0].angularSpeed = 17.5f;
		RaceTimer timer = Make<RaceTimer>("Timer");
		timer.AddTime(12.34f);

		GhostDataBundle bundle = new GhostDataBundle(player, timer);
		GhostDataBundle copy = new GhostDataBundle(bundle.ToBase64String());
		Assert.Equal(bundle.Position, copy.Position);
		Assert.Equal(bundle.Rotation, copy.Rotation);
		Assert.Equal(bundle.WheelsPositions, copy.WheelsPositions);
		Assert.Equal(new[] { 17.5f, 0 }, copy.WheelsAngularSpeeds);
		Assert.Equal(timer.GetTimeInTicks(), copy.TimeInTicks);
		Assert.Equal(bundle.ToBase64String(), copy.ToBase64String());
	}

	[Fact]
	public void ATutorialSceneNeitherLoadsNorSavesAGhost() {
		RecordRun("Tutorial1");
		Assert.Null(UnityEngine.Object.FindObjectOfType<GhostPlayer>());
		foreach (Track track in Enum.GetValues(typeof(Track)))
			Assert.False(PlayerData.instance.HasGhostData(track));
		Assert.Empty(EngineHost.Errors);
	}
}

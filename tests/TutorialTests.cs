/*
 * Runs the tutorials in built tracks. The first-race test registers Tutorial1 with a
 * TutorController, a camera and four triggers, then steps through the lessons with simulated time
 * and trigger entries. The hint tests attach a TutorialController with two hidden hint objects to
 * Track1 and advance it with mouse clicks. Throughout, a Time.timeScale of 0 marks a lesson that
 * is waiting for the player.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : EngineTest {
	static void Enter(BasePointTriger point) { TrackScene.Enter(point.gameObject); }

	[Fact]
	public void FirstRaceTeachesThrottleThenTiltAndEndsInTheGarage() {
		TrackScene scene = new TrackScene();
		BasePointTriger move1 = null, move2 = null, tilt = null, finish = null;
		EngineHost.RegisterScene("Tutorial1", () => {
			scene.Build();
			GamePlayCamera camera = Make<GamePlayCamera>("Camera");
			camera.target = new GameObject("Target").transform;
			GameObject start = new GameObject("StartPoint");
			start.AddComponent<MeshRenderer>();
			start.transform.position = new Vector3(-10, 5, 0);
			// Two throttle checkpoints at x 10 and 20, then the tilt checkpoint at 30 and the
			// finish at 40.
			move1 = TrackScene.Trigger<CheckPointTriger>(10); move2 = TrackScene.Trigger<CheckPointTriger>(20);
			tilt = TrackScene.Trigger<CheckPointTriger>(30); finish = TrackScene.Trigger<FinishPointTriger>(40);
			Built<TutorController>("Tutor", tutor => {
				tutor.mainCamera = camera.gameObject.AddComponent<Camera>();
				tutor.startPoint = start;
				tutor.checkPoints = new[] { move1, move2 };
				tutor.tiltCheckPoints = new[] { tilt, finish };
			});
		});
		Application.LoadLevel("Tutorial1");
		GameUIController ui = GameUIController.instance;
		EngineHost.RunSeconds(1);
		Assert.False(ui.Go.activeSelf);
		// Go stays hidden for the first second; after seven seconds in all, the first lesson is up
		// and time is paused.
		EngineHost.RunSeconds(6);
		TutorUIBundle lesson = Object.FindObjectOfType<TutorUIBundle>();
		Assert.Equal(TutorialType.TutorialFirst, lesson.type);
		Assert.Equal(0f, Time.timeScale);
		lesson.TutorInfoFinish();
		EngineHost.RunSeconds(1);
		// Only Go shows during the throttle lesson.
		Assert.True(ui.Go.activeInHierarchy && !ui.BreakButton.activeInHierarchy && !ui.LeftTilt.activeInHierarchy && !ui.RightTilt.activeInHierarchy);

		ui.GoPress();
		Assert.Equal(1f, Time.timeScale);
		// Releasing Go during the lesson pauses time again and shows the hint panel.
		ui.GoRelease();
		TutorUIController tutorUI = Object.FindObjectOfType<TutorUIController>();
		Assert.True(Time.timeScale == 0 && tutorUI.hintPanel.activeSelf);

		ui.GoPress();
		Enter(move1);
		// Passing both throttle checkpoints moves on to the tilt lesson and shows Well done!; two
		// seconds later the bike sits at the tilt checkpoint at x 30 with the tilt buttons shown.
		Enter(move2);
		Assert.Equal(TutorialType.TutorialTilt, PlayerData.Instance.TutorType);
		TrickNotificationsUI notice = SingletonePrefab<TricksNotificationController>.Instance.TrickNotification;
		Assert.True(notice.NotificationText.text == "Well done!" && notice.animation.isPlaying);
		EngineHost.RunSeconds(2);
		Assert.Equal(new Vector3(30, 0, 0), TrackScene.Bike.transform.position);
		Assert.True(ui.Go.activeInHierarchy && ui.LeftTilt.activeInHierarchy && ui.RightTilt.activeInHierarchy);

		Enter(finish);
		EngineHost.RunSeconds(1);
		Assert.True(PlayerData.Instance.TutorialEnded);
		Assert.Equal(3, InventoryController.instance.GetItemQuantity(ST_Item.Helmet));
		// Crossing the finish ends the tutorial, grants three helmets and moves to the garage.
		Assert.Equal("GarageScene", Application.loadedLevelName);
		Assert.Empty(EngineHost.Errors);
	}

	static TutorialController HintTutorial() {
		TrackScene.Load();
		TutorialController hints = Built<TutorialController>("Hints", h => {
			h.first = new GameObject("First");
			h.second = new GameObject("Second");
			h.first.SetActive(false);
			h.second.SetActive(false);
		});
		EngineHost.RunFrames(1);
		return hints;
	}

	/// <summary>
	/// A hint waits for a mouse press followed by one frame.
	/// </summary>
	static void Click() { EngineHost.PressMouse(0); EngineHost.RunFrames(1); }

	[Fact]
	public void HintTutorialPausesOnEachHintUntilAClickAndThenEnds() {
		TutorialController hints = HintTutorial();
		GameUIController ui = GameUIController.instance;
		Assert.False(ui.Go.activeSelf || ui.LeftTilt.activeSelf);
		TutorialTrigger trigger = TrackScene.Trigger<TutorialTrigger>(10);
		trigger.T_C = hints;
		Enter(trigger);
		// Entering the trigger pauses time and shows the first hint, with the race controls still
		// hidden.
		Assert.True(Time.timeScale == 0 && hints.first.activeSelf);
		Click();
		Assert.True(Time.timeScale == 1 && !hints.first.activeSelf && ui.Go.activeSelf && ui.BreakButton.activeSelf);

		// The second hint is started by calling ShowTutorialByState directly.
		hints.ShowTutorialByState();
		Assert.True(Time.timeScale == 0 && hints.second.activeSelf);
		Click();
		Assert.True(Time.timeScale == 1 && ui.LeftTilt.activeSelf && PlayerData.Instance.TutorialEnded);
		// The last click ends the tutorial and destroys the controller, which then compares equal
		// to null.
		Assert.True(hints == null);
	}

	[Fact]
	public void HintTutorialRemovesItselfOnceTheTutorialHasEnded() {
		PlayerData.Instance.TutorialEnded = true;
		// A controller built on a profile whose tutorial has ended destroys itself on start.
		Assert.True(HintTutorial() == null);
	}
}

using UnityEngine;
using Xunit;

public class TutorialTests : EngineTest
{
	static BasePointTriger Point<T>(float x) where T : BasePointTriger
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.transform.position = new Vector3(x, 0, 0);
		go.AddComponent<BoxCollider>();
		return go.AddComponent<T>();
	}

	static T Inactive<T>(string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go.AddComponent<T>();
	}

	static void Enter(BasePointTriger point) { EngineHost.Send(point.gameObject, "OnTriggerEnter", TrackScene.Bike.bike.collider); }

	[Fact]
	public void FirstRaceTeachesThrottleThenTiltAndEndsInTheGarage()
	{
		TrackScene scene = new TrackScene();
		BasePointTriger move1 = null, move2 = null, tilt = null, finish = null;
		EngineHost.RegisterScene("Tutorial1", () => {
			scene.Build();
			Object.Instantiate(Resources.Load("Prefabs/TricksNotificationController"));
			GamePlayCamera camera = Make<GamePlayCamera>("Camera");
			camera.target = new GameObject("Target").transform;
			GameObject start = new GameObject("StartPoint");
			start.AddComponent<MeshRenderer>();
			start.transform.position = new Vector3(-10, 5, 0);
			move1 = Point<CheckPointTriger>(10); move2 = Point<CheckPointTriger>(20);
			tilt = Point<CheckPointTriger>(30); finish = Point<FinishPointTriger>(40);
			TutorController tutor = Inactive<TutorController>("Tutor");
			tutor.mainCamera = camera.gameObject.AddComponent<Camera>();
			tutor.startPoint = start;
			tutor.checkPoints = new[] { move1, move2 };
			tutor.tiltCheckPoints = new[] { tilt, finish };
			tutor.gameObject.SetActive(true);
		});
		Application.LoadLevel("Tutorial1");
		GameUIController ui = GameUIController.instance;
		EngineHost.RunSeconds(1);
		Assert.False(ui.Go.activeSelf);
		EngineHost.RunSeconds(6);
		TutorUIBundle lesson = Object.FindObjectOfType<TutorUIBundle>();
		Assert.Equal(TutorialType.TutorialFirst, lesson.type);
		Assert.Equal(0f, Time.timeScale);
		lesson.TutorInfoFinish();
		EngineHost.RunSeconds(1);
		Assert.True(ui.Go.activeSelf && !ui.BreakButton.activeSelf && !ui.LeftTilt.activeSelf && !ui.RightTilt.activeSelf);

		ui.GoPress();
		Assert.Equal(1f, Time.timeScale);
		ui.GoRelease();
		TutorUIController tutorUI = Object.FindObjectOfType<TutorUIController>();
		Assert.True(Time.timeScale == 0 && tutorUI.hintPanel.activeSelf);

		ui.GoPress();
		Enter(move1);
		Enter(move2);
		Assert.Equal(TutorialType.TutorialTilt, PlayerData.Instance.TutorType);
		Assert.Equal("Well done!", SingletonePrefab<TricksNotificationController>.Instance.TrickNotification.NotificationText.text);
		EngineHost.RunSeconds(2);
		Assert.Equal(new Vector3(30, 0, 0), TrackScene.Bike.transform.position);
		Assert.True(ui.LeftTilt.activeSelf && ui.RightTilt.activeSelf);

		Enter(finish);
		EngineHost.RunSeconds(1);
		Assert.True(PlayerData.Instance.TutorialEnded);
		Assert.Equal(3, InventoryController.instance.GetItemQuantity(ST_Item.Helmet));
		Assert.Equal("GarageScene", Application.loadedLevelName);
		Assert.Empty(EngineHost.Errors);
	}

	static TutorialController HintTutorial()
	{
		TrackScene.Load();
		TutorialController hints = Inactive<TutorialController>("Hints");
		hints.first = new GameObject("First");
		hints.second = new GameObject("Second");
		hints.first.SetActive(false);
		hints.second.SetActive(false);
		hints.gameObject.SetActive(true);
		EngineHost.RunFrames(1);
		return hints;
	}

	static void Click() { EngineHost.PressMouse(0); EngineHost.RunFrames(1); }

	[Fact]
	public void HintTutorialPausesOnEachHintUntilAClickAndThenEnds()
	{
		TutorialController hints = HintTutorial();
		GameUIController ui = GameUIController.instance;
		Assert.False(ui.Go.activeSelf || ui.LeftTilt.activeSelf);
		TutorialTrigger trigger = Point<TutorialTrigger>(10) as TutorialTrigger;
		trigger.T_C = hints;
		Enter(trigger);
		Assert.True(Time.timeScale == 0 && hints.first.activeSelf);
		Click();
		Assert.True(Time.timeScale == 1 && !hints.first.activeSelf && ui.Go.activeSelf && ui.BreakButton.activeSelf);

		hints.ShowTutorialByState();
		Assert.True(Time.timeScale == 0 && hints.second.activeSelf);
		Click();
		Assert.True(Time.timeScale == 1 && ui.LeftTilt.activeSelf && PlayerData.Instance.TutorialEnded);
		Assert.True(hints == null);
	}

	[Fact]
	public void HintTutorialRemovesItselfOnceTheTutorialHasEnded()
	{
		PlayerData.Instance.TutorialEnded = true;
		Assert.True(HintTutorial() == null);
	}
}

/*
 * Runs a two-stage tutorial. On load it flies the camera from a start marker to the bike, then
 * plays the intro UI for the current tutorial type. In the first stage, time freezes while gas is
 * released and resumes while gas is held. Checkpoints advance a shared counter, and after two of
 * them the tutorial switches to the tilt stage, respawns the bike and replays the intro. Reaching
 * a finish trigger marks the tutorial ended and loads the garage.
 */
using UnityEngine;

public class TutorController : MonoBehaviour{

	public static System.Action TutorPointTriggered = delegate {};

	/// <summary>
	/// Number of checkpoint triggers in the first stage before the tutorial moves on to the tilt
	/// stage.
	/// </summary>
	const int TUTOR_MOVE_CHECKPOINTS = 2;
	const int TUTOR_CLIMB_STEPS = 1;
	const int TUTOR_FLIP_STEPS = 2;
	const int TUTOR_WHEELIE_STEPS = 2;
	public Camera mainCamera;
	private GamePlayCamera gpCamera;
	public GameObject startPoint;
	public BasePointTriger[] checkPoints;
	public BasePointTriger[] tiltCheckPoints;
	private GameObject tutorGO;
	private TutorOverlayController tutorOverlay;
	private TutorUIController tutorUI;

	private bool transitionStarted = false;
	/// <summary>
	/// SmoothDamp velocity, carried between frames by ref; its x part dropping near zero marks the
	/// fly-in as finished.
	/// </summary>
	private Vector3 v = new Vector3(0.5f,0,0);
	/// <summary>
	/// Cleared once the fly-in ends, after which LateUpdate returns at once and GamePlayCamera
	/// drives the camera.
	/// </summary>
	private bool cameraMov = true;
	/// <summary>
	/// Counts triggers in the current stage; it is reset to zero when the tilt stage begins.
	/// </summary>
	private int tutorProgress;

	private float SoundVolume  = 0.5f;



	void Awake()
	{
		gpCamera = mainCamera.GetComponent<GamePlayCamera>();
		// Kept off during the fly-in so it does not move the camera at the same time as LateUpdate
		// does.
		gpCamera.enabled = false;
		startPoint.GetComponent<MeshRenderer>().enabled = false;

		// setup tutor prefabs 
		GameObject tutorOverlayGO = GameObject.Instantiate(Resources.Load("Prefabs/TutorOverlay")) as GameObject;
		tutorGO = tutorOverlayGO;
		// The overlay stays hidden until AnimEnd shows it after the intro animation.
		tutorGO.SetActive(false);
		tutorOverlay = tutorOverlayGO.GetComponent<TutorOverlayController>();
		
		GameObject tutorUIGO = GameObject.Instantiate(Resources.Load("Prefabs/TutorUI")) as GameObject;
		tutorUI = tutorUIGO.GetComponent<TutorUIController>();
		
	}

	void Start()
	{	   
		Singletone<GamePlayController>.instance.IsTutorialMode = true;
		UpdateGameUIForTutor();
		// Both prefabs are parented under the game UI and placed at its origin; the overlay is
		// scaled by 45, while the UI rect gets zero anchored position and size delta.
		tutorGO.transform.parent = Singletone<GameUIController>.instance.gameObject.transform;
		tutorGO.transform.localPosition = Vector3.zero;
		tutorGO.transform.localScale = new Vector3(45, 45, 45);
		tutorUI.gameObject.transform.SetParent(Singletone<GameUIController>.instance.gameObject.transform);
		
		RectTransform rectTransform = tutorUI.GetComponent<RectTransform>();
		rectTransform.anchoredPosition = Vector2.zero;
		rectTransform.sizeDelta = Vector2.zero;
		rectTransform.localScale = Vector3.one;
		tutorUI.gameObject.transform.localPosition = Vector3.zero;
		
		// Both arrays feed the same handler, so progress counts triggers from either set.
		foreach (var checkPoint in checkPoints) {
			checkPoint.OnPointTriggered += PointTriggered;
		}

		foreach (var checkPoint in tiltCheckPoints) {
			checkPoint.OnPointTriggered += PointTriggered;
		}
	}

	void LateUpdate()
	{
		if (!cameraMov) {
			return;
		}

		// On the first frame only, the camera jumps to the start marker before it eases toward the
		// bike.
		if (!transitionStarted) {
			transitionStarted = true;
			mainCamera.transform.position = startPoint.transform.position;
		}
		
		// Eases toward the bike plus the gameplay camera's offset with a smooth time of one
		// second, while facing the gameplay camera's target.
		mainCamera.transform.position = Vector3.SmoothDamp(
			                                mainCamera.transform.position,
                                            Singletone<GamePlayController>.instance.CurrentPlayer.bike.transform.position + gpCamera.positionOffset,
			                                    ref v, 1f);
		mainCamera.transform.LookAt(gpCamera.target.position);
		
		// Only x velocity is tested; once its magnitude is below 0.1, the gameplay camera takes
		// over and the intro starts, and this happens once because cameraMov is cleared.
		if (Mathf.Abs(v.x) < 0.1f)
		{
			gpCamera.enabled = true;
			cameraMov = false;
			LoadTutorUI();
		}
	}

	void UpdateGameUIForTutor()
	{
		// Called at start and again for the second stage: the first stage hides the gas, brake and
		// steering controls, and the tilt stage shows gas and steering.
		if (Singletone<PlayerData>.instance.TutorType == TutorialType.TutorialFirst)
		{
			
			Singletone<GameUIController>.instance.HideGoBreak();
			Singletone<GameUIController>.instance.Helmet.SetActive(false);
			Singletone<GameUIController>.instance.HideLeftRight();
			Singletone<GameUIController>.instance.HideUI();
		
			
			Singletone<GameUIController>.instance.BreakButton.SetActive(false);
		}
		else if (Singletone<PlayerData>.instance.TutorType == TutorialType.TutorialTilt)
		{
			Singletone<GameUIController>.instance.Helmet.SetActive(false);
			Singletone<GameUIController>.instance.HideUI();
			
			Singletone<GameUIController>.instance.ShowGoBreak();
			Singletone<GameUIController>.instance.ShowLeftRight();
		}
	}

	void LoadTutorUI()
	{
		tutorUI.OnTutorAnimEnd += AnimEnd;
		tutorUI.StartTutor(Singletone<PlayerData>.instance.TutorType);
	

	}

	void AnimEnd()
	{   
		if (Singletone<PlayerData>.instance.TutorType == TutorialType.TutorialFirst) {
			Singletone<GameUIController>.instance.ShowGoBreak();
			Singletone<GameUIController>.instance.BreakButton.SetActive(false);
		} else if (Singletone<PlayerData>.instance.TutorType == TutorialType.TutorialTilt) {
			Singletone<GameUIController>.instance.ShowGoBreak();
			Singletone<GameUIController>.instance.RightTilt.SetActive(true);
            Singletone<GameUIController>.instance.LeftTilt.SetActive(true);
		}

		// AnimEnd unsubscribes itself, so each intro ends into it once; PointTriggered subscribes
		// again before the tilt intro.
		tutorUI.OnTutorAnimEnd -= AnimEnd;
		tutorGO.SetActive(true);
		tutorOverlay.ZoomTo(Singletone<GameUIController>.instance.Go.transform.position);

		if (Singletone<PlayerData>.instance.TutorType == TutorialType.TutorialFirst)
		{
			tutorUI.tasksPanel.SetActive(true);
			// These handlers stay subscribed after the switch, which is why Gas and ReleaseGas
			// check the tutorial type.
			Singletone<GameUIController>.instance.OnGoPress += Gas;
			Singletone<GameUIController>.instance.OnGoRelease += ReleaseGas;
		}
		else
		{
			tutorOverlay.gameObject.SetActive(false);
			tutorUI.hintPanel.SetActive(false);
		}
	}

	void PointTriggered(BasePointTriger point)
	{
		tutorProgress++;
		tutorUI.SetProgress(tutorProgress);
		
		// With TUTOR_MOVE_CHECKPOINTS at 2, the second first-stage trigger resets progress to 0
		// and switches to the tilt stage.
		if (Singletone<PlayerData>.instance.TutorType == TutorialType.TutorialFirst && tutorProgress == TUTOR_MOVE_CHECKPOINTS) {
			tutorProgress = 0;
			tutorUI.OnTutorAnimEnd += AnimEnd;
			Singletone<PlayerData>.instance.TutorType = TutorialType.TutorialTilt;
			
			Singletone<GamePlayController>.instance.ReelaseGas();

			// The second-stage UI starts after 1.0 s and the respawn follows at 1.8 s; Invoke
			// delays run on scaled time.
			Invoke("RespawnBikeForTiltTutor", 1.8f);
			Invoke("StartSeconTutorStage", 1.0f);
			SingletonePrefab<TricksNotificationController>.Instance.ShowNotification("well_done", TricksNotificationColor.Green, string.Empty);

		}
		
		// This check runs after the stage switch, so a finish trigger ends the tutorial in either
		// stage.
		if (point is FinishPointTriger) {
			Singletone<PlayerData>.instance.TutorialEnded = true;
            Singletone<PlayerData>.instance.UserReturnedFromMap = true;
            SA_Singleton<LevelLoader>.instance.LoadLevel(MenuScene.Garage);
		}
	}

	void StartSeconTutorStage()
	{
		// Restores normal speed in case releasing gas had frozen time.
		Time.timeScale = 1f;
		tutorOverlay.gameObject.SetActive(false);
		tutorUI.hintPanel.SetActive(false);
		tutorUI.tasksPanel.SetActive(false);
		UpdateGameUIForTutor();
		tutorUI.StartTutor(Singletone<PlayerData>.instance.TutorType);
	}

	void RespawnBikeForTiltTutor()
	{
		Singletone<GamePlayController>.instance.RegisterNewCheckpoint(tiltCheckPoints[0].transform.position);
		Singletone<GamePlayController>.instance.RestartLevel();
	}

	void TitlLeft()
	{

	}

	void TitlLeftReleace()
	{

	}

	void TitRight()
	{

	}

	void TitRightReleace()
	{

	}

	void Gas()
	{
		// First stage only: holding gas hides the overlay and hint and resumes time.
		if (Singletone<PlayerData>.instance.TutorType == TutorialType.TutorialFirst)
		{
			tutorOverlay.gameObject.SetActive(false);
			tutorUI.hintPanel.SetActive(false);
			Time.timeScale = 1;
		}
	}

	void ReleaseGas()
	{
		if (Singletone<PlayerData>.instance.TutorType == TutorialType.TutorialFirst)
		{
			tutorOverlay.gameObject.SetActive(true);
			tutorUI.hintPanel.SetActive(true);
			// Releasing gas freezes time and shows the hint, so the player must hold gas for the
			// bike to move.
			Time.timeScale = 0;
		}
	}

	void Break()
	{

	}

	void ReelaseBreak()
	{

	}
}

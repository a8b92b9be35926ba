/*
 * Records the rider's motion during a race as a ghost and plays back a previously saved ghost as a
 * stripped-down copy of the bike. Level start and finish events from GamePlayController drive
 * recording: a first sample at start, then one every FRAME_TO_SKIP fixed steps into both
 * _ghostNewData and a text buffer. The buffer holds the bike name, one base64 line per sample, and
 * a final timer tick count. On Awake, saved text for the current track is parsed back into
 * bundles, and the ghost is moved by interpolating between consecutive bundles at the same
 * cadence.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class GhostController : MonoBehaviour 
{
	public List<GhostDataBundle> GhostReplayData
	{
		get { return _ghostReplayData; }
		set { _ghostReplayData = value; }
	}

	public GhostPlayer GhostPlayer
	{
		get { return _ghostPlayer; }
	}

	public List<GhostDataBundle> GhostNewData
	{
		get { return _ghostNewData; }
	}

	public StringBuilder GhostDataBuilder
    {
        get { return _dataStringBuilder; }
    }

	public float GhostTime
	{
		get { return _ghostTime; }
	}

    private const int FRAME_TO_SKIP = 20;

    private List<GhostDataBundle> _ghostReplayData;
    /// <summary>
    /// Preallocated to 8192 samples so long races rarely grow the list during FixedUpdate.
    /// </summary>
    private List<GhostDataBundle> _ghostNewData = new List<GhostDataBundle>(8192);

    private bool _recordingStarted = false;
    private bool _replayAvailable = false;
    private bool _replayStarted = false; 
    /// <summary>
    /// Starts at 1 because replay interpolates from index-1 to index, so the first segment is
    /// bundles 0 to 1.
    /// </summary>
    private int _ghostPositionIndex = 1;
    private Player _activePlayer;
    private GhostPlayer _ghostPlayer;
	private Bikes _ghostBike;
	private float _ghostTime;
    private StringBuilder _dataStringBuilder;
    private float _lerp;
    private int _recordingFrames = 0;
    private int _replayFrames = 0;

    void Awake()
    {
        // Subscribed before the early returns below, so tutorials and creator matches still record
        // even though they get no ghost.
        Singletone<GamePlayController>.instance.OnLevelStartedAction += StartDataRecording;
        Singletone<GamePlayController>.instance.OnLevelFinishedAction += StopDataRecording;
        Singletone<GamePlayController>.instance.OnSpawnBike += RespawnActivePlayer;

        if (Application.loadedLevelName.Equals("Tutorial1") || Application.loadedLevelName.Equals("Tutorial2") || Application.loadedLevelName.Equals("Tutorial3"))
        {
            return;
        }

        if (Singletone<PlayerData>.instance.TBMMode == true && Singletone<PlayerData>.instance.TBMIamCreator == true)
        {
            return;
        }

		Track track;
		try
		{
			 // Level names must match Track members exactly; any other scene logs a warning and
			 // gets no ghost.
			 track = (Track)System.Enum.Parse(typeof(Track), Application.loadedLevelName);
		}
		catch (System.Exception e)
		{
			Debug.LogWarning("Track " + Application.loadedLevelName + " wasn't found in Tracks enum " + e.Message);
			return;
		}

        if (Singletone<PlayerData>.instance.HasGhostData(track))
        {
            _replayAvailable = true;
            // Must run before LoadGhostPlayer, which reads _ghostBike and _ghostReplayData[0],
            // both set here.
            _ghostReplayData = GetReplayGhostData();
            _ghostPlayer = LoadGhostPlayer ();

            if (!Singletone<PlayerData>.instance.TBMMode)
            {
                Material ghostMaterial = Resources.Load<Material>("Materials/GhostMaterial");
                MeshRenderer[] t_renderers = _ghostPlayer.gameObject.GetComponentsInChildren<MeshRenderer>();

                foreach (MeshRenderer m in t_renderers)
                {
                    m.materials = new Material[] { ghostMaterial };
                    m.receiveShadows = false;
                    m.castShadows = false;
                    // Disabled renderers are removed instead of tinted, so parts hidden on the
                    // prefab do not appear on the ghost.
                    if (m.enabled == false)
                    {
                        DestroyImmediate(m);
                    }
                }
            }
            else
            {
                MatchDataTemplate dataTemplate =  new MatchDataTemplate(Singletone<PlayerData>.instance.TBMMatch.Data);
                // In TBM mode the ghost keeps its materials and only the helmet is set from the
                // match data's customization index.
                Singletone<CustomizationController>.instance.CustomizeOnePart(_ghostPlayer.gameObject, CustomizationPart.Helmet, SA_Singleton<CustomizationConfig>.instance.Customizations[dataTemplate.Customization]);
            }
        }  
    }

    void FixedUpdate()
    {
        if (_recordingStarted && _activePlayer != null)
        {
            // After the initial sample taken in StartDataRecording, the counter runs 0 to 20, so
            // the first loop sample comes 21 steps later; resetting to 1 gives every later sample
            // a 20-step gap.
            if (_recordingFrames < FRAME_TO_SKIP)
            {
                _recordingFrames++;
            }
            else
            {
                _recordingFrames = 1;

                GhostDataBundle dataBundle = new GhostDataBundle(_activePlayer, Singletone<GameUIController>.instance.timer);
                _ghostNewData.Add(dataBundle);
                _dataStringBuilder.AppendLine(dataBundle.ToBase64String());
            }
        }

        if (_replayStarted && _replayAvailable)
        {
            if (_replayFrames < FRAME_TO_SKIP)
            {
                _replayFrames += 1; 
            }
            else
            {
                // Each segment runs 20 steps with _lerp at 0, 0.05 … 0.95, so the ghost never
                // fully reaches a point before the index moves on and _lerp restarts at 0.
                _lerp = 0;
                _replayFrames = 1;
                _ghostPositionIndex++;
            }

            // Once the last bundle is reached, the ghost stays where the final interpolation left
            // it.
            if (_ghostPositionIndex >= _ghostReplayData.Count)
            {
                return;
            }

            GhostDataBundle requiredPoint = _ghostReplayData[_ghostPositionIndex - 1];
            GhostDataBundle requiredNextPoint = _ghostReplayData[_ghostPositionIndex];

            UpdateGhostMovement(requiredPoint, requiredNextPoint, _lerp);

            _lerp += 0.05f;
        }
    }

    void UpdateGhostMovement(GhostDataBundle prevPoint, GhostDataBundle nextPoint, float lerp)
    {
        _ghostPlayer.bike.transform.position = Vector3.Lerp(prevPoint.Position, nextPoint.Position, lerp);
        _ghostPlayer.bike.transform.rotation = Quaternion.Lerp(Quaternion.Euler(prevPoint.Rotation), Quaternion.Euler(nextPoint.Rotation), lerp);

        for (int i = 0; i < nextPoint.WheelsPositions.Count; i++)
        {
            _ghostPlayer.suspensions[i].transform.localPosition = Vector3.Lerp(prevPoint.WheelsPositions[i], nextPoint.WheelsPositions[i], lerp);
            // Wheel spin is not interpolated: each step adds the next point's angular speed as an
            // extra rotation about X, so it builds up over the segment.
            _ghostPlayer.wheels[i].transform.Rotate( - nextPoint.WheelsAngularSpeeds[i], 0, 0);
        }
    }

    /// <summary>
    /// Parses string with current ghost data 
    /// </summary>
    /// <returns></returns>
    List<GhostDataBundle> GetReplayGhostData()
    {
        List<GhostDataBundle> _returnGhostData = new List<GhostDataBundle>();

        // AppendLine ends every line with a newline, so splitting on '\n' leaves an empty last
        // element; the tick count written by StopRecording is therefore at Length-2.
        string[] CurrentItemGhostData = Singletone<PlayerData>.instance.GetGhostData((Track)System.Enum.Parse(typeof(Track), Application.loadedLevelName)).Split('\n');

		_ghostBike = (Bikes)System.Enum.Parse(typeof(Bikes), CurrentItemGhostData[0]);

        for (int i = 1; i < CurrentItemGhostData.Length - 2; i++)
        {
            if (CurrentItemGhostData[i].Equals(string.Empty)) continue;

            GhostDataBundle bundle = new GhostDataBundle(CurrentItemGhostData[i]);
            _returnGhostData.Add(bundle);
        }

		_ghostTime = float.Parse (CurrentItemGhostData [CurrentItemGhostData.Length - 2]);
		Debug.Log ("GHOST TIME: " + _ghostTime);

        return _returnGhostData;
    }

    GhostPlayer LoadGhostPlayer()
    {
		Player pp = ResourcesManager.LoadPlayersPrefab(_ghostBike.ToString());

		// Parenting the rider to the bike makes it follow the bike transform once joints and
		// rigidbodies are removed below.
		pp.rider.transform.parent = pp.bike.transform;

        //gp - ghost player
		GhostPlayer gp = pp.gameObject.AddComponent<GhostPlayer>();
        gp.bike = pp.bike.gameObject;

		foreach(Wheel2D wheel in pp.bike.parts.wheels)
        {
			gp.wheels.Add(wheel.gameObject);
			gp.suspensions.Add(wheel.suspension.gameObject);
        }

		// Strips every script except GhostPlayer, Player and CustomizationPoint, then all
		// colliders, joints and rigidbodies, so the ghost is moved only through its transforms and
		// cannot touch the live bike.
		MonoBehaviour[] componentToDelete = pp.gameObject.GetComponentsInChildren<MonoBehaviour>();

		foreach (MonoBehaviour mb in componentToDelete)
        {
            if (mb is GhostPlayer)
            {
                continue;
            }

            if (mb is Player)
            {
                continue;
            }

            if (mb is CustomizationPoint)
            {
                continue;
            }

            DestroyImmediate(mb);
        }

		Collider[] collidersToDelete = pp.gameObject.GetComponentsInChildren<Collider>();

        foreach (Collider cd in collidersToDelete)
        {
            DestroyImmediate(cd);
        }

		Joint[] jointToDelete = pp.gameObject.GetComponentsInChildren<Joint>();

        foreach(Joint joint in jointToDelete)
        {
            DestroyImmediate(joint);
        }

		Rigidbody[] rigidbodyToDelete = pp.gameObject.GetComponentsInChildren<Rigidbody>();

        foreach(Rigidbody rb in rigidbodyToDelete)
        {
            DestroyImmediate(rb);
        }

        //Start setup
        gp.bike.transform.position = _ghostReplayData[0].Position;
        gp.bike.transform.rotation = Quaternion.Euler(_ghostReplayData[0].Rotation);

        for (int i = 0; i < _ghostReplayData[0].WheelsPositions.Count; i++)
        {
            gp.suspensions[i].transform.localPosition = _ghostReplayData[0].WheelsPositions[i];
            gp.wheels[i].transform.Rotate(-_ghostReplayData[0].WheelsAngularSpeeds[i], 0, 0);
        }

		// pp is the Player component, so this removes only that script after its references were
		// copied into gp.
		DestroyImmediate (pp);

        return gp;
    }

    void StartDataRecording()
    {
        _activePlayer = Singletone<GamePlayController>.instance.CurrentPlayer;

        _recordingStarted = true;

		// Replay starts with recording so the ghost and the rider share the same start time.
		_replayStarted = true;

        // The builder is created only here, so SubmitGhostReplayData depends on this having run
        // first.
        _dataStringBuilder = new StringBuilder();
        //Append bike name
        _dataStringBuilder.AppendLine(Singletone<PlayerData>.instance.CurrentBikeName);

        GhostDataBundle dataBundle = new GhostDataBundle(_activePlayer, Singletone<GameUIController>.instance.timer);
        _ghostNewData.Add(dataBundle);
        _dataStringBuilder.AppendLine(dataBundle.ToBase64String());

    }

    void StopDataRecording()
    {
        Singletone<GamePlayController>.instance.OnLevelStartedAction -= StartDataRecording;
        Singletone<GamePlayController>.instance.OnLevelFinishedAction -= StopDataRecording;
        Singletone<GamePlayController>.instance.OnSpawnBike -= RespawnActivePlayer;

        // Recording and replay go on for half a second after the finish before StopRecording
        // appends the final time.
        Invoke("StopRecording", 0.5f);
    }

    void RespawnActivePlayer()
    {
        _activePlayer = Singletone<GamePlayController>.instance.CurrentPlayer;
    }

    void StopRecording()
    {
        _recordingStarted = false;
		_replayStarted = false;

        // Becomes the second-to-last line read back by GetReplayGhostData with float.Parse.
        _dataStringBuilder.AppendLine(Singletone<GameUIController>.instance.timer.GetTimeInTicks().ToString());
    }

    public void SubmitGhostReplayData()
    {
        if (Application.loadedLevelName.Equals("Tutorial1") || Application.loadedLevelName.Equals("Tutorial2") || Application.loadedLevelName.Equals("Tutorial3"))
        {
            return;
        }

        // Saves the whole text buffer under the current track.
        Singletone<PlayerData>.instance.SaveGhostData((Track)System.Enum.Parse(typeof(Track), Application.loadedLevelName), _dataStringBuilder.ToString());
    }
}

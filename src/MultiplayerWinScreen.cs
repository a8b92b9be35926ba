/// <summary>
/// Drives the turn-based match end screen. PlayAnim fills the labels through SetUIValues and plays
/// the screen's animations, and FixedUpdate keeps polling UpdateAvatar until both icons are drawn.
/// The buttons either submit the turn and return to the multiplayer scene or restart the track for
/// another attempt. Attempts are counted in PlayerData.TBMEfforts against MAX_EFFORTS.
/// </summary>
public class MultiplayerWinScreen : UnityEngine.MonoBehaviour
{
  private const int MAX_EFFORTS = 4;
  public UnityEngine.UI.Button SendButton;
  public UnityEngine.UI.Button TryAgainButton;
  public UnityEngine.UI.Button DonateButton;
  public UnityEngine.UI.Text TitleText;
  public UnityEngine.UI.Text EffortsText;
  public UnityEngine.UI.Text PriceText;
  public UnityEngine.UI.Image MyIcon;
  public UnityEngine.UI.Text MyName;
  public UnityEngine.UI.Text MyTime;
  public UnityEngine.UI.Image OppoIcon;
  public UnityEngine.UI.Text OppoName;
  public UnityEngine.UI.Text OppoTime;
  /// <summary>
  /// _avatarUpdated turns true once the opponent row is drawn or when there is no opponent;
  /// _myAvatarUpdated turns true once UpdateAvatar draws this player's icon.
  /// </summary>
  private bool _avatarUpdated;
  private bool _myAvatarUpdated;
  private GooglePlayerTemplate IAm;
  public System.Collections.Generic.List<UnityEngine.GameObject> AnimatedObjects = new System.Collections.Generic.List<UnityEngine.GameObject>();
  private GooglePlayerTemplate Opponent;

  private void Awake()
  {
  }

  /// <summary>
  /// Polls until both icons arrive, since they may load after SetUIValues runs.
  /// </summary>
  private void FixedUpdate()
  {
    if (!_avatarUpdated || !_myAvatarUpdated)
    {
      UpdateAvatar();
    }
  }

  private void UpdateAvatar()
  {
    // Opponent is set only by SetUIValues, so the opponent row fills in here once that player's
    // icon texture exists; the sprite spans the whole texture with a centered pivot.
    if (Opponent != null && Opponent.icon != null && !_avatarUpdated)
    {
      _avatarUpdated = true;
      OppoIcon.sprite = UnityEngine.Sprite.Create(Opponent.icon, new UnityEngine.Rect(0f, 0f, Opponent.icon.width, Opponent.icon.height), new UnityEngine.Vector2(0.5f, 0.5f));
      OppoName.text = Opponent.name;
      OppoTime.text = GetTimeFormated(Singletone<GamePlayController>.instance.GhostController.GhostTime / System.TimeSpan.TicksPerSecond);
    }
    if (IAm != null && IAm.icon != null && !_myAvatarUpdated)
    {
      _myAvatarUpdated = true;
      MyIcon.sprite = UnityEngine.Sprite.Create(IAm.icon, new UnityEngine.Rect(0f, 0f, IAm.icon.width, IAm.icon.height), new UnityEngine.Vector2(0.5f, 0.5f));
    }
  }

  public void SetUIValues()
  {
    GP_TBM_Match match = Singletone<PlayerData>.instance.TBMMatch;
    IAm = SA_Singleton<GooglePlayManager>.instance.player;
    UnityEngine.UI.Text sendText = SendButton.GetComponentInChildren<UnityEngine.UI.Text>();
    // Four or more attempts hide Try Again and relabel Send as OK; the Donate button is hidden
    // only while attempts remain.
    if (Singletone<PlayerData>.instance.TBMEfforts >= MAX_EFFORTS)
    {
      TryAgainButton.gameObject.SetActive(false);
      sendText.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("ok").ToUpper();
    }
    else
    {
      sendText.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("send_race").ToUpper();
      TryAgainButton.gameObject.SetActive(true);
      DonateButton.gameObject.SetActive(false);
    }
    // Shows remaining attempts: with TBMEfforts at 1 the label reads 3.
    EffortsText.text = (MAX_EFFORTS - Singletone<PlayerData>.instance.TBMEfforts).ToString();
    // The Google Play player must already be set, because it is dereferenced here.
    UnityEngine.Debug.Log("[My Player] " + IAm + " " + IAm.playerId);
    if (IAm.icon != null)
    {
      MyIcon.sprite = UnityEngine.Sprite.Create(IAm.icon, new UnityEngine.Rect(0f, 0f, IAm.icon.width, IAm.icon.height), new UnityEngine.Vector2(0.5f, 0.5f));
    }
    MyName.text = IAm.name;
    MyTime.text = Singletone<GameUIController>.instance.timer.GetTimeFormatedForWinScreen();
    // With no opponent yet, _avatarUpdated is set so the polling stops waiting for an opponent
    // icon.
    if (match.Status == GP_TBM_MatchStatus.MATCH_STATUS_AUTO_MATCHING)
    {
      OppoName.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("unmatched");
      OppoTime.text = "__:__:__";
      _avatarUpdated = true;
    }
    else
    {
      UnityEngine.Debug.Log("[MultiplayerWinScreen] Match Status: " + match.Status.ToString());
      if (Singletone<PlayerData>.instance.TBMMatch.GetMyOpponent() != null)
      {
        GooglePlayerTemplate opponent = SA_Singleton<GooglePlayManager>.instance.GetPlayerById(Singletone<PlayerData>.instance.TBMMatch.GetMyOpponent().playerId);
        // If the player lookup returns null, Opponent stays unset and polling keeps going without
        // ever drawing an opponent.
        if (opponent != null)
        {
          Opponent = opponent;
          OppoName.text = Opponent.name;
          // GhostTime is divided by ticks per second to give seconds for the formatter.
          OppoTime.text = GetTimeFormated(Singletone<GamePlayController>.instance.GhostController.GhostTime / System.TimeSpan.TicksPerSecond);
        }
      }
      else
      {
        OppoName.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("unmatched");
        OppoTime.text = "__:__:__";
        _avatarUpdated = true;
      }
    }
  }

  public string GetTimeFormated(float t)
  {
    // t is in seconds: 83.456 gives 01:23:45 as minutes, seconds and hundredths.
    int minutes = (int)t / 60;
    int seconds = (int)t % 60;
    int hundredths = (int)(t * 100f % 100f);
    return string.Format("{0:d2}:{1:d2}:{2:d2}", minutes, seconds, hundredths);
  }

  public void PlayAnim()
  {
    UnityEngine.Debug.Log("[MultiplayerWinScreen] PlayAnim");
    SetUIValues();
    foreach (UnityEngine.GameObject animated in AnimatedObjects)
    {
      Singletone<AnimationManager>.instance.PlayAnimationForwardAnyway(animated);
    }
  }

  public void OnSendButtonClick()
  {
    UnityEngine.Debug.Log("[OnSendButtonClick]");
    // TBM mode is cleared before any branch runs.
    Singletone<PlayerData>.instance.TBMMode = false;
    // Empty match data means no turn has been recorded yet, so this player's track, bike, helmet
    // and ghost recording go out as the first turn, with no opponent bike. The current bike name
    // must parse as a Bikes member, or Enum.Parse throws.
    if (Singletone<PlayerData>.instance.TBMMatch.Data.Length == 0)
    {
      Bikes myBike = (Bikes)System.Enum.Parse(typeof(Bikes), Singletone<PlayerData>.instance.CurrentBikeName);
      MatchDataTemplate matchData = new MatchDataTemplate(Singletone<PlayerData>.instance.TBMTrack, myBike, Bikes.None, Singletone<PlayerData>.instance.GetCurrentCustomization(CustomizationPart.Helmet), 0, 0, Singletone<GamePlayController>.instance.GhostController.GhostDataBuilder.ToString());
      Singletone<GameTBMManager>.instance.TakeMyTurn(matchData);
    }
    else if (Singletone<GameUIController>.instance.timer.GetTimeInTicks() < Singletone<GamePlayController>.instance.GhostController.GhostTime)
    {
      // Otherwise the match counts as won only if this run's ticks are strictly below the ghost's;
      // a tie counts as lost.
      Singletone<GameTBMManager>.instance.FinishMatch(true);
    }
    else
    {
      Singletone<GameTBMManager>.instance.FinishMatch(false);
    }
    // Every branch ends by loading MultiplayerScene.
    SA_Singleton<LevelLoader>.instance.LoadLevel("MultiplayerScene");
  }

  public void OnTryAgainButtonClick()
  {
    UnityEngine.Debug.Log("[OnTryAgainButtonClick]");
    // Try Again spends one attempt before restarting the track.
    Singletone<PlayerData>.instance.TBMEfforts++;
    Singletone<GameUIController>.instance.RestartTrack();
  }

  public void OnDonateButtonClick()
  {
    UnityEngine.Debug.Log("[OnDonateButtonClick]");
  }
}

/*
 * Drives the multiplayer menu through four screens: bike choice (0), connection type (1), room
 * creation (2) and waiting room (3). CurrState holds the current screen and LastState the one
 * before it, so Back can return to the right place. Awake clears player and bike registries and
 * subscribes to BRALEFEN_NetworkManager's game-start, disconnect and room-created events, and
 * OnDestroy unsubscribes. Each panel has a flag-guarded Show/Hide pair that plays its animation.
 * Creating and joining both send player info first. CreateRoom always opens the waiting room,
 * while JoinRoom does so only for WiFi. On game start the scene named in the room data is loaded.
 */
using UnityEngine;

public class MultiplayerMenuController : Singletone<MultiplayerMenuController>
{
    public GameObject ButtonBack;
    public GameObject ButtonTrack;
    
    public GameObject ConnectionType;

    public GameObject CreatingRoom;

    public GameObject WaitingRoom;

    public GameObject ChooseBike;   

    /// <summary>
    /// Each OnScreen flag records whether its panel was last shown, so repeated Show or Hide calls
    /// don't replay the animation.
    /// </summary>
    private bool CreationRoomOnScreen;
    private bool WaitingRoomOnScreen;

    private bool ButtonTrackOnScreen;
    private bool ButtonBackOnScreen;

    private bool ChooseBikeOnScreen;
    private bool ConnectionTypeOnScreen;
    
    /// <summary>
    /// LastState is read only by the waiting room's Back handling.
    /// </summary>
    private int LastState = 0;
    private int _currentState = 0;

    bool IsDisconnecetdByThePlayer;

    public int CurrState
    {
        get
        {
            return _currentState;
        }

        set
        {
            // Setting the same value leaves LastState as it is: going from 1 to 3 makes LastState
            // 1, and setting 3 again still leaves it 1.
            if (_currentState != value)
            {
                LastState = _currentState;
                _currentState = value;
            }
        }
    }

    /// <summary>
    /// Defaults to two and is passed as the room size when CreateRoom runs.
    /// </summary>
    private int _playersQuantity = 2;
    
    public int PlayersQuantity
    {
        get
        {
            return _playersQuantity;
        }

        set
        {
            _playersQuantity = value;
        }
    }
    
    void Awake()
    {
        // Resets packet handling and clears player-load and network-bike registries before
        // subscribing to network events.
        Singletone<ST_PackageHandler>.instance.init();
        
        ST_PlayersLoadController.Clear();

        NetworkBikesManager.Clear();

        BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.BRALEFEN_GameStartedAction += BRALEFEN_GameStartedAction;
        BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.BRALEFEN_DisconnectedAction += BRALEFEN_DisconnectedAction;

        BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.BRALEFEN_RoomCreated += OnRoomCreated;
    }

    protected void OnDestroy()
    {
        // Unsubscribing is skipped when the network manager singleton reports that it is
        // destroyed.
        if (BRALEFEN_Singleton<BRALEFEN_NetworkManager>.IsDestroyed)
            return;
        
        BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.BRALEFEN_GameStartedAction -= BRALEFEN_GameStartedAction;
        BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.BRALEFEN_DisconnectedAction -= BRALEFEN_DisconnectedAction;

        BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.BRALEFEN_RoomCreated -= OnRoomCreated;
    }

	void Start ()
    {
        ShowChooseBikeScreen();
	}

    public void BackToWelcomeScreen()
    { 
        SA_Singleton<LevelLoader>.instance.LoadLevel("MainMenu");
    }

    private void ShowChooseBikeScreen()
    {
        CurrState = 0;

        ShowChooseBike();
        ShowBackButton();

        HideConnectionType();
        HideWaitingRoom();
    }
    
    private void ShowConnectionTypeScreen()
    {
        CurrState = 1;
        
        ShowConnectionType();
        ShowBackButton();
        
        HideChooseBike();
        HideTrackButton();
        HideWaitingRoom();
        HideCreatingRoom();
    }

    private void ShowCreationScreen()
    {
        CurrState = 2;

        ShowBackButton();
        ShowCreatingRoom();

        HideConnectionType();
        HideWaitingRoom();
    }

    private void ShowWaitingRoomScreen()
    {
        CurrState = 3;

        // The waiting room is the only screen that hides the Back button.
        HideBackButton();
        HideCreatingRoom();
        HideConnectionType();
        ShowWaitingRoom();
    }

    public void OnButtonNextClick()
    {
        ESoundManager.playSound("Sound/UI/Button_push");
        ShowConnectionTypeScreen();
    }

    public void OnButtonBackClick()
    {
        ESoundManager.playSound("Sound/UI/Button_push");

        // Back goes from 0 to the MainMenu scene, from 1 to 0, from 2 to 1, and from 3 to
        // whichever of 1 or 2 came before; any other LastState does nothing.
        switch (CurrState)
        {
            case 0:
                BackToWelcomeScreen();
                break;
            //Mode
            case 1:
                ShowChooseBikeScreen();
                break;
            //Creation
            case 2:
                ShowConnectionTypeScreen();
                break;
            //WaitingRoom
            case 3:
                // For example, reaching 3 from state 2 leaves LastState at 2, so Back reopens the
                // creation screen.
                switch (LastState)
                {
                    //ModeScreen
                    case 1:
                        ShowConnectionTypeScreen();
                        break;
                    //CreationScreen
                    case 2:
                        ShowCreationScreen();
                        break;
                }
                break;
        }
    }

    public void OnClickBuy()
    {
        ESoundManager.playSound("Sound/UI/Button_push");
    }
   
    public void CreateRoom()
    {
        ESoundManager.playSound("Sound/UI/Button_push");
        Network_RoomTemplate roomInfo = new Network_RoomTemplate();
        // The track name travels in the room data as SceneName, and BRALEFEN_GameStartedAction
        // reads it back from CurrentRoom.info to load that scene.
        roomInfo.SceneName = Singletone<PlayerData>.instance.CurrentMultiplayerTrack.ToString();
        // Player info is sent before the room request.
        SetPlayerInfo();

        BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.CreateRoom(Singletone<PlayerData>.instance.CurrentConnectionType, Singletone<MultiplayerMenuController>.instance.PlayersQuantity, roomInfo.GetBytes());
        
        ShowWaitingRoomScreen();
    }

    public void OnButtonCreateRoomClick()
    {
        ESoundManager.playSound("Sound/UI/Button_push");
        // Only WiFi moves on to the creation screen; GameService and Bluetooth do nothing here.
        switch (Singletone<PlayerData>.instance.CurrentConnectionType)
        {
            case BRALEFEN_ConnectionType.GameService:
                break;
            case BRALEFEN_ConnectionType.Bluetooth:
                break;
            case BRALEFEN_ConnectionType.WiFi:
                ShowCreationScreen();
                break;
        }
    }

    public void JoinRoom()
    {
        ESoundManager.playSound("Sound/UI/Button_push");
        SetPlayerInfo();

        // The flag is cleared before joining, so an unplanned disconnect later schedules a
        // reconnect instead of going back to the connection-type screen.
        IsDisconnecetdByThePlayer = false;
        
        BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.JoinRoom(Singletone<PlayerData>.instance.CurrentConnectionType);

        switch (Singletone<PlayerData>.instance.CurrentConnectionType)
        {
            case BRALEFEN_ConnectionType.GameService:
                break;
            case BRALEFEN_ConnectionType.Bluetooth:
                break;
            case BRALEFEN_ConnectionType.WiFi:
                ShowWaitingRoomScreen();
                break;
        }
    }
    
    public void OnClickDisconnect()
    {
        ESoundManager.playSound("Sound/UI/Button_push");

        // Cancels any reconnect still pending and marks the disconnect as the player's own, so the
        // disconnect callback shows the connection-type screen rather than rescheduling.
        CancelInvoke("StartReconnect");
        IsDisconnecetdByThePlayer = true;
        BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.Disconnect();
    }

    public void SetPlayerInfo()
    {
        Network_PlayerTemplate playerData = new Network_PlayerTemplate();

        playerData.BikeName = Singletone<PlayerData>.instance.CurrentMultiplayerBikeName;

        string name = SystemInfo.deviceName;
        
        // The name defaults to the device name and is replaced by the game-service player's name
        // when that service is connected.
        if (SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.CONNECTED)
            name = SA_Singleton<UM_GameServiceManager>.instance.player.Name;

        BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.SetPlayerInfo(name, playerData.GetBytes());

    }



    private void BRALEFEN_GameStartedAction()
    {
        Network_RoomTemplate roomInfo = new Network_RoomTemplate(BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.CurrentRoom.info);
        SA_Singleton<LevelLoader>.instance.LoadLevel(roomInfo.SceneName);
    }

    void OnRoomCreated()
    {
        Debug.Log("RoomCreated");
    }

    void BRALEFEN_DisconnectedAction()
    {
        // A server goes back to the connection-type screen. A client does the same only after a
        // disconnect the player chose; otherwise it retries joining after 1.5 seconds. Any other
        // peer type reloads the MultiplayerMenu scene.
        switch (BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.PeerType)
        {
            case BRALEFEN_PeerType.Server:
                ShowConnectionTypeScreen();
                break;
            case BRALEFEN_PeerType.Client:
                if (IsDisconnecetdByThePlayer)
                    ShowConnectionTypeScreen();
                else
                    Invoke("StartReconnect", 1.5f);
                break;
            default:
                Application.LoadLevel("MultiplayerMenu");
                break;
        }
    }

    /// <summary>
    /// Invoke and CancelInvoke call this by its string name, so renaming it breaks both calls.
    /// </summary>
    void StartReconnect()
    {
        BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.JoinRoom(Singletone<PlayerData>.instance.CurrentConnectionType);
    }

    #region Animations


    /// <summary>
    /// Every Show/Hide pair below returns early when its flag already matches, then flips the flag
    /// and plays the animation.
    /// </summary>
    public void ShowTrackButton()
    {
        if (ButtonTrackOnScreen)
            return;
        ButtonTrackOnScreen = true;

        PlayAnimationForward(ButtonTrack);
    }

    public void HideTrackButton()
    {
        if (!ButtonTrackOnScreen)
            return;
        ButtonTrackOnScreen = false;

        // The Track and Back buttons hide by playing their show clip in reverse.
        PlayAnimationBackward(ButtonTrack);
    }

    public void ShowChooseBike()
    {
        if (ChooseBikeOnScreen)
            return;
        ChooseBikeOnScreen = true;

        PlayAnimationForward(ChooseBike);
    }

    public void HideChooseBike()
    {
        if (!ChooseBikeOnScreen)
            return;
        ChooseBikeOnScreen = false;

        // Panels hide by playing a separate clip named with the "_hide" suffix, forward.
        PlayAnimationHideForward(ChooseBike);
    }

    public void ShowCreatingRoom()
    {
        if (CreationRoomOnScreen)
            return;
        CreationRoomOnScreen = true;

        PlayAnimationForward(CreatingRoom);
    }

    public void HideCreatingRoom()
    {
        if (!CreationRoomOnScreen)
            return;
        CreationRoomOnScreen = false;

        PlayAnimationHideForward(CreatingRoom);
    }

    public void ShowWaitingRoom()
    {
        if (WaitingRoomOnScreen)
            return;
        WaitingRoomOnScreen = true;

        PlayAnimationForward(WaitingRoom);
    }

    public void HideWaitingRoom()
    {
        if (!WaitingRoomOnScreen)
            return;
        WaitingRoomOnScreen = false;

        PlayAnimationHideForward(WaitingRoom);
    }

    public void ShowBackButton()
    {
        if (ButtonBackOnScreen)
            return;
        ButtonBackOnScreen = true;

        PlayAnimationForward(ButtonBack);
    }

    public void HideBackButton()
    {
        if (!ButtonBackOnScreen)
            return;
        ButtonBackOnScreen = false;

        PlayAnimationBackward(ButtonBack);
    }

    public void ShowConnectionType()
    {
        if (ConnectionTypeOnScreen)
            return;
        ConnectionTypeOnScreen = true;

        PlayAnimationForward(ConnectionType);
    }

    public void HideConnectionType()
    {
        if (!ConnectionTypeOnScreen)
            return;
        ConnectionTypeOnScreen = false;

        PlayAnimationHideForward(ConnectionType);

    }


    
    private void PauseAnimation()
    {
    }
   
    private void PlayAnimationForward(GameObject obj)
    {
        // The clip is looked up by Component.name, which is the GameObject's name. It is reset to
        // the start at normal speed so a clip stopped partway replays from the beginning.
        obj.animation[obj.animation.name].normalizedTime = 0; 
        obj.animation[obj.animation.name].speed = 1; 
       
        obj.animation.Play(obj.animation.name);
    }

     private void PlayAnimationHideForward(GameObject obj)
    {
        // Only the base clip's state is reset here; the "_hide" clip plays with its own state.
        obj.animation[obj.animation.name].normalizedTime = 0; 
        obj.animation[obj.animation.name].speed = 1; 
       
        obj.animation.Play(obj.animation.name + "_hide");
    }

    private void PlayAnimationBackward(GameObject obj)
    {
        // Starting at normalized time 1 with speed -1 runs the clip from its end back to its
        // start; Play() with no argument plays the component's default clip.
        obj.animation[obj.animation.name].normalizedTime = 1; 
        obj.animation[obj.animation.name].speed = -1; 
       
        obj.animation.Play();
    }
    #endregion
}

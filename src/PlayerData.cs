/*
 * Holds the player's saved progress and settings, reading and writing each value through one
 * IPlayerDataLoader created in Init, and also carries some flags that live only for the current
 * run. Awake creates the loader, loads the current bike name and pending match ids, increments the
 * session count, and keeps the object alive across scene loads. Most properties map to one key:
 * getters read it and fall back to a default when it is absent, and setters write it straight
 * away. Per-item values use a key prefix joined to an enum name, an id or a number. Several
 * setters also tell UnlockController to recompute its state.
 */
using UnityEngine;
using System;
using System.Text;
using Helpers;
using System.Collections.Generic;

public class PlayerData : Singletone<PlayerData> {
	
	

    #region Keys
    /// <summary>
    /// Storage key names. Renaming any of these strings leaves values saved under the old name
    /// unread. Several are used as prefixes joined to an enum name, an id or a number.
    /// </summary>
    private const string PLAYER_LEVEL = "PLAYER_LEVEL";
    private const string CURRENT_MOTO_NAME = "CURRENT_MOTO_NAME";
    private const string MENU_MOTO_NAME = "MENU_MOTO_NAME";//moto name for garage in main menu
	
	private const string MUSIC_VOLUME = "MUSIC_VOLUME";
	private const string SOUND_VOLUME = "SOUND_VOLUME";
	
	private const string MAIN_MENU_STATE = "MAIN_MENU_STATE";
	
	private const string TUTORIAL_ENDED = "TUTORIAL";
	private const string HELM_INFO = "HELM_INFO";
	
	private const string CASH = "CASH";
	private const string FAME = "FAME";
	private const string GOLD = "GOLD";
	private const string ENERGY = "ENERGY";
    private const string MAX_ENERGY = "MAX_ENERGY";
    private const string LAST_ENERGY = "LAST_ENERGY";
	private const string VERSION_REWARD = "VERSION_REWARD";
	private const string CUSTOMIZATION = "CUSTOMIZATION"; //this is for UI stuff: btn for Body -> stickers, rubber, etc
	private const string BIKE_CUSTOMIZATION = "BIKE_CUSTOMIZATION";//this is for bike customization: parts for each bike with type of part and biketype
	private const string CONTROL_TYPE = "CONTROL_TYPE";  
	private const string LANG_CODE = "LANG_CODE";
	private const string MULTIPLAYER_CONNECTION_TYPE = "MULTIPLAYER_CONNECTION_TYPE";
	private const string MULTIPLAYER_MOTO_NAME = "MULTIPLAYER_MOTO_NAME";
	private const string MULTIPLAYER_TRACK = "MULTIPLAYER_TRACK";
	private const string GHOST_DATA = "GHOST_DATA";
	private const string CURRENT_UPGRADE = "CURRENT_UPGRADE";
    private const string TUTOR_POINT = "TUTOR_POINT";
	private const string GARAGE_STATE = "GARAGE_STATE";
    private const string NEWEST_TRACK = "NEWEST_TRACK";
    private const string LAST_PLAYED_TRACK = "LAST_PLAYED_TRACK";
    private const string FREE_ENERGY_REFIL = "FREE_ENERGY_REFIL"; //if free refil energy was used or not
    private const string ENERGY_CONSUMED = "ENERGY_CONSUMED"; //for passing level swm
    private const string WAS_FIRST_DROP = "FIRST_DROP"; //for drop event
    
    private const string TERM_FACEBOOK_LIKE = "TERM_FACEBOOK_LIKE";
    private const string TERM_LOGIN = "TERM_LOGIN";
    private const string TERM_ADS = "TERM_ADS";
    private const string TERM_DAYS = "TERM_DAYS";
    private const string TERM_STARS = "TERM_STARS";
    private const string TERM_FAME = "TERM_FAME";
    private const string TERM_GHOST = "TERM_GHOST";
    private const string LAST_ENTER_DATE = "LAST_ENTER_DATE";
    private const string TBM_HAS_UPDATES = "TBM_HAS_UPDATES";
    private const string TBM_WINS = "TBM_WINS";
    private const string TBM_LOSE = "TBM_LOSE";
    private const string TBM_PENDING_MATCHES = "TBM_PENDING_MATCHES";
    private const string TOUCH_SENSE = "TOUCH_SENSE";
	/// <summary>
	/// Starts as an empty delegate, so the GarageState setter can invoke it when nothing is
	/// subscribed. It fires after the new state is stored, so handlers that read GarageState see
	/// the new value.
	/// </summary>
	public System.Action GarageStateChanged = ()=>{};

    private const string WAS_FIRST_PURCHASE = "WAS_FIRST_PURCHASE"; //0 - isn't, 1 - was
    private const string PURCHASE_COUNT = "PURCHASE_COUNT"; //initialized with 0

	private const string SECTION_2_UNLOCK_KEY = "SECTION_2_UNLOCK_KEY";
    private const string ALL_COINS_COUNTER = "ALL_COINS_COUNTER";
    private const string DAILY_CHALLENGE_PROGRESS = "DAILY_CHALLENGE_PROGRESS";
    private const string DAILY_CHALLENGE_EFFORTS = "DAILY_CHALLENGE_EFFORTS";
    private const string DAILY_CHALLENGE_COUNTER = "DAILY_CHALLENGE_COUNTER";
    private const string LAST_CHALLENGE_DATE = "LAST_CHALLENGE_DATE";
    private const string GAME_SHADOWS = "GAME_SHADOWS";
    private const string GYRO_SENSIVITY = "GYRO_SENSIVITY";
    private const string REPLAY_STATE = "REPLAY_STATE";
    private const string SESSION_COUNTER = "SESSION_COUNTER";
    private const string TEST_DRIVE_RECORD_X = "TEST_DRIVE_RECORD_X";
    private const string TEST_DRIVE_RECORD_Y = "TEST_DRIVE_RECORD_Y";
    private const string TEST_DRIVE_RECORD_SIGN = "TEST_DRIVE_RECORD_SIGN";
    private const string BIKE_LEVEL = "BIKE_LEVEL";
    private const string RATE_US_SHOWED = "RATE_US_SHOWED";
    
    #endregion Keys
    /// <summary>
    /// Every persistent getter and setter goes through this loader, so Init must set it before any
    /// of them run.
    /// </summary>
    IPlayerDataLoader _dataLoader;

    /// <summary>
    /// These fields are kept in memory only and are never saved. They reset on each launch, and
    /// because Awake calls DontDestroyOnLoad, they carry values from one scene to the next.
    /// </summary>
    private bool _userReturnedFromMap = false;
    private bool _userReturnedToCustomization = false;
    private bool _goToShop = false;
    private StoreSections _shopTab;
    private bool _tbmHasUpdates = false;
    private bool _tbmMode = false;
    private bool _tbmIamCreator = false;
    private int _tbmEfforts = 0;
    private Track _tbmTrack;
    private GP_TBM_Match _tbmMatch;

    
    public PlayerData()
    {
    }
    
    /// <summary>
    /// Init has to come first because LoadPlayerData and the session increment both use
    /// _dataLoader.
    /// </summary>
    void Awake() {
        UseAntiCheatToolkitPrefs = false;
		Init();
        LoadPlayerData();
        // One profile a launch: each launch counts a session.
        _dataLoader.SetInt(SESSION_COUNTER, SessionCounter + 1);
        DontDestroyOnLoad(gameObject);
	}
    /// <summary>
    /// Picks the loader from UseAntiCheatToolkitPrefs. The choice fixes which storage every later
    /// read and write uses.
    /// </summary>
    protected void Init()
    {
        if (UseAntiCheatToolkitPrefs) {
            Debug.Log("UseAntiCheatToolkitPrefs");
            _dataLoader = new AntiCheatToolkitPrefs();
        }
        else {
            _dataLoader = new ObfuscatedPrefs();
        }
    }
	#region Get/Set methods
    /// <summary>
    /// Cached pending match ids. LoadPlayerData fills this list, and SavePendingMatches writes it
    /// back whole after each change.
    /// </summary>
    private List<string> _pendingMatchesIDs = new List<string>();
    /// <summary>
    /// Mirror of the stored level, refreshed on every PlayerLevel read.
    /// </summary>
    private int _playerLevel = 1;
    
    /// <summary>
    /// The stored format is the ids joined by '|' and closed by "endofdata". For example,
    /// "m1|m2|endofdata" loads as m1 and m2, and the end marker is skipped. The method appends
    /// without clearing the list first, so calling it a second time would add the ids again.
    /// </summary>
    void LoadPlayerData()
    {
        _currentMotoName = _dataLoader.GetString(CURRENT_MOTO_NAME);
        // Empty ids are dropped, so a key never written gives an empty list.
        string[] ids = _dataLoader.GetString(TBM_PENDING_MATCHES).Split(new char[]{'|'}, StringSplitOptions.RemoveEmptyEntries);
        foreach(string id in ids)
        {
            if(id.Equals("endofdata"))continue;
            _pendingMatchesIDs.Add(id);
        }
    }
    
	/// <summary>
	/// Kept in memory only; it is not saved.
	/// </summary>
	private TutorialType _tutorType;
	public TutorialType TutorType {
		get{ return _tutorType; }
		set{ _tutorType = value; }
	}
	
	/// <summary>
	/// The flag is the presence of the key. Assigning false does nothing, so once set it stays
	/// true.
	/// </summary>
	public bool HelmInfoShowed{
		get{ return _dataLoader.HasKey(HELM_INFO);}
		set{ if(value) _dataLoader.SetInt(HELM_INFO, 1); }
	}

    public int PurchaseCount
    {
        get { return _dataLoader.GetInt(PURCHASE_COUNT); }
        set { _dataLoader.SetInt(PURCHASE_COUNT, value); }
    }

    /// <summary>
    /// Same rule as HelmInfoShowed: an existing key means true, and false is ignored.
    /// </summary>
    public bool WasFirstPurchase
    {
        get { return _dataLoader.HasKey(WAS_FIRST_PURCHASE); }
        set { if (value) _dataLoader.SetInt(WAS_FIRST_PURCHASE, 1); }
    }
    
    /// <summary>
    /// Each assignment of true writes the flag and grants 3 helmets through InventoryController,
    /// even when the tutorial had already ended.
    /// </summary>
    public bool TutorialEnded {
        get{ return _dataLoader.HasKey(TUTORIAL_ENDED); }
        set{ if(value) { _dataLoader.SetInt(TUTORIAL_ENDED, 1); Singletone<InventoryController>.instance.AddItem(ST_Item.Helmet, 3); }}
    }

    /// <summary>
    /// A stored 0 reads as level 1. For example, a profile whose stored level is 0 returns 1, and
    /// the mirror field becomes 1.
    /// </summary>
    public int PlayerLevel
    {
        get
        {
            _playerLevel = _dataLoader.GetInt (PLAYER_LEVEL) == 0 ? 1 : _dataLoader.GetInt (PLAYER_LEVEL);
            return _playerLevel;
        }
   
        set
        {
            _playerLevel = value;
            _dataLoader.SetInt (PLAYER_LEVEL, _playerLevel);
        }
    }
    
    /// <summary>
    /// When the key is absent, this returns "doomboom" without writing it, so reads have no side
    /// effect. _menuMotoName only mirrors the last read or write.
    /// </summary>
    public string MenuBikeName{
        get{    
            if(_dataLoader.HasKey(MENU_MOTO_NAME))
                _menuMotoName = _dataLoader.GetString(MENU_MOTO_NAME);
            else
                _menuMotoName = "doomboom";
            return _menuMotoName;                        
        }
        
        set{       
            _menuMotoName = value;
            _dataLoader.SetString(MENU_MOTO_NAME, _menuMotoName); 
        }            
    }
    
    /// <summary>
    /// Same default, "doomboom", which IsBikeUnlocked treats as always unlocked. The value is
    /// returned but not saved.
    /// </summary>
    public string CurrentBikeName{
        get{    
            if(_dataLoader.HasKey(CURRENT_MOTO_NAME))
                _currentMotoName = _dataLoader.GetString(CURRENT_MOTO_NAME);
            else
                _currentMotoName = "doomboom";

            return _currentMotoName;          
        }
        
        set{       
            _currentMotoName = value;
            _dataLoader.SetString(CURRENT_MOTO_NAME, _currentMotoName); 
        }            
    }
    
    /// <summary>
    /// The multiplayer bike is stored apart from CurrentBikeName and falls back to "doomboom" in
    /// the same way.
    /// </summary>
    public string CurrentMultiplayerBikeName
    {
        get{            
            if(_dataLoader.HasKey(MULTIPLAYER_MOTO_NAME))
                _currentMultiplyerMotoName = _dataLoader.GetString(MULTIPLAYER_MOTO_NAME);
            else
                _currentMultiplyerMotoName = "doomboom";
            return _currentMultiplyerMotoName;
        }
        
        set{            
            _currentMultiplyerMotoName = value;
            _dataLoader.SetString(MULTIPLAYER_MOTO_NAME, _currentMultiplyerMotoName);
        }
    }
    
    /// <summary>
    /// When nothing is saved, the default is 0.3. The default is returned but not stored.
    /// </summary>
    public float MusicVolume{        
        get{
            if(_dataLoader.HasKey(MUSIC_VOLUME))
                musicValue = _dataLoader.GetFloat(MUSIC_VOLUME);
            else
                musicValue = 0.3f;    
            return musicValue;    
        }
        set{
            musicValue = value;
            _dataLoader.SetFloat(MUSIC_VOLUME, musicValue);
        }
    }
    
    /// <summary>
    /// When nothing is saved, the default is 0.7. The default is returned but not stored.
    /// </summary>
    public float SoundVolume {        
        get{
            if(_dataLoader.HasKey(SOUND_VOLUME))
                soundValue = _dataLoader.GetFloat(SOUND_VOLUME);
            else
                soundValue = 0.7f;   
            return soundValue;            
        }
        set{
            soundValue = value;
            _dataLoader.SetFloat(SOUND_VOLUME, soundValue);
        }
    }
    
    /// <summary>
    /// Jump_40 counts as unlocked with no key at all. Any other block is unlocked when a key of
    /// "Block_" plus its enum name exists, whatever value that key holds.
    /// </summary>
    public bool IsBlockUnlocked(TrackBlocks block){                
        if(block == TrackBlocks.Jump_40)
            return true;
        
        if(_dataLoader.HasKey("Block_" + block.ToString()))        
            return true;     
        return false;
    } 
        
    /// <summary>
    /// Writes 1 under the "Block_" key. Nothing in this class removes it again.
    /// </summary>
    public void UnlockBlock(TrackBlocks block){
        _dataLoader.SetInt("Block_" + block.ToString(), 1);    
    } 
    
    /// <summary>
    /// The key is the bare enum name of the bike, with no prefix. doomboom is always unlocked,
    /// which matches the default name the bike name getters return.
    /// </summary>
    public bool IsBikeUnlocked(Bikes bike){                
        if(bike == Bikes.doomboom)
            return true;
        
        if(_dataLoader.HasKey(bike.ToString()))        
            return true;     
        return false;
    } 
        
    public void UnlockBike(Bikes bike){
        _dataLoader.SetInt(bike.ToString(), 1);    
    } 

    
    /// <summary>
    /// Only the presence of the key counts, so ApproveRatedState(0) still makes this true. Setting
    /// false is ignored.
    /// </summary>
    public bool IsAlreadyRated{
        get{
            if(_dataLoader.HasKey("IsAlreadyRated"))
                return true;
            return false;
        }
        set{ if(value) ApproveRatedState(1); }
    }
    
    public void ApproveRatedState(int k){        
        _dataLoader.SetInt("IsAlreadyRated", k);        
    }
    
    /// <summary>
    /// Stored as the enum name; Enum.Parse throws if a saved name no longer exists in
    /// BRALEFEN_ConnectionType.
    /// </summary>
    public BRALEFEN_ConnectionType CurrentConnectionType {
        get {            
            if(_dataLoader.HasKey(MULTIPLAYER_CONNECTION_TYPE))
                return (BRALEFEN_ConnectionType) Enum.Parse(typeof(BRALEFEN_ConnectionType), _dataLoader.GetString(MULTIPLAYER_CONNECTION_TYPE));
            return BRALEFEN_ConnectionType.WiFi;
        }
        set {
            _dataLoader.SetString(MULTIPLAYER_CONNECTION_TYPE, value.ToString());
        }
    }

	/// <summary>
	/// Stored as the enum's int value, so reordering the members of GarageStates changes what saved
	/// numbers mean. When the key is absent, the state is WelcomeScreen.
	/// </summary>
	public GarageStates GarageState{
		get   {				
			if(_dataLoader.HasKey(GARAGE_STATE))
				return (GarageStates) _dataLoader.GetInt(GARAGE_STATE);			
			return GarageStates.WelcomeScreen;
		}
		set {
			_dataLoader.SetInt(GARAGE_STATE, (int) value);
			GarageStateChanged();
		}		
	}
	
    /// <summary>
    /// Stored by name and read back with Enum.Parse, which throws if the saved name is no longer a
    /// member. The same holds for the other enum properties stored as strings.
    /// </summary>
    public MultiplayerTrack CurrentMultiplayerTrack {
        get {            
	        if(_dataLoader.HasKey(MULTIPLAYER_TRACK))
	        	return (MultiplayerTrack) Enum.Parse(typeof(MultiplayerTrack), _dataLoader.GetString(MULTIPLAYER_TRACK));
	        return MultiplayerTrack.TrackMultiplayer1;
        }
        set {
            _dataLoader.SetString(MULTIPLAYER_TRACK, value.ToString());
        }
    }

    /// <summary>
    /// Falls back to Track1 when nothing is saved. NewestTrack below uses the same rule under its
    /// own key.
    /// </summary>
    public Track LastPlayedTrack {
        get {
            if (_dataLoader.HasKey(LAST_PLAYED_TRACK))
                return (Track)Enum.Parse(typeof(Track), _dataLoader.GetString(LAST_PLAYED_TRACK));
            return Track.Track1;
        }
        set{
            _dataLoader.SetString(LAST_PLAYED_TRACK, value.ToString());
        }
    }


    public Track NewestTrack {
        get {
            if (_dataLoader.HasKey(NEWEST_TRACK))
                return (Track)Enum.Parse(typeof(Track), _dataLoader.GetString(NEWEST_TRACK));
            return Track.Track1;
        }
        set{
            _dataLoader.SetString(NEWEST_TRACK, value.ToString());
        }
    }
    
    /// <summary>
    /// Falls back to buttons when nothing is saved. The value is stored by name.
    /// </summary>
    public ControlType ControlType {
		get {
			if(_dataLoader.HasKey(CONTROL_TYPE))
				return (ControlType)Enum.Parse(typeof(ControlType), _dataLoader.GetString(CONTROL_TYPE));
			return ControlType.buttons;
		}
		set {
			_dataLoader.SetString(CONTROL_TYPE, value.ToString());
		}
	}
	
	/// <summary>
	/// Any positive stored value reads as true.
	/// </summary>
	public bool FBTermLike
	{
		get
		{			
			if(_dataLoader.GetInt(TERM_FACEBOOK_LIKE) > 0)
				return true;
			return false;
		}
		set
		{
			// After storing 1, the setter counts entries of TracksConfig.Tracks up to and
			// including the first Open one, then sends that 1-based position with the Like event
			// to both analytics calls. For example, if the third entry is the first open track, it
			// sends "3". If no track is open, nothing is sent. UnlockController then refreshes.
			// Setting false stores 0 and does not refresh.
			if(value)
			{
				_dataLoader.SetInt(TERM_FACEBOOK_LIKE, 1);
				
                int counter = 0;
                foreach (KeyValuePair<string, TrackTemplate> pair in SA_Singleton<TracksConfig>.instance.Tracks)
                {
                    counter++;
                    if (pair.Value.state == TrackState.Open)
                    {
                        AN_FlurryManager.instance.setComplexEvent("Social", new string[] { "Like", counter.ToString() });
                        AnalyticManager.SendEvent("Social", "Like", counter.ToString());
                        break;
                    }
                }

                Singletone <UnlockController>.instance.UpdateState ();
			}
			else
			{
				_dataLoader.SetInt(TERM_FACEBOOK_LIKE, 0);				
			}
		}
	}
	
	public bool FBTermLogin
	{
		get
		{			
			if(_dataLoader.GetInt(TERM_LOGIN) > 0)
				return true;
			return false;
		}
		set
		{
			// Same flow as FBTermLike, but it reports a Login event.
			if(value)
			{
				_dataLoader.SetInt(TERM_LOGIN, 1);
                
                int counter = 0;
                foreach (KeyValuePair<string, TrackTemplate> pair in SA_Singleton<TracksConfig>.instance.Tracks)
                {
                    counter++;
                    if (pair.Value.state == TrackState.Open)
                    {
                        AN_FlurryManager.instance.setComplexEvent("Social", new string[]{ "Login", counter.ToString()});
                        AnalyticManager.SendEvent("Social", "Login", counter.ToString());
                        break;
                    }
                }
                Singletone <UnlockController>.instance.UpdateState ();
			}
			else
			{
				_dataLoader.SetInt(TERM_LOGIN, 0);
			}
		}
	}
    
    /// <summary>
    /// Every write refreshes UnlockController, even when the value has not changed.
    /// </summary>
    public int TermAds {
        get {                         
            return _dataLoader.GetInt(TERM_ADS);
        }
        set {            
            _dataLoader.SetInt(TERM_ADS, value);                
            Singletone<UnlockController>.instance.UpdateState();
        }
    }
  
    /// <summary>
    /// Only increases are stored. With 5 stored, setting 3 or 5 does nothing and skips the refresh,
    /// while setting 6 stores the value and refreshes.
    /// </summary>
    public int TermDays {
        get {                         
            return _dataLoader.GetInt(TERM_DAYS);
        }
        set {            
            int oldDays = _dataLoader.GetInt (TERM_DAYS);
            
            if(value > oldDays)
            {
                _dataLoader.SetInt(TERM_DAYS, value);   
                Singletone<UnlockController>.instance.UpdateState();
            }
        }
    }

    /// <summary>
    /// Read-only here. SetStartTerm writes this value, and that write does not refresh
    /// UnlockController.
    /// </summary>
    public int TermStars {
        get {
            return _dataLoader.GetInt (TERM_STARS);
        }
    }

    public void SetStartTerm (int value)
    {
        _dataLoader.SetInt(TERM_STARS, value);
    }
    
    /// <summary>
    /// Every write refreshes UnlockController.
    /// </summary>
    public int TermFame {
        get {                         
            return _dataLoader.GetInt(TERM_FAME);
        }
        set {            
            _dataLoader.SetInt(TERM_FAME, value);    
            Singletone <UnlockController>.instance.UpdateState ();
        }
    }

    /// <summary>
    /// Every write refreshes UnlockController, like TermFame.
    /// </summary>
    public int TermGhost {
        get {
            return _dataLoader.GetInt(TERM_GHOST);
        }
        set {
            _dataLoader.SetInt(TERM_GHOST, value);
            Singletone <UnlockController>.instance.UpdateState ();
        }
    }

	/// <summary>
	/// Raw stored value with no clamping, so a negative amount is saved as given. Gold below
	/// behaves the same way.
	/// </summary>
	public int Cash {
		get {
			return _dataLoader.GetInt(CASH);
		}
		set {
			_dataLoader.SetInt(CASH, value);
		}
	}
	
	public int Gold {
		get {
			return _dataLoader.GetInt(GOLD);
		}
		set {
			_dataLoader.SetInt(GOLD, value);
		}
	}

    /// <summary>
    /// The first read writes the default of 7, so the stored value and what callers saw agree from
    /// then on. Energy below does the same.
    /// </summary>
    public int MaxEnergy {
        get {
            if (!_dataLoader.HasKey(MAX_ENERGY))
            {
                _dataLoader.SetInt(MAX_ENERGY, 7);
                return 7;
            }
            return _dataLoader.GetInt(MAX_ENERGY);
        }
        set {
            _dataLoader.SetInt(MAX_ENERGY, value);
        }
    }
	
	public int Energy {
		get {
			if (!_dataLoader.HasKey(ENERGY))
            {
                _dataLoader.SetInt(ENERGY, 7);
                return 7;
            }
            return _dataLoader.GetInt(ENERGY);
		}
		set {
			_dataLoader.SetInt(ENERGY, value);
		}
	}

    /// <summary>
    /// Written with DateTime.ToString() and read with DateTime.Parse, both in the current culture,
    /// so the saved time keeps only whole seconds. When nothing is saved, the first read stores the
    /// current time and returns it.
    /// </summary>
    public DateTime LastEnergyGenerationTime
    {
        get
        {
            if (_dataLoader.HasKey(LAST_ENERGY))
                return DateTime.Parse(_dataLoader.GetString(LAST_ENERGY));
            _dataLoader.SetString(LAST_ENERGY, DateTime.Now.ToString());
            return DateTime.Now;
        }
        set
        {
            _dataLoader.SetString(LAST_ENERGY, value.ToString());
        }
    }
	
	/// <summary>
	/// Same storage and first-read rule as LastEnergyGenerationTime, under its own key.
	/// </summary>
	public DateTime LastEnterDate {
		get {
            if (_dataLoader.HasKey(LAST_ENTER_DATE))
				return DateTime.Parse(_dataLoader.GetString(LAST_ENTER_DATE));
			_dataLoader.SetString(LAST_ENTER_DATE, DateTime.Now.ToString());
			return DateTime.Now;
		}
		set {
			_dataLoader.SetString(LAST_ENTER_DATE, value.ToString());
		}
	}

    /// <summary>
    /// True when a language has been saved. When false, SavedLangCode returns its EN fallback.
    /// </summary>
    public bool IsLangDefined
    {
        get
        {
            if (_dataLoader.HasKey(LANG_CODE))
                return true;
            return false;
        }
    }
	
    /// <summary>
    /// The fallback is EN. A saved name that is not in LangCode makes Enum.Parse throw.
    /// </summary>
    public LangCode SavedLangCode
    {
		get {
            if (_dataLoader.HasKey (LANG_CODE)) {
                string lc = _dataLoader.GetString (LANG_CODE);
                LangCode code = (LangCode)Enum.Parse (typeof(LangCode), lc);
                return code;
            }
            return LangCode.EN;
		}
		set {
            _dataLoader.SetString (LANG_CODE, value.ToString ());
		}
	}

    /// <summary>
    /// The key is the prefix, then the bike name, then the type name, with no separator between
    /// them.
    /// </summary>
    public void SetBikeCustomization(BikeCustomizationType type, Bikes bike, string name)
    {
        var key = BIKE_CUSTOMIZATION + bike.ToString() + type.ToString();
        _dataLoader.SetString(key, name);
    }

    /// <summary>
    /// Returns an empty string when nothing was set for this bike and part type.
    /// </summary>
    public string GetBikeCustomization(BikeCustomizationType type, Bikes bike)
    {
        var key = BIKE_CUSTOMIZATION + bike.ToString() + type.ToString();        
        if (_dataLoader.HasKey(key))
            return _dataLoader.GetString(key);
        return string.Empty;
    }

    /// <summary>
    /// When nothing is chosen, Helmet falls back to "DefaultHelmet" and every other part to an
    /// empty string.
    /// </summary>
    public string GetCurrentCustomization(CustomizationPart type)
    {
        if (_dataLoader.HasKey(CUSTOMIZATION + type.ToString()))                
            return _dataLoader.GetString(CUSTOMIZATION + type.ToString());
        if (type == CustomizationPart.Helmet) return "DefaultHelmet";
        return string.Empty;
    }

    public void SetCurrentCustomization(CustomizationPart type, string name)
    {        
        _dataLoader.SetString(CUSTOMIZATION + type.ToString(), name);
    }

    /// <summary>
    /// Uses the same CUSTOMIZATION prefix as the current-part keys, so an item id equal to a part's
    /// enum name would share that part's key.
    /// </summary>
    public void UnlockCustomization(string customizationItemId)
    {
        _dataLoader.SetInt(CUSTOMIZATION + customizationItemId, 1);
    }

    /// <summary>
    /// Returns the value UnlockCustomization wrote, which is 1.
    /// </summary>
    public int GetCustomizationStatus(string customizationItemId)
    {
        return _dataLoader.GetInt(CUSTOMIZATION + customizationItemId);
    }

    /// <summary>
    /// The key uses the numeric enum values. For example, bike 2 with type 1 gives
    /// "CURRENT_UPGRADE_2_1". Renaming enum members keeps saved upgrades, but reordering them does
    /// not.
    /// </summary>
    public void EnableUpgrade(Bikes bike, UpgradeType type, int index)
    {
        var key = CURRENT_UPGRADE + "_" +  (int)bike + "_" + (int)type;
        _dataLoader.SetInt(key, index);
    }

    public int GetUpgradeIndex(Bikes bike, UpgradeType type)
    {
        var key = CURRENT_UPGRADE + "_" + (int)bike + "_" + (int)type;
        return _dataLoader.GetInt(key);
    }

    /// <summary>
    /// Each track has one ghost string, keyed by the track's enum name. GetGhostData returns an
    /// empty string when none is saved.
    /// </summary>
    public bool HasGhostData(Track track) {                            
            return _dataLoader.HasKey(GHOST_DATA + track.ToString());
    }
    
    public string GetGhostData(Track track) {                                    
        if (HasGhostData(track))
		    return _dataLoader.GetString(GHOST_DATA + track.ToString());
        return string.Empty;
    }
    
    public void SaveGhostData(Track track, string data)
    {
        _dataLoader.SetString(GHOST_DATA + track.ToString(), data);
    }

    /// <summary>
    /// Static and never saved. It is worked out from the system language on each call: Russian,
    /// Ukrainian and Belarusian give Sng, and every other language gives Other.
    /// </summary>
    public static UserLocation CurrentLocation {
		get {				

            switch (Application.systemLanguage)
            {
                case SystemLanguage.Russian:
                    return UserLocation.Sng;
                case SystemLanguage.Ukrainian:
                     return UserLocation.Sng;
                case SystemLanguage.Belarusian:
                     return UserLocation.Sng;
			
                default:
                     return UserLocation.Other;
            }
		}
    }
    
    /// <summary>
    /// An in-memory flag that one scene sets and another reads. It resets on a new launch.
    /// </summary>
    public bool UserReturnedFromMap
    {
        get{ return _userReturnedFromMap; }
        set{ _userReturnedFromMap = value; }
    }
    
    public bool UserReturnedToCustomization
    {
        get{ return _userReturnedToCustomization; }
        set{ _userReturnedToCustomization = value; }
    }
    
    /// <summary>
    /// Together with ShopTab, this holds in memory a request to open the shop at a given section.
    /// </summary>
    public bool GoToShop
    {
        get{ return _goToShop; }
        set{ _goToShop = value; }
    }
    
    public StoreSections ShopTab
    {
        get{ return _shopTab; }
        set{ _shopTab = value; }
    }
    
    /// <summary>
    /// A tutorial point counts as reached once its key exists, whatever value the key holds.
    /// </summary>
    public bool IsTutorPointReached(TutorialType type)
    {
        if (_dataLoader.HasKey(TUTOR_POINT + type.ToString()))		  
            return true;
        return false;
    }
    
    public void ReachTutorPoint(TutorialType type)
    {
        _dataLoader.SetInt(TUTOR_POINT + type.ToString(), 1);
    }

    /// <summary>
    /// The key is TBM_WINS plus the rival id. This returns 0 when no key exists for that rival.
    /// </summary>
    public int GetWinsForRival(string id)
    {
        if(_dataLoader.HasKey(TBM_WINS + id)) {
            return _dataLoader.GetInt(TBM_WINS + id);
		}
        return 0;
    }
    
    public void SetWinsForRival(string id, int wins)
    {
        _dataLoader.SetInt(TBM_WINS + id, wins);
    }
    
    /// <summary>
    /// The key is TBM_LOSE plus the rival id. This returns 0 when no key exists for that rival.
    /// </summary>
    public int GetLosesForRival(string id)
    {
        if(_dataLoader.HasKey(TBM_LOSE + id)) {
            return _dataLoader.GetInt(TBM_LOSE + id);
		}
        return 0;
    }
    
    public void SetLosesForRival(string id, int loses)
    {
        _dataLoader.SetInt(TBM_LOSE + id, loses);
    }
    
    /// <summary>
    /// Duplicate ids are allowed. The whole list is rewritten to storage on every change.
    /// </summary>
    public void AddPendingMatchID(string id)
    {
        _pendingMatchesIDs.Add(id);
        SavePendingMatches();
    }
    
    /// <summary>
    /// List.Remove drops only the first matching entry. The list is saved even when the id was not
    /// present.
    /// </summary>
    public void RemovePendingMatchID(string id)
    {
        if(_pendingMatchesIDs.Contains(id))
        {
            _pendingMatchesIDs.Remove(id);
        }
        SavePendingMatches();
    }
    
    /// <summary>
    /// For example, ["a","b"] is saved as "a|b|endofdata", and an empty list as "endofdata". An id
    /// that contains '|' would load back as separate ids.
    /// </summary>
    private void SavePendingMatches()
    {
        StringBuilder sb = new StringBuilder();
        foreach(string id in _pendingMatchesIDs){
            sb.Append(id + '|');
        }
        sb.Append("endofdata");
        
        _dataLoader.SetString(TBM_PENDING_MATCHES, sb.ToString());
    }

    /// <summary>
    /// Returns the live list. Changes made through it are not saved until the next call to
    /// AddPendingMatchID or RemovePendingMatchID.
    /// </summary>
    public List<string> PendingMatchesIDs 
    {
        get{ return _pendingMatchesIDs ; }
    }
    
    /// <summary>
    /// Stored as 1 or 0. Any positive stored value reads as true.
    /// </summary>
    public bool TouchSense
    {
        get
        {
            if(_dataLoader.GetInt(TOUCH_SENSE) > 0)
                return true;
            return false;
        }
        set
        {
            if(value)
                _dataLoader.SetInt(TOUCH_SENSE, 1);
            else
                _dataLoader.SetInt(TOUCH_SENSE, 0);
        }
    }
    
    /// <summary>
    /// When the key is absent, this returns the cached field, which stays false until set during
    /// this run. The value is stored as 0 or 1.
    /// </summary>
    public bool TBMHasUpdates
    {
        get{
            if(_dataLoader.HasKey(TBM_HAS_UPDATES)) {
                _tbmHasUpdates = System.Convert.ToBoolean(_dataLoader.GetInt(TBM_HAS_UPDATES));
            }
            return _tbmHasUpdates;
        }
        
        set{
            _dataLoader.SetInt(TBM_HAS_UPDATES, System.Convert.ToInt32(value));
            _tbmHasUpdates = value;
        }        
    }

    public bool IsFreeEnergyRefilUsed
    {
        get { return true; }
        set { if (value) _dataLoader.SetInt(FREE_ENERGY_REFIL, 1); }
    }

    /// <summary>
    /// Plain stored counter with no default and no bounds.
    /// </summary>
    public int EnergyConsumed
    {
        get { return _dataLoader.GetInt (ENERGY_CONSUMED); }
        set { _dataLoader.SetInt (ENERGY_CONSUMED, value); }
    }

    public bool WasFirstDrop {
        get { return _dataLoader.HasKey (WAS_FIRST_DROP); }
        set { _dataLoader.SetInt (WAS_FIRST_DROP, 1); }
    }

    /// <summary>
    /// This field and the TBM properties below hold the current match context in memory only. None
    /// of them are saved.
    /// </summary>
    public bool TBMIamCreator 
    {
        get{return _tbmIamCreator;}
        set{_tbmIamCreator = value;}
    }
    
    public bool TBMMode
    {
        get{return _tbmMode;}
        set{_tbmMode = value;}
    }
    
    public int TBMEfforts
    {
        get{return _tbmEfforts;}
        set{_tbmEfforts = value;}
    }
    
    public Track TBMTrack
    {
        get{return _tbmTrack;}
        set{_tbmTrack = value;}
    }
    
    public GP_TBM_Match TBMMatch{
        get{return _tbmMatch;}
        set{_tbmMatch = value;}
    }

	/// <summary>
	/// Needs both the key and a stored value of exactly 1. Any other stored number reads as locked.
	/// </summary>
	public bool IsSection2Unlocked
	{
		get
		{
			if ((HasKey (SECTION_2_UNLOCK_KEY)) && (_dataLoader.GetInt (SECTION_2_UNLOCK_KEY) == 1))
				return true;

			return false;
		}
	}

	public void UnlockSection2()
	{
		_dataLoader.SetInt (SECTION_2_UNLOCK_KEY, 1);
	}

    public int AllCoinsCounter
    {
        get { return _dataLoader.GetInt(ALL_COINS_COUNTER); }
        set { _dataLoader.SetInt(ALL_COINS_COUNTER, value); }
    }

    /// <summary>
    /// Alias for CurrentBikeName, so it has the same "doomboom" fallback.
    /// </summary>
    public string CurrentBikeId
    {
        get { return CurrentBikeName; }
    }

    public int DailyChallengeProgress
    {
        get { return _dataLoader.GetInt(DAILY_CHALLENGE_PROGRESS); }
        set { _dataLoader.SetInt(DAILY_CHALLENGE_PROGRESS, value); }
    }

    /// <summary>
    /// If nothing was ever written, this returns HelmsQuantity from the current daily challenge
    /// template without saving it. The fallback therefore follows whichever template is current.
    /// </summary>
    public int DailyChallengeProgressEfforts
    {
        get { return _dataLoader.HasKey(DAILY_CHALLENGE_EFFORTS) ? _dataLoader.GetInt(DAILY_CHALLENGE_EFFORTS) : DailyChallengeConfig.Instance.GetCurrentDailyChallengeTpl.HelmsQuantity; }
        set { _dataLoader.SetInt(DAILY_CHALLENGE_EFFORTS, value); }
    }

    public int DailyChallengeCurrentProgressCounter
    {
        get { return _dataLoader.GetInt(DAILY_CHALLENGE_COUNTER); }
        set { _dataLoader.SetInt(DAILY_CHALLENGE_COUNTER, value); }
    }

    /// <summary>
    /// Same storage and first-read rule as LastEnergyGenerationTime, under its own key.
    /// </summary>
    public DateTime LastChallengeDate
    {
        get
        {
            if (_dataLoader.HasKey(LAST_CHALLENGE_DATE))
                return DateTime.Parse(_dataLoader.GetString(LAST_CHALLENGE_DATE));
            _dataLoader.SetString(LAST_CHALLENGE_DATE, DateTime.Now.ToString());
            return DateTime.Now;
        }
        set { _dataLoader.SetString(LAST_CHALLENGE_DATE, value.ToString()); }
    }

    /// <summary>
    /// Stored as 1 or 0. Any positive stored value reads as true.
    /// </summary>
    public bool GameShadowsState
    {
        get { return _dataLoader.GetInt(GAME_SHADOWS) > 0; }
        set { _dataLoader.SetInt(GAME_SHADOWS, value ? 1 : 0); }
    }

    /// <summary>
    /// Read-only here. Returns 1 when nothing is saved.
    /// </summary>
    public float GyroSensivity
    {
        get { return _dataLoader.HasKey(GYRO_SENSIVITY) ? _dataLoader.GetFloat(GYRO_SENSIVITY) : 1f; }
    }

    /// <summary>
    /// Stored as 1 or 0. Any positive stored value reads as true.
    /// </summary>
    public bool RePlayState
    {
        get { return _dataLoader.GetInt(REPLAY_STATE) > 0; }
        set { _dataLoader.SetInt(REPLAY_STATE, value ? 1 : 0); }
    }

    /// <summary>
    /// Read-only here. Awake raises it by one on each launch.
    /// </summary>
    public int SessionCounter
    {
        get { return _dataLoader.GetInt(SESSION_COUNTER); }
    }

    /// <summary>
    /// The stars counted by UnlockController over every track.
    /// </summary>
    public int StarsCount
    {
        get { return TermStars; }
    }

    /// <summary>
    /// Raw stored float with no default handling. The Y and Sign records below behave the same way.
    /// </summary>
    public float TestDriveRecordX
    {
        get { return _dataLoader.GetFloat(TEST_DRIVE_RECORD_X); }
        set { _dataLoader.SetFloat(TEST_DRIVE_RECORD_X, value); }
    }

    public float TestDriveRecordY
    {
        get { return _dataLoader.GetFloat(TEST_DRIVE_RECORD_Y); }
        set { _dataLoader.SetFloat(TEST_DRIVE_RECORD_Y, value); }
    }

    public float TestDriveRecordSign
    {
        get { return _dataLoader.GetFloat(TEST_DRIVE_RECORD_SIGN); }
        set { _dataLoader.SetFloat(TEST_DRIVE_RECORD_SIGN, value); }
    }

    /// <summary>
    /// The key is BIKE_LEVEL followed by the bike id, with no separator.
    /// </summary>
    public int GetBikeLevel(string bikeId)
    {
        return _dataLoader.GetInt(BIKE_LEVEL + bikeId);
    }

    public void SetBikeLevel(string bikeId, int level)
    {
        _dataLoader.SetInt(BIKE_LEVEL + bikeId, level);
    }

    /// <summary>
    /// The key is the prefix plus the track number; for example, track 3 gives "RATE_US_SHOWED3".
    /// The presence of the key is the flag.
    /// </summary>
    public bool WasRateUsShowedOnTrack(int trackNumber)
    {
        return _dataLoader.HasKey(RATE_US_SHOWED + trackNumber);
    }

    public void SetRateUsShowedOnTrack(int trackNumber)
    {
        _dataLoader.SetInt(RATE_US_SHOWED + trackNumber, 1);
    }

    #endregion
    /// <summary>
    /// Mirror fields that the name and volume properties overwrite on each read or write. Results
    /// are always taken from storage, not from these fields.
    /// </summary>
    private string _currentMotoName;
    private string _menuMotoName;
    private string _currentMultiplyerMotoName;
    private float musicValue;
    private float soundValue;
    private int mainMenuState;
    /// <summary>
    /// Read by Init when it creates the loader.
    /// </summary>
    public bool UseAntiCheatToolkitPrefs = false;
    
    /// <summary>
    /// Lets other code test keys that this class does not wrap.
    /// </summary>
    public bool HasKey(string key)
    {
        return _dataLoader.HasKey(key);
    }
    
    /// <summary>
    /// Stores the key as its own string value. Only its presence, read back through HasKey, is
    /// meaningful.
    /// </summary>
    public void SetKey(string key)
    {
        _dataLoader.SetString(key, key);
    }

    /// <summary>
    /// Exposes the loader itself for direct reads and writes.
    /// </summary>
    public IPlayerDataLoader DataLoader { get { return _dataLoader; } }
}

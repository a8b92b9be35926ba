/*
 * Runs the IMGUI lobby as a small state machine. OnGUI shows the first step whose flag is still
 * false: network type, character, room size or join, room choice (host only), then the room view.
 * Choices are passed to BRALEFEN_NetworkManager along with byte payloads built by
 * BRALEFEN_BinaryWriter. The manager's started and disconnected events then load the next scene.
 */
using System;
using UnityEngine;

public class BRALEFEN_GameControllerExample : MonoBehaviour
{
	/// <summary>
	/// Layout units are derived from screen width in Awake. On a 1000 px screen: button 140×42,
	/// horizontal step 210, vertical step 63.
	/// </summary>
	float buttonWidth;
	float buttonHeight;
	float WStep;
	float HStep;
	
	#region STYLE
	protected GUIStyle _TitleLableStyle;
	/// <summary>
	/// Built on first access, so the font size uses Screen.width at that moment. At 1000 px the
	/// title font is 20.
	/// </summary>
	private GUIStyle TitleLableStyle
	{
		get 
		{
			if( this._TitleLableStyle == null )
			{
				this._TitleLableStyle = new GUIStyle();
				this._TitleLableStyle.normal.textColor = Color.white;
				this._TitleLableStyle.fontSize =  Convert.ToInt32(Screen.width * 0.02f);
				this._TitleLableStyle.fontStyle =  FontStyle.Normal;
				this._TitleLableStyle.alignment = TextAnchor.MiddleCenter;
				this._TitleLableStyle.wordWrap = true;
			}
			return this._TitleLableStyle;
		}
	}
	protected GUIStyle _LableStyle;
	private GUIStyle LableStyle
	{
		get 
		{
			if( this._LableStyle == null )
			{
				this._LableStyle = new GUIStyle();
				this._LableStyle.normal.textColor = Color.white;
				this._LableStyle.fontSize =  Convert.ToInt32(Screen.width * 0.015f);
				this._LableStyle.fontStyle =  FontStyle.Normal;
				this._LableStyle.alignment = TextAnchor.UpperLeft;
				this._LableStyle.wordWrap = true;
				
			}
			return this._LableStyle;
		}
	}
	#endregion
	
	
	BRALEFEN_ConnectionType ConnectionType;
	int CurrentRoomSize;

	bool IsServer; 
	
	bool IsNetworkTypeSelected; 
	bool IsCharacterSelected; 
	bool IsRoomSelected;
	bool IsSizeDefined;
	
	#region Unity LifeCycle
	
	void Awake()
	{
		buttonWidth = Screen.width * 0.14f;
		buttonHeight= buttonWidth * 0.3f;
		WStep = buttonWidth * 1.5f;
		HStep = buttonHeight * 1.5f;
		
		
		// Registers the package handler before any game data can arrive.
		BRALEFEN_PackageHandlerExample.instance.Listen();
		
		// OnDestroy removes both handlers, so loading this scene again keeps a single subscription
		// each.
		BRALEFEN_NetworkManager.instance.BRALEFEN_GameStartedAction -= this.BRALEFEN_GameStartedAction;
		BRALEFEN_NetworkManager.instance.BRALEFEN_GameStartedAction += this.BRALEFEN_GameStartedAction;
		BRALEFEN_NetworkManager.instance.BRALEFEN_DisconnectedAction += this.BRALEFEN_DisconnectedAction;
		
	}
	
	void OnDestroy()
	{
		// Returns early when the manager is already gone, and leaves the handlers untouched.
		if(BRALEFEN_NetworkManager.IsDestroyed)
			return;
		BRALEFEN_NetworkManager.instance.BRALEFEN_GameStartedAction -= this.BRALEFEN_GameStartedAction;
		BRALEFEN_NetworkManager.instance.BRALEFEN_DisconnectedAction -= this.BRALEFEN_DisconnectedAction;
	}
	
	
	void OnGUI()
	{
		// A button click sets its flag during this pass, so the next step appears on the following
		// OnGUI call. A joining client never sets IsServer, so it goes straight from size to
		// RoomUI.
		if(!IsNetworkTypeSelected)
			SelectNetworkTypeUI();
		else if(!IsCharacterSelected)
				SelectCharacter();
		else if(!IsSizeDefined)
				RoomSizeUI();
		else if(!IsRoomSelected && IsServer)
			   SelectRoom();
		else RoomUI();
	}
	
	#endregion
	
	
	#region NETWORK TYPE
	void SelectNetworkTypeUI()
	{
		float h = buttonHeight * 0.5f;
		GUI.Label(new Rect(0,h,Screen.width, buttonHeight), "Choose Network Type",TitleLableStyle);
		h+=HStep;
		
		int types = Enum.GetNames(typeof(BRALEFEN_ConnectionType)).Length;
		// The row is n buttons plus n−1 half-width gaps. startPos advances by WStep, which is one
		// button plus one gap. With 3 buttons of 140 on 1000 px: width 560, start 220, last button
		// ends at 780.
		float width = buttonWidth * types + (buttonWidth * 0.5f) * (types - 1);
		float startPos = (Screen.width - width) /2 ;
		
		foreach(BRALEFEN_ConnectionType cType in (BRALEFEN_ConnectionType[]) Enum.GetValues(typeof( BRALEFEN_ConnectionType )) )
		{
			if(GUI.Button(new Rect(startPos,h,buttonWidth,buttonHeight), cType.ToString()))
			{
				IsNetworkTypeSelected = true;
				// The chosen type is used later by both CreateRoom and JoinRoom.
				ConnectionType = cType;
			}
			startPos+=WStep;
		}
	}
	
	#endregion
	
	#region ROOM SELECT
	
	void SelectRoom()
	{
		float h = buttonHeight * 0.5f;
		GUI.Label(new Rect(0,h,Screen.width, buttonHeight), "Choose Room",TitleLableStyle);
		h+=HStep;
		
		int types = Enum.GetNames(typeof(BRALEFEN_Rooms)).Length;
		float width = buttonWidth * types + (buttonWidth * 0.5f) * (types - 1);
		float startPos = (Screen.width - width) /2 ;
		
		foreach(BRALEFEN_Rooms room in (BRALEFEN_Rooms[]) Enum.GetValues(typeof( BRALEFEN_Rooms )) )
		{
			if(GUI.Button(new Rect(startPos,h,buttonWidth,buttonHeight), room.ToString()))
			{
				IsRoomSelected = true;
				
				// The room info carries the map name as a string. BRALEFEN_GameStartedAction reads it
				// back to load that scene.
				BRALEFEN_BinaryWriter writer = new BRALEFEN_BinaryWriter();
				writer.WriteValue<string>(room.ToString());
				
				// The room is created with the size chosen in RoomSizeUI and the type chosen
				// first.
				BRALEFEN_NetworkManager.instance.CreateRoom(ConnectionType,CurrentRoomSize,writer.GetBytes());
			}
			startPos+=WStep;
		}

	}
	#endregion
	#region ROOM SIZE
	void RoomSizeUI()
	{
		float h = buttonHeight * 0.5f;
		GUI.Label(new Rect(0,h,Screen.width, buttonHeight), "Creaye Room With Size",TitleLableStyle);
		h+=HStep;
		
		// The hard-coded 3 buttons and 2 gaps match the loop below, which offers sizes 2, 3 and 4.
		// Change them together.
		float width = buttonWidth * 3 + (buttonWidth * 0.5f) * 2;
		float startPos = (Screen.width - width) /2 ;
		for(int i=2; i < 5; i++)
		{
			if(GUI.Button(new Rect(startPos,h,buttonWidth,buttonHeight), i.ToString()))
			{
				IsSizeDefined = true;
				CurrentRoomSize = i;
				// Only the size path marks this peer as host, and only the host reaches
				// SelectRoom.
				IsServer = true;
			}
			startPos+=WStep;
		}
		
		h+=HStep;
		GUI.Label(new Rect(0,h,Screen.width, buttonHeight), "Or",TitleLableStyle);
		h+=HStep;
		
		if(GUI.Button(new Rect((Screen.width - buttonWidth) /2,h,buttonWidth,buttonHeight), "Join Room"))
		{
			// Joins with the chosen connection type. No size or room is needed, and IsServer stays
			// false.
			BRALEFEN_NetworkManager.instance.JoinRoom(ConnectionType);
			IsSizeDefined = true;
		}
	}
	#endregion
	
	#region CHARACTER
	void SelectCharacter()
	{
		float h = buttonHeight * 0.5f;
		GUI.Label(new Rect(0,h,Screen.width, buttonHeight), "Choose Character",TitleLableStyle);
		h+=HStep;
		
		
		int types = Enum.GetNames(typeof(BRALEFEN_Character)).Length;
		
		float width = buttonWidth * types + (buttonWidth * 0.5f) * (types - 1);
		float startPos = (Screen.width - width) /2 ;
		
		
		
		
		foreach(BRALEFEN_Character character in (BRALEFEN_Character[]) Enum.GetValues(typeof( BRALEFEN_Character )) )
		{
			if(GUI.Button(new Rect(startPos,h,buttonWidth,buttonHeight), character.ToString()))
			{
				IsCharacterSelected = true;
				
				BRALEFEN_BinaryWriter writer = new BRALEFEN_BinaryWriter();
				// The character name becomes the player info. StartGame reads it back as the
				// Resources prefab name, so each BRALEFEN_Character name must match a prefab.
				writer.WriteValue(character.ToString());
				
				// The device name is sent as the player's display name.
				BRALEFEN_NetworkManager.instance.SetPlayerInfo(SystemInfo.deviceName,writer.GetBytes());
			}
			startPos+=WStep;
		}
	}
	#endregion
	
	
	#region ROOM
	void RoomUI()
	{	
		float h = buttonHeight * 0.5f;
		GUI.Label(new Rect(0,h,Screen.width, buttonHeight), "Room State: "+BRALEFEN_NetworkManager.instance.CurrentRoom.State ,TitleLableStyle);
		h+=HStep;
		
		if(GUI.Button(new Rect((Screen.width - buttonWidth) /2,h,buttonWidth,buttonHeight), "Diconnect"))
		{
			BRALEFEN_NetworkManager.instance.Disconnect();
		}
		
		PlayerUI();
	}
	
	void PlayerUI()
	{
		// Starts below the title and the disconnect button. Each player row takes 0.4 + 0.7
		// vertical steps.
		float h = buttonHeight * 3.5f;
		
		GUI.Label(new Rect(buttonWidth*0.1f,h,Screen.width, buttonHeight), "Total Players: " + BRALEFEN_NetworkManager.instance.CurrentRoom.Players.Count ,LableStyle);
		h+=HStep * 0.5f;
		
		foreach(BRALEFEN_PlayerTemplate player in BRALEFEN_NetworkManager.instance.CurrentRoom.Players)
		{
			GUI.Label(new Rect(buttonWidth*0.3f,h,Screen.width, buttonHeight), player.name + " / "+ player.id ,LableStyle);
			
			h+=HStep * 0.4f;
			
			// Each row's button calls the same parameterless Disconnect as RoomUI.
			if(GUI.Button(new Rect(buttonWidth*0.3f,h,buttonWidth/2, buttonHeight/2), "Disconnect"))
			{
				BRALEFEN_NetworkManager.instance.Disconnect();
			}
			
			h+=HStep * 0.7f;
		}
	}
	#endregion
	

	/// <summary>
	/// The payload is the string SelectRoom wrote, so reading it back as a string keeps writer and
	/// reader in step.
	/// </summary>
	void BRALEFEN_GameStartedAction()
	{
		BRALEFEN_BinaryReader reader = new BRALEFEN_BinaryReader(BRALEFEN_NetworkManager.instance.CurrentRoom.info);
		string m_room = reader.ReadValue<string>();
		
		// The scene name comes from the room info written in SelectRoom, so each BRALEFEN_Rooms value
		// must name a scene in the build.
		Application.LoadLevel(m_room);
	}
	
	
	void BRALEFEN_DisconnectedAction()
	{
		// Any disconnect from the lobby reloads the GamePreview scene.
		Application.LoadLevel("GamePreview");
	}
		
}

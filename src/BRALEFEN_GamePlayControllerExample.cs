/*
 * Runs in the game scene. It announces the local player as ready, records it locally, listens for
 * room and network disconnects, and gives StartGame to spawn the local player.
 */
using UnityEngine;

public class BRALEFEN_GamePlayControllerExample : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		// The ready message carries the local id and goes reliably to every peer.
		BRALEFENExample_Ready ready = new BRALEFENExample_Ready(BRALEFEN_NetworkManager.instance.CurrentPlayer.id);
		BRALEFEN_NetworkManager.instance.SendDataToAll(ready,BRALEFEN_DataType.Reliable);
		
		// The local id is also added to BRALEFEN_PlayerReadyController so that IsAllReady can
		// count this peer.
		BRALEFEN_PlayerReadyController.PlayerReady(BRALEFEN_NetworkManager.instance.CurrentPlayer.id);

		
		BRALEFEN_NetworkManager.instance.BRALEFEN_RoomDisconnectedAction += this.BRALEFEN_RoomDisconnectedAction;
		BRALEFEN_NetworkManager.instance.BRALEFEN_DisconnectedAction += this.BRALEFEN_DisconnectedAction;
		
		
	}
	
	void OnDestroy()
	{
		if(BRALEFEN_NetworkManager.IsDestroyed)
			return;
		BRALEFEN_NetworkManager.instance.BRALEFEN_RoomDisconnectedAction -= this.BRALEFEN_RoomDisconnectedAction;
		BRALEFEN_NetworkManager.instance.BRALEFEN_DisconnectedAction -= this.BRALEFEN_DisconnectedAction;
	}
	
	
	public void StartGame()
	{
		// Reads back the character name written as player info in the lobby's SelectCharacter.
		BRALEFEN_BinaryReader reader = new BRALEFEN_BinaryReader(BRALEFEN_NetworkManager.instance.CurrentPlayer.info);
		string m_player = reader.ReadValue<string>();
		
		BRALEFEN_ObjectManager.CreatePlayerObecect(m_player);
	}
	
	void BRALEFEN_RoomDisconnectedAction(BRALEFEN_PlayerTemplate player)
	{
		Debug.Log(player);
		Debug.Log("BRALEFEN_RoomDisconnectedAction");
		// Requires a dummy for this id. BRALEFEN_ObjectManager's dictionary lookup throws otherwise.
		BRALEFEN_ObjectManager.DestroyObject(player.id);
	}
	
	void BRALEFEN_DisconnectedAction()
	{
		Application.LoadLevel("GamePreview");
	}
	
	void OnGUI()
	{
		// A fixed 100×40 button in the bottom-right corner.
		if(GUI.Button (new Rect(Screen.width - 100,Screen.height - 40,100,40), "Disconnect"))
		{
			BRALEFEN_NetworkManager.instance.Disconnect();
		}
	}
}

/*
 * Routes each received network package by id to the matching example message, built from the
 * package bytes. The constructed object is discarded, so any effect must come from that
 * constructor. Unknown ids are ignored.
 */
using UnityEngine;


public class BRALEFEN_PackageHandlerExample : BRALEFEN_Singleton<BRALEFEN_PackageHandlerExample>
{

	public void Listen()
	{
		// Removing before adding keeps a single subscription even when Listen is called again.
		BRALEFEN_NetworkManager.instance.BRALEFEN_DataReceivedAction -= this.BRALEFEN_DataReceivedAction;
		BRALEFEN_NetworkManager.instance.BRALEFEN_DataReceivedAction += this.BRALEFEN_DataReceivedAction;
	}
	
	
	void BRALEFEN_DataReceivedAction (BRALEFEN_NetworkPackage package)
	{
		switch(package.Id)
		{
		case BRALEFENExamplePackages.PLAYER_MOVED: new BRALEFENExample_PlayerMoved(package.GetBytes());break;
		case BRALEFENExamplePackages.PLAYER_SPAWNED: new BRALEFENExample_PlayerSpawned(package.GetBytes());break;
		case BRALEFENExamplePackages.PLAYER_READY: new BRALEFENExample_Ready(package.GetBytes());break;
		
		}
	}
	

}

/*
 * Runs rooms over Unity's legacy Network and MasterServer APIs. A host starts a server and
 * registers it under GameTypeName. A searching client polls the master server every half second
 * until a host appears, may connect to the first one, and restarts the search after a failed
 * connection while IsOnRoomSearch is true. Unity network messages raise the _NI_ Action fields.
 * Data moves as byte arrays through RPCs on the NetworkView added in Awake. Players are identified
 * by IP address strings for disconnect notices and targeted sends.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class BRALEFEN_WiFi : BRALEFEN_Singleton<BRALEFEN_WiFi>, BRALEFEN_NetworkInterface
{
    /// <summary>
    /// Added in Awake; every send goes through it, and the RPC method names used below must match
    /// methods on this component.
    /// </summary>
    private NetworkView lan_networkView;
    private int Port = 7235;     //Port to allow connections into the host
    /// <summary>
    /// Passed to Network.InitializeServer together with Port.
    /// </summary>
    private int MaxPlayers = 4;  //Maximum number of players
    private string GameName = "Network Test";
    /// <summary>
    /// Used both to register a host and to request host lists, so hosts and clients only find each
    /// other when it matches.
    /// </summary>
    private string GameTypeName = "NetworkGameType";
    /// <summary>
    /// True only from NI_StartRoomSearch until a connect, disconnect, stop or room creation; it
    /// decides whether OnFailedToConnect restarts the search.
    /// </summary>
    private bool IsOnRoomSearch;
    /// <summary>
    /// Last list read from the master server; FindHosts connects to element 0.
    /// </summary>
    HostData[] Hosts;

    /// <summary>
    /// Public fields that also back the NI_ properties; each starts as a no-op so the message
    /// handlers can invoke it unassigned.
    /// </summary>
    public Action<BRALEFEN_PlayerTemplate> _NI_OnRoomCreated = new Action<BRALEFEN_PlayerTemplate>((BRALEFEN_PlayerTemplate a) => { });
    public Action<BRALEFEN_PlayerTemplate> _NI_OnPlayerConnected = new Action<BRALEFEN_PlayerTemplate>((BRALEFEN_PlayerTemplate a) => { });
    public Action<string> _NI_OnPlayerDisconnected = new Action<string>((string a) => { });
    public Action<BRALEFEN_PlayerTemplate> _NI_OnConnectedToServer = new Action<BRALEFEN_PlayerTemplate>((BRALEFEN_PlayerTemplate a) => { });
    public Action _NI_OnDisconnectedToServer = new Action(() => { });
    public Action<byte[]> _NI_OnDataReceived = new Action<byte[]>((byte[] a) => { });


    private void Awake()
    {
        lan_networkView = gameObject.AddComponent<NetworkView>();
    }

    // Server functions	   
    void OnPlayerConnected(NetworkPlayer player)
    {
        // Unity sends this message on the server when a client joins.
        _NI_OnPlayerConnected(new BRALEFEN_PlayerTemplate(player));
    }

    void OnPlayerDisconnected(NetworkPlayer player)
    {
        // Uses the IP address as the player id, the same key NI_SendDataToPlayers matches against.
        _NI_OnPlayerDisconnected(player.ipAddress);
    }

    void OnConnectedToServer()
    {
        // Clearing the flag keeps a later connection failure from restarting the search.
        IsOnRoomSearch = false;
        BRALEFEN_PlayerTemplate ownPlayer = new BRALEFEN_PlayerTemplate(Network.player);
        _NI_OnConnectedToServer(ownPlayer);
    }

    void OnDisconnectedFromServer(NetworkDisconnection info)
    {
        IsOnRoomSearch = false;
        _NI_OnDisconnectedToServer();
    }

    #region INTERFACE_OVERRIDES

    public void NI_Disconnect()
    {
        IsOnRoomSearch = false;
        // Waits up to 300 ms for disconnection, then unregisters from the master server whether
        // this peer hosted or joined.
        Network.Disconnect(300);
        MasterServer.UnregisterHost();
    }

    public void NI_UnregisterHost()
    {
        MasterServer.UnregisterHost();
    }

    public void NI_DisconnectPlayer(BRALEFEN_PlayerTemplate tpl)
    {
        // false skips sending a disconnection notice to that player.
        Network.CloseConnection(tpl.Network_Player, false);
    }

    public void NI_CreateRoom()
    {
        // Use NAT punchthrough if no public IP present		
        Network.InitializeServer(MaxPlayers, Port, true);
        // Start registering this server to the master, make sure you change the GameTypeName to something unique
        MasterServer.RegisterHost(GameTypeName, GameName);

        // Raised right after the server and registration calls return, with this peer as the
        // server player.
        BRALEFEN_PlayerTemplate serverPlayer = new BRALEFEN_PlayerTemplate(Network.player);
        _NI_OnRoomCreated( serverPlayer );

        IsOnRoomSearch = false;
    }

    public void NI_StartRoomSearch(bool ConnectToFirstAvailable = true)
    {
        IsOnRoomSearch = true;
        // Each call starts another FindHosts coroutine, so calling twice runs two polling loops.
        StartCoroutine(FindHosts(ConnectToFirstAvailable));
    }

    public void NI_StopRoomSearch()
    {
        IsOnRoomSearch = false;
        // Stops every coroutine on this component, which here means any FindHosts loop.
        StopAllCoroutines();
    }

    /// <summary>
    /// Requests and polls until at least one host is seen. The request is answered asynchronously,
    /// so a host usually shows on a later pass: with no hosts for three passes, it finds one after
    /// about 1.5 s. With no host, only NI_StopRoomSearch ends the loop.
    /// </summary>
    private IEnumerator FindHosts(bool ConnectToFirstAvailable)
    {
        Debug.Log("FindHosts");
        int hostsQuantity = 0;
        while (hostsQuantity < 1)
        {
            Debug.Log("Refresh");
            //Request Host list from master server
            MasterServer.RequestHostList(GameTypeName);
            // Get the new HostData[] into the list variable
            Hosts = MasterServer.PollHostList();

            hostsQuantity = Hosts.Length;
            yield return new WaitForSeconds(0.5f);
        }

        Debug.Log("founded");

        if (ConnectToFirstAvailable)
        {
            Network.Connect(Hosts[0]);
        }
    }

    private void OnFailedToConnect(NetworkConnectionError error)
    {
        // A retry always connects to the first host, whatever value the search was started with.
        if (IsOnRoomSearch)
            StartCoroutine(FindHosts(true));
    }

    [RPC]
    public void NI_SendDataToServer(byte[] buffer, BRALEFEN_DataType dataType)
    {
        // RPCMode.Server delivers the buffer only to the server's NI_ReceiveDataFromClient;
        // dataType is not sent.
        lan_networkView.RPC("NI_ReceiveDataFromClient", RPCMode.Server, buffer);
    }

    [RPC]
    public void NI_ReceiveDataFromClient(byte[] buffer)
    {
        Debug.Log("NI_ReceiveDataFromClient");
        _NI_OnDataReceived(buffer);
    }

    [RPC]
    public void NI_SendDataToAll(byte[] buffer, BRALEFEN_DataType dataType)
    {
        // RPCMode.Others reaches every peer except this one, so the sender does not receive its
        // own data.
        lan_networkView.RPC("NI_ReceiveData", RPCMode.Others, buffer);
    }

    [RPC]
    public void NI_ReceiveData(byte[] buffer)
    {
        _NI_OnDataReceived(buffer);
    }

    [RPC]
    public void NI_SendDataToPlayers(byte[] buffer, BRALEFEN_DataType dataType, string[] playersIds)
    {
        // Checks each connection against each id. An id listed twice sends the buffer twice, and
        // two connections with the same IP both receive it.
        NetworkPlayer[] networkPlayers = Network.connections;

        foreach(NetworkPlayer player in networkPlayers)
        {
            foreach(string id in playersIds)
            {
                if (player.ipAddress == id) {
                    lan_networkView.RPC("NI_ReceiveData", player, buffer);
                }
            }
        }
    }

    public Action<BRALEFEN_PlayerTemplate> NI_OnRoomCreated
    {
        get
        {
            return _NI_OnRoomCreated;
        }
        set
        {
            _NI_OnRoomCreated = value;
        }
    }
    public Action<BRALEFEN_PlayerTemplate> NI_OnPlayerConnected
    {
        get
        {
            return _NI_OnPlayerConnected;
        }
        set
        {
            _NI_OnPlayerConnected = value;
        }
    }
    public Action<string> NI_OnPlayerDisconnected
    {
        get
        {
            return _NI_OnPlayerDisconnected;
        }
        set
        {
            _NI_OnPlayerDisconnected = value;
        }
    }
    public Action<BRALEFEN_PlayerTemplate> NI_OnConnectedToServer
    {
        get
        {
            return _NI_OnConnectedToServer;
        }
        set
        {
            _NI_OnConnectedToServer = value;
        }
    }
    /// <summary>
    /// Backed by _NI_OnDisconnectedToServer despite the different wording.
    /// </summary>
    public Action NI_OnDisconnectedFromServer
    {
        get
        {
            return _NI_OnDisconnectedToServer;
        }
        set
        {
            _NI_OnDisconnectedToServer = value;
        }
    }
    public Action<byte[]> NI_OnDataReceived
    {
        get
        {
            return _NI_OnDataReceived;
        }
        set
        {
            _NI_OnDataReceived = value;
        }
    }

    #endregion

}

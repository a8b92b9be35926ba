/*
 * Wraps the native Android Bluetooth layer as a Unity singleton. Public methods pass room
 * creation, joining and byte sends to the static BRALEFEN_Android_BluetoothProxy. Private handlers
 * take strings split on '|', log them, and raise the matching Action fields: player join and
 * leave, server connect and disconnect, received data. OnGetAvailableDevices builds a cache of
 * discovered devices, which AvailableDevices exposes.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class BRALEFEN_Android_BluetoothInterface : BRALEFEN_Singleton<BRALEFEN_Android_BluetoothInterface>
{
    /// <summary>
    /// Keyed by the second field of each pair parsed in OnGetAvailableDevices. This class only adds
    /// entries, and AvailableDevices hands out this same instance, so callers see later additions.
    /// </summary>
    private Dictionary<string, BRALEFEN_BluetoothDeviceTemplate> _availableDevices = new Dictionary<string, BRALEFEN_BluetoothDeviceTemplate>();
    /// <summary>
    /// Each callback starts as an empty lambda so the handlers can invoke it before anyone assigns
    /// one. The properties below replace the delegate rather than add to it.
    /// </summary>
    private Action<BRALEFEN_PlayerTemplate> _OnPlayerConnected = new Action<BRALEFEN_PlayerTemplate>((a) => { });
    private Action<string> _OnPlayerDisconnected = new Action<string>((a) => { });
    private Action<BRALEFEN_RoomTemplate> _OnConnectedToServer = new Action<BRALEFEN_RoomTemplate>((a) => { });
    private Action _OnDisconnectedToServer = new Action(() => { });
    private Action<byte[]> _OnDataReceived = new Action<byte[]>((a) => { });


    /// <summary>
    /// Separates fields in every string the private handlers parse.
    /// </summary>
    private const char PACKAGE_SPLITTER = '|';
    /// <summary>
    /// Field value that ends the device list in OnGetAvailableDevices; pairs after it are ignored.
    /// </summary>
    private const string PACKAGE_EOF = "endofline";

    private void OnGUI()
    {

    }

    public void CreateRoom(){
        BRALEFEN_Android_BluetoothProxy.CreateRoom();
    }

    public void ConnectToAvaliableRoom()
    {		
        BRALEFEN_Android_BluetoothProxy.ConnectToAvailableRoom();
    }

    /// <summary>
    /// dataType is not passed on; the proxy Base64-encodes the buffer before sending it to every
    /// client.
    /// </summary>
    public void SendDataToAll(byte[] buffer, BRALEFEN_DataType dataType)
    {
        BRALEFEN_Android_BluetoothProxy.SendDataBroadcast(buffer);
    }

    /// <summary>
    /// The ids are forwarded as one array argument alongside the encoded buffer.
    /// </summary>
    public void SendDataToPlayers(byte[] buffer, BRALEFEN_DataType dataType, params string[] playersIds)
    {
        BRALEFEN_Android_BluetoothProxy.SendDataToClient(buffer, playersIds);
    }

    /// <summary>
    /// Needs at least two fields. For example, "A|B" builds a device template from ("A", "B"), and
    /// a string without '|' throws IndexOutOfRangeException at index 1.
    /// </summary>
    private void OnPlayerConnect(string playerData)
    {
        Debug.Log(playerData);
        string[] splittedPlayerData = playerData.Split(PACKAGE_SPLITTER);

        _OnPlayerConnected(new BRALEFEN_PlayerTemplate(new BRALEFEN_BluetoothDeviceTemplate(splittedPlayerData[0], splittedPlayerData[1])));
    }
    private void OnPlayerDisconnect(string playerData)
    {
        Debug.Log(playerData);
        string[] splittedPlayerData = playerData.Split(PACKAGE_SPLITTER);
        // Only the first field is passed on as the player id; any later fields are dropped.
        _OnPlayerDisconnected(splittedPlayerData[0]);
    }
    private void OnConnectToServer(string data)
    {
        Debug.Log(data);
        // The incoming text is only logged, so subscribers always receive null instead of a room.
        _OnConnectedToServer(null);
    }
    private void OnDisconnectToServer(string data)
    {
        Debug.Log(data);
        _OnDisconnectedToServer();
    }

    /// <summary>
    /// Reads a flat list of pairs. For "n1|a1|n2|a2|endofline", i=0 adds key a1, i=2 adds a2, and
    /// i=4 meets the marker and stops. A pair whose second field is already a key is skipped, so
    /// the first one seen wins.
    /// </summary>
    private void OnGetAvailableDevices(string data){
        Debug.Log("[DataReceivedFromDevice]"); 
        string[] devices = data.Split(PACKAGE_SPLITTER);
               
        for(int i = 0; i < devices.Length; i+=2){
            if(devices[i].Equals(PACKAGE_EOF))
                break;
            
            if(!_availableDevices.ContainsKey(devices[i+1])){
                BRALEFEN_BluetoothDeviceTemplate device = new BRALEFEN_BluetoothDeviceTemplate(devices[i], devices[i+1]);
                _availableDevices.Add(devices[i+1], device);
                Debug.Log("Loaded: " + devices[i] + " " + devices[i+1]);
            }
        }
    }
    private void OnBluetoothDataReceived(string Base64String){
        Debug.Log("OnBluetoothDataReceived Base64String: " + Base64String);
        // Reverses the Base64 encoding the proxy applies on send; text that is not valid Base64
        // makes Convert throw FormatException before any callback runs.
        byte[] base64Bytes = Convert.FromBase64String(Base64String);
        _OnDataReceived(base64Bytes);
    }

    /// <summary>
    /// Returns the live cache, not a copy.
    /// </summary>
    public Dictionary<string, BRALEFEN_BluetoothDeviceTemplate> AvailableDevices
    {
        get
        {
            return _availableDevices;
        }
    }

    #region INTERFACE_OVERRIDES

    public Action<BRALEFEN_PlayerTemplate> OnPlayerConnected
    {
        get
        {
            return _OnPlayerConnected;
        }
        set
        {
            _OnPlayerConnected = value;
        }
    }
    public Action<string> OnPlayerDisconnected
    {
        get
        {
            return _OnPlayerDisconnected;
        }
        set
        {
            _OnPlayerDisconnected = value;
        }
    }
    public Action<BRALEFEN_RoomTemplate> OnConnectedToServer
    {
        get
        {
            return _OnConnectedToServer;
        }
        set
        {
            _OnConnectedToServer = value;
        }
    }
    public Action OnDisconnectedToServer
    {
        get
        {
            return _OnDisconnectedToServer;
        }
        set
        {
            _OnDisconnectedToServer = value;
        }
    }
    public Action<byte[]> OnDataReceived
    {
        get
        {
            return _OnDataReceived;
        }
        set
        {
            _OnDataReceived = value;
        }
    }
    #endregion
}

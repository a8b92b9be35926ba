/*
 * Static facade over a Java class. Each method passes the class name, a Java method name and any
 * arguments to BRALEFEN_Android_BluetoothProxyPool.CallStatic. Byte buffers are turned into Base64
 * strings first, the same encoding the interface's OnBluetoothDataReceived decodes. The room
 * vocabulary maps onto server terms: CreateRoom calls StartServer and ConnectToAvailableRoom calls
 * ConnectToServer.
 */
using UnityEngine;

public class BRALEFEN_Android_BluetoothProxy
{
    /// <summary>
    /// Fully qualified Java class that receives every call made through CallActivityFunction.
    /// </summary>
    private const string CLASS_NAME = "com.bralefen.bluetooth.BluetoothManager";

    /// <summary>
    /// args are forwarded in the order given, so each wrapper must match the Java method's
    /// parameter order.
    /// </summary>
    private static void CallActivityFunction(string methodName, params object[] args)
    {
        BRALEFEN_Android_BluetoothProxyPool.CallStatic(CLASS_NAME, methodName, args);
    }

    public static void StartScanningDevices()
    {
        CallActivityFunction("StartScanningDevices");
    }

    public static void StopScanningDevices()
    {
        CallActivityFunction("StopScanningDevices");
    }

    public static void CreateRoom() // Server = Device that creates a room
    {
        CallActivityFunction("StartServer");
    }

    public static void ConnectToAvailableRoom()
    {
        CallActivityFunction("ConnectToServer");
    }


    public static void SendDataToServer(byte[] buffer)
    {
        CallActivityFunction("SendDataToServer", System.Convert.ToBase64String(buffer));
    }

    public static void SendDataToClient(byte[] buffer, params string[] playersIds)
    {
        // The expanded params call builds args = { base64String, playersIds }, so the id array
        // travels as one element, not as separate strings.
        CallActivityFunction("SendDataToClient", System.Convert.ToBase64String(buffer), playersIds);
    }

    public static void SendDataBroadcast(byte[] buffer)
    {
        CallActivityFunction("SendDataBroadcast", System.Convert.ToBase64String(buffer));
    }

    public static void ShutDownServer(){
        CallActivityFunction("ShutDownServer");
    }

    public static void ShutDownClient(){
        CallActivityFunction("ShutDownClient");
    }

}

// Stand-in for Unity 4's legacy networking (Network, NetworkView, MasterServer, RPC): plain and
// in-process. Nothing goes on a wire: RPCs are recorded in NetworkHost.Sent and the host plays the
// other peers by calling NetworkHost's members, which deliver what the engine would.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
public enum RPCMode { Server = 0, Others = 1 }

public enum NetworkConnectionError { NoError = 0 }

public enum NetworkDisconnection { LostConnection = 20 }

[AttributeUsage(AttributeTargets.Method)]
public class RPC : Attribute { }

public struct NetworkPlayer {
	private string address;
	public NetworkPlayer(string ip, int port) { address = ip; }
	public string ipAddress { get { return address; } }
}

public class HostData {
	public string gameType;
	public string gameName;
}

public static class Network {
	public static NetworkPlayer player { get { return NetworkHost.LocalPlayer; } }

	public static NetworkPlayer[] connections { get { return NetworkHost.Connections.ToArray(); } }

	public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat) {
		NetworkHost.IsServer = true;
		return NetworkConnectionError.NoError;
	}

	/// <summary>The host answers the attempt with NetworkHost.Send("OnConnectedToServer") or "OnFailedToConnect".</summary>
	public static NetworkConnectionError Connect(HostData host) {
		NetworkHost.ConnectedTo = host;
		return NetworkConnectionError.NoError;
	}

	public static void Disconnect(int timeout) {
		NetworkHost.IsServer = false;
		NetworkHost.ConnectedTo = null;
		NetworkHost.Connections.Clear();
	}

	public static void CloseConnection(NetworkPlayer target, bool sendDisconnectionNotification) {
		NetworkHost.Connections.Remove(target);
	}
}

public static class MasterServer {
	private static HostData[] polled = new HostData[0];

	public static void RegisterHost(string gameTypeName, string gameName) {
		UnregisterHost();
		NetworkHost.Registered = new HostData { gameType = gameTypeName, gameName = gameName };
		NetworkHost.Hosts.Add(NetworkHost.Registered);
	}

	public static void UnregisterHost() {
		NetworkHost.Hosts.Remove(NetworkHost.Registered);
		NetworkHost.Registered = null;
	}

	public static void RequestHostList(string gameTypeName) {
		polled = NetworkHost.Hosts.FindAll(h => h.gameType == gameTypeName).ToArray();
	}

	public static HostData[] PollHostList() {
		return polled;
	}

	internal static void Reset() { polled = new HostData[0]; }
}

public class NetworkView : Behaviour {
	public void RPC(string name, RPCMode mode, params object[] args) {
		NetworkHost.Sent.Add(new NetworkHost.SentRPC { name = name, mode = mode, args = args });
	}

	public void RPC(string name, NetworkPlayer target, params object[] args) {
		NetworkHost.Sent.Add(new NetworkHost.SentRPC { name = name, target = target.ipAddress, args = args });
	}
}

/// <summary>The host's side of the networking stand-in (not a Unity class).</summary>
public static class NetworkHost {
	public class SentRPC {
		public string name;
		public RPCMode mode;
		public string target;   // a player's address, or null when sent by mode
		public object[] args;
	}

	public static NetworkPlayer LocalPlayer = new NetworkPlayer("local", 0);
	public static bool IsServer;
	public static HostData ConnectedTo;
	public static HostData Registered;
	public static readonly List<HostData> Hosts = new List<HostData>();
	public static readonly List<NetworkPlayer> Connections = new List<NetworkPlayer>();
	public static readonly List<SentRPC> Sent = new List<SentRPC>();

	public static void Reset() {
		LocalPlayer = new NetworkPlayer("local", 0);
		IsServer = false;
		ConnectedTo = Registered = null;
		Hosts.Clear();
		Connections.Clear();
		Sent.Clear();
		MasterServer.Reset();
	}

	/// <summary>Another device registers a host with the master server.</summary>
	public static HostData AddRemoteHost(string gameTypeName, string gameName) {
		HostData host = new HostData { gameType = gameTypeName, gameName = gameName };
		Hosts.Add(host);
		return host;
	}

	/// <summary>A client connects to this server: the engine's OnPlayerConnected.</summary>
	public static void PlayerConnects(NetworkPlayer player) {
		Connections.Add(player);
		Send("OnPlayerConnected", player);
	}

	public static void PlayerDisconnects(NetworkPlayer player) {
		Connections.Remove(player);
		Send("OnPlayerDisconnected", player);
	}

	/// <summary>Delivers an engine network message (OnConnectedToServer...) to every script of the scene.</summary>
	public static void Send(string message, object arg = null) {
		foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
			EngineHost.Call(b, message, arg);
	}

	/// <summary>Another peer's RPC arrives: runs the [RPC] method of that name on every NetworkView's object.</summary>
	public static void ReceiveRPC(string name, params object[] args) {
		foreach (NetworkView view in Object.FindObjectsOfType<NetworkView>())
			foreach (MonoBehaviour b in view.GetComponents<MonoBehaviour>())
				Call(b, name, args);
	}

	private static void Call(MonoBehaviour b, string name, object[] args) {
		MethodInfo m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (m == null || m.GetCustomAttribute<RPC>() == null)
			return;
		ParameterInfo[] ps = m.GetParameters();
		if (ps.Length != args.Length)
			return;
		for (int i = 0; i < ps.Length; i++)
			if (!ps[i].ParameterType.IsInstanceOfType(args[i]))
				return;
		m.Invoke(b, args);
	}
}
}

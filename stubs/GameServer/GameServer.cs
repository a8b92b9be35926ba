// Stand-in for the game's own server, which receives the WS_* reports (rewards, purchases). The
// server can't be had here: it keeps every report it was sent, in order, on one kept object.
using System.Collections.Generic;

public class GameServer : SA_Singleton<GameServer> {
	public readonly List<Dictionary<string, string>> Received = new List<Dictionary<string, string>>();

	void Awake() { DontDestroyOnLoad(gameObject); }

	public static void Send(string request, Dictionary<string, string> fields) {
		Dictionary<string, string> report = new Dictionary<string, string>(fields);
		report["request"] = request;
		instance.Received.Add(report);
	}
}

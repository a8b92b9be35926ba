// Stand-in for the game's own server, which receives the WS_* reports (rewards, purchases). The
// server can't be had here: it keeps every report it was sent, in order.
using System.Collections.Generic;

public static class GameServer {
	public static readonly List<Dictionary<string, string>> Received = new List<Dictionary<string, string>>();

	public static void Send(string request, Dictionary<string, string> fields) {
		Dictionary<string, string> report = new Dictionary<string, string>(fields);
		report["request"] = request;
		Received.Add(report);
	}
}

using System.Collections.Generic;

/// <summary>
/// Reports a coin purchase, succeeded or failed, to the game's server.
/// </summary>
public class WS_InGameTransaction {

	private InGameTransaction _Transaction;

	public WS_InGameTransaction(InGameTransaction transaction) {
		_Transaction = transaction;
	}

	public void Send() {
		Dictionary<string, string> data = new Dictionary<string, string>();
		data.Add("type", _Transaction.Type.ToString());
		data.Add("coins", _Transaction.CoinsValue.ToString());
		data.Add("succeed", _Transaction.IsSucceed.ToString());
		GameServer.Send("in_game_transaction", data);
	}
}

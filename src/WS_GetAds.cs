using System.Collections.Generic;

/// <summary>
/// Asks the game's server which ad networks to mediate. The server only takes reports here and
/// sends no answer, so mediation starts with the default providers.
/// </summary>
public class WS_GetAds {

	public void Send() {
		GameServer.Send("get_ads", new Dictionary<string, string>());
		SA_Singleton<ST_AdMediationController>.instance.InitWithDefaultProfile();
	}
}

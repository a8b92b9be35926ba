/// <summary>
/// The game's Facebook wrapper: a successful login completes the bikes' login term.
/// </summary>
public class ST_Facebook : SA_Singleton<ST_Facebook>
{
	public void LogIn()
	{
		FacebookLogin.LogIn(delegate(bool loggedIn) {
			if (loggedIn)
			{
				Singletone<PlayerData>.instance.FBTermLogin = true;
			}
		});
	}
}

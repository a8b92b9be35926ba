/// <summary>
/// The game's wrapper over Fyber's rewarded video: each video watched to the end counts for the
/// bikes' ads term.
/// </summary>
public class ST_FyberController : SA_Singleton<ST_FyberController>
{
	public void StartVideoAd(bool option)
	{
		FyberVideo.Show(delegate(bool finished) {
			if (finished)
			{
				Singletone<PlayerData>.instance.TermAds++;
			}
		});
	}
}

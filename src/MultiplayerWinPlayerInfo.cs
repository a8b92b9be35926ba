/// <summary>
/// One result row; the fields are set by MultiplayerWinInfo.
/// </summary>
public class MultiplayerWinPlayerInfo : UnityEngine.MonoBehaviour
{
  public UnityEngine.UI.Text Name;
  public UnityEngine.UI.Text time;
  public UnityEngine.UI.Text crashes;
  public UnityEngine.UI.Text reward;
}

/// <summary>
/// Shows who is in the current network room while waiting. Start gathers the four slot objects and
/// StartWaiting polls UpdateInfo, which writes the player count and fills one slot per room player.
/// </summary>
public class MultiplayerWaitingRoom : UnityEngine.MonoBehaviour
{
  private System.Collections.Generic.List<UnityEngine.GameObject> players = new System.Collections.Generic.List<UnityEngine.GameObject>();
  public UnityEngine.UI.Text TextLabel;
  public UnityEngine.GameObject p1;
  public UnityEngine.GameObject p2;
  public UnityEngine.GameObject p3;
  public UnityEngine.GameObject p4;

  private void Start()
  {
    players.Add(p1);
    players.Add(p2);
    players.Add(p3);
    players.Add(p4);
  }

  public void StartWaiting()
  {
    // The first update comes after one second, then once a second.
    InvokeRepeating("UpdateInfo", 1f, 1f);
  }

  private void UpdateInfo()
  {
    var room = BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.CurrentRoom;
    string caption = SA_Singleton<LocalizationController>.instance.GetLocalizedString("players") + ": ";
    TextLabel.text = caption + room.Players.Count + "/" + room.size;
    // Slots follow room order: slot i shows player i's name and bike, extra slots are hidden, and
    // players beyond the fourth get no slot.
    for (int i = 0; i < players.Count; i++)
    {
      if (i < room.Players.Count)
      {
        players[i].SetActive(true);
        MultiplayerPlayerWaitInfo waitInfo = players[i].GetComponent<MultiplayerPlayerWaitInfo>();
        waitInfo.Name.text = room.Players[i].name;
        waitInfo.Bike.text = new Network_PlayerTemplate(room.Players[i].info).BikeName;
      }
      else
      {
        players[i].SetActive(false);
      }
    }
  }
}

/// <summary>
/// Keeps the multiplayer results table in step with Network_FinishRaceController's finish records.
/// Each physics step it adds a placeholder record for a player who disconnected without finishing,
/// then redraws the row of every room player that has a record. Row i of players always shows
/// FinishData[i].
/// </summary>
public class MultiplayerWinInfo : UnityEngine.MonoBehaviour
{
  public System.Collections.Generic.List<MultiplayerWinPlayerInfo> players = new System.Collections.Generic.List<MultiplayerWinPlayerInfo>();

  private void UpdateWinInfo(int i)
  {
    MultiplayerWinPlayerInfo info = players[i];
    Network_PlayerFinishTemplate data = Singletone<Network_FinishRaceController>.instance.FinishData[i];
    info.gameObject.SetActive(true);
    // Index 0 to 3 gives a red, green, magenta or yellow name; anything else, such as the
    // placeholder's 4, is white.
    switch (data.Index)
    {
      case 0:
        info.Name.color = UnityEngine.Color.red;
        break;
      case 1:
        info.Name.color = UnityEngine.Color.green;
        break;
      case 2:
        info.Name.color = UnityEngine.Color.magenta;
        break;
      case 3:
        info.Name.color = UnityEngine.Color.yellow;
        break;
      default:
        info.Name.color = UnityEngine.Color.white;
        break;
    }
    float finishTime = data.Time;
    info.Name.text = data.Name;
    // Times above 900000 mark a placeholder and show dashes; otherwise 125.7 s reads 02:05 and the
    // reward is the loaded track's.
    if (finishTime > 900000f)
    {
      info.time.text = "--:--";
      info.reward.text = "--$";
      info.crashes.text = "--";
    }
    else
    {
      info.time.text = string.Format("{0:d2}:{1:d2}", (int)finishTime / 60, (int)finishTime % 60);
      info.reward.text = SA_Singleton<MultiplayerTracksConfig>.instance.GetTrackTemplate(UnityEngine.Application.loadedLevelName).Reward + "$";
      info.crashes.text = data.Crashes.ToString();
    }
  }

  private void AddLox(BRALEFEN_PlayerTemplate tpl)
  {
    Network_PlayerFinishTemplate finish = new Network_PlayerFinishTemplate();
    finish.Crashes = 0;
    finish.Name = tpl.name;
    finish.Index = 4;
    finish.PlayerId = tpl.id;
    // Placeholder times sit just under 1000000 and shrink with each record already present: with 2
    // records the time is 999998, still above the 900000 dash threshold.
    finish.Time = 1000000f - Singletone<Network_FinishRaceController>.instance.FinishData.Count;
    finish.IsDisconnected = true;
    Singletone<Network_FinishRaceController>.instance.AddFinishData(finish);
  }

  private bool IsFinished(BRALEFEN_PlayerTemplate tpl)
  {
    foreach (Network_PlayerFinishTemplate finish in Singletone<Network_FinishRaceController>.instance.FinishData)
    {
      if (tpl.id.Equals(finish.PlayerId))
      {
        return true;
      }
    }
    return false;
  }

  private void FixedUpdate()
  {
    var roomPlayers = BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.CurrentRoom.Players;
    for (int p = 0; p < roomPlayers.Count; p++)
    {
      if (roomPlayers[p].state == BRALEFEN_PlayerState.Disconnected && !IsFinished(roomPlayers[p]))
      {
        AddLox(roomPlayers[p]);
        // At most one placeholder is added per step, and the rest of that step's scan is skipped.
        break;
      }
      for (int f = 0; f < Singletone<Network_FinishRaceController>.instance.FinishData.Count; f++)
      {
        if (roomPlayers[p].id.Equals(Singletone<Network_FinishRaceController>.instance.FinishData[f].PlayerId))
        {
          UpdateWinInfo(f);
        }
      }
    }
  }
}

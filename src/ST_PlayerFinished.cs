using UnityEngine;

//id 5
public class ST_PlayerFinished : BRALEFEN_NetworkPackage
{
    /// <summary>
    /// The local player's finish: time in seconds and crashes.
    /// </summary>
    public ST_PlayerFinished(float time, int crashes)
        : base(ST_Packages.PLAYER_FINISHED)
    {
        WriteValue(BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.CurrentPlayer.id);
        WriteValue(time);
        WriteValue(crashes);
    }

    /// <summary>
    /// Receiving form: a finish row for the sender, with its name and index in the room.
    /// </summary>
    public ST_PlayerFinished(byte[] data)
        : base(data)
    {
        Network_PlayerFinishTemplate finish = new Network_PlayerFinishTemplate();
        finish.PlayerId = ReadValue<string>();
        finish.Time = ReadValue<float>();
        finish.Crashes = ReadValue<int>();
        var players = BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.CurrentRoom.Players;
        finish.Index = players.FindIndex(p => p.id == finish.PlayerId);
        finish.Name = players[finish.Index].name;
        Singletone<Network_FinishRaceController>.instance.AddFinishData(finish);
    }
}

/// <summary>
/// Carries a single player id in a READY package, and decoding it reports that player as ready to
/// the ready controller.
/// </summary>
public class BRALEFENExample_Ready : BRALEFEN_NetworkPackage
{
    public BRALEFENExample_Ready(string playerId) : base((int) BRALEFENExample_PackageTypeId.READY)
    {
        WriteValue<string>(playerId);
    }

    public BRALEFENExample_Ready(byte[] data) : base(data)
    {
        string playerId = ReadValue<string>();
        BRALEFEN_PlayerReadyController.PlayerReady(playerId);
    }
}

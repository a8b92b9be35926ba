/*
 * Packs the current player's id, followed by a transform's position and its rotation as Euler
 * angles, into a PLAYERMOVED package. On receipt, it reads the same fields in the same order and
 * moves that player's dummy.
 */
using UnityEngine;

public class BRALEFENExample_PlayerMoved : BRALEFEN_NetworkPackage
{
    public BRALEFENExample_PlayerMoved(Transform transform) : base((int) BRALEFENExample_PackageTypeId.PLAYERMOVED)
    {
        WriteValue<string>(BRALEFEN_NetworkManager.instance.CurrentPlayer.id);
        WriteValue<float>(transform.position.x);
        WriteValue<float>(transform.position.y);
        WriteValue<float>(transform.position.z);
        WriteValue<float>(transform.rotation.eulerAngles.x);
        WriteValue<float>(transform.rotation.eulerAngles.y);
        WriteValue<float>(transform.rotation.eulerAngles.z);
    }

    public BRALEFENExample_PlayerMoved(byte[] data) : base(data)
    {
        string playerId = ReadValue<string>();
        // C# evaluates arguments left to right, so the three reads return x, y and z in the order
        // they were written.
        Vector3 position = new Vector3(ReadValue<float>(), ReadValue<float>(),ReadValue<float>());
		Vector3 rotation =  new Vector3(ReadValue<float>(), ReadValue<float>(),ReadValue<float>());

        BRALEFEN_ObjectManager.MoveDummy(position, rotation, playerId);
    }
}

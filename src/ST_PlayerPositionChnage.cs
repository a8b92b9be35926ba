/*
 * Carries one rider's bike pose in a network race. The sending constructor writes the local player
 * id first. The receiving constructor reads the fields back in the same order into a
 * DummyPositionTemplate. It hands the template to that rider's dummy from NetworkBikesManager.
 */
using System.Collections.Generic;
using UnityEngine;

//id 3
public class ST_PlayerPositionChnage : BRALEFEN_NetworkPackage
{
    /// <summary>
    /// The bike's position and rotation, its throttle, and each wheel's suspension position and
    /// turn in the last step.
    /// </summary>
    public ST_PlayerPositionChnage(Player player)
        : base(ST_Packages.POSITION_CHANGE)
    {
        WriteValue(BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.CurrentPlayer.id);
        Transform bike = player.bike.transform;
        WriteVector(bike.position);
        WriteVector(bike.eulerAngles);
        WriteValue(player.bike.throttle);
        WriteValue(player.bike.parts.wheels.Count);
        foreach (Wheel2D wheel in player.bike.parts.wheels)
        {
            WriteVector(wheel.suspension.transform.localPosition);
            WriteValue(wheel.angularSpeed);
        }
    }

    public ST_PlayerPositionChnage(byte[] data)
        : base(data)
    {
        string playerId = ReadValue<string>();
        DummyPositionTemplate tpl = new DummyPositionTemplate();
        tpl.PlayerPos = ReadVector();
        tpl.PlayerRot = ReadVector();
        tpl.throttle = ReadValue<float>();
        tpl.wheelsPosition = new List<Vector3>();
        tpl.wheelsSpeed = new List<float>();
        // The wheel count written before the pairs sets how many vector-and-speed pairs follow, so
        // both sides must keep this order.
        for (int wheels = ReadValue<int>(); wheels > 0; wheels--)
        {
            tpl.wheelsPosition.Add(ReadVector());
            tpl.wheelsSpeed.Add(ReadValue<float>());
        }
        // A rider with no dummy yet, or whose dummy is gone, drops the update.
        Network_Dummy dummy = NetworkBikesManager.GetDummyById(playerId);
        if (dummy != null)
            dummy.UpdatePosition(tpl);
    }

    void WriteVector(Vector3 v)
    {
        WriteValue(v.x);
        WriteValue(v.y);
        WriteValue(v.z);
    }

    Vector3 ReadVector()
    {
        return new Vector3(ReadValue<float>(), ReadValue<float>(), ReadValue<float>());
    }
}

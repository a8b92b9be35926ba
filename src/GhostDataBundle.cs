/*
 * Packs a sample into a fixed little-endian binary layout and back. The string constructor reads
 * the fields in exactly the order ToBase64String writes them, so adding, removing or reordering a
 * field must change both sides together, or strings written before the change will misread.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// One sample of a run: the bike's position and rotation, each wheel's suspension position and
/// spin, and the race time; kept as Base64 of its binary form.
/// </summary>
public class GhostDataBundle
{
	public Vector3 Position;
	public Vector3 Rotation;
	public List<Vector3> WheelsPositions = new List<Vector3>();
	public List<float> WheelsAngularSpeeds = new List<float>();
	public long TimeInTicks;

	public GhostDataBundle(Player player, RaceTimer timer)
	{
		Position = player.bike.transform.position;
		Rotation = player.bike.transform.eulerAngles;
		foreach (Wheel2D wheel in player.bike.parts.wheels)
		{
			WheelsPositions.Add(wheel.suspension.transform.localPosition);
			WheelsAngularSpeeds.Add(wheel.angularSpeed);
		}
		TimeInTicks = timer.GetTimeInTicks();
	}

	public GhostDataBundle(string base64)
	{
		BinaryReader reader = new BinaryReader(new MemoryStream(Convert.FromBase64String(base64)));
		Position = ReadVector(reader);
		Rotation = ReadVector(reader);
		int wheels = reader.ReadInt32();
		for (int i = 0; i < wheels; i++)
		{
			WheelsPositions.Add(ReadVector(reader));
			WheelsAngularSpeeds.Add(reader.ReadSingle());
		}
		TimeInTicks = reader.ReadInt64();
	}

	public string ToBase64String()
	{
		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		WriteVector(writer, Position);
		WriteVector(writer, Rotation);
		// The wheel count comes first so the reader knows how many position and spin pairs follow;
		// each wheel adds 16 bytes, so two wheels make 36 + 32 = 68 bytes, or 92 Base64
		// characters.
		writer.Write(WheelsPositions.Count);
		for (int i = 0; i < WheelsPositions.Count; i++)
		{
			WriteVector(writer, WheelsPositions[i]);
			// Indexes WheelsAngularSpeeds by the position list's count, so both lists must stay
			// the same length.
			writer.Write(WheelsAngularSpeeds[i]);
		}
		writer.Write(TimeInTicks);
		return Convert.ToBase64String(stream.ToArray());
	}

	static Vector3 ReadVector(BinaryReader reader)
	{
		return new Vector3(reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
	}

	static void WriteVector(BinaryWriter writer, Vector3 v)
	{
		writer.Write(v.x);
		writer.Write(v.y);
		writer.Write(v.z);
	}
}

using System.IO;

/// <summary>
/// The data a turn-based match carries between the players: the track, the sender's and the
/// opponent's bikes, the sender's head customization, two counters and the sender's ghost run.
/// ToBytes writes it and the byte[] constructor reads the same values back.
/// </summary>
public class MatchDataTemplate
{
	public Track Track;
	public Bikes Bike;
	public Bikes OpponentBike;
	public string Customization;
	public int FirstCounter;
	public int SecondCounter;
	public string GhostData;

	public MatchDataTemplate(Track track, Bikes bike, Bikes opponentBike, string customization, int firstCounter, int secondCounter, string ghostData)
	{
		Track = track;
		Bike = bike;
		OpponentBike = opponentBike;
		Customization = customization;
		FirstCounter = firstCounter;
		SecondCounter = secondCounter;
		GhostData = ghostData;
	}

	public MatchDataTemplate(byte[] data)
	{
		using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
		{
			Track = (Track)reader.ReadInt32();
			Bike = (Bikes)reader.ReadInt32();
			OpponentBike = (Bikes)reader.ReadInt32();
			Customization = reader.ReadString();
			FirstCounter = reader.ReadInt32();
			SecondCounter = reader.ReadInt32();
			GhostData = reader.ReadString();
		}
	}

	public byte[] ToBytes()
	{
		MemoryStream stream = new MemoryStream();
		using (BinaryWriter writer = new BinaryWriter(stream))
		{
			writer.Write((int)Track);
			writer.Write((int)Bike);
			writer.Write((int)OpponentBike);
			writer.Write(Customization);
			writer.Write(FirstCounter);
			writer.Write(SecondCounter);
			writer.Write(GhostData);
		}
		return stream.ToArray();
	}
}

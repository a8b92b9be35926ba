/// <summary>
/// A Bluetooth device's name and address; the address becomes its player id.
/// </summary>
public class BRALEFEN_BluetoothDeviceTemplate
{
	public string name;
	public string address;

	public BRALEFEN_BluetoothDeviceTemplate(string name, string address)
	{
		this.name = name;
		this.address = address;
	}
}

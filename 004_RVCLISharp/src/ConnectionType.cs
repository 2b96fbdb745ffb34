namespace RVCLISharp
{
	/// <summary>
	/// The kinds of connection that can be made to a device.
	/// </summary>
	public enum ConnectionType
	{
		IP = 0,
		Serial = 1,
		Internet = 2,
	}
}

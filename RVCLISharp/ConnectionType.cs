namespace RVCLISharp
{
	/// <summary>
	/// The kinds of connection that can be made to a device.
	/// </summary>
	public enum ConnectionType
	{
		/// <summary>
		/// Connected checks the TCP stream only for ETHERNET; any other value checks the serial
		/// port.
		/// </summary>
		ETHERNET = 0,
		SERIAL = 1,
		INTERNET = 2,
	}
}

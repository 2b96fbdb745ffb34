namespace RVDefs
{
	/// <summary>
	/// The paths of the values in the device's RVCLI tree.
	/// </summary>
	public class RVTreeDefinitions
	{
		/// <summary>The path of the device's MAC address.</summary>
		public readonly string MAC_ADDRESS_PATH = "0.13.1";
	}
}

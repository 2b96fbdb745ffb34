namespace RVCLISharp
{
	/// <summary>
	/// A message received from the device along with a friendly description of it.
	/// </summary>
	public struct RVCLIMessage
	{
		/// <summary>The message text.</summary>
		public string Text;

		/// <summary>A friendly description of the message.</summary>
		public string Desc;
	}
}

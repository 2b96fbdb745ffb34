using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace RVCLISharp
{
	/// <summary>
	/// Represents the interface that connects this library to the ACA-E5 software
	/// in control of it.
	/// </summary>
	public class ACAE5Interface : Form
	{
		/// <summary>
		/// Stores a queue of messages that need to be sent to the device.
		/// </summary>
		protected Collection<RVCLIMessage> myMessages = new Collection<RVCLIMessage>();

		/// <summary>
		/// Stores whether this project has a device attached for downloading/uploading/online changes.
		/// </summary>
		protected bool onlineProject;

		/// <summary>
		/// Stores whether there is a connection to the device using this library.
		/// </summary>
		protected bool connected;

		/// <summary>Gets or sets whether this project has a device attached for downloading/uploading/online changes.</summary>
		public bool IsOnline
		{
			get { return onlineProject; }
			set { onlineProject = value; }
		}

		/// <summary>
		/// Gets or sets whether the library has an active connection to the device.
		/// </summary>
		public bool IsConnected
		{
			get { return connected; }
			// Setting this only records the flag; it opens or closes no connection.
			set { connected = value; }
		}
		
		/// <summary>
		/// Adds a message from the device to a queue you can examine with the NextMessage and
		/// NextDescription properties.
		/// </summary>
		/// <param name="result">The full RVCLI message received from the device.</param>
		public virtual void AddToIncoming(string result)
		{
		}

		/// <summary>
		/// This is called internally when the device connection fails.
		/// </summary>
		public virtual void ConnectionLost()
		{
		}

		/// <summary>
		/// Gets the next message in the queue of received messages.  Read NextDescription
		/// for the correct description of this message.
		/// </summary>
		public string NextMessage
		{
			get
			{
				// An empty queue yields "" rather than throwing; use NumMessages to tell this
				// apart from a queued message with empty text.
				if (myMessages.Count == 0)
					return "";
				// Reading does not dequeue; the same front message is returned until
				// RemoveLastMessage is called.
				return myMessages[0].Text;
			}
		}

		/// <summary>
		/// Gets a friendly description of the next message in the queue.
		/// </summary>
		public string NextDescription
		{
			get
			{
				if (myMessages.Count == 0)
					return "";
				return myMessages[0].Desc;
			}
		}

		/// <summary>
		/// Clears all messages in the queue.
		/// </summary>
		public void ClearMessageQueue()
		{
			myMessages.Clear();
		}

		/// <summary>
		/// Returns the number of messages in the incoming queue.
		/// </summary>
		public int NumMessages
		{
			get { return myMessages.Count; }
		}

		/// <summary>
		/// Adds a message to the message queue.  This is necessary, even if you manually call
		/// parse_results using RVCLI, since some RVCLI commands may need to call AddMessage().
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="description">A friendly description of the message.</param>
		public virtual void AddMessage(string message, string description)
		{
			RVCLIMessage newmessage = new RVCLIMessage();
			newmessage.Text = message;
			newmessage.Desc = description;
			// Appending at the end keeps index 0 as the oldest message, giving first-in, first-out
			// order.
			myMessages.Add(newmessage);
		}

		/// <summary>
		/// Command RVCLI to redraw the LCD value from the device.
		/// </summary>
		public virtual void UpdateCurrentScreen()
		{
		}

		/// <summary>Removes the dequeued message from the front of the queue.</summary>
		public void RemoveLastMessage()
		{
			// Throws ArgumentOutOfRangeException when the queue is empty, unlike NextMessage and
			// NextDescription, so check NumMessages first.
			myMessages.RemoveAt(0);
		}
	}
}

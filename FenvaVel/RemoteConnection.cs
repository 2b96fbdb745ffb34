using System.Windows.Forms;

namespace FenvaVel
{
    /// <summary>
    /// Asks for the session ID of the support tunnel to connect through.
    /// </summary>
    public class RemoteConnection : Form
    {
        /// <summary>
        /// Starts empty, so SessionID returns an empty string until the user types something.
        /// </summary>
        private TextBox sessionID = new TextBox();

        /// <summary>
        /// Creates the dialog.
        /// </summary>
        public RemoteConnection()
        {
            sessionID.Name = "sessionID";
            DialogLayout.Arrange(this, "Internet Remote Connection", new string[] { "Session ID:" }, new TextBox[] { sessionID });
        }

        /// <summary>Gets the session ID entered.</summary>
        public string SessionID
        {
            // Returns the text exactly as typed, with no trimming or checking.
            get { return sessionID.Text; }
        }
    }
}

using System.Windows.Forms;

namespace FenvaVel
{
    /// <summary>
    /// Asks for the controller's serial number and the product key that unlocks it.
    /// </summary>
    public class EnterProductKey : Form
    {
        private TextBox serialNumber = new TextBox();
        private TextBox productKey = new TextBox();

        /// <summary>
        /// Creates the dialog.
        /// </summary>
        /// <param name="parent">The application's main window.</param>
        public EnterProductKey(MainFrame parent)
        {
            serialNumber.Name = "serialNumber";
            productKey.Name = "productKey";
            // The layout sets the title, for example "<short name> Product Key".
            DialogLayout.Arrange(this, parent.ApplicationShortName + " Product Key",
                new string[] { "Serial Number:", "Product Key:" }, new TextBox[] { serialNumber, productKey });
            // The icon is the parent's, so the dialog looks like part of the same application.
            Icon = parent.Icon;
        }

        /// <summary>Gets how the dialog was closed.</summary>
        public DialogResult Result
        {
            // Read this after ShowDialog returns. Only OK means both boxes were confirmed.
            get { return DialogResult; }
        }

        /// <summary>Gets the serial number entered.</summary>
        public string SelectedSerialNumber
        {
            get { return serialNumber.Text; }
        }

        /// <summary>Gets the product key entered.</summary>
        public string SelectedKey
        {
            // The key comes back exactly as typed, hyphens included. QuickStart strips them before
            // it compares.
            get { return productKey.Text; }
        }
    }
}

/*
 * Modal waiting dialog shown while a controller is located; its Cancel button records the
 * cancellation in ConnectionCanceled and closes the form.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using ControllerProperties;

namespace IOManagerSpace
{
    public partial class SerialPortScanner : Form
    {
        public SerialPortScanner()
        {
            InitializeComponent();
        }
       
        #region Get/Set
        private bool connectionCanceled = false;
        public bool ConnectionCanceled
        {
            get { return this.connectionCanceled; }
        }
        #endregion

        #region Event Handlers
        private void cancel_Click(object sender, EventArgs e)
        {
            connectionCanceled = true;
            this.Close();
        }


        /// <summary>
        /// Each time the dialog is shown, this resets the cancel flag and names the current
        /// controller type in the label.
        /// </summary>
        private void SerialPortScanner_Shown(object sender, EventArgs e)
        {
            this.statusLabel.Text = "Please wait while the " + ControllerProperty.Text + " is located...";
            this.connectionCanceled = false;
        }
        #endregion
    }
}

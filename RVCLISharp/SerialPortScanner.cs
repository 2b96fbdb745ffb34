using System;
using System.Windows.Forms;
using System.IO.Ports;

namespace RVCLISharp
{
	/// <summary>
	/// This form scans COM ports to find an ACA-E5.
	/// </summary>
	public class SerialPortScanner : ACAE5Interface
	{
		/// <summary>Contains a pointer to the previous ACAE5Interface associated with the RVCLI object.</summary>
		protected ACAE5Interface prev_interface;

		/// <summary>Holds the number of COM ports and the index of the port being checked.</summary>
		protected int num_com_ports,
				  current_checking_port;

		/// <summary>Label showing the search status.</summary>
		private Label statusLabel;

		/// <summary>Button that cancels the search.</summary>
		private Button cancel;

		/// <summary>The RVCLI object whose serial port is being searched for.</summary>
		protected RVCLI myCLI;

		/// <summary>This timer is used to determine whether the device timed out.</summary>
		protected Timer waitForResponse = new Timer();

		/// <summary>The name of the product being searched for.</summary>
		protected string myProductName = "";

		public delegate void CloseDialogDelegate();

		public delegate void NextPortDelegate();

		public event CloseDialogDelegate CloseDialogEvent;
		public event NextPortDelegate NextPortEvent;

		/// <summary>
		/// Creates the dialog, sets the interface for the RVCLI object so it gets redirected to us.
		/// Any responses from commands are handled in this interface.
		/// </summary>
		/// <param name="cli">The RVCLI object to search with.</param>
		/// <param name="product_name">The name of the product to search for.</param>
		public SerialPortScanner(RVCLI cli, string product_name)
		{
			InitializeComponent();

			myCLI = cli;
			this.Icon = myCLI.Interface.Icon;

			CloseDialogEvent += new CloseDialogDelegate(CloseDialog);
			NextPortEvent += new NextPortDelegate(CheckNextPort);

			// The interface in use is kept before this scanner takes its place, so that every
			// device result goes to AddToIncoming here while the search runs.
			prev_interface = myCLI.Interface;
			myCLI.Interface = this;

			// Each port gets 5000 ms to answer before the search moves on to the next port.
			waitForResponse.Interval = 5000;
			waitForResponse.Tick += new EventHandler(TimedOutWaitingForResponse);

			// Cancel is the default, so closing because of Cancel, a timeout or no ports reports
			// Cancel. Only a matching answer sets OK.
			DialogResult = DialogResult.Cancel;

            myProductName = product_name;

            // For the CAV3 product name, the label keeps its designer text, which names the
            // ACA-E5.
            if ( myProductName != Properties.Resources.PRODUCT_NAME_CAV3 )
                statusLabel.Text = "Please wait while the " + myProductName + " is located...";
        }

		/// <summary>Closes the dialog and permits the parent window to be displayed.</summary>
		protected void CloseDialog()
		{
			waitForResponse.Stop();
			Close();
		}

		/// <summary>Calls the CloseDialogEvent delegate to exit.</summary>
		protected void TryToClose()
		{
			try {
				if ( CloseDialogEvent.Method == null ) return;
				if ( CloseDialogEvent.Target == null ) return;

				// The close is queued rather than done at once, so the caller returns before the
				// form closes. Any failure to queue it is dropped.
				this.BeginInvoke(CloseDialogEvent);
			}
			catch (Exception) { }
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SerialPortScanner));
			this.statusLabel = new Label();
			this.cancel = new Button();
			this.SuspendLayout();
			// 
			// statusLabel
			// 
			this.statusLabel.AutoSize = true;
			this.statusLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.statusLabel.Location = new System.Drawing.Point(82, 19);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(342, 20);
			this.statusLabel.TabIndex = 0;
			this.statusLabel.Text = "Please wait while the ACA-E5 is located...";
			// 
			// cancel
			// 
			this.cancel.Location = new System.Drawing.Point(208, 64);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 23);
			this.cancel.TabIndex = 1;
			this.cancel.Text = "Cancel";
			this.cancel.UseVisualStyleBackColor = true;
			this.cancel.Click += new EventHandler(this.cancel_Click);
			// 
			// SerialPortScanner
			// 
			this.ClientSize = new System.Drawing.Size(493, 94);
			this.ControlBox = false;
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.statusLabel);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SerialPortScanner";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Load += new EventHandler(this.SerialPortScanner_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Scans ports to find the ACAE5.
		/// </summary>
		protected void DetectCAV3OnSerial()
		{
			// The count is taken once, but CheckNextPort reads the names again for each port. If
			// that list has shrunk, the index throws there and the port is skipped.
			num_com_ports = SerialPort.GetPortNames().Length;

			if ( num_com_ports == 0 ) {
				MessageBox.Show("No serial ports were detected on this computer.");
				Close();
				return;
			}

			current_checking_port = 0;
			// Queued so that Load finishes before the first port is opened.
			this.BeginInvoke(NextPortEvent);
		}

		protected void CheckLastResult()
		{
			// For "ACA-E5", an answer of the CAV3 product name also counts as a match.
			if ( myCLI.LastResult == myProductName || myCLI.LastResult == ProductSynonym ) {
				DialogResult = DialogResult.OK;
				TryToClose();
			}
			else {
				current_checking_port++;
				if ( current_checking_port < num_com_ports ) {
					if ( NextPortEvent.Method != null && NextPortEvent.Target != null ) {
						this.BeginInvoke(NextPortEvent);
					}
					else {
						MessageBox.Show("No connected controllers were found.");
						TryToClose();
					}
				}
				else {
					MessageBox.Show("No connected controllers were found.");
					TryToClose();
				}
			}
		}

		protected void TimedOutWaitingForResponse(object sender, EventArgs args)
		{
			waitForResponse.Stop();

			current_checking_port++;
			if ( current_checking_port >= num_com_ports ) {
				MessageBox.Show("No connected controllers were found.");
				TryToClose();
			}
			else
				this.BeginInvoke(NextPortEvent);
		}

		protected void CheckNextPort()
		{
			// A timeout left running from the previous port must not count against this one.
			waitForResponse.Stop();

			try {
				myCLI.CreateSerialPort(SerialPort.GetPortNames()[current_checking_port]);

				if ( myCLI.CommPort != null ) {
					if ( myCLI.CommPort.IsOpen ) {
						// The timer starts before the write. An answer arriving at once then stops
						// it, instead of the timer being started after that answer.
						waitForResponse.Start();
						myCLI.WriteString(Properties.Resources.GET_PRODUCT_NAME_MESSAGE);
					}
					else
						IncrementPort();
				}
				else
					IncrementPort();
			}
			catch (Exception) {
				// A port that can't be opened or written is skipped, like one that doesn't answer.
				IncrementPort();
			}
		}

		protected void IncrementPort()
		{
			current_checking_port++;
			if ( current_checking_port >= num_com_ports ) {
				MessageBox.Show("No connected controllers were found.");
				TryToClose();
			}
			else
				this.BeginInvoke(NextPortEvent);
		}

		/// <summary>Checks a new result from the device against the product being searched for.</summary>
		/// <param name="result">New result message from the device.</param>
		public override void AddToIncoming(string result)
		{
			// Any answer ends the wait. The match is judged from myCLI.LastResult, not from this
			// argument.
			waitForResponse.Stop();

			CheckLastResult();
		}

		private void SerialPortScanner_Load(object sender, EventArgs e)
		{
			DetectCAV3OnSerial();
		}

		private void cancel_Click(object sender, EventArgs e)
		{
			waitForResponse.Stop();
			Close();
		}

		public string ProductSynonym
		{
			get
			{
				switch ( myProductName ) {
					case "ACA-E5":
						return Properties.Resources.PRODUCT_NAME_CAV3;
					default:
						return "";
				}
			}
		}
	}
}

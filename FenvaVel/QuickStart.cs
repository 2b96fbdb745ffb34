#region Using Directives

using System;
using System.IO;
using System.IO.Ports;
using System.Collections.ObjectModel;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using RVCLISharp;
using RVDefs;
using Properties = IXBERIO.Properties;

#endregion

namespace FenvaVel
{
    /// <summary>
    /// The startup dialog offering the program options
    /// </summary>
    /// <remarks>
    /// This form has two states (real-time and offline) and all options are
    /// pertinent to the current program state
    /// </remarks>
    public partial class QuickStart : ACAE5Interface
    {
        #region Members

        //local data
        protected ProgramEntryMethod myselection;
        protected ConnectionType connectionType;
        protected Boolean setup_wizard;
        protected Boolean initializing;

        //reg entries
        protected RegistryKey regKey;
        /// <summary>
        /// Starts true, so closing the form without a successful choice counts as cancelled.
        /// </summary>
        private Boolean isCanceled = true;

        //primary interface
        protected string filename = "";
        protected RVCLI myCLI;

        //RVDefs Initialization Bank
        protected RVTreeDefinitions myDefs = new RVTreeDefinitions();

        //product key form
        protected EnterProductKey prodKeyForm;

        /// <summary>
        /// Delegate for responding to a close event
        /// </summary>
        public delegate void RequiredCloseDelegate();
        private RequiredCloseDelegate requiredClose;
        /// <summary>
        /// Event handler triggered upon a delegate being called
        /// </summary>
        public event RequiredCloseDelegate RequiredCloseEvent
        {
            // The add and remove accessors forward to a private field so that this class can test
            // the field and Invoke it directly.
            add
            {
                requiredClose += value;
            }
            remove
            {
                requiredClose -= value;
            }
        }

        /// <summary>
        /// Delegate for responding to an invalid product key being entered
        /// </summary>
        public delegate void InvalidKeyDelegate();
        private InvalidKeyDelegate invalidKey;
        /// <summary>
        /// Event handler triggered if the product key entered by the user is invalid
        /// </summary>
        public event InvalidKeyDelegate InvalidKeyEvent
        {
            add
            {
                invalidKey += value;
            }
            remove
            {
                invalidKey -= value;
            }
        }

        protected MainFrame myParent;
        private Collection<string> mruPaths = new Collection<string>();
        protected QuickStartType myType;
        protected string serial_num;

        //product key verification
        protected bool verified_key;
        #endregion

        #region Construction and Initialization

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="parent">The form from which the menu is called</param>
        /// <param name="type">The type of quickstart</param>
        public QuickStart(MainFrame parent, QuickStartType type)
        {
            myParent = parent;
            myType = type;
            // The CLI must be set before Init, because UpdateForSystemType reads myCLI.Type and
            // may open a connection.
            CLI = myParent.CLI;
            Init();
        }

        /// <summary>
        /// Gets or sets the serial number of the connected device.
        /// </summary>
        public string SerialNumber
        {
            get { return serial_num; }
            set { serial_num = value; }
        }

        /// <summary>
        /// Full shows the project buttons. ConnectionMechanism shows only OK and forces on-line
        /// mode, since that mode only connects.
        /// </summary>
        protected void UpdateForQuickstartType()
        {
            runSetupWizardForNew.Visible = myType == QuickStartType.Full;
            createNewProject.Visible = myType == QuickStartType.Full;
            openRecentProject.Visible = myType == QuickStartType.Full;
            recentProjects.Visible = myType == QuickStartType.Full;
            openSavedProject.Visible = myType == QuickStartType.Full;
            readFromDevice.Visible = myType == QuickStartType.Full;
            ok.Visible = myType == QuickStartType.ConnectionMechanism;

            if (myType == QuickStartType.ConnectionMechanism)
            {
                onlineProgrammingButton.Checked = true;
                offlineProgrammingButton.Visible = false;
            }
            else
                offlineProgrammingButton.Visible = true;
        }

        /// <summary>
        /// startup class
        /// </summary>
        protected void Init()
        {
            //component initialization
            InitializeComponent();

            //set application icon
            Icon = myParent.Icon;
            this.Text = myParent.ApplicationShortName + " Program Options";

            //set initial state
            Enabled = true; //form is default-off, set true to make it pop up
            // CheckForClose calls this through requiredClose. It either shows the form again or
            // hands the CLI back and closes.
            RequiredCloseEvent += CheckCancellation;
            InvalidKeyEvent += InvalidProductKey;

            //setup registry stuff
            regKey = Registry.CurrentUser.CreateSubKey(myParent.RegistryPath);
            // The recent-file list is filled from the MRU subkey, separately from the settings
            // below.
            InitMRUComboBox(); //another part of registry stuff

            //registry must not be null
            if (regKey != null)
            {
                //setup_wizard is used for opening a new template
                string wizard_check =
                    regKey.GetValue
                    (Properties.Resources.USE_SETUP_WIZARD_ON_START) as string;

                //if there's no entry, create one
                if (wizard_check == null)
                {
                    // Flags are stored with bool.ToString, that is "True" or "False", and read
                    // back the same way. Any other spelling, such as "true", counts as false. A
                    // missing on-line flag means off line, and a missing or unknown connection
                    // type selects the remote connection.
                    wizard_check = true.ToString();
                    regKey.SetValue(Properties.Resources.
                        USE_SETUP_WIZARD_ON_START, wizard_check);
                }

                //apply the setting to the checkbox
                runSetupWizardForNew.Checked = wizard_check == true.ToString();

                //setup online programming
                string online_progamming = regKey.GetValue
                    (Properties.Resources.PROGRAMMING_ONLINE) as string;

                //if online, check that button
                //else, offline then
                if (online_progamming == true.ToString())
                    onlineProgrammingButton.Checked = true;
                else
                    offlineProgrammingButton.Checked = true;

                //setup connection type
                string connection_type = regKey.GetValue
                    (Properties.Resources.CONNECTION_TYPE) as string;

                //set the radiobutton
                if (connection_type == ConnectionType.ETHERNET.ToString())
                    ethernetButton.Checked = true;
                else if(connection_type == ConnectionType.SERIAL.ToString())
                    usbSerialButton.Checked = true;
                else
                    remoteConnectionButton.Checked = true;
            }

            //update the form
            UpdateConnectionOptions();

            // This runs after the registry settings so that ConnectionMechanism can override a
            // stored off-line choice.
            UpdateForQuickstartType();

            // This must run last. For a parent that is not real time it hides the panels, moves
            // the buttons, and can open a connection while the form is still being built.
            UpdateForSystemType();
        }

        protected void UpdateForSystemType()
        {
            if (!myParent.IsRealTime)
            {
                offlineProgrammingButton.Checked = true;

                if (myCLI.Type == ConnectionType.ETHERNET)
                    ethernetButton.Checked = true;
                else
                    usbSerialButton.Checked = true;
                
                // This re-enables Read From Device even though UpdateConnectionOptions disabled it
                // for off-line mode.
                readFromDevice.Enabled = true;

                //hide connection options
                connectionOptionsPanel.Visible = false;

                //hide the offline checkbox
                runModeOptionsPanel.Visible = false;

                //correct the height
                int offset = 285;

                //move the buttons
                recentProjects.Location = new Point(recentProjects.Location.X,
                    recentProjects.Location.Y - offset);

                // Every button moves up 285 pixels. For example, Create a New Project goes from y
                // 315 to 30 and Cancel from 352 to 67. The wizard checkbox moves only 150, from
                // 267 to 117.
                openRecentProject.Location = new Point(
                    openRecentProject.Location.X,
                    openRecentProject.Location.Y - offset);

                openSavedProject.Location = new Point(
                    openSavedProject.Location.X,
                    openSavedProject.Location.Y - offset);

                createNewProject.Location = new Point(
                    createNewProject.Location.X,
                    createNewProject.Location.Y - offset);

                readFromDevice.Location = new Point(
                    readFromDevice.Location.X, readFromDevice.Location.Y - offset);

                cancel.Location = new Point(cancel.Location.X,
                    cancel.Location.Y - offset);

                ok.Location = new Point(ok.Location.X, ok.Location.Y - offset);

                runSetupWizardForNew.Location = new Point(
                    runSetupWizardForNew.Location.X,
                    runSetupWizardForNew.Location.Y - 150);

                //adjust height
                Size = new Size(Size.Width, Size.Height - 230);

                // With ConnectionMechanism the connection is attempted right away, before the form
                // is shown.
                if (myType == QuickStartType.ConnectionMechanism)
                {
                    onlineProgrammingButton.Checked = true;
                    SetNonRealTimeConnectionType();
                }
            }
        }

        protected void UpdateConnectionOptions()
        {
            // Connection choices and reading from the device only make sense on line.
            connectionOptionsPanel.Enabled = onlineProgrammingButton.Checked;
            readFromDevice.Enabled = onlineProgrammingButton.Checked;
        }

        /// <summary>
        /// Shows the form again if the activation was canceled, otherwise
        /// hands the CLI session back to the parent and closes
        /// </summary>
        protected void CheckCancellation()
        {
            // isCanceled is set by the connection and key checks that run before this.
            if (isCanceled)
                Show();
            else
            {
                // RequestMACAddress pointed the CLI at this form. This hands device messages back
                // to the parent.
                CLI.Interface = myParent;
                Close();
            }
        }

        /// <summary>
        /// Gets or sets the CLI session of this application
        /// </summary>
        public RVCLI CLI
        {
            get { return myCLI; }
            set { myCLI = value; }
        }

        /// <summary>
        /// initializes the MRU combobox
        /// </summary>
        private void InitMRUComboBox()
        {
            initializing = true;

            recentProjects.Items.Clear();
            // The loop reads File0 through File5, so up to six entries, even though max is 5. The
            // "max" value must be stored as a number, or the cast fails.
            int max = 5;

            RegistryKey regMRU = Registry.CurrentUser.OpenSubKey(
                            myParent.MRURegKey, true);

            if (regMRU != null)
            {
                //get the maximum number from the registry
                int iMax = (int)regMRU.GetValue("max", max);

                //if not the right number, update
                if (iMax != max)
                    regMRU.SetValue("max", max);

                for (int i = 0; i <= max; i++)
                {
                    //begin with zero up to the maximum
                    string myfile = (string)regMRU.GetValue("File" + i);
                    // An entry is skipped when it is missing, when the file is gone, or when the
                    // path does not contain the application extension anywhere.
                    if (myfile != null)
                    {
                        //make sure the file exists and is of the application's type
                        if (File.Exists(myfile) &&
                            myfile.Contains(myParent.ApplicationExtension))
                        {
                            //add to the combobox
                            string[] splits = myfile.Split('\\');
                            // The entry shows the file name up to its first dot, so
                            // "C:\p\house.v1.ext" shows as "house". mruPaths receives the full
                            // path in the same step, which keeps the combo box index valid for
                            // mruPaths.
                            recentProjects.Items.Add(
                                splits[splits.Length - 1].Split('.')[0]);

                            //update the path list
                            mruPaths.Add(myfile);
                        }
                    }
                }
                // The key was opened writable only so that "max" can be corrected.
                regMRU.Close();
            }

            //by default, select the first entry
            if (recentProjects.Items.Count != 0)
                recentProjects.SelectedIndex = 0;

            initializing = false;
        }

        public ProgramEntryMethod EntryMethod
        {
            get { return myselection; }
            set { myselection = value; }
        }

        public ConnectionType ConnectionType
        {
            get { return connectionType; }
            set { connectionType = value; }
        }

        public string FileName
        {
            get { return filename; }
            set { filename = value; }
        }

        public bool UseSetupWizard
        {
            get { return runSetupWizardForNew.Checked; }
        }

        public bool Canceled
        {
            get { return isCanceled; }
            set { isCanceled = value; }
        }

        protected void RequestMACAddress()
        {
            // The reply to this read arrives in AddToIncoming, which decides whether the form
            // closes.
            CLI.Interface = this;

            CLI.WriteString(
                Properties.Resources.CLI_READ + myDefs.MAC_ADDRESS_PATH);
        }

        public override void AddToIncoming(string message)
        {
            // Without key confirmation, any incoming message counts as a verified connection.
            if (!myParent.DoesProductKeyConfirmation)
            {
                isCanceled = false;
                verified_key = true;
                CheckForClose();
                return;
            }

            // Messages that arrive while the form is disabled are dropped. This includes the time
            // the error box is shown.
            if (message == "" || !Enabled)
                return;

            string mac_address = message;
            // The reply is used as the MAC address with colons turned into hyphens, so
            // "00:11:22:33:44:55" becomes "00-11-22-33-44-55".
            mac_address = mac_address.Replace(":", "-");

            try
            {
                //generate an unlock code
                Russound.Hash.Generate generate = new Russound.Hash.Generate();
                string gen = generate.CreateUnlockCode(mac_address);

                //compare the codes
                string entered = prodKeyForm.SelectedKey.Replace("-", "");

                // This is an exact, case-sensitive match after hyphens are removed, so "AB-CD"
                // matches "ABCD" and "abcd" does not. Any exception is treated like a wrong key.
                if (entered == gen)
                {
                    isCanceled = false;
                    verified_key = true;
                }
                else
                    Invoke(invalidKey);
            }
            catch (Exception)
            {
                Invoke(invalidKey);
            }

            // This runs after either outcome. A wrong key has set isCanceled, so the form is shown
            // again instead of closing.
            CheckForClose();
        }

        /// <summary>
        /// The CLI is closed first. ShowingError stays set while the box is up so the disconnect is
        /// not reported a second time. The parent flags are cleared before the form is enabled
        /// again.
        /// </summary>
        protected void InvalidProductKey()
        {
            //shut down interface
            CLI.Close();

            //make program unavailable
            Enabled = false;

            //prevent the display of the cli_disconnect
            CLI.ShowingError = true;

            //show it
            MessageBox.Show("Product key incorrect!");

            //disable the error flag
            CLI.ShowingError = false;

            myParent.IsConnected = false;
            myParent.IsOnline = false;

            //enable the program again
            Enabled = true;

            //prevent the program from running
            isCanceled = true;
        }

        protected void CheckForClose()
        {
            try
            {
                // Exceptions from the invoke or from its handler are swallowed, so a failed close
                // leaves the form open.
                if (requiredClose != null && requiredClose.Method != null)
                    Invoke(requiredClose);
            }
            catch (Exception)
            {

            }
        }

        protected void SetRealTimeConnectionType()
        {
            //if you are in offline mode, quick exit
            if (offlineProgrammingButton.Checked)
            {
                // Off line, no connection or key is needed. isCanceled keeps whatever value the
                // caller set.
                Close();
                return;
            }

            // The product key is asked for before connecting, on every system except MCAC5 and
            // MCAC3. The key itself is checked later against the device's MAC address.
            if (myParent.SystemType != SystemType.MCAC5 &&
                myParent.SystemType != SystemType.MCAC3)
            {
                //setup the product key form now
                prodKeyForm = new EnterProductKey(myParent);
                prodKeyForm.ShowDialog();

                if (prodKeyForm.Result != DialogResult.OK)
                {
                    isCanceled = true;
                    return;
                }
                else
                    SerialNumber = prodKeyForm.SelectedSerialNumber;
            }

            //check which button is selected
            if (ethernetButton.Checked)
            {
                connectionType = ConnectionType.ETHERNET;
                // The form stays disabled while connecting so the user cannot start a second
                // attempt.
                Enabled = false;

                //don't open the open connection prompt if...
                if (!myParent.IsRealTime)
                {
                    //...a last established connection has already existed
                    if (myParent.LastMadeConnection != "")
                    {
                        //try that connection first
                        myCLI.Address = myParent.LastMadeConnection;
                        // A stored address is reused and not stored again. Only a new connection
                        // updates LastMadeConnection.
                        myCLI.OpenIPConnection(false);

                        //if that doesn't exist, then open an OPC
                        isCanceled = !myCLI.Connected;
                    }
                    else
                    {
                        //this is a new setup session, show port options
                        myCLI.OpenIPConnection(false);
                        isCanceled = !myCLI.Connected;

                        //update the new last made connection unless its canceled
                        if (!isCanceled)
                            myParent.LastMadeConnection = myCLI.Address;
                    }
                }
                else
                    myCLI.OpenIPConnection(true);

                Enabled = true;

                //check for real connection
                if (!myCLI.Connected)
                {
                    // A failed connection returns here, before the parent flags are updated or the
                    // MAC address is requested.
                    isCanceled = true;
                    return;
                }
                else
                    isCanceled = false;
            }
            else if (usbSerialButton.Checked)
            {
                connectionType = ConnectionType.SERIAL;
                Enabled = false;

                //don't open the open connection prompt if...
                if (!myParent.IsRealTime)
                {
                    //...a last established connection has already existed
                    if (myParent.LastMadeConnection != "")
                    {
                        //try that connection first
                        myCLI.PortName = myParent.LastMadeConnection;

                        //if that doesn't exist, then open an OPC
                        isCanceled = !myCLI.OpenSerialConnection(false);
                    }
                    else
                    {
                        //this is a new setup session, show port options
                        isCanceled = !myCLI.OpenSerialConnection(true);

                        //update the new last made connection unless its canceled
                        if (!isCanceled)
                            myParent.LastMadeConnection = myCLI.PortName;
                    }
                }
                else
                    isCanceled = !myCLI.OpenSerialConnection(true);

                Enabled = true;
            }
            else
            {
                Enabled = false;
                // The session ID is normalized before lookup, so "ab-12 cd" becomes "AB12CD". An
                // empty ID counts as cancelled.
                connectionType = ConnectionType.INTERNET;

                //open the remote connection box
                RemoteConnection remcon = new RemoteConnection();
                
                //cancelation?
                if(remcon.ShowDialog() == DialogResult.Cancel)
                    isCanceled = true;
                else if(remcon.SessionID == "")
                    isCanceled = true;
                else
                    //attempt an establish
                    isCanceled = !myCLI.ConnectByDNS(
                        remcon.SessionID.Replace("-","").Replace(" ","").ToUpper());

                Enabled = true;
            }

            //update connected state
            myParent.IsOnline = myCLI.Connected;
            // The parent flags follow the real CLI state, even when the attempt was cancelled.
            myParent.IsConnected = myParent.IsOnline;

            // When a key was entered, the form closes only after the MAC reply has been checked in
            // AddToIncoming.
            if (myParent.SystemType != SystemType.MCAC5 &&
                myParent.SystemType != SystemType.MCAC3)
            {
                //if there is a connection, then request the MAC address
                if (!isCanceled)
                    RequestMACAddress();
            }
        }

        /// <summary>
        /// This is used when the parent is not real time. It needs no product key, and success
        /// counts as verified.
        /// </summary>
        protected void SetNonRealTimeConnectionType()
        {
            connectionType = ConnectionType.SERIAL;
            Enabled = false;

            if (myParent.LastMadeConnection != "")
            {
                //if it is a serial connection, say that
                if (myParent.LastMadeConnection.Contains("COM"))
                {
                    //check to see if the port exists
                    string[] ports = SerialPort.GetPortNames();

                    //iterate through the list
                    bool has_match = false;
                    for (int i = 0; i < ports.Length; i++)
                    {
                        if (ports[i] == myParent.LastMadeConnection)
                            has_match = true;
                    }

                    //if there is a match, make a new connection
                    if (has_match)
                    {
                        //try that connection first
                        myCLI.PortName = myParent.LastMadeConnection;

                        //if that doesn't exist, then open an OPC
                        isCanceled = !myCLI.OpenSerialConnection(false);
                    }
                    else
                    {
                        //cancel the existing connection attempt
                        myCLI.Close();

                        //this is a new setup session, show port options
                        isCanceled = !myCLI.OpenSerialConnection(true);

                        //update the new last made connection unless its canceled
                        if (!isCanceled)
                            myParent.LastMadeConnection = myCLI.PortName;
                    }
                }
                else //set as ethernet
                {
                    // A stored value without "COM" is taken as an Ethernet address. No connection
                    // is opened here, and the attempt is not marked cancelled.
                    connectionType = ConnectionType.ETHERNET;
                    isCanceled = false;
                }
            }
            else
            {
                //cancel the existing connection attempt
                myCLI.Close();

                //this is a new setup session, show port options
                isCanceled = !myCLI.OpenSerialConnection(true);

                //update the new last made connection unless its canceled
                if (!isCanceled)
                    myParent.LastMadeConnection = myCLI.PortName;
            }

            Enabled = true;

            //update connected state
            myParent.IsOnline = myCLI.Connected;
            myParent.IsConnected = myParent.IsOnline;

            if(!isCanceled)
            {
                // Setting verified_key keeps FormClosing from clearing the parent's connection
                // flags.
                verified_key = true;
                CheckForClose();
            }
        }
        #endregion

        #region Events

        private void createNewProject_Click(object sender, EventArgs e)
        {
            //warn the user
            if (onlineProgrammingButton.Checked)
            {
                // Only Yes continues. No and Cancel both leave the form as it is.
                DialogResult continuePrompt = MessageBox.Show(
                    "Choosing this option in online mode will overwrite the current"
                    + " programming on the controller with the settings of the " 
                    + "selected project file. " + Environment.NewLine
                    + "If you wish to read the current configuration, please use "
                    + "the 'Read From Device' option. Do you wish to continue?",
                    "Warning!",
                    MessageBoxButtons.YesNoCancel);
                
                if(continuePrompt == DialogResult.Cancel ||
                    continuePrompt == DialogResult.No)
                    return;
            }

            myselection = ProgramEntryMethod.NewFile;

            // This is cleared before connecting. SetRealTimeConnectionType sets it again if
            // anything fails.
            isCanceled = false;

            SetRealTimeConnectionType();
        }

        private void openSavedProject_Click(object sender, EventArgs e)
        {
            //warn the user
            if (onlineProgrammingButton.Checked)
            {
                DialogResult continuePrompt = MessageBox.Show(
                    "Choosing this option in online mode will overwrite the current"
                    + " programming on the controller with the settings of the "
                    + "selected project file. " + Environment.NewLine
                    + "If you wish to read the current configuration, please use "
                    + "the 'Read From Device' option. Do you wish to continue?",
                    "Warning!",
                    MessageBoxButtons.YesNoCancel);

                if (continuePrompt == DialogResult.Cancel ||
                    continuePrompt == DialogResult.No)
                    return;
            }

            myselection = ProgramEntryMethod.SavedFile;
            isCanceled = false;

            OpenFileDialog load_file = new OpenFileDialog();

            load_file.Filter = myParent.ApplicationFilter;

            // The dialog's result is ignored. An empty file name is what signals cancellation.
            load_file.ShowDialog();

            FileName = load_file.FileName;

            if (FileName != "")
                SetRealTimeConnectionType();
            else
                isCanceled = true;
        }

        private void readFromDevice_Click(object sender, EventArgs e)
        {
            myselection = ProgramEntryMethod.FromDevice;

            // A parent that is not real time skips the product key and connects using the stored
            // connection.
            if(myParent.IsRealTime)
                SetRealTimeConnectionType();
            else
                SetNonRealTimeConnectionType();
        }

        private void cancel_Click(object sender, EventArgs e)
        {
            isCanceled = true;
            Close();
        }

        private void openRecentProject_Click(object sender, EventArgs e)
        {
            //validate selection first
            if (recentProjects.SelectedIndex < 0)
                return;

            //warn the user
            if (onlineProgrammingButton.Checked)
            {
                DialogResult continuePrompt = MessageBox.Show(
                    "Choosing this option in online mode will overwrite the current"
                    + " programming on the controller with the settings of the "
                    + "selected project file. " + Environment.NewLine
                    + "If you wish to read the current configuration, please use "
                    + "the 'Read From Device' option. Do you wish to continue?",
                    "Warning!",
                    MessageBoxButtons.YesNoCancel);

                if (continuePrompt == DialogResult.Cancel ||
                    continuePrompt == DialogResult.No)
                    return;
            }

            myselection = ProgramEntryMethod.RecentFile;

            isCanceled = false;
            // This index is valid because InitMRUComboBox fills recentProjects and mruPaths
            // together, in the same order.
            filename = mruPaths[recentProjects.SelectedIndex];

            SetRealTimeConnectionType();
        }

        private void onlineProgrammingButton_Click(object sender, EventArgs e)
        {
            UpdateConnectionOptions();
        }

        private void offlineProgrammingButton_Click(object sender, EventArgs e)
        {
            // Choosing off line drops the parent's connection flags straight away, before any
            // other choice is made.
            myParent.IsOnline = false;
            myParent.IsConnected = false;
            UpdateConnectionOptions();
        }

        private void QuickStart_FormClosing(object sender,
            FormClosingEventArgs e)
        {
            //close the connecting connection if started
            if (myParent.IsConnected && !verified_key)
            {
                // A connection opened without a verified key is treated as cancelled.
                isCanceled = true;
                myParent.IsOnline = false;
                myParent.IsConnected = false;
            }

            //register the change in the startup prompt state
            regKey.SetValue(Properties.Resources.USE_SETUP_WIZARD_ON_START,
                runSetupWizardForNew.Checked.ToString());

            //store state for connection types
            regKey.SetValue(Properties.Resources.PROGRAMMING_ONLINE,
                onlineProgrammingButton.Checked.ToString());

            //set connection type
            if (ethernetButton.Checked)
                regKey.SetValue(
                    Properties.Resources.CONNECTION_TYPE,
                    ConnectionType.ETHERNET.ToString());
            else if (usbSerialButton.Checked)
                regKey.SetValue(
                    Properties.Resources.CONNECTION_TYPE,
                    ConnectionType.SERIAL.ToString());
            else
                regKey.SetValue(
                    Properties.Resources.CONNECTION_TYPE,
                    ConnectionType.INTERNET.ToString());
        }

        /// <summary>
        /// The gradient covers the whole window size, not just the client area. The panels and
        /// checkbox have transparent backgrounds, so it shows through them.
        /// </summary>
        private void QuickStart_Paint(object sender, PaintEventArgs e)
        {
            //create a graphics object for fast rendering
            Graphics g = e.Graphics;

            //create the area
            Rectangle clientrect = new Rectangle(
               0, 0, Width, Height);

            //create the halftone gradient
            LinearGradientBrush mybrush = new LinearGradientBrush(
                clientrect, Color.LightGray, Color.DimGray,
                LinearGradientMode.Vertical);

            //fill the area
            g.FillRectangle(mybrush, clientrect);

            //free resources
            mybrush.Dispose();
        }
        #endregion

        private void QuickStart_Layout(object sender, LayoutEventArgs e)
        {
            // The transparent panels are repainted after each layout so their backgrounds match
            // the form again.
            runModeOptionsPanel.Refresh();
            connectionOptionsPanel.Refresh();
        }

        private void ok_Click(object sender, EventArgs e)
        {
            // OK is visible only for ConnectionMechanism. It connects without setting an entry
            // method.
            SetRealTimeConnectionType();
        }
    }
}

/*
 * Sets up and starts the main project window for one product variant. Main reads update and
 * release flags from a per-user registry key, may launch an updater found beside the executable,
 * and then builds the window with one of two constructors. With no arguments the window shows a
 * splash and startup options. With arguments, the first picks a mode (ETH, OFF or SER) and the
 * rest give an address, port or file name. Either constructor can close or dispose the window, so
 * Main runs it only when it is not disposed.
 */
using System;
using FenvaVel;
using RVCLISharp;
using System.IO;
using System.Windows.Forms;
using IxneTro;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using Microsoft.Win32;
using RVDefs;

namespace IXBERIO
{
	public class ACAE5Project : AutomatedProject
	{
        public ACAE5Project()
        {
            SplashImage = IXBERIO.Properties.Resources.SCS_splash;
            applicationName = IXBERIO.Properties.Resources.SCS_E5_NAME;
            applicationShortName = IXBERIO.Properties.Resources.SCS_E5_SHORT_NAME;
            applicationFilter = IXBERIO.Properties.Resources.E5_PROJECT_FILTER;
            applicationExtension = IXBERIO.Properties.Resources.APPLICATION_EXTENSION;
            currentSystemType = SystemType.SYSTEM_A;
            doesProductKeyConfirmation = true;
            IsRealTime = true;
            myCLI = new RVCLI(this, IXBERIO.Properties.Resources.PRODUCT_NAME);
            ShowSplash();
            InitNewFeaturesList();
            InitializeNotifyIcon();
            InitializeComponent();
			// When ShowStartupOptions returns false the form is closed here, before Main decides
			// whether to run it.
			if(!ShowStartupOptions())
			{
				Close();
			}
		}
        /// <summary>
        /// Unlike the default constructor, this one creates its own tree definitions and QuickStart
        /// and never calls ShowSplash or ShowStartupOptions.
        /// </summary>
        public ACAE5Project(String[] args)
        {
            SplashImage = IXBERIO.Properties.Resources.SCS_splash;
            applicationName = IXBERIO.Properties.Resources.SCS_E5_NAME;
            applicationShortName = IXBERIO.Properties.Resources.SCS_E5_SHORT_NAME;
            applicationFilter = IXBERIO.Properties.Resources.E5_PROJECT_FILTER;
            applicationExtension = IXBERIO.Properties.Resources.APPLICATION_EXTENSION;
            currentSystemType = SystemType.SYSTEM_A;
            doesProductKeyConfirmation = true;
            IsRealTime = true;
            myDefinitions = new RVDefs.RVTreeDefinitions();

            myCLI = new RVCLI(this, IXBERIO.Properties.Resources.PRODUCT_NAME);

            String fileName;
            QuickStart qs = new QuickStart(this, QuickStartType.Full);

            myCLI.Interface = this;

            qs.EntryMethod = ProgramEntryMethod.FromDevice;
            InitNewFeaturesList();
            InitializeNotifyIcon();

            // Online is assumed at first; the OFF branch clears it and the SER branch replaces it
            // with the port-open result.
            IsOnline = true;
            IsConnected = IsOnline;
            if (args[0] == "ETH" && args.Length >= 2)
            {
                qs.ConnectionType = ConnectionType.ETHERNET;
                myCLI.Address = args[1];
                myCLI.OpenIPConnection(false);
            }
            else if (args[0] == "OFF")
            {
                IsOnline = false;
                IsConnected = IsOnline;

                if (args.Length >= 2)
                {
                    qs.EntryMethod = ProgramEntryMethod.SavedFile;
                    fileName = args[1];
                    // Rejoins a path that the shell split at spaces, so OFF, My and Project.x
                    // become the file name "My Project.x".
                    for (int i = 2; i < args.Length; ++i)
                        fileName += " " + args[i];
                    if (!IsMyFile(fileName))
                    {
                        MessageBox.Show("The chosen file is not an " + applicationShortName + " project file.");
                        Dispose();
                        return;
                    }
                    // An existing file goes to Init through the QuickStart, and the constructor
                    // returns at once. Otherwise OpenProjectFile is tried and Init still runs
                    // below with EntryMethod SavedFile.
                    if(File.Exists(fileName))
                    {
                        qs.FileName = fileName;
                        Init(qs);
                        return;
                    }
                    OpenProjectFile(fileName);
                }
                else
                    qs.EntryMethod = ProgramEntryMethod.NewFile;
            }
            else if (args[0] == "SER" && args.Length >= 2)
            {
                qs.ConnectionType = ConnectionType.SERIAL;
                myCLI.PortName = args[1];
                // Online and connected state follow whether the serial port actually opened.
                IsOnline = myCLI.OpenSerialConnection(false);
                IsConnected = IsOnline;
            }
            else
            {
                // Reached for any other first argument and for ETH or SER without a second
                // argument. It shows the same message as a bad file and disposes the form.
                MessageBox.Show("The chosen file is not an " + applicationShortName + " project file.");
                Dispose();
                return;
            }
            Init(qs);
        }

        private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ACAE5Project));
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // AutomatedSystemProject
            // 
            this.ConnectionStatus.Icon = ((System.Drawing.Icon)(resources.GetObject("ConnectionStatus.Icon")));
            this.treeView.LineColor = System.Drawing.Color.Black;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1016, 734);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "AutomatedSystemProject";
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	}
    internal static class Program
    {
        [STAThread]
        private static void Main(String[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Reading this property may move settings between keys before returning a writable
            // key.
            RegistryKey key = RegistryKey;
            string chk = key.GetValue(IXBERIO.Properties.Resources.CHECK_FOR_UPDATES_ON_START) as string;
            string inter = key.GetValue(IXBERIO.Properties.Resources.IS_INTERNAL_RELEASE) as string;
            // Stores a default of "False" the first time, so the value exists on later runs.
            if (inter == null)
                key.SetValue(IXBERIO.Properties.Resources.IS_INTERNAL_RELEASE, false.ToString());

            // The updater starts only when the stored flag parses as true and Update.exe sits in
            // the executable's folder.
            if (chk != null && bool.Parse(chk) == true && File.Exists(ApplicationPath + "Update.exe"))//check for updates
                System.Diagnostics.Process.Start(ApplicationPath + "Update.exe");


            if (args.Length == 0)
            {
                ACAE5Project mf = new ACAE5Project();
                if (!mf.IsDisposed)
                    Application.Run(mf);
            }
            else
            {
                ACAE5Project mf = new ACAE5Project(args);
                if (!mf.IsDisposed)
                    Application.Run(mf);
            }
        }

        public static string ApplicationPath
        {
            get
            {
                // Drops the last path segment and keeps a trailing backslash, so
                // C:\Apps\Tool\app.exe yields C:\Apps\Tool\.
                string[] exePath = Application.ExecutablePath.Split('\\');

                string Path = exePath[0];
                for (int i = 1; i < exePath.Length - 1; ++i)
                    Path += '\\' + exePath[i];
                Path += '\\';

                return Path;
            }
        }
        public static RegistryKey RegistryKey
        {
            get
            {
                RegistryKey o_key = Registry.CurrentUser.OpenSubKey(IXBERIO.Properties.Resources.SCS_E5_NAME, true);
                RegistryKey key;
                if (o_key != null)
                {
                    // When a top-level key named after the application exists, each of its values
                    // is copied into the key under SOFTWARE, and the top-level key is then
                    // deleted. Later calls take the else branch.
                    key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Russound\\" + IXBERIO.Properties.Resources.SCS_E5_NAME);

                    for (int i = 0; i < o_key.ValueCount; ++i)
                    {
                        string value = o_key.GetValueNames()[i];
                        key.SetValue(value, o_key.GetValue(value));
                    }
                    o_key.Close();
                    Registry.CurrentUser.DeleteSubKey(IXBERIO.Properties.Resources.SCS_E5_NAME);
                }
                else
                {
                    // Opens the key writable and creates it when it is absent, so callers always
                    // get a key they can write to.
                    key = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Russound\\" + IXBERIO.Properties.Resources.SCS_E5_NAME, true);
                    if (key == null)
                        key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Russound\\" + IXBERIO.Properties.Resources.SCS_E5_NAME);
                }
                return key;
            }
        }
    }
}

/*
 * Builds a project window whose tree nodes each carry a ConfigToolScreen in their Tag, and
 * selecting a node moves that screen into the split container's right panel. ShowStartupOptions
 * shows a QuickStart dialog and passes it to Init. Init resets the project data inherited from
 * ControllerProject, then either loads a file or hands the window to the CLI session, and
 * refreshes the status icon and the selected screen. Opening and saving use the base class's
 * project xml and put the path first in a recent-files list under the application's registry key;
 * an empty myFileName means Save must ask for a name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using FenvaVel;
using Microsoft.Win32;
using RVDefs;
using Properties = IXBERIO.Properties;

namespace IxneTro
{
    /// <summary>
    /// The main window of a project: the feature tree on the left, the selected
    /// feature screen on the right, a File menu and the connection status icon.
    /// </summary>
    public class AutomatedProject : ControllerProject
    {
        #region Members
        /// <summary>
        /// Recent-file slots are numbered from File0, and the loops below run while i &lt;=
        /// MAX_RECENT_FILES, so they cover File0 to File5.
        /// </summary>
        private const int MAX_RECENT_FILES = 5;

        protected SplitContainer splitContainer;
        protected TreeView treeView;
        protected NotifyIcon ConnectionStatus;
        protected Image SplashImage;

        protected string myFileName = "";
        protected RVTreeDefinitions myDefinitions;
        #endregion

        #region Construction and Initialization
        /// <summary>
        /// Creates the window's layout.
        /// </summary>
        public AutomatedProject()
        {
            MenuStrip mainMenu = new MenuStrip();
            ToolStripMenuItem fileMenu = new ToolStripMenuItem("&File");
            fileMenu.DropDownItems.Add("&Save", null, save_Click);
            mainMenu.Items.Add(fileMenu);

            treeView = new TreeView();
            treeView.Name = "treeView";
            treeView.Dock = DockStyle.Fill;
            treeView.AfterSelect += treeView_AfterSelect;

            splitContainer = new SplitContainer();
            splitContainer.Name = "splitContainer";
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Panel1.Controls.Add(treeView);
            splitContainer.Panel2.AutoScroll = true;

            ConnectionStatus = new NotifyIcon();
            FormClosed += delegate { ConnectionStatus.Dispose(); };

            // The split container is added before the menu so that, when docking is laid out, the
            // menu strip takes the top edge and the Fill control gets the space left below it.
            Controls.Add(splitContainer);
            Controls.Add(mainMenu);
            MainMenuStrip = mainMenu;
            ClientSize = new Size(1016, 734);
        }

        /// <summary>Shows the splash image for a moment, above the windows that follow.</summary>
        public void ShowSplash()
        {
            Form splash = new Form();
            splash.FormBorderStyle = FormBorderStyle.None;
            splash.StartPosition = FormStartPosition.CenterScreen;
            splash.ShowInTaskbar = false;
            splash.TopMost = true;
            splash.BackgroundImage = SplashImage;
            // SplashImage must be set before this call; the splash form takes exactly the image's
            // size.
            splash.ClientSize = SplashImage.Size;

            // A Windows Forms timer ticks on the UI thread, so the splash closes after 2000 ms
            // only while messages are being pumped.
            Timer timer = new Timer();
            timer.Interval = 2000;
            timer.Tick += delegate { timer.Stop(); splash.Close(); };
            timer.Start();

            splash.Show();
            splash.Refresh();
        }

        /// <summary>Fills the tree of feature screens.</summary>
        public void InitNewFeaturesList()
        {
            treeView.Nodes.Clear();
            // The tree starts with a single node, the project information, whose Tag is a
            // CustomerInfo screen built for this window; treeView_AfterSelect casts every Tag to
            // ConfigToolScreen.
            treeView.Nodes.Add(Properties.Resources.PROJECT_INFO_STRING).Tag = new CustomerInfo(this);
        }

        /// <summary>Shows the connection status icon.</summary>
        public void InitializeNotifyIcon()
        {
            UpdateConnectionStatus();
            ConnectionStatus.Visible = true;
        }

        /// <summary>
        /// Shows the program options; false when the user cancelled them.
        /// </summary>
        public bool ShowStartupOptions()
        {
            using (QuickStart qs = new QuickStart(this, QuickStartType.Full))
            {
                qs.ShowDialog();

                if (qs.Canceled)
                    return false;

                Init(qs);
            }
            return true;
        }

        /// <summary>
        /// Starts the project the way the program options chose.
        /// </summary>
        public void Init(QuickStart qs)
        {
            // NewProject empties the customer and dealer dictionaries, so an entry method that
            // loads nothing still leaves default values.
            NewProject();
            myFileName = "";

            switch (qs.EntryMethod)
            {
                case ProgramEntryMethod.SavedFile:
                case ProgramEntryMethod.RecentFile:
                    if (!String.IsNullOrEmpty(qs.FileName))
                        OpenProjectFile(qs.FileName);
                    break;
                case ProgramEntryMethod.FromDevice:
                    // Working from the device hands this window to the CLI session as its
                    // interface, and no file is loaded.
                    CLI.Interface = this;
                    break;
            }

            // The serial number is applied after any file load, so a serial typed in the options
            // wins over the one stored in the file.
            if (!String.IsNullOrEmpty(qs.SerialNumber))
                SetCustomerInfo(CustomerInfoFields.SerialNumber, qs.SerialNumber);

            Text = applicationName;
            UpdateConnectionStatus();
            if (treeView.SelectedNode != null)
                ((ConfigToolScreen)treeView.SelectedNode.Tag).SelectScreen();
        }
        #endregion

        #region Connection
        /// <summary>Shows whether the project is on line.</summary>
        protected void UpdateConnectionStatus()
        {
            ConnectionStatus.Text = applicationShortName + (IsOnline ? " on line" : " off line");
        }

        /// <summary>The device connection was lost: the project goes off line.</summary>
        public override void ConnectionLost()
        {
            IsOnline = false;
            IsConnected = false;
            UpdateConnectionStatus();
        }
        #endregion

        #region Project files
        /// <summary>Gets whether a path names a project file of this application.</summary>
        public bool IsMyFile(string path)
        {
            // The match is on the suffix and ignores case, so a name ending in the extension in
            // capitals is still accepted.
            return path.EndsWith(applicationExtension, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Opens a project file; a file that can't be read leaves a new project.
        /// </summary>
        public void OpenProjectFile(string path)
        {
            // Any exception, whether from reading, parsing, the project check in LoadProjectXml or
            // the recent-file update, ends in NewProject and a message; myFileName is set only
            // after loading has succeeded.
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(path);
                LoadProjectXml(doc);
                myFileName = path;
                AddToRecentFiles(path);
            }
            catch (Exception)
            {
                NewProject();
                MessageBox.Show("The file " + path + " could not be opened as an " + applicationShortName + " project.");
            }
        }

        /// <summary>Saves the project, with the application's extension.</summary>
        public void SaveProjectFile(string path)
        {
            // A path without the extension gets it appended, so the saved file and the recent list
            // carry a name that IsMyFile accepts.
            if (!IsMyFile(path))
                path += applicationExtension;

            GetProjectXml().Save(path);
            myFileName = path;
            AddToRecentFiles(path);
        }

        /// <summary>Puts a file first in the list of recent files.</summary>
        protected void AddToRecentFiles(string path)
        {
            // The full path is used so that one file reached through different relative paths is
            // listed only once.
            path = Path.GetFullPath(path);

            using (RegistryKey mru = Registry.CurrentUser.CreateSubKey(MRURegKey))
            {
                // The new path goes first, and the stored entries follow in their old order with
                // any copy of the new path dropped; with File0=a and File1=b, adding b gives b, a.
                List<string> files = new List<string>();
                files.Add(path);
                for (int i = 0; i <= MAX_RECENT_FILES; i++)
                {
                    string file = mru.GetValue("File" + i) as string;
                    if (file != null && file != path)
                        files.Add(file);
                }

                // At most six names are written; when the list is full and the path is new, the
                // entry that was in File5 is pushed out.
                for (int i = 0; i <= MAX_RECENT_FILES && i < files.Count; i++)
                    mru.SetValue("File" + i, files[i]);
            }
        }
        #endregion

        #region Events
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ConfigToolScreen screen = (ConfigToolScreen)e.Node.Tag;

            // Clearing the panel removes the previous screen without disposing it; the screen
            // stays reachable through its node's Tag and is added again when that node is
            // reselected.
            splitContainer.Panel2.Controls.Clear();
            splitContainer.Panel2.Controls.Add(screen);
            screen.SelectScreen();
        }

        private void save_Click(object sender, EventArgs e)
        {
            // When there is no file yet, the user picks one; cancelling leaves the project unsaved
            // and myFileName empty.
            if (myFileName == "")
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = ApplicationFilter;

                if (dialog.ShowDialog() != DialogResult.OK)
                    return;

                myFileName = dialog.FileName;
            }

            SaveProjectFile(myFileName);
        }
        #endregion
    }
}

/*
 * Exercises ACAE5Project through its windows: the QuickStart options dialog, the Project Info
 * screen reached from the first tree node, saving and opening project files, command line checks
 * and the recent file list. Each test begins with StartProgram, which deletes the program's
 * registry tree, so stored options, dealer details and recent files from other tests do not carry
 * in. Dialogs are answered by a StandIns.OnDialog timer, started before the blocking call that
 * shows them and stopped right after.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using FenvaVel;
using IXBERIO;
using IxneTro;
using Microsoft.Win32;
using Xunit;
using R = IXBERIO.Properties.Resources;

namespace Tests
{
    /// <summary>The program options, the main window, the Project Info screen and project files.</summary>
    public class ProjectTests
    {

        private static string TempDir()
        {
            // A GUID in the N format (32 hex digits, no hyphens) gives each test its own new
            // folder.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static CustomerInfo Screen(ACAE5Project project)
        {
            // The Project Info screen is the Tag of the tree's first node.
            return (CustomerInfo)StandIns.Find<TreeView>(project, "treeView").Nodes[0].Tag;
        }

        /// <summary>Runs the options dialog the program's way, answering it with the handler.</summary>
        private static bool RunOptions(ACAE5Project project, Action<Form> handler)
        {
            // The timer must run before ShowStartupOptions, since that call does not return while
            // its modal dialogs are open.
            Timer driver = StandIns.OnDialog(handler);
            bool started = project.ShowStartupOptions();
            driver.Stop();
            return started;
        }

        private static void Click(Form form, string button)
        {
            StandIns.Find<Button>(form, button).PerformClick();
        }

        [Fact]
        public void OptionsDialogCancelsOrStartsANewProjectWithDefaults()
        {
            ACAE5Project project = StandIns.StartProgram("OFF");
            Assert.False(RunOptions(project, form => Click(form, "cancel")));

            // on line, a new project whose product key is cancelled, then the options closed: nothing starts
            int options = 0;
            // This pass picks online and New Project, cancels the product key, answers any other
            // dialog Yes and closes the QuickStart that comes back, so nothing starts.
            Assert.False(RunOptions(project, form =>
            {
                if (form is EnterProductKey)
                    form.DialogResult = DialogResult.Cancel;
                else if (form is QuickStart && options++ == 0)
                {
                    StandIns.Find<RadioButton>(form, "onlineProgrammingButton").Checked = true;
                    Click(form, "createNewProject");
                }
                else if (form is QuickStart)
                    form.Close();
                else
                    form.DialogResult = DialogResult.Yes;
            }));

            // Ann is set before a new off-line project is created, so seeing the default first
            // name afterwards shows the fields were reset.
            project.SetCustomerInfo(CustomerInfoFields.FirstName, "Ann");
            Assert.True(RunOptions(project, form =>
            {
                StandIns.Find<RadioButton>(form, "offlineProgrammingButton").Checked = true;
                Click(form, "createNewProject");
            }));

            project.Show();
            TreeView tree = StandIns.Find<TreeView>(project, "treeView");
            // Selecting the first node puts the Project Info screen in the main window; FindForm
            // confirms it is hosted there.
            tree.SelectedNode = tree.Nodes[0];
            Assert.Equal("Project Info", tree.Nodes[0].Text);
            Assert.Same(project, Screen(project).FindForm());
            Assert.Equal(R.DEFAULT_FIRST_NAME, StandIns.Find<TextBox>(Screen(project), "firstName").Text);
            Assert.Equal(R.DEFAULT_ACA_SERIAL_NUM, StandIns.Find<TextBox>(Screen(project), "serialNumber").Text);
            project.Close();
        }

        [Fact]
        public void OptionsDialogKeepsItsChoicesInTheRegistry()
        {
            ACAE5Project project = StandIns.StartProgram("OFF");
            // With the program's key deleted, QuickStart has no stored choices, so what the second
            // dialog shows can only come from the first one.
            Registry.CurrentUser.DeleteSubKeyTree(project.RegistryPath);
            QuickStart first = new QuickStart(project, QuickStartType.Full);
            first.Show();
            StandIns.Find<RadioButton>(first, "onlineProgrammingButton").Checked = true;
            StandIns.Find<RadioButton>(first, "ethernetButton").Checked = true;
            StandIns.Find<CheckBox>(first, "runSetupWizardForNew").Checked = false;
            // Closing the first dialog stores its choices; the second is only built, not shown,
            // and reads them back.
            first.Close();

            QuickStart second = new QuickStart(project, QuickStartType.Full);
            Assert.True(StandIns.Find<RadioButton>(second, "onlineProgrammingButton").Checked);
            Assert.True(StandIns.Find<RadioButton>(second, "ethernetButton").Checked);
            Assert.False(second.UseSetupWizard);
        }

        [Fact]
        public void StartRefusesFilesAndArgumentsThatAreNotProjects()
        {
            StandIns.StartProgram("OFF");
            List<string> messages = new List<string>();
            // The dialogs are closed by the timer, so their text is read through reflection from
            // the private msgbox_text field of the internal MessageBoxForm.
            FieldInfo text = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic).GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            Timer driver = StandIns.OnDialog(form => { messages.Add((string)text.GetValue(form)); form.Close(); });
            // A text file, a lone PROJECT argument and ETH without an address each leave the new
            // project disposed. A missing project file keeps the window open but is reported.
            Assert.True(new ACAE5Project(new[] { "OFF", "notes.txt" }).IsDisposed);
            Assert.True(new ACAE5Project(new[] { "PROJECT" }).IsDisposed);
            Assert.True(new ACAE5Project(new[] { "ETH" }).IsDisposed);
            string missing = Path.Combine(TempDir(), "house" + R.APPLICATION_EXTENSION);
            Assert.False(new ACAE5Project(new[] { "OFF", missing }).IsDisposed);
            driver.Stop();
            // There are four message boxes in all, and the fourth is the one for the missing file.
            Assert.Equal(4, messages.Count);
            Assert.Equal("The file " + missing + " could not be opened as an SCS-E5 project.", messages[3]);
        }

        [Fact]
        public void SavedProjectOpensFromTheCommandLineAndTheRecentList()
        {
            ACAE5Project project = StandIns.StartProgram("OFF");
            StandIns.Find<TextBox>(Screen(project), "firstName").Text = "Ann";
            StandIns.Find<TextBox>(Screen(project), "dealerURL").Text = "shop.example";
            string path = Path.Combine(TempDir(), "house");
            // SaveProjectFile adds APPLICATION_EXTENSION to the name, so the path is extended the
            // same way before it is opened.
            project.SaveProjectFile(path);
            path += R.APPLICATION_EXTENSION;

            ACAE5Project opened = new ACAE5Project(new[] { "OFF", path });
            Assert.Equal("Ann", opened.GetCustomerInfo(CustomerInfoFields.FirstName));
            Assert.Equal("shop.example", opened.GetDealerInfo(DealerInfoFields.URL));

            // The save also entered the file in the recent list, from which openRecentProject
            // loads it.
            ACAE5Project recent = new ACAE5Project(new[] { "OFF" });
            Assert.True(RunOptions(recent, form =>
            {
                StandIns.Find<RadioButton>(form, "offlineProgrammingButton").Checked = true;
                Click(form, "openRecentProject");
            }));
            Assert.Equal("Ann", recent.GetCustomerInfo(CustomerInfoFields.FirstName));
        }

        [Fact]
        public void UnreadableFileLeavesANewProject()
        {
            string path = Path.Combine(TempDir(), "broken" + R.APPLICATION_EXTENSION);
            // Well-formed XML without the expected content is refused with one message, and the
            // project keeps its defaults.
            File.WriteAllText(path, "<Project><Other/></Project>");
            StandIns.StartProgram("OFF");
            int messages = 0;
            Timer driver = StandIns.OnDialog(form => { messages++; form.Close(); });
            ACAE5Project project = new ACAE5Project(new[] { "OFF", path });
            driver.Stop();
            Assert.Equal(1, messages);
            Assert.Equal(R.DEFAULT_PROJECT_NAME, project.GetCustomerInfo(CustomerInfoFields.ProjectName));
        }

        [Fact]
        public void EmptiedFieldGetsItsDefaultBack()
        {
            ACAE5Project project = StandIns.StartProgram("OFF");
            // OnLeave is protected, so it is called through reflection to run each box's leave
            // handling as if focus had left it.
            MethodInfo onLeave = typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (string name in new[] { "city", "serialNumber" })
            {
                TextBox box = StandIns.Find<TextBox>(Screen(project), name);
                box.Text = "";
                onLeave.Invoke(box, new object[] { EventArgs.Empty });
            }
            // Both emptied fields, the city and the serial number, are back at their defaults.
            Assert.Equal(R.DEFAULT_CITY, project.GetCustomerInfo(CustomerInfoFields.City));
            Assert.Equal(R.DEFAULT_ACA_SERIAL_NUM, project.GetCustomerInfo(CustomerInfoFields.SerialNumber));
        }

        [Fact]
        public void DealerIsRememberedForTheNextProject()
        {
            ACAE5Project project = StandIns.StartProgram("OFF");
            Assert.Equal(R.DEFAULT_DEALER_NAME, project.GetDealerInfo(DealerInfoFields.Name));
            // These edits are only typed into the controls, never saved, yet the next project sees
            // them. The dealer name and second phone type carry over, while the URL returns to its
            // default.
            StandIns.Find<TextBox>(Screen(project), "dealerName").Text = "Hi-Fi Shop";
            StandIns.Find<ComboBox>(Screen(project), "dealerPhone2Type").SelectedItem = R.HOME_PHONE;
            StandIns.Find<TextBox>(Screen(project), "dealerURL").Text = "shop.example";

            ACAE5Project next = new ACAE5Project(new[] { "OFF" });
            Assert.Equal("Hi-Fi Shop", StandIns.Find<TextBox>(Screen(next), "dealerName").Text);
            Assert.Equal(R.HOME_PHONE, next.GetDealerInfo(DealerInfoFields.Phone2Type));
            Assert.Equal(R.DEFAULT_URL, next.GetDealerInfo(DealerInfoFields.URL));
        }

        [Fact]
        public void RecentListOffersOnlyExistingProjectFiles()
        {
            ACAE5Project project = StandIns.StartProgram("OFF");
            string dir = TempDir();
            string kept = Path.Combine(dir, "kept" + R.APPLICATION_EXTENSION);
            string notes = Path.Combine(dir, "notes.txt");
            File.WriteAllText(kept, "");
            File.WriteAllText(notes, "");
            using (RegistryKey mru = Registry.CurrentUser.CreateSubKey(project.MRURegKey))
            {
                // File0 names a file that does not exist, File1 an existing file with the wrong
                // extension, and File2 a real project file, so only File2 may be offered.
                mru.SetValue("File0", Path.Combine(dir, "gone" + R.APPLICATION_EXTENSION));
                mru.SetValue("File1", notes);
                mru.SetValue("File2", kept);
            }

            ComboBox recent = StandIns.Find<ComboBox>(new QuickStart(project, QuickStartType.Full), "recentProjects");
            Assert.Equal(1, recent.Items.Count);
            // Only the displayed item's text is checked to contain kept, not the full path.
            Assert.Contains("kept", (string)recent.Items[0]);
        }
    }
}

namespace FenvaVel
{
    partial class QuickStart
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && regKey != null)
                regKey.Close();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuickStart));
            this.runSetupWizardForNew = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.runModeOptionsPanel = new System.Windows.Forms.Panel();
            this.onlineProgrammingButton = new System.Windows.Forms.RadioButton();
            this.offlineProgrammingButton = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.connectionOptionsPanel = new System.Windows.Forms.Panel();
            this.remoteConnectionButton = new System.Windows.Forms.RadioButton();
            this.usbSerialButton = new System.Windows.Forms.RadioButton();
            this.ethernetButton = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.createNewProject = new System.Windows.Forms.Button();
            this.openSavedProject = new System.Windows.Forms.Button();
            this.readFromDevice = new System.Windows.Forms.Button();
            this.cancel = new System.Windows.Forms.Button();
            this.openRecentProject = new System.Windows.Forms.Button();
            this.recentProjects = new System.Windows.Forms.ComboBox();
            this.ok = new System.Windows.Forms.Button();
            this.runModeOptionsPanel.SuspendLayout();
            this.connectionOptionsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // runSetupWizardForNew
            // 
            this.runSetupWizardForNew.AutoSize = true;
            this.runSetupWizardForNew.BackColor = System.Drawing.Color.Transparent;
            this.runSetupWizardForNew.Checked = true;
            this.runSetupWizardForNew.CheckState = System.Windows.Forms.CheckState.Checked;
            this.runSetupWizardForNew.ForeColor = System.Drawing.Color.Black;
            this.runSetupWizardForNew.Location = new System.Drawing.Point(224, 267);
            this.runSetupWizardForNew.Name = "runSetupWizardForNew";
            this.runSetupWizardForNew.Size = new System.Drawing.Size(194, 17);
            this.runSetupWizardForNew.TabIndex = 6;
            this.runSetupWizardForNew.Text = "Run Setup Wizard for New Projects";
            this.runSetupWizardForNew.UseVisualStyleBackColor = false;
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // runModeOptionsPanel
            // 
            this.runModeOptionsPanel.BackColor = System.Drawing.Color.Transparent;
            this.runModeOptionsPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.runModeOptionsPanel.Controls.Add(this.onlineProgrammingButton);
            this.runModeOptionsPanel.Controls.Add(this.offlineProgrammingButton);
            this.runModeOptionsPanel.Controls.Add(this.label1);
            this.runModeOptionsPanel.Location = new System.Drawing.Point(20, 12);
            this.runModeOptionsPanel.Name = "runModeOptionsPanel";
            this.runModeOptionsPanel.Size = new System.Drawing.Size(594, 115);
            this.runModeOptionsPanel.TabIndex = 2;
            // 
            // onlineProgrammingButton
            // 
            this.onlineProgrammingButton.AutoSize = true;
            this.onlineProgrammingButton.BackColor = System.Drawing.Color.Transparent;
            this.onlineProgrammingButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.onlineProgrammingButton.Location = new System.Drawing.Point(325, 72);
            this.onlineProgrammingButton.Name = "onlineProgrammingButton";
            this.onlineProgrammingButton.Size = new System.Drawing.Size(216, 20);
            this.onlineProgrammingButton.TabIndex = 2;
            this.onlineProgrammingButton.TabStop = true;
            this.onlineProgrammingButton.Text = "On Line (Hardware Present)";
            this.onlineProgrammingButton.UseVisualStyleBackColor = false;
            this.onlineProgrammingButton.Click += new System.EventHandler(this.onlineProgrammingButton_Click);
            // 
            // offlineProgrammingButton
            // 
            this.offlineProgrammingButton.AutoSize = true;
            this.offlineProgrammingButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.offlineProgrammingButton.Location = new System.Drawing.Point(52, 72);
            this.offlineProgrammingButton.Name = "offlineProgrammingButton";
            this.offlineProgrammingButton.Size = new System.Drawing.Size(183, 20);
            this.offlineProgrammingButton.TabIndex = 1;
            this.offlineProgrammingButton.TabStop = true;
            this.offlineProgrammingButton.Text = "Off Line (No Hardware)";
            this.offlineProgrammingButton.UseVisualStyleBackColor = true;
            this.offlineProgrammingButton.Click += new System.EventHandler(this.offlineProgrammingButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(236, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Program Type";
            // 
            // connectionOptionsPanel
            // 
            this.connectionOptionsPanel.BackColor = System.Drawing.Color.Transparent;
            this.connectionOptionsPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.connectionOptionsPanel.Controls.Add(this.remoteConnectionButton);
            this.connectionOptionsPanel.Controls.Add(this.usbSerialButton);
            this.connectionOptionsPanel.Controls.Add(this.ethernetButton);
            this.connectionOptionsPanel.Controls.Add(this.label2);
            this.connectionOptionsPanel.Location = new System.Drawing.Point(20, 133);
            this.connectionOptionsPanel.Name = "connectionOptionsPanel";
            this.connectionOptionsPanel.Size = new System.Drawing.Size(594, 115);
            this.connectionOptionsPanel.TabIndex = 3;
            // 
            // remoteConnectionButton
            // 
            this.remoteConnectionButton.AutoSize = true;
            this.remoteConnectionButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.remoteConnectionButton.Location = new System.Drawing.Point(367, 72);
            this.remoteConnectionButton.Name = "remoteConnectionButton";
            this.remoteConnectionButton.Size = new System.Drawing.Size(216, 20);
            this.remoteConnectionButton.TabIndex = 5;
            this.remoteConnectionButton.TabStop = true;
            this.remoteConnectionButton.Text = "Internet Remote Connection";
            this.remoteConnectionButton.UseVisualStyleBackColor = true;
            // 
            // usbSerialButton
            // 
            this.usbSerialButton.AutoSize = true;
            this.usbSerialButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.usbSerialButton.Location = new System.Drawing.Point(200, 72);
            this.usbSerialButton.Name = "usbSerialButton";
            this.usbSerialButton.Size = new System.Drawing.Size(111, 20);
            this.usbSerialButton.TabIndex = 4;
            this.usbSerialButton.TabStop = true;
            this.usbSerialButton.Text = "USB / Serial";
            this.usbSerialButton.UseVisualStyleBackColor = true;
            // 
            // ethernetButton
            // 
            this.ethernetButton.AutoSize = true;
            this.ethernetButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ethernetButton.Location = new System.Drawing.Point(28, 72);
            this.ethernetButton.Name = "ethernetButton";
            this.ethernetButton.Size = new System.Drawing.Size(116, 20);
            this.ethernetButton.TabIndex = 3;
            this.ethernetButton.TabStop = true;
            this.ethernetButton.Text = "Ethernet LAN";
            this.ethernetButton.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(213, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(165, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "Connection Method";
            // 
            // createNewProject
            // 
            this.createNewProject.Location = new System.Drawing.Point(40, 315);
            this.createNewProject.Name = "createNewProject";
            this.createNewProject.Size = new System.Drawing.Size(160, 23);
            this.createNewProject.TabIndex = 7;
            this.createNewProject.Text = "Create a New Project";
            this.createNewProject.UseVisualStyleBackColor = true;
            this.createNewProject.Click += new System.EventHandler(this.createNewProject_Click);
            // 
            // openSavedProject
            // 
            this.openSavedProject.Location = new System.Drawing.Point(210, 315);
            this.openSavedProject.Name = "openSavedProject";
            this.openSavedProject.Size = new System.Drawing.Size(160, 23);
            this.openSavedProject.TabIndex = 8;
            this.openSavedProject.Text = "Open a Saved Project";
            this.openSavedProject.UseVisualStyleBackColor = true;
            this.openSavedProject.Click += new System.EventHandler(this.openSavedProject_Click);
            // 
            // readFromDevice
            // 
            this.readFromDevice.Location = new System.Drawing.Point(436, 315);
            this.readFromDevice.Name = "readFromDevice";
            this.readFromDevice.Size = new System.Drawing.Size(160, 23);
            this.readFromDevice.TabIndex = 9;
            this.readFromDevice.Text = "Read From Device";
            this.readFromDevice.UseVisualStyleBackColor = true;
            this.readFromDevice.Click += new System.EventHandler(this.readFromDevice_Click);
            // 
            // cancel
            // 
            this.cancel.Location = new System.Drawing.Point(461, 352);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(103, 23);
            this.cancel.TabIndex = 12;
            this.cancel.Text = "Cancel";
            this.cancel.UseVisualStyleBackColor = true;
            this.cancel.Click += new System.EventHandler(this.cancel_Click);
            // 
            // openRecentProject
            // 
            this.openRecentProject.Location = new System.Drawing.Point(40, 352);
            this.openRecentProject.Name = "openRecentProject";
            this.openRecentProject.Size = new System.Drawing.Size(160, 23);
            this.openRecentProject.TabIndex = 10;
            this.openRecentProject.Text = "Open a Recent Project";
            this.openRecentProject.UseVisualStyleBackColor = true;
            this.openRecentProject.Click += new System.EventHandler(this.openRecentProject_Click);
            // 
            // recentProjects
            // 
            this.recentProjects.FormattingEnabled = true;
            this.recentProjects.Location = new System.Drawing.Point(210, 353);
            this.recentProjects.Name = "recentProjects";
            this.recentProjects.Size = new System.Drawing.Size(157, 21);
            this.recentProjects.TabIndex = 11;
            // 
            // ok
            // 
            this.ok.Location = new System.Drawing.Point(74, 351);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(103, 23);
            this.ok.TabIndex = 13;
            this.ok.Text = "OK";
            this.ok.UseVisualStyleBackColor = true;
            this.ok.Click += new System.EventHandler(this.ok_Click);
            // 
            // QuickStart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(635, 388);
            this.Controls.Add(this.ok);
            this.Controls.Add(this.recentProjects);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.openRecentProject);
            this.Controls.Add(this.readFromDevice);
            this.Controls.Add(this.openSavedProject);
            this.Controls.Add(this.createNewProject);
            this.Controls.Add(this.connectionOptionsPanel);
            this.Controls.Add(this.runModeOptionsPanel);
            this.Controls.Add(this.runSetupWizardForNew);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "QuickStart";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SCS-E5 Program Options";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.QuickStart_Paint);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.QuickStart_Layout);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.QuickStart_FormClosing);
            this.runModeOptionsPanel.ResumeLayout(false);
            this.runModeOptionsPanel.PerformLayout();
            this.connectionOptionsPanel.ResumeLayout(false);
            this.connectionOptionsPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox runSetupWizardForNew;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel runModeOptionsPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton offlineProgrammingButton;
        private System.Windows.Forms.RadioButton onlineProgrammingButton;
        private System.Windows.Forms.Panel connectionOptionsPanel;
        private System.Windows.Forms.RadioButton usbSerialButton;
        private System.Windows.Forms.RadioButton ethernetButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton remoteConnectionButton;
        private System.Windows.Forms.Button createNewProject;
        private System.Windows.Forms.Button openSavedProject;
        private System.Windows.Forms.Button readFromDevice;
        private System.Windows.Forms.Button cancel;
        private System.Windows.Forms.Button openRecentProject;
        private System.Windows.Forms.ComboBox recentProjects;
        private System.Windows.Forms.Button ok;


    }
}

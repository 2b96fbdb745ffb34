using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using ControllerProperties;

namespace IOManagerSpace
{
    partial class IOManager
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.ComponentModel.BackgroundWorker ioWorker;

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
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ioWorker = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // ioWorker
            // 
            this.ioWorker.WorkerReportsProgress = true;
            this.ioWorker.WorkerSupportsCancellation = true;
            this.ioWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ioWorker_DoWork);
            this.ioWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ioWorker_RunWorkerCompleted);
            this.ioWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.ioWorker_ProgressChanged);
            // 
            // IOManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "IOManager";
            this.Text = "IOManager";
            this.ResumeLayout(false);

        }

        #endregion
    }
}

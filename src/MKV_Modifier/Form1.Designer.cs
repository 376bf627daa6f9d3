namespace MKV_Modifier
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelMKVToolnixDir = new System.Windows.Forms.Label();
            this.textBoxMKVToolnixDir = new System.Windows.Forms.TextBox();
            this.buttonMKVToolnixDir = new System.Windows.Forms.Button();
            this.checkBoxUseTempDir = new System.Windows.Forms.CheckBox();
            this.textBoxTempDir = new System.Windows.Forms.TextBox();
            this.buttonTempDir = new System.Windows.Forms.Button();
            this.labelLastDir = new System.Windows.Forms.Label();
            this.textBoxLastDir = new System.Windows.Forms.TextBox();
            this.buttonLastDir = new System.Windows.Forms.Button();
            this.checkBoxDoNotModifyFiles = new System.Windows.Forms.CheckBox();
            this.labelLogLevel = new System.Windows.Forms.Label();
            this.numericUpDownLogLevel = new System.Windows.Forms.NumericUpDown();
            this.buttonStart = new System.Windows.Forms.Button();
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelProgress = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLogLevel)).BeginInit();
            this.SuspendLayout();
            //
            // labelMKVToolnixDir
            //
            this.labelMKVToolnixDir.Location = new System.Drawing.Point(12, 15);
            this.labelMKVToolnixDir.Name = "labelMKVToolnixDir";
            this.labelMKVToolnixDir.Size = new System.Drawing.Size(130, 20);
            this.labelMKVToolnixDir.Text = "MKVToolNix-Ordner:";
            //
            // textBoxMKVToolnixDir
            //
            this.textBoxMKVToolnixDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxMKVToolnixDir.Location = new System.Drawing.Point(150, 12);
            this.textBoxMKVToolnixDir.Name = "textBoxMKVToolnixDir";
            this.textBoxMKVToolnixDir.Size = new System.Drawing.Size(400, 20);
            //
            // buttonMKVToolnixDir
            //
            this.buttonMKVToolnixDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMKVToolnixDir.Location = new System.Drawing.Point(556, 10);
            this.buttonMKVToolnixDir.Name = "buttonMKVToolnixDir";
            this.buttonMKVToolnixDir.Size = new System.Drawing.Size(30, 23);
            this.buttonMKVToolnixDir.Text = "...";
            this.buttonMKVToolnixDir.Click += new System.EventHandler(this.buttonMKVToolnixDir_Click);
            //
            // checkBoxUseTempDir
            //
            this.checkBoxUseTempDir.Location = new System.Drawing.Point(12, 43);
            this.checkBoxUseTempDir.Name = "checkBoxUseTempDir";
            this.checkBoxUseTempDir.Size = new System.Drawing.Size(130, 20);
            this.checkBoxUseTempDir.Text = "Temp-Ordner:";
            //
            // textBoxTempDir
            //
            this.textBoxTempDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTempDir.Location = new System.Drawing.Point(150, 41);
            this.textBoxTempDir.Name = "textBoxTempDir";
            this.textBoxTempDir.Size = new System.Drawing.Size(400, 20);
            //
            // buttonTempDir
            //
            this.buttonTempDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTempDir.Location = new System.Drawing.Point(556, 39);
            this.buttonTempDir.Name = "buttonTempDir";
            this.buttonTempDir.Size = new System.Drawing.Size(30, 23);
            this.buttonTempDir.Text = "...";
            this.buttonTempDir.Click += new System.EventHandler(this.buttonTempDir_Click);
            //
            // labelLastDir
            //
            this.labelLastDir.Location = new System.Drawing.Point(12, 73);
            this.labelLastDir.Name = "labelLastDir";
            this.labelLastDir.Size = new System.Drawing.Size(130, 20);
            this.labelLastDir.Text = "MKV-Ordner:";
            //
            // textBoxLastDir
            //
            this.textBoxLastDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLastDir.Location = new System.Drawing.Point(150, 70);
            this.textBoxLastDir.Name = "textBoxLastDir";
            this.textBoxLastDir.Size = new System.Drawing.Size(400, 20);
            //
            // buttonLastDir
            //
            this.buttonLastDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLastDir.Location = new System.Drawing.Point(556, 68);
            this.buttonLastDir.Name = "buttonLastDir";
            this.buttonLastDir.Size = new System.Drawing.Size(30, 23);
            this.buttonLastDir.Text = "...";
            this.buttonLastDir.Click += new System.EventHandler(this.buttonLastDir_Click);
            //
            // checkBoxDoNotModifyFiles
            //
            this.checkBoxDoNotModifyFiles.Location = new System.Drawing.Point(12, 101);
            this.checkBoxDoNotModifyFiles.Name = "checkBoxDoNotModifyFiles";
            this.checkBoxDoNotModifyFiles.Size = new System.Drawing.Size(130, 20);
            this.checkBoxDoNotModifyFiles.Text = "Nur simulieren";
            //
            // labelLogLevel
            //
            this.labelLogLevel.Location = new System.Drawing.Point(150, 103);
            this.labelLogLevel.Name = "labelLogLevel";
            this.labelLogLevel.Size = new System.Drawing.Size(70, 20);
            this.labelLogLevel.Text = "Log-Level:";
            //
            // numericUpDownLogLevel
            //
            this.numericUpDownLogLevel.Location = new System.Drawing.Point(220, 100);
            this.numericUpDownLogLevel.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownLogLevel.Maximum = new decimal(new int[] { 3, 0, 0, 0 });
            this.numericUpDownLogLevel.Name = "numericUpDownLogLevel";
            this.numericUpDownLogLevel.Size = new System.Drawing.Size(45, 20);
            this.numericUpDownLogLevel.ValueChanged += new System.EventHandler(this.numericUpDownLogLevel_ValueChanged);
            //
            // buttonStart
            //
            this.buttonStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonStart.Location = new System.Drawing.Point(486, 97);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(100, 25);
            this.buttonStart.Text = "Start";
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            //
            // textBoxLog
            //
            this.textBoxLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLog.Multiline = true;
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxLog.WordWrap = false;
            this.textBoxLog.Location = new System.Drawing.Point(12, 130);
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.Size = new System.Drawing.Size(574, 250);
            //
            // progressBar
            //
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(12, 390);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(520, 20);
            this.progressBar.Visible = false;
            //
            // labelProgress
            //
            this.labelProgress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelProgress.Location = new System.Drawing.Point(540, 393);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(46, 20);
            this.labelProgress.Text = "0%";
            this.labelProgress.Visible = false;
            //
            // Form1
            //
            this.ClientSize = new System.Drawing.Size(598, 420);
            this.Controls.Add(this.labelMKVToolnixDir);
            this.Controls.Add(this.textBoxMKVToolnixDir);
            this.Controls.Add(this.buttonMKVToolnixDir);
            this.Controls.Add(this.checkBoxUseTempDir);
            this.Controls.Add(this.textBoxTempDir);
            this.Controls.Add(this.buttonTempDir);
            this.Controls.Add(this.labelLastDir);
            this.Controls.Add(this.textBoxLastDir);
            this.Controls.Add(this.buttonLastDir);
            this.Controls.Add(this.checkBoxDoNotModifyFiles);
            this.Controls.Add(this.labelLogLevel);
            this.Controls.Add(this.numericUpDownLogLevel);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.textBoxLog);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labelProgress);
            this.Name = "Form1";
            this.Text = "MKV Modifier";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLogLevel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelMKVToolnixDir;
        private System.Windows.Forms.TextBox textBoxMKVToolnixDir;
        private System.Windows.Forms.Button buttonMKVToolnixDir;
        private System.Windows.Forms.CheckBox checkBoxUseTempDir;
        private System.Windows.Forms.TextBox textBoxTempDir;
        private System.Windows.Forms.Button buttonTempDir;
        private System.Windows.Forms.Label labelLastDir;
        private System.Windows.Forms.TextBox textBoxLastDir;
        private System.Windows.Forms.Button buttonLastDir;
        private System.Windows.Forms.CheckBox checkBoxDoNotModifyFiles;
        private System.Windows.Forms.Label labelLogLevel;
        private System.Windows.Forms.NumericUpDown numericUpDownLogLevel;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.TextBox textBoxLog;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelProgress;
    }
}

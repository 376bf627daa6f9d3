/*
 * Main window of the tool. The constructor loads the saved settings into the controls. Start
 * collects the .mkv files of the chosen folder and hands each one to a fresh MKVInfo on a worker
 * thread, along with this window and the shared logger. The worker reaches the controls only
 * through the progress members and set methods, which all go through OnUiThread. Closing the
 * window writes the fields back to the settings.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Taskbar;
using MKV_Modifier.Properties;

namespace MKV_Modifier
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// One logger for the whole window, handed to each MKVInfo; the spin box can change its
        /// level while a run is still writing.
        /// </summary>
        private MyLogging m_myLog = new MyLogging();

        /// <summary>
        /// The temp folder while "Temp-Ordner" is checked, else ""; taken at Start.
        /// </summary>
        public string TempDir { get; set; }
        public bool DoNotModifyFiles { get; set; }
        public TaskbarManager FormTaskbarManager { get; set; }

        public Form1()
        {
            // Must run first, because the lines below fill controls that it creates.
            InitializeComponent();
            m_myLog.LogTextBox = textBoxLog;
            textBoxMKVToolnixDir.Text = Settings.Default.MKVToolnixDir;
            textBoxTempDir.Text = Settings.Default.TempDir;
            checkBoxUseTempDir.Checked = Settings.Default.UseTempDir;
            textBoxLastDir.Text = Settings.Default.LastDir;
            // The spin box takes only 1 to 3, so a stored level outside that range makes this
            // setter throw.
            numericUpDownLogLevel.Value = Settings.Default.LogLevel;
            m_myLog.LogLevel = Settings.Default.LogLevel;
        }

        //
        // Called by MKVInfo from the worker thread
        //
        public ProgressBar Form1ProgressBar
        {
            // Gives the control itself with no marshalling, so a caller on the worker thread
            // should change it through setControlVisibleState.
            get { return progressBar; }
        }
        public Label Form1ProgressBarLabel
        {
            get { return labelProgress; }
        }
        public int Form1ProgressBarMaxValue
        {
            // Blocks the caller until the UI thread has set it. A ProgressBar throws for a Value
            // outside Minimum to Maximum, so Maximum has to be set before any value above the old
            // one.
            set { OnUiThread(delegate { progressBar.Maximum = value; }); }
        }
        public int Form1ProgressBarValue
        {
            set { OnUiThread(delegate { progressBar.Value = value; }); }
        }
        public string Form1ProgressBarLabelCount
        {
            set { OnUiThread(delegate { labelProgress.Text = value; }); }
        }

        public void setControlVisibleState(Control control, bool bVisible)
        {
            OnUiThread(delegate { control.Visible = bVisible; });
        }

        public void setTBProgressState(TaskbarManager taskbarManager, TaskbarProgressBarState state)
        {
            OnUiThread(delegate { taskbarManager.SetProgressState(state); });
        }

        public void setTBProgressBarValue(TaskbarManager taskbarManager, int iValue)
        {
            // The value is a percentage of a fixed maximum of 100, so 40 shows 40 %.
            OnUiThread(delegate { taskbarManager.SetProgressValue(iValue, 100); });
        }

        private void OnUiThread(MethodInvoker action)
        {
            // Off the UI thread, Invoke waits until the UI thread has run the action; on the UI
            // thread the action runs at once.
            if (InvokeRequired)
            { Invoke(action); }
            else
            { action(); }
        }

        //
        // Window
        //
        private void buttonStart_Click(object sender, EventArgs e)
        {
            string sDir = textBoxLastDir.Text;
            string[] sFiles = new string[0];
            // An empty or missing folder leaves the list empty, so it ends at the same message as
            // a folder with no .mkv files. Only the top level of the folder is searched.
            if (sDir != "" && Directory.Exists(sDir))
            { sFiles = Directory.GetFiles(sDir, "*.mkv"); }
            if (sFiles.Length == 0)
            {
                MessageBox.Show("Im Ordner '" + sDir + "' wurden keine MKV-Dateien gefunden!");
                return;
            }

            string sMKVToolnixDir = textBoxMKVToolnixDir.Text;
            // MKVInfo appends the exe names directly; an empty folder leaves them to the PATH.
            if (sMKVToolnixDir != "" && !sMKVToolnixDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            { sMKVToolnixDir += Path.DirectorySeparatorChar; }
            // With the box unchecked the temp folder is "", whatever its text field holds.
            TempDir = checkBoxUseTempDir.Checked ? textBoxTempDir.Text : "";
            DoNotModifyFiles = checkBoxDoNotModifyFiles.Checked;
            // Stays disabled until the worker's last step, so a second click cannot start another
            // run over the same files.
            buttonStart.Enabled = false;

            // The files are processed on a worker thread, so that the log and the progress bar
            // keep updating while mkvmerge runs.
            Thread worker = new Thread(delegate()
            {
                foreach (string sFile in sFiles)
                {
                    MKVInfo myMKVInfo = new MKVInfo();
                    myMKVInfo.InstanceRef = this;
                    myMKVInfo.myLog = m_myLog;
                    myMKVInfo.FileName = sFile;
                    myMKVInfo.MKVToolnixDir = sMKVToolnixDir;
                    m_myLog.Log(m_myLog.LogLevelLittle, "Datei: " + sFile);
                    myMKVInfo.MKVInfoReadTracks();
                }
                m_myLog.Log(m_myLog.LogLevelLittle, "Fertig.");
                // This runs on the worker, so the button has to be reached through the UI thread;
                // the tests wait for exactly this re-enabling.
                OnUiThread(delegate { buttonStart.Enabled = true; });
            });
            // A background thread, so closing the window does not wait for the remaining files.
            worker.IsBackground = true;
            worker.Start();
        }

        private void numericUpDownLogLevel_ValueChanged(object sender, EventArgs e)
        {
            m_myLog.LogLevel = (int)numericUpDownLogLevel.Value;
        }

        private void buttonMKVToolnixDir_Click(object sender, EventArgs e)
        {
            BrowseFolder(textBoxMKVToolnixDir);
        }

        private void buttonTempDir_Click(object sender, EventArgs e)
        {
            BrowseFolder(textBoxTempDir);
        }

        private void buttonLastDir_Click(object sender, EventArgs e)
        {
            BrowseFolder(textBoxLastDir);
        }

        private void BrowseFolder(TextBox textBox)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = textBox.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                { textBox.Text = dialog.SelectedPath; }
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saved on every close, including the temp folder's text when its box is unchecked.
            Settings.Default.MKVToolnixDir = textBoxMKVToolnixDir.Text;
            Settings.Default.TempDir = textBoxTempDir.Text;
            Settings.Default.UseTempDir = checkBoxUseTempDir.Checked;
            Settings.Default.LastDir = textBoxLastDir.Text;
            Settings.Default.LogLevel = (int)numericUpDownLogLevel.Value;
            Settings.Default.Save();
        }
    }
}

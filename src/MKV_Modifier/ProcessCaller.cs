using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;

namespace MKV_Modifier
{
    /// <summary>
    /// One line of a program's output.
    /// </summary>
    public class DataReceivedEventArgs : EventArgs
    {
        public readonly string Text;

        public DataReceivedEventArgs(string sText)
        {
            Text = sText;
        }
    }

    /// <summary>
    /// Runs a program in the background and hands each line of its output, ended by "\r" or "\n",
    /// to the handlers on the thread of the target (the main window).
    /// </summary>
    public class ProcessCaller
    {
        private ISynchronizeInvoke m_Target;
        private Process m_Process = null;
        private volatile bool m_IsDone = false;
        private int m_ExitCode = 0;

        public string FileName = "";
        public string Arguments = "";
        public event DataReceivedHandler StdOutReceived;
        public event DataReceivedHandler StdErrReceived;

        public ProcessCaller(ISynchronizeInvoke target)
        {
            m_Target = target;
        }

        /// <summary>
        /// True once the process has exited and the handlers have had all of its output.
        /// </summary>
        public bool IsDone
        {
            get { return m_IsDone; }
        }

        /// <summary>
        /// The process's exit code, once IsDone.
        /// </summary>
        public int ExitCode
        {
            get { return m_ExitCode; }
        }

        /// <summary>
        /// Starts the process and returns at once.
        /// </summary>
        public void Start()
        {
            if (m_Process != null && !m_IsDone)
            { throw new AlreadyRunningException(); }

            m_IsDone = false;
            Process process = new Process();
            process.StartInfo.FileName = FileName;
            process.StartInfo.Arguments = Arguments;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.CreateNoWindow = true;
            process.OutputDataReceived += delegate(object sender, System.Diagnostics.DataReceivedEventArgs e) { Post(StdOutReceived, e.Data); };
            process.ErrorDataReceived += delegate(object sender, System.Diagnostics.DataReceivedEventArgs e) { Post(StdErrReceived, e.Data); };
            process.Start();
            m_Process = process;
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();

            Thread waiter = new Thread(delegate()
            {
                // WaitForExit without a timeout also waits for the end of both output streams;
                // IsDone is set on the target's thread, after every line posted before it.
                process.WaitForExit();
                int iExitCode = process.ExitCode;
                process.Dispose();
                m_Target.BeginInvoke(new ThreadStart(delegate() { m_ExitCode = iExitCode; m_IsDone = true; }), null);
            });
            waiter.IsBackground = true;
            waiter.Start();
        }

        private void Post(DataReceivedHandler handler, string sLine)
        {
            // A null line marks the end of the stream.
            if (handler != null && sLine != null)
            {
                m_Target.BeginInvoke(handler, new object[] { this, new DataReceivedEventArgs(sLine) });
            }
        }
    }
}

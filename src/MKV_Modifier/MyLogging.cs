using System;
using System.Windows.Forms;

namespace MKV_Modifier
{
    /// <summary>
    /// Writes log lines into the window's log box; a line shows when its level is within LogLevel.
    /// </summary>
    public class MyLogging
    {
        public readonly int LogLevelLittle = 1;
        public readonly int LogLevelMore = 2;
        public readonly int LogLevelDebug = 3;

        public int LogLevel = 1;
        public TextBox LogTextBox = null;

        public void Log(int iLevel, string sText)
        {
            Write(iLevel, sText, false);
        }

        /// <summary>
        /// Replaces the last line, so that progress lines overwrite each other.
        /// </summary>
        public void LogReplace(int iLevel, string sText)
        {
            Write(iLevel, sText, true);
        }

        private void Write(int iLevel, string sText, bool bReplace)
        {
            if (iLevel > LogLevel || LogTextBox == null)
            { return; }

            MethodInvoker write = delegate
            {
                string sLog = LogTextBox.Text;
                if (bReplace && sLog.EndsWith("\n"))
                {
                    // Everything up to the line end before the last line stays.
                    string sKept = sLog.Substring(0, sLog.Length - 1).TrimEnd('\r');
                    sLog = sLog.Substring(0, sKept.LastIndexOf('\n') + 1);
                }
                LogTextBox.Text = sLog + sText + Environment.NewLine;
                LogTextBox.SelectionStart = LogTextBox.TextLength;
                LogTextBox.ScrollToCaret();
            };
            if (LogTextBox.InvokeRequired)
            { LogTextBox.Invoke(write); }
            else
            { write(); }
        }
    }
}

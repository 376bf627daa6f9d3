// Stand-in for the Windows taskbar of the Windows API Code Pack, with only the members that
// MKV_Modifier calls: it keeps the progress state and value it is given and writes each to the
// console, so that a run shows them.
using System;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public enum TaskbarProgressBarState
    {
        NoProgress,
        Normal,
    }

    public class TaskbarManager
    {
        private static readonly TaskbarManager m_Instance = new TaskbarManager();

        public static bool IsPlatformSupported
        {
            get { return true; }
        }

        public static TaskbarManager Instance
        {
            get { return m_Instance; }
        }

        public TaskbarProgressBarState ProgressState { get; private set; }
        public int ProgressValue { get; private set; }

        public void SetProgressState(TaskbarProgressBarState state)
        {
            ProgressState = state;
            Console.WriteLine("Taskbar: " + state);
        }

        public void SetProgressValue(int currentValue, int maximumValue)
        {
            ProgressValue = currentValue;
            Console.WriteLine("Taskbar: " + currentValue + "/" + maximumValue);
        }
    }
}

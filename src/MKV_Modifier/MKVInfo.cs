/*
 * Reads an MKV file's track list by running mkvinfo and parsing its text report, then repairs the
 * file with the command-line tools. If any track shows content compression, the file is remuxed
 * through mkvmerge. Otherwise, tracks whose language is "und" or missing are set to "eng" with
 * mkvpropedit. Callers set FileName, MKVToolnixDir and InstanceRef, then call MKVInfoReadTracks,
 * which drives the rest; RunCMD blocks while writeStreamInfo gathers output into m_Output and
 * feeds the form's progress bar, and m_ExitCode carries the tool's result back to RemuxMKV. The
 * form's DoNotModifyFiles flag turns changes into log entries, and TempDir decides where the remux
 * output is written before renames through the shell move.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace MKV_Modifier
{
    class MKVInfo
    {
        /// <summary>
        /// Replaceable through myLog; every message and every line of tool output from this class
        /// is written here.
        /// </summary>
        MyLogging m_myLog = new MyLogging();

        /// <summary>
        /// Owning form; it must be set before any remux or property edit, since both read its
        /// DoNotModifyFiles and TempDir values and drive its progress bar.
        /// </summary>
        private Form1 m_InstanceRef = null;
        private string m_FileName = "";
        /// <summary>
        /// Prefix joined directly to the exe names, so it must be empty or end with a path
        /// separator; e.g. "C:\Tools\" + "mkvmerge.exe" gives "C:\Tools\mkvmerge.exe".
        /// </summary>
        private string m_MKVToolnixDir = "";
        private string m_MKVInfoExe = "mkvinfo.exe";
        private string m_MKVMergeExe = "mkvmerge.exe";
        private string m_MKVPropEditExe = "mkvpropedit.exe";
        /// <summary>
        /// Filled by MKVInfoReadTracks; neither this list nor m_TrackCount is cleared there, so a
        /// second call on the same instance appends to both.
        /// </summary>
        private List<MKVTrack> listTracks = new List<MKVTrack>();
        int m_TrackCount = 0;
        /// <summary>
        /// True once any parsed track shows content compression; reset at the start of each
        /// MKVInfoReadTracks call and returned by it.
        /// </summary>
        bool m_HeaderCompression = false;
        /// <summary>
        /// Text gathered by writeStreamInfo during the current RunCMD call.
        /// </summary>
        string m_Output;
        /// <summary>
        /// Exit code of the last RunCMD run; -1 until the process reports one.
        /// </summary>
        int m_ExitCode;
        /// <summary>
        /// Set by the first progress line and not cleared in this class, so the blank log line
        /// before progress output appears once per instance.
        /// </summary>
        bool m_bProgressStarted;
        /// <summary>
        /// Set when the taskbar supports progress; it stays true for later runs on the same
        /// instance.
        /// </summary>
        bool m_UseTaskbarProgressbar = false;

        public Form1 InstanceRef
        {
            get { return m_InstanceRef; }
            set { m_InstanceRef = value; }
        }
        public MyLogging myLog
        {
            get { return m_myLog; }
            set { m_myLog = value; }
        }
        public string FileName
        {
            get { return m_FileName; }
            set { m_FileName = value; }
        }
        public string MKVToolnixDir
        {
            get { return m_MKVToolnixDir; }
            set { m_MKVToolnixDir = value; }
        }
        public string MKVInfoExe
        {
            get { return m_MKVInfoExe; }
            set { m_MKVInfoExe = value; }
        }
        public string MKVMergeExe
        {
            get { return m_MKVMergeExe; }
            set { m_MKVMergeExe = value; }
        }
        public string MKVPropEditExe
        {
            get { return m_MKVPropEditExe; }
            set { m_MKVPropEditExe = value; }
        }
        public int TrackCount
        {
            get { return m_TrackCount; }
            set { m_TrackCount = value; }
        }
                
        public MKVInfo()
        {  
        }

        /// <summary>
        /// Returns true when a track uses content compression, whether or not the remux that
        /// follows succeeds; returns false for an empty FileName, a report without a track header,
        /// or an exception.
        /// </summary>
        public bool MKVInfoReadTracks()
        {
            try
            {
                if (m_FileName == "")
                { return false; }

                m_HeaderCompression = false;
                // Plain text checked before splitting; without it no track is parsed and the file
                // is left unchanged.
                string sMKVTrackHeader = "| + A track";
                // Regex form of the header plus the line break and leading bar of the next line,
                // so each split piece starts inside one track's block.
                string sMKVTrackSeparator = @"\| \+ A track\r\n\|";
                string sMKVResult = GetMKVInfos(m_FileName);

                if (sMKVResult.Contains(sMKVTrackHeader))
                {
                    Regex rgxMKVTrackData = new Regex(sMKVTrackSeparator);
                    // Piece 0 holds everything before the first track, which is why the loop skips
                    // i == 1.
                    string[] sMKVTrackData = rgxMKVTrackData.Split(sMKVResult);

                    int i = 1;
                    foreach (string sTrack in sMKVTrackData)
                    {
                        if (i > 1)
                        {
                            string sMKVLineHeader = @"\r\n\|\+";
                            Regex rgxHeader = new Regex(sMKVLineHeader);

                            // Cuts the track text at the next line starting with "|+", so piece 0
                            // holds only this track's block and anything after it is left out.
                            string[] sMKVDataLines = rgxHeader.Split(sTrack);

                            string sMKVLineEnd = @"\r\n\|";
                            Regex rgxEnd = new Regex(sMKVLineEnd);

                            // Splits that block into lines without their leading bar, so entries
                            // look like "  + Track type: video" and match the prefixes below.
                            string[] sMKVDataLines2 = rgxEnd.Split(sMKVDataLines[0]);

                            foreach (string sEntry in sMKVDataLines)
                            {
                                m_myLog.Log(m_myLog.LogLevelDebug, "T - sEntry = " + sEntry);
                            }
                            MKVTrack myTrack = new MKVTrack();
                            m_myLog.Log(m_myLog.LogLevelDebug, "sTrack = " + sTrack);
                            // These defaults leave a track with no Language entry at "", which the
                            // language step below treats like "und".
                            myTrack.Number = "";
                            myTrack.Type = "";
                            myTrack.Language = "";
                            myTrack.HeaderCompression = false;
                            foreach (string sEntry in sMKVDataLines2)
                            {
                                m_myLog.Log(m_myLog.LogLevelDebug, "TC - sEntry = " + sEntry);
                                string sSearch = "  + Track number: ";
                                if (sEntry.StartsWith(sSearch))
                                {
                                    string sValue = GetValueFromEntry(sEntry, sSearch);
                                    // The number may carry a note in parentheses; e.g. "2 (x)"
                                    // splits at '(' into "2 " and trims to "2".
                                    if (sValue.Contains("("))
                                    {
                                        myTrack.Number = sValue.Split('(').ElementAt(0).Trim();
                                    }
                                    else
                                    {
                                        myTrack.Number = sValue;
                                    }
                                }
                                sSearch = "  + Track type: ";
                                if (sEntry.StartsWith(sSearch))
                                {
                                    myTrack.Type = GetValueFromEntry(sEntry, sSearch);
                                }
                                sSearch = "  + Language: ";
                                if (sEntry.StartsWith(sSearch))
                                {
                                    myTrack.Language = GetValueFromEntry(sEntry, sSearch);
                                }
                                // Four spaces instead of two, since compression entries sit one
                                // level deeper in the track block than the other fields.
                                sSearch = "    + Content compression";
                                if (sEntry.StartsWith(sSearch))
                                {
                                    myTrack.HeaderCompression = true;
                                    // One compressed track is enough to remux the whole file.
                                    m_HeaderCompression = true;
                                }
                            }
                            listTracks.Add(myTrack);
                            m_TrackCount += 1;
                        }
                        i += 1;
                    }
                    // Stays empty until the compression branch sets it; the debug log below shows
                    // it before that.
                    string sTrackOptionsComp = "";
                    string sTrackOptionsLangPropedit = "";
                    foreach (MKVTrack myTrack in listTracks)
                    {
                        // Adds one edit per undetermined or missing language; e.g. tracks 1
                        // ("und") and 3 ("") give " --edit track:1 --set language=eng --edit
                        // track:3 --set language=eng".
                        if (myTrack.Language.ToLower() == "und" || myTrack.Language.ToLower() == "")
                        {
                            sTrackOptionsLangPropedit += " --edit track:" + myTrack.Number + " --set language=eng";
                        }
                        m_myLog.Log(m_myLog.LogLevelMore, myTrack.ToString());
                    }
                    m_myLog.Log(m_myLog.LogLevelDebug, "sTrackOptionsComp = '" + sTrackOptionsComp + "'");
                    m_myLog.Log(m_myLog.LogLevelDebug, "sTrackOptionsLangPropedit = '" + sTrackOptionsLangPropedit + "'");
                    // Compression takes priority: the language edits go along with the remux and
                    // are applied to its output, so mkvpropedit runs by itself only when no track
                    // is compressed.
                    if (m_HeaderCompression == true)
                    {                       
                        sTrackOptionsComp = " --compression -1:none";
                        m_myLog.Log(m_myLog.LogLevelLittle, "MKV-Datei muss remuxt werden...");
                        RemuxMKV(m_FileName, sTrackOptionsComp, sTrackOptionsLangPropedit);
                    }
                    else
                    {
                        if (sTrackOptionsLangPropedit != "")
                        {
                            m_myLog.Log(m_myLog.LogLevelLittle, "Sprache(n) in MKV-Datei müssen gesetzt werden...");
                            PropEditMKV(m_FileName, sTrackOptionsLangPropedit);
                        }
                        else
                        {
                            m_myLog.Log(m_myLog.LogLevelLittle, "MKV-Datei ist OK");
                        }
                    }
                }
                return m_HeaderCompression;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }
        }
        //
        // Remux MKV-File by using Options
        //
        private bool RemuxMKV(string sFileNameSource, string sOptions, string sTrackOptionsLangPropedit)
        {
            try
            {
                string sPath = "";
                string sFileNameSourceDir = "";
                string sFileNameSourceBak = "";
                string sFileNameTarget = "";
                string sFileFinal = "";
                bool bRename = false;

                // Without a temp dir the original is renamed to "<name>_orig.mkv" and mkvmerge
                // writes the new file under the original name; e.g. D:\v\a.mkv becomes
                // D:\v\a_orig.mkv plus a new D:\v\a.mkv.
                if (InstanceRef.TempDir == "")
                {
                    sFileNameSourceDir = Path.GetDirectoryName(sFileNameSource);
                    // GetDirectoryName keeps a trailing backslash only for a root such as "D:\",
                    // so one is added just when it is missing.
                    if (!sFileNameSourceDir.EndsWith("\\"))
                    { sFileNameSourceDir = sFileNameSourceDir + "\\"; }

                    sFileNameSourceBak = sFileNameSourceDir + Path.GetFileNameWithoutExtension(sFileNameSource) + "_orig" + ".mkv";
                    sFileNameTarget = sFileNameSourceDir + Path.GetFileName(sFileNameSource);
                    // Simulate mode renames nothing; the simulated call then names the "_orig" file.
                    bRename = m_InstanceRef.DoNotModifyFiles || MoveFile(sFileNameSource, sFileNameSourceBak);
                    if (!bRename)
                    {
                        m_myLog.Log(m_myLog.LogLevelMore, "Datei konnte nicht von '" + sFileNameSource + "' nach " + sFileNameSourceBak + " umbenannt werden! Aktion wurde abgebrochen!");
                        MessageBox.Show("Datei konnte nicht von '" + sFileNameSource + "' nach " + sFileNameSourceBak + " umbenannt werden! Aktion wurde abgebrochen!");
                        return false;
                    }
                    sFileFinal = sFileNameTarget;
                }
                else
                {
                    // With a temp dir, mkvmerge reads the original in place and writes to the temp
                    // folder; e.g. D:\v\a.mkv with TempDir C:\t gives C:\t\a.mkv.
                    sPath = InstanceRef.TempDir;
                    if (!sPath.EndsWith("\\"))
                    { sPath = sPath + "\\"; }

                    sFileNameSourceBak = sFileNameSource;
                    sFileNameTarget = sPath + Path.GetFileName(sFileNameSource);
                    sFileFinal = sFileNameTarget;
                    bRename = true;
                }

                if (bRename)
                {
                    string sMKVMergeExe = m_MKVToolnixDir + m_MKVMergeExe;
                    // Output path first, then the options, then the input; both paths are quoted
                    // so spaces in names survive.
                    string sMKVMergeCMD = " --ui-language en -o \"" + sFileNameTarget + "\" " + sOptions + " \"" + sFileNameSourceBak + "\"";
                    
                    // Simulate mode returns before anything runs.
                    if (m_InstanceRef.DoNotModifyFiles == true)
                    {
                        m_myLog.Log(m_myLog.LogLevelMore, "NUR SIMULIERT! - MKVMerge.exe wird gestartet (Aufruf: " + sMKVMergeExe + sMKVMergeCMD + ")...");
                        return true;
                    }
                    else
                    {
                        m_myLog.Log(m_myLog.LogLevelMore, "MKVMerge.exe wird gestartet (Aufruf: " + sMKVMergeExe + sMKVMergeCMD + ")...");
                    }

                    // Range 0..100 matches the percent that writeStreamInfo parses from the
                    // "Progress:" lines.
                    m_InstanceRef.Form1ProgressBarMaxValue = 100;
                    m_InstanceRef.Form1ProgressBarValue = 0;
                    m_InstanceRef.Form1ProgressBarLabelCount = "0%";
                    m_InstanceRef.setControlVisibleState(m_InstanceRef.Form1ProgressBar, true);
                    m_InstanceRef.setControlVisibleState(m_InstanceRef.Form1ProgressBarLabel, true);
                    if (Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.IsPlatformSupported)
                    {
                        m_UseTaskbarProgressbar = true;
                        // The taskbar manager is created once and kept on the form for later runs.
                        if (m_InstanceRef.FormTaskbarManager == null)
                        {
                            m_InstanceRef.FormTaskbarManager = Microsoft.WindowsAPICodePack.Taskbar.TaskbarManager.Instance;
                        }
                        m_InstanceRef.setTBProgressState(m_InstanceRef.FormTaskbarManager, Microsoft.WindowsAPICodePack.Taskbar.TaskbarProgressBarState.Normal);
                    }
                    // RunCMD blocks until mkvmerge finishes; its output only drives the progress
                    // display and the log.
                    RunCMD(sMKVMergeExe, sMKVMergeCMD);
                    // The progress display is reset before the exit code is checked, so it is
                    // hidden after failed runs too.
                    m_InstanceRef.setControlVisibleState(m_InstanceRef.Form1ProgressBar, false);
                    m_InstanceRef.setControlVisibleState(m_InstanceRef.Form1ProgressBarLabel, false);
                    m_InstanceRef.Form1ProgressBarValue = 0;
                    m_InstanceRef.Form1ProgressBarLabelCount = "0%";
                    if (m_UseTaskbarProgressbar == true)
                    {
                        m_InstanceRef.setTBProgressState(m_InstanceRef.FormTaskbarManager, Microsoft.WindowsAPICodePack.Taskbar.TaskbarProgressBarState.NoProgress);
                    }
                    // mkvmerge exits with 0 when done, 1 when done with warnings and 2 on errors;
                    // on errors, without a temp dir, the original gets its name back.
                    if (m_ExitCode != 0 && m_ExitCode != 1)
                    {
                        m_myLog.Log(m_myLog.LogLevelLittle, "MKVMerge.exe ist fehlgeschlagen (Exit-Code " + m_ExitCode + ")! Aktion wurde abgebrochen!");
                        if (InstanceRef.TempDir == "")
                        {
                            // Deleting the new output first frees the original name, so the backup
                            // can be moved back to it.
                            File.Delete(sFileNameTarget);
                            MoveFile(sFileNameSourceBak, sFileNameSource);
                        }
                        return false;
                    }
                    
                    // Language edits are applied to the new file before it is moved, so the final
                    // file carries both changes.
                    if (sTrackOptionsLangPropedit != "")
                    {
                        PropEditMKV(sFileNameTarget, sTrackOptionsLangPropedit);
                    }
                    // With a temp dir the swap happens only now: the original becomes
                    // "<name>_orig.mkv", then the temp output moves to the original path; a failed
                    // first rename stops before the output is moved.
                    if (InstanceRef.TempDir != "")
                    {
                        sFileNameSourceDir = Path.GetDirectoryName(sFileNameSource);
                        if (!sFileNameSourceDir.EndsWith("\\"))
                        { sFileNameSourceDir = sFileNameSourceDir + "\\"; }

                        string sMoveFrom = sFileNameSourceDir + Path.GetFileName(sFileNameSource);
                        sFileNameSourceBak = sFileNameSourceDir + Path.GetFileNameWithoutExtension(sFileNameSource) + "_orig" + ".mkv";
                        if (!MoveFile(sMoveFrom, sFileNameSourceBak))
                        {
                            m_myLog.Log(m_myLog.LogLevelMore, "(1) Datei konnte nicht von '" + sMoveFrom + "' nach " + sFileNameSourceBak + " umbenannt werden! Aktion wurde abgebrochen!");
                            MessageBox.Show("Datei konnte nicht von '" + sMoveFrom + "' nach " + sFileNameSourceBak + " umbenannt werden! Aktion wurde abgebrochen!");
                            return false;
                        }
                        // The destination is now the original path, which the first rename has
                        // just freed.
                        sFileNameSourceBak = sMoveFrom;
                        sMoveFrom = sFileFinal;
                        if (!MoveFile(sMoveFrom, sFileNameSourceBak))
                        {
                            m_myLog.Log(m_myLog.LogLevelMore, "(2) Datei konnte nicht von '" + sMoveFrom + "' nach " + sFileNameSourceBak + " umbenannt werden! Aktion wurde abgebrochen!");
                            MessageBox.Show("Datei konnte nicht von '" + sMoveFrom + "' nach " + sFileNameSourceBak + " umbenannt werden! Aktion wurde abgebrochen!");
                            return false;
                        }
                    }
                    // Leaves the process working directory at the root of the source drive, e.g.
                    // "D:\" for D:\v\a.mkv.
                    Directory.SetCurrentDirectory(Path.GetPathRoot(sFileNameSource));
                    return true;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }
        }
        // 
        // Modify existing MKV-File by using Options
        //
        private bool PropEditMKV(string sFileName, string sOptions)
        {
            try
            {
                // The file path comes before the edits, e.g. "D:\v\a.mkv" in quotes followed by "
                // --edit track:1 --set language=eng".
                string sMKVPropEditExe = m_MKVToolnixDir + m_MKVPropEditExe;
                string sMKVPropEditCMD = " \"" + sFileName + "\" " + sOptions;
                if (m_InstanceRef.DoNotModifyFiles == true)
                {
                    m_myLog.Log(m_myLog.LogLevelMore, "NUR SIMULIERT! - MKVPropEdit.exe wird gestartet (Aufruf: " + sMKVPropEditExe + sMKVPropEditCMD + ")...");
                    return true;
                }
                else
                {
                    m_myLog.Log(m_myLog.LogLevelMore, "MKVPropEdit.exe wird gestartet (Aufruf: " + sMKVPropEditExe + sMKVPropEditCMD + ")...");
                }
                
                // The result is true once the tool has run; the m_ExitCode set by RunCMD is not
                // checked here.
                RunCMD(sMKVPropEditExe, sMKVPropEditCMD);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// Strips the prefix from an entry, e.g. "  + Language: ger" with "  + Language: " gives
        /// "ger"; Replace drops every occurrence of the prefix, and an entry without the leading
        /// prefix gives "".
        /// </summary>
        private string GetValueFromEntry(string sEntry, string sSearch)
        {
            try
            {
                string sValue = "";

                if (sEntry.StartsWith(sSearch))
                {
                    sValue = sEntry.Replace(sSearch, "");
                }
                return sValue;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return "";
            }
        }
        //
        // Get MKV-Informations
        //
        private string GetMKVInfos(string sFileName)
        {
            try
            {
                string sMKVInfoExe = m_MKVToolnixDir + m_MKVInfoExe;
                // "--ui-language en" keeps the report in English, so the English prefixes in
                // MKVInfoReadTracks match.
                string sMKVInfoCMD = " --ui-language en  \"" + sFileName + "\"";
                m_myLog.Log(m_myLog.LogLevelMore, "MKVInfo.exe wird gestartet (Aufruf: "+ sMKVInfoExe + sMKVInfoCMD + ")");
                // Uses BAKRunCMD rather than RunCMD, so the whole report comes back as one string
                // without passing through the progress and log handler; an empty result on failure
                // means MKVInfoReadTracks finds no tracks.
                return BAKRunCMD(sMKVInfoExe, sMKVInfoCMD);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// Runs a tool through ProcessCaller and blocks the calling thread, polling IsDone every 10
        /// ms, until the tool ends; its output reaches m_Output through writeStreamInfo.
        /// </summary>
        private string RunCMD(string sExe, string sArgs)
        {
            try
            {
                m_Output = "";
                // The -1 stays if anything throws before the exit code is read, and RemuxMKV then
                // treats the run as failed, since -1 is neither 0 nor 1.
                m_ExitCode = -1;
                ProcessCaller pc = new ProcessCaller(m_InstanceRef);
                pc.FileName = sExe;
                pc.Arguments = sArgs;
                // Both streams go to the same handler, so m_Output mixes standard output and
                // standard error.
                pc.StdErrReceived += new DataReceivedHandler(writeStreamInfo);
                pc.StdOutReceived += new DataReceivedHandler(writeStreamInfo);

                m_myLog.Log(m_myLog.LogLevelLittle, "Externes Programm gestartet. Bitte warten...");
                pc.Start();
                while (!pc.IsDone) 
                {
                    System.Threading.Thread.Sleep(10);
                }
                m_ExitCode = pc.ExitCode;

                return m_Output;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// Handles each output line: a progress line updates the log line, the form bar and the
        /// taskbar; any other line is logged as it is.
        /// </summary>
        private void writeStreamInfo(object sender, DataReceivedEventArgs e)
        {
            m_Output += e.Text;

            // Progress information from mkvmerge
            if (e.Text.StartsWith("Progress: "))
            {
                if (m_bProgressStarted == false)
                {
                    m_myLog.Log(m_myLog.LogLevelLittle, Environment.NewLine);
                    m_bProgressStarted = true;
                }
                m_myLog.LogReplace(m_myLog.LogLevelLittle, e.Text);
                int percent = 0;
                // The first run of digits is taken as the percent, e.g. "Progress: 45%" gives 45;
                // a line without digits leaves 0.
                Regex re = new Regex(@"\d+");
                Match m = re.Match(e.Text);
                if (m.Success)
                {
                    percent = Convert.ToInt16(m.Value);
                }
                if (m_UseTaskbarProgressbar == true)
                {
                    m_InstanceRef.setTBProgressBarValue(m_InstanceRef.FormTaskbarManager, percent);
                }
                m_InstanceRef.Form1ProgressBarValue = percent;
                m_InstanceRef.Form1ProgressBarLabelCount = percent.ToString() + "%";
            }
            else
            {
                m_myLog.Log(m_myLog.LogLevelLittle, e.Text);
            }
        }

        /// <summary>
        /// Runs a tool without a visible window and returns all of its standard output; standard
        /// error is not captured.
        /// </summary>
        private string BAKRunCMD(string sExe, string sArgs)
        {
            try
            {
                Process oMKVInfoProc = new Process();
                oMKVInfoProc.StartInfo.UseShellExecute = false;
                oMKVInfoProc.StartInfo.RedirectStandardOutput = true;
                oMKVInfoProc.StartInfo.FileName = sExe;
                oMKVInfoProc.StartInfo.Arguments = sArgs;
                oMKVInfoProc.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                oMKVInfoProc.StartInfo.CreateNoWindow = true;
                oMKVInfoProc.Start();
                // Reading to the end before WaitForExit matters: waiting first could block for
                // good once the output pipe fills.
                string sOutput = oMKVInfoProc.StandardOutput.ReadToEnd();
                oMKVInfoProc.WaitForExit();
                oMKVInfoProc.Dispose();

                return sOutput;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + Environment.NewLine + ex.ToString() + Environment.NewLine + "Exe: "+ sExe + Environment.NewLine + "Args: " + sArgs);
                return "";
            }
        }

        //
        // File functions
        //
        private bool MoveFile(string sFileNameFrom, string sFileNameTo)
        {
            try
            {
                // Moves one file through the shell file operation, with the form window as owner;
                // returns false if the shell fails, the user aborts, or anything throws.
                ShellLib.ShellFileOperation shellOp = new ShellLib.ShellFileOperation();
                shellOp.Operation = ShellLib.ShellFileOperation.FileOperations.FO_MOVE;
                shellOp.OwnerWindow = m_InstanceRef.Handle;
                shellOp.SourceFiles = new string[] { sFileNameFrom };
                shellOp.DestFiles = new string[] { sFileNameTo };
                return shellOp.DoOperation();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }
        }
    }

    /// <summary>
    /// Signature of ProcessCaller's StdOutReceived and StdErrReceived events, which writeStreamInfo
    /// matches.
    /// </summary>
    public delegate void DataReceivedHandler(object sender, DataReceivedEventArgs e);
}

/*
 * xUnit tests that drive the real window on a UI thread of their own. Each test fills the fields,
 * clicks Start and waits for Start to be enabled again. It then checks the log, and uses mkvinfo
 * to check the languages and compression of the files. Test files are built by mkvmerge on the
 * PATH from a WAV and an SRT that are written once. MyLogging and ProcessCaller are also tested on
 * their own.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MKV_Modifier;
using Xunit;

public class MKVInfoTests
{
    static readonly string ToolnixDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/mkvtoolnix")) + "/";
    static Form1 s_Form;
    static string s_Media;

    // One main window, run on its own UI thread as the program runs it.
    static Form1 Form()
    {
        if (s_Form == null)
        {
            // Waits for Load, because Invoke throws until the window's handle exists; once Load
            // has run, other threads can send work to the window.
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread ui = new Thread(delegate()
            {
                s_Form = new Form1();
                s_Form.Load += delegate { ready.Set(); };
                Application.Run(s_Form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            // A background thread, so its message loop, which never ends here, does not keep the
            // test process alive.
            ui.IsBackground = true;
            ui.Start();
            ready.WaitOne();
        }
        return s_Form;
    }

    static T Find<T>(string sName) where T : Control
    {
        // Searches nested controls too and must run on the UI thread; a missing name throws rather
        // than giving null.
        return (T)s_Form.Controls.Find(sName, true)[0];
    }

    // Fills in the window, clicks Start and waits until Start is enabled again; gives the log.
    static string Start(string sDir, string sTempDir, bool bSimulate)
    {
        Form1 form = Form();
        // PerformClick runs the Start handler on the UI thread, and that handler disables Start
        // before this Invoke returns, so the wait below does not end on the previous run's state.
        form.Invoke((MethodInvoker)delegate
        {
            Find<TextBox>("textBoxLog").Text = "";
            Find<TextBox>("textBoxMKVToolnixDir").Text = ToolnixDir;
            Find<TextBox>("textBoxLastDir").Text = sDir;
            Find<TextBox>("textBoxTempDir").Text = sTempDir;
            Find<CheckBox>("checkBoxUseTempDir").Checked = sTempDir != "";
            Find<CheckBox>("checkBoxDoNotModifyFiles").Checked = bSimulate;
            Find<NumericUpDown>("numericUpDownLogLevel").Value = 2;
            Find<Button>("buttonStart").PerformClick();
        });
        // At most a minute, so that a run stopped by a message box fails the test.
        for (int i = 0; i < 1200 && !(bool)form.Invoke((Func<bool>)(() => Find<Button>("buttonStart").Enabled)); i++)
        { Thread.Sleep(50); }
        // Read on the UI thread; after a timeout this is the log as far as it got.
        return (string)form.Invoke((Func<string>)(() => Find<TextBox>("textBoxLog").Text));
    }

    static string Run(string sExe, string sArgs)
    {
        ProcessStartInfo info = new ProcessStartInfo(sExe, sArgs);
        info.UseShellExecute = false;
        info.RedirectStandardOutput = true;
        using (Process p = Process.Start(info))
        {
            // Output is read to its end before WaitForExit, so a full pipe cannot keep the child
            // from exiting.
            string sOut = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return sOut;
        }
    }

    // An .mkv of a second of silence (track 0) and one subtitle (track 1), made with Debian's
    // mkvmerge; sOptions0 and sOptions1 go before the two inputs.
    static string MakeMkv(string sDir, string sName, string sOptions0, string sOptions1)
    {
        if (s_Media == null)
        {
            s_Media = ShellLibTests.NewDir();
            using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(s_Media, "a.wav"))))
            {
                // A 44-byte PCM header. The RIFF size 36 + 16000 is the file length minus 8. The
                // 16-byte fmt chunk gives format 1, one channel, 8000 Hz, 16000 bytes per second,
                // 2-byte blocks and 16 bits. It is followed by 16000 data bytes, which is 8000
                // samples or one second.
                w.Write("RIFF".ToCharArray()); w.Write(36 + 16000); w.Write("WAVEfmt ".ToCharArray());
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(8000); w.Write(16000);
                w.Write((short)2); w.Write((short)16); w.Write("data".ToCharArray()); w.Write(16000);
                w.Write(new byte[16000]);
            }
            File.WriteAllText(Path.Combine(s_Media, "s.srt"), "1\n00:00:00,000 --> 00:00:01,000\nHallo\n");
        }
        string sFile = Path.Combine(sDir, sName);
        // Each option set stands before the input it applies to, and track 0 is the one track of
        // that input. So in Compressed, "--compression 0:zlib --language 0:und" acts on the audio.
        Run("mkvmerge", "-q -o \"" + sFile + "\" " + sOptions0 + " \"" + s_Media + "/a.wav\" " + sOptions1 + " \"" + s_Media + "/s.srt\"");
        return sFile;
    }

    static string Compressed(string sDir)
    {
        return MakeMkv(sDir, "comp.mkv", "--compression 0:zlib --language 0:und", "--language 0:ger");
    }

    static string Und(string sDir)
    {
        return MakeMkv(sDir, "und.mkv", "--language 0:und", "--language 0:ger");
    }

    // The track languages and whether any track is compressed, as Debian's mkvinfo reads them.
    static string Tracks(string sFile)
    {
        // "|  + Language: " is 15 characters, so the line "|  + Language: und" gives "und"; a file
        // made by Compressed gives "und,ger compressed".
        string[] lines = Run("mkvinfo", "\"" + sFile + "\"").Split('\n');
        return string.Join(",", lines.Where(l => l.StartsWith("|  + Language: ")).Select(l => l.Substring(15)))
            + (lines.Any(l => l.Contains("Content compression")) ? " compressed" : "");
    }

    [Fact]
    public void FileWithLanguagesAndNoCompressionIsLeftAsItWas()
    {
        string sDir = ShellLibTests.NewDir();
        string sFile = MakeMkv(sDir, "ok.mkv", "--language 0:ger", "--language 0:ger");
        byte[] before = File.ReadAllBytes(sFile);

        Assert.Contains("MKV-Datei ist OK", Start(sDir, "", false));
        Assert.Equal(before, File.ReadAllBytes(sFile));
        Assert.Single(Directory.GetFiles(sDir));
    }

    [Fact]
    public void UndTrackIsSetToEnglishInPlace()
    {
        string sDir = ShellLibTests.NewDir();
        string sFile = Und(sDir);
        // Checks the input first, so a later "eng" can only come from the run.
        Assert.Equal("und,ger", Tracks(sFile));

        Start(sDir, "", false);
        Assert.Equal("eng,ger", Tracks(sFile));
        Assert.Single(Directory.GetFiles(sDir));
    }

    [Fact]
    public void CompressedFileIsRemuxedAndOriginalKept()
    {
        string sDir = ShellLibTests.NewDir();
        string sFile = Compressed(sDir);
        byte[] before = File.ReadAllBytes(sFile);
        Assert.Equal("und,ger compressed", Tracks(sFile));

        string sLog = Start(sDir, "", false);
        // The progress line shows that a remux ran; comp_orig.mkv must now hold the unchanged
        // bytes, and the fixed file keeps the old name.
        Assert.Contains("Progress: 100%", sLog);
        Assert.Equal("eng,ger", Tracks(sFile));
        Assert.Equal(before, File.ReadAllBytes(Path.Combine(sDir, "comp_orig.mkv")));
    }

    [Fact]
    public void StartRemuxesThroughTempFolderAndProcessesEveryFile()
    {
        string sDir = ShellLibTests.NewDir(), sTemp = ShellLibTests.NewDir();
        string sFile = Compressed(sDir), sUnd = Und(sDir);
        byte[] before = File.ReadAllBytes(sFile);

        Start(sDir, sTemp, false);
        Assert.Equal("eng,ger", Tracks(sFile));
        Assert.Equal(before, File.ReadAllBytes(Path.Combine(sDir, "comp_orig.mkv")));
        Assert.Equal("eng,ger", Tracks(sUnd));
        Assert.Empty(Directory.GetFiles(sTemp));
    }

    [Fact]
    public void FailedRemuxKeepsOriginalUnderItsName()
    {
        string sDir = ShellLibTests.NewDir();
        string sFile = Compressed(sDir);
        byte[] before = File.ReadAllBytes(sFile);

        // mkvmerge refuses to write its output over its input, which it is when the temp folder
        // is the file's own folder.
        Assert.Contains("Aktion wurde abgebrochen!", Start(sDir, sDir, false));
        // The original keeps both its bytes and its name, and no _orig copy or other file is left
        // behind.
        Assert.Equal(before, File.ReadAllBytes(sFile));
        Assert.Single(Directory.GetFiles(sDir));
    }

    [Fact]
    public void SimulateChangesNoFile()
    {
        string sDir = ShellLibTests.NewDir(), sTemp = ShellLibTests.NewDir();
        string sFile = Compressed(sDir), sUnd = Und(sDir);
        byte[] before = File.ReadAllBytes(sFile), beforeUnd = File.ReadAllBytes(sUnd);

        foreach (string sTempDir in new[] { sTemp, "" })
        {
            Assert.Contains("NUR SIMULIERT!", Start(sDir, sTempDir, true));
            Assert.Equal(before, File.ReadAllBytes(sFile));
            Assert.Equal(beforeUnd, File.ReadAllBytes(sUnd));
            Assert.Equal(2, Directory.GetFiles(sDir).Length);
            Assert.Empty(Directory.GetFiles(sTemp));
        }
    }

    [Fact]
    public void EmptyFileNameGivesFalse()
    {
        Assert.False(new MKVInfo().MKVInfoReadTracks());
    }

    [Fact]
    public void LogShowsLevelsWithinLogLevelAndReplacesLastLine()
    {
        MyLogging log = new MyLogging();
        log.LogTextBox = new TextBox();
        log.LogLevel = log.LogLevelMore;
        log.Log(log.LogLevelLittle, "a");
        log.Log(log.LogLevelDebug, "hidden");
        log.Log(log.LogLevelMore, Environment.NewLine);
        // Before this the text is "a\n\n\n": the bare NewLine plus the line end that Write adds.
        // The first replace drops the last, empty line and gives "a\n\nProgress: 1%\n"; the second
        // swaps only that last line.
        log.LogReplace(log.LogLevelLittle, "Progress: 1%");
        log.LogReplace(log.LogLevelLittle, "Progress: 2%");
        Assert.Equal("a\n\nProgress: 2%\n", log.LogTextBox.Text.Replace("\r\n", "\n"));
    }

    [Fact]
    public void ProcessCallerHandsOnEachLineAndRefusesASecondStart()
    {
        List<string> lines = new List<string>();
        // The window is the target, so the handlers run on its UI thread, and the list is changed
        // only there.
        ProcessCaller pc = new ProcessCaller(Form());
        pc.FileName = "/bin/sh";
        // printf ends the two stdout lines with carriage returns and turns %% into a percent sign;
        // the sleep keeps the process running for the second Start.
        pc.Arguments = "-c \"printf 'Progress: 1%%\\rProgress: 2%%\\r'; echo err >&2; sleep 1\"";
        pc.StdOutReceived += delegate(object sender, MKV_Modifier.DataReceivedEventArgs e) { lines.Add("out " + e.Text); };
        pc.StdErrReceived += delegate(object sender, MKV_Modifier.DataReceivedEventArgs e) { lines.Add("err " + e.Text); };
        pc.Start();

        Assert.Throws<AlreadyRunningException>(() => pc.Start());
        // IsDone becomes true on the UI thread after every line posted before it, so the list is
        // complete here.
        while (!pc.IsDone)
        { Thread.Sleep(10); }
        // Sorted, because stdout and stderr lines arrive in no fixed order between the two
        // streams.
        Assert.Equal(new[] { "err err", "out Progress: 1%", "out Progress: 2%" }, lines.OrderBy(l => l));
    }
}

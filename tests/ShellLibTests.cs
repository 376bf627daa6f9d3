/*
 * Tests a folder view filter and a shell move on real temporary directories, checking result codes
 * and file contents.
 */
using System;
using System.IO;
using ShellLib;
using ShellStubs;
using Xunit;

public class ShellLibTests
{
    internal static string NewDir()
    {
        // A GUID in "N" form gives each call its own empty directory.
        string sDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(sDir);
        return sDir;
    }

    /// <summary>
    /// Parses the name into an item id, then asks a filter allowing only "mkv" whether to show it.
    /// </summary>
    static int Filter(DirectoryShellFolder folder, string sName)
    {
        FilterByExtension filter = new FilterByExtension();
        filter.ValidExtension = new string[] { "mkv" };
        UInt32 eaten = 0, attrs = 0;
        IntPtr pidl;
        folder.ParseDisplayName(IntPtr.Zero, IntPtr.Zero, sName, ref eaten, out pidl, ref attrs);
        return filter.ShouldShow(folder, IntPtr.Zero, pidl);
    }

    [Fact]
    public void FilterShowsFoldersAndMkvFilesOnly()
    {
        string sDir = NewDir();
        Directory.CreateDirectory(Path.Combine(sDir, "sub"));
        File.WriteAllText(Path.Combine(sDir, "Movie.MKV"), "");
        File.WriteAllText(Path.Combine(sDir, "notes.txt"), "");
        DirectoryShellFolder folder = new DirectoryShellFolder(sDir);

        // The test reads 0 as shown and 1 as hidden, and expects uppercase "Movie.MKV" to match
        // "mkv".
        Assert.Equal(0, Filter(folder, "sub"));
        Assert.Equal(0, Filter(folder, "Movie.MKV"));
        Assert.Equal(1, Filter(folder, "notes.txt"));
    }

    static bool Move(string sFrom, string sTo)
    {
        // Moves one source to one destination path.
        ShellFileOperation shellOp = new ShellFileOperation();
        shellOp.Operation = ShellFileOperation.FileOperations.FO_MOVE;
        shellOp.SourceFiles = new string[] { sFrom };
        shellOp.DestFiles = new string[] { sTo };
        return shellOp.DoOperation();
    }

    [Fact]
    public void MoveRenamesIntoAnotherFolderAndFailsOnMissingSource()
    {
        // Two NewDir calls put source and target in different folders.
        string sFrom = Path.Combine(NewDir(), "a.mkv");
        string sTo = Path.Combine(NewDir(), "b.mkv");
        File.WriteAllText(sFrom, "data");

        Assert.True(Move(sFrom, sTo));
        Assert.False(File.Exists(sFrom));
        Assert.Equal("data", File.ReadAllText(sTo));
        // The first move already removed the source, so this move must return false.
        Assert.False(Move(sFrom, sTo + "2"));
    }
}

// Lists the entries of a folder that a browse dialog would show when filtered to .mkv files.
using System;
using System.IO;
using ShellLib;
using ShellStubs;

namespace ListMkv
{
    class Program
    {
        static void Main(string[] args)
        {
            DirectoryShellFolder folder = new DirectoryShellFolder(args[0]);
            FilterByExtension filter = new FilterByExtension();
            filter.ValidExtension = new string[] { "mkv" };
            foreach (string sEntry in Directory.GetFileSystemEntries(args[0]))
            {
                UInt32 eaten = 0, attrs = 0;
                IntPtr pidl;
                folder.ParseDisplayName(IntPtr.Zero, IntPtr.Zero, Path.GetFileName(sEntry), ref eaten, out pidl, ref attrs);
                if (filter.ShouldShow(folder, IntPtr.Zero, pidl) == 0)
                { Console.WriteLine(Path.GetFileName(sEntry)); }
            }
        }
    }
}

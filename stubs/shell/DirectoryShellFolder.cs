// Stand-in for the shell folder that a Windows browse dialog hands to a folder filter: an
// IShellFolder over one real directory, with only what FilterByExtension and the example call.
// An item id is the entry's name as a null-terminated UTF-16 string in task memory.
using System;
using System.IO;
using System.Runtime.InteropServices;
using ShellLib;

namespace ShellStubs
{
    public class DirectoryShellFolder : IShellFolder
    {
        private readonly string m_Dir;

        public DirectoryShellFolder(string sDir)
        {
            m_Dir = sDir;
        }

        public int ParseDisplayName(IntPtr hwnd, IntPtr pbc, string pszDisplayName, ref UInt32 pchEaten, out IntPtr ppidl, ref UInt32 pdwAttributes)
        {
            ppidl = Marshal.StringToCoTaskMemUni(pszDisplayName);
            pchEaten = (UInt32)pszDisplayName.Length;
            return 0;
        }

        /// <summary>
        /// Only the FOLDER bit is cleared, and only for non-directories; every other requested bit
        /// stays set, whereas a real shell folder clears each one that does not apply.
        /// </summary>
        public int GetAttributesOf(UInt32 cidl, IntPtr[] apidl, ref UInt32 rgfInOut)
        {
            foreach (IntPtr pidl in apidl)
            {
                if (!Directory.Exists(FullPath(pidl)))
                { rgfInOut &= ~SFGAO.FOLDER; }
            }
            return 0;
        }

        public int GetDisplayNameOf(IntPtr pidl, UInt32 uFlags, out ShellApi.STRRET pName)
        {
            pName = new ShellApi.STRRET();
            pName.uType = 0; // STRRET_WSTR
            pName.pOleStr = Marshal.StringToCoTaskMemUni((uFlags & SHGNO.FORPARSING) != 0 ? FullPath(pidl) : Marshal.PtrToStringUni(pidl));
            return 0;
        }

        private string FullPath(IntPtr pidl)
        {
            return Path.Combine(m_Dir, Marshal.PtrToStringUni(pidl));
        }

        /// <summary>
        /// These throw, where a real shell folder implements them.
        /// </summary>
        public int EnumObjects(IntPtr hwnd, Int32 grfFlags, out IntPtr ppenumIDList) { throw new NotImplementedException(); }
        public int BindToObject(IntPtr pidl, IntPtr pbc, ref Guid riid, out IntPtr ppv) { throw new NotImplementedException(); }
        public int BindToStorage(IntPtr pidl, IntPtr pbc, ref Guid riid, out IntPtr ppv) { throw new NotImplementedException(); }
        public int CompareIDs(Int32 lParam, IntPtr pidl1, IntPtr pidl2) { throw new NotImplementedException(); }
        public int CreateViewObject(IntPtr hwndOwner, ref Guid riid, out IntPtr ppv) { throw new NotImplementedException(); }
        public int GetUIObjectOf(IntPtr hwndOwner, UInt32 cidl, IntPtr[] apidl, ref Guid riid, ref UInt32 rgfReserved, out IntPtr ppv) { throw new NotImplementedException(); }
        public int SetNameOf(IntPtr hwnd, IntPtr pidl, string pszName, UInt32 uFlags, out IntPtr ppidlOut) { throw new NotImplementedException(); }
    }
}

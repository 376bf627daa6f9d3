using System;
using System.Runtime.InteropServices;

namespace ShellLib
{
    public class ShellApi
    {
        /// <summary>
        /// A name handed back by the shell; the union of pOleStr, uOffset and cStr[260] is sized
        /// for the largest of them, and only the STRRET_WSTR kind (uType 0, pOleStr) is read here.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 272)]
        public struct STRRET
        {
            public UInt32 uType;
            public IntPtr pOleStr;
        }

        [DllImport("shlwapi.dll")]
        public static extern Int32 StrRetToBSTR(
            ref STRRET pstr,
            IntPtr pidl,
            [MarshalAs(UnmanagedType.BStr)] out String pbstr);
    }

    public class SHGNO
    {
        public const UInt32 FORPARSING = 0x8000;
    }

    public class SFGAO
    {
        public const UInt32 FOLDER = 0x20000000;
    }

    public class SHCONTF
    {
        public const UInt32 FOLDERS = 0x0020;
        public const UInt32 NONFOLDERS = 0x0040;
    }
}

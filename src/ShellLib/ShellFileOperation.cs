/*
 * Wraps the Windows shell call SHFileOperation for moving files. Callers set Operation,
 * OwnerWindow and the source and destination lists; DoOperation then packs them into the native
 * struct, calls shell32 and reports whether everything went through. COM interop declarations for
 * shell folders, folder filters and the shell allocator are included as well.
 */
#region Using Directives

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#endregion

// ReSharper disable InconsistentNaming

namespace ShellLib
{
    #region Shell Interfaces

    [ComImport]
    [Guid("9CC22886-DC8E-11d2-B1D0-00C04F8EEB3E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFolderFilter
    {
        /// <summary>
        /// PreserveSig on each method here hands back the native result as declared, so a failing
        /// HRESULT comes back as a number instead of an exception.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig)]
        int ShouldShow(
            [In, MarshalAs(UnmanagedType.Interface)] 
            object psf, // IShellFolder ptr                 
            IntPtr pidlFolder,
            IntPtr pidlItem);

        [MethodImplAttribute(MethodImplOptions.PreserveSig)]
        int GetEnumFlags(
            [In, MarshalAs(UnmanagedType.Interface)] 
            object psf, // IShellFolder ptr
            IntPtr pidlFolder,
            IntPtr phwnd,
            out UInt32 pgrfFlags);
    }

    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("C0A651F5-B48B-11d2-B5ED-006097C686F6")]
    public interface IFolderFilterSite
    {
        [MethodImplAttribute(MethodImplOptions.PreserveSig)]
        int SetFilter(
            [In, MarshalAs(UnmanagedType.Interface)] 
            object punk /* IUnknown ptr */);
    }

    /// <summary>
    /// With InterfaceIsIUnknown, calls go by vtable slot rather than name, so these methods must
    /// keep their native order; moving one would call a different function.
    /// </summary>
    [ComImport]
    [Guid("00000002-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMalloc
    {
        [MethodImplAttribute(MethodImplOptions.PreserveSig)]
        IntPtr Alloc(UInt32 cb);

        [MethodImplAttribute(MethodImplOptions.PreserveSig)]
        IntPtr Realloc(IntPtr pv, UInt32 cb);

        [MethodImplAttribute(MethodImplOptions.PreserveSig)]
        void Free(IntPtr pv);

        [MethodImplAttribute(MethodImplOptions.PreserveSig)]
        UInt32 GetSize(IntPtr pv);

        [MethodImplAttribute(MethodImplOptions.PreserveSig)]
        Int16 DidAlloc(IntPtr pv);

        [MethodImplAttribute(MethodImplOptions.PreserveSig)]
        void HeapMinimize();
    }

    /// <summary>
    /// The same slot-order rule applies to these methods.
    /// </summary>
    [ComImport]
    [Guid("000214E6-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShellFolder
    {
        [MethodImplAttribute(MethodImplOptions.PreserveSig)]
        int ParseDisplayName(
            IntPtr hwnd,
            IntPtr pbc,
            [MarshalAs(UnmanagedType.LPWStr)] string pszDisplayName,
            ref UInt32 pchEaten,
            out IntPtr ppidl,
            ref UInt32 pdwAttributes);

        [MethodImplAttribute(MethodImplOptions.PreserveSig)]
        int EnumObjects(
            IntPtr hwnd, // [in] owner window for UI
            Int32 grfFlags, // [in] combination of SHCONTF
            out IntPtr ppenumIDList); // [out] IEnumIDList object

        [MethodImplAttribute(MethodImplOptions.PreserveSig)]
        int BindToObject(
            IntPtr pidl, /* PCUIDLIST_RELATIVE */
            IntPtr pbc,
            ref Guid riid,
            out IntPtr ppv);

        [MethodImplAttribute(MethodImplOptions.PreserveSig)]
        int BindToStorage(
            IntPtr pidl, /* PCUIDLIST_RELATIVE */
            IntPtr pbc,
            ref Guid riid,
            out IntPtr ppv);

        [MethodImplAttribute(MethodImplOptions.PreserveSig)]
        int CompareIDs(/* SHCIDS */
            Int32 lParam,
            IntPtr pidl1, // PCUIDLIST_RELATIVE
            IntPtr pidl2); // PCUIDLIST_RELATIVE

        [MethodImplAttribute(MethodImplOptions.PreserveSig)]
        int CreateViewObject(
            IntPtr hwndOwner,
            ref Guid riid,
            out IntPtr ppv);

        /// <summary>
        /// SizeParamIndex = 0 tells the marshaller that the array length is cidl; e.g. two item IDs
        /// need cidl 2.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig)]
        int GetAttributesOf(
            UInt32 cidl, // [in] number of elements in pidl array
            [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)]
            IntPtr[] apidl, /* PCUITEMID_CHILD_ARRAY */
            ref UInt32 rgfInOut);

        [MethodImplAttribute(MethodImplOptions.PreserveSig)]
        int GetUIObjectOf(
            IntPtr hwndOwner,
            UInt32 cidl,
            IntPtr[] /* PCUITEMID_CHILD_ARRAY */ apidl,
            ref Guid riid,
            ref UInt32 rgfReserved,
            out IntPtr ppv);

        [MethodImplAttribute(MethodImplOptions.PreserveSig)]
        int GetDisplayNameOf(
            IntPtr pidl, /* PCUITEMID_CHILD */
            UInt32 uFlags,
            out ShellApi.STRRET pName);

        [MethodImplAttribute(MethodImplOptions.PreserveSig)]
        int SetNameOf(
            IntPtr hwnd,
            IntPtr pidl, /* PCUITEMID_CHILD */
            [In, MarshalAs(UnmanagedType.LPWStr)] string pszName,
            UInt32 uFlags,
            out IntPtr ppidlOut /* PITEMID_CHILD */);
    }
    
    #endregion

    /// <summary>
    /// One shell file operation over lists of files, carried out by SHFileOperation.
    /// </summary>
    public class ShellFileOperation
    {
        /// <summary>
        /// The values are the native wFunc codes; only move is declared, which is the operation
        /// MoveFile uses.
        /// </summary>
        public enum FileOperations : uint
        {
            FO_MOVE = 0x0001,
        }

        /// <summary>
        /// Makes the shell pair each source with the destination at the same index, instead of
        /// treating pTo as one target.
        /// </summary>
        private const UInt16 FOF_MULTIDESTFILES = 0x0001;

        public FileOperations Operation;
        /// <summary>
        /// Parent window for any dialog the shell shows; with no flags except FOF_MULTIDESTFILES,
        /// the shell may show its own progress and confirmation dialogs.
        /// </summary>
        public IntPtr OwnerWindow;
        public string[] SourceFiles;
        public string[] DestFiles;

        /// <summary>
        /// Field order and sizes must match the native struct; Unicode marshals the strings as wide
        /// characters, matching the Unicode entry point chosen by the DllImport.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SHFILEOPSTRUCT
        {
            public IntPtr hwnd;
            public FileOperations wFunc;
            public string pFrom;
            public string pTo;
            /// <summary>
            /// UInt16 because the native flags field is a WORD.
            /// </summary>
            public UInt16 fFlags;
            /// <summary>
            /// Filled in by the shell; non-zero when the user cancelled part of the operation.
            /// </summary>
            public Int32 fAnyOperationsAborted;
            public IntPtr hNameMappings;
            public string lpszProgressTitle;
        }

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern Int32 SHFileOperation(ref SHFILEOPSTRUCT lpFileOp);

        /// <summary>
        /// Returns true when the shell carried out the whole operation.
        /// </summary>
        public bool DoOperation()
        {
            SHFILEOPSTRUCT op = new SHFILEOPSTRUCT();
            op.hwnd = OwnerWindow;
            op.wFunc = Operation;
            // Both lists are double-null-terminated: each name ends with a null, the list with one more.
            op.pFrom = String.Join("\0", SourceFiles) + "\0";
            // E.g. DestFiles { "C:\x.mkv" } gives "C:\x.mkv\0", and the string marshaller's own
            // terminator supplies the final null.
            op.pTo = String.Join("\0", DestFiles) + "\0";
            // MoveFile passes a single destination, so the flag is 0 there.
            op.fFlags = DestFiles.Length > 1 ? FOF_MULTIDESTFILES : (UInt16)0;
            // A zero return alone does not reveal a user abort; fAnyOperationsAborted does, so
            // both must hold for true.
            return SHFileOperation(ref op) == 0 && op.fAnyOperationsAborted == 0;
        }
    }
}

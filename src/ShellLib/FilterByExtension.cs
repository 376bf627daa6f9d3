/*
 * A shell folder filter that shows every folder, and only those other items whose parsing name
 * ends in a dot plus one of ValidExtension, compared without regard to case. ShouldShow reads the
 * item's name and attributes from the shell folder it is given. GetEnumFlags asks for both folders
 * and non-folders so that ShouldShow is asked about every item.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace ShellLib
{
    [
    ComVisible(true),
    Guid("3766C955-DA6F-4fbc-AD36-311E342EF180")
    ]
    public class FilterByExtension : IFolderFilter
    {
        /// <summary>
        /// Entries have no leading dot: "mkv" matches "movie.MKV" because both sides are
        /// upper-cased before EndsWith.
        /// </summary>
        public string[] ValidExtension;
        public int ShouldShow(object psf, IntPtr pidlFolder, IntPtr pidlItem)
        {
            IShellFolder shellFolder = (IShellFolder)psf;
            ShellApi.STRRET strret;
            shellFolder.GetDisplayNameOf(pidlItem, SHGNO.FORPARSING, out strret);
            string itemName;
            ShellApi.StrRetToBSTR(ref strret, IntPtr.Zero, out itemName);

            //get what kind of item this is
            IntPtr[] pidls = new IntPtr[] { pidlItem };
            // Requests only the folder attribute; the call leaves the bit set only if the item is
            // a folder.
            uint attrs = SFGAO.FOLDER;
            shellFolder.GetAttributesOf(1, pidls, ref attrs);

            //if its a folder, show it
            if ((attrs & SFGAO.FOLDER) == SFGAO.FOLDER)
            {
                return 0;
            }

            //loop thru our valid extensions
            for (int i = 0; i < ValidExtension.Length; i++)
            {
                if (itemName.ToUpper().EndsWith("." + ValidExtension[i].ToUpper()))
                {
                    return 0;
                }
            }

            // 0 (S_OK) tells the shell to show the item, and 1 (S_FALSE) hides it.
            return 1;
        }

        public int GetEnumFlags(object psf, IntPtr pidlFolder, IntPtr phwnd, out uint pgrfFlags)
        {
            pgrfFlags = SHCONTF.FOLDERS | SHCONTF.NONFOLDERS;
            return 0;
        }
    }

}

/*
 * Starts the editor's main window under the invariant culture and provides zip helpers.
 * BuildFileList collects every file under a directory into a list, and AddFilesToZip stores each
 * listed file in a new archive under a folder made relative to a root directory by
 * ResolvedRelativePath. ExtractZip unpacks an archive into a directory.
 */
using System;

using System.Windows.Forms;
using System.Globalization;
using System.Threading;


using System.IO;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using System.Resources;
using Microsoft.VisualC;

using WeifenLuo.WinFormsUI.Docking;
using DockState = WeifenLuo.WinFormsUI.Docking.DockState;
using Ionic.Zlib;
using Ionic.Zip;

namespace MapEditor
{
    static partial class Module1
    {
        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Invariant culture makes number and date formatting and parsing independent of the
            // user's locale, so 1.5 is always written "1.5", never "1,5".
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

            Application.Run(MainForm.Instance());
            return 0;
        }

        internal static void ExtractZip(String strZipFilename, String strOutDirectory)
        {
            Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(strZipFilename);
            // Files already in the output directory are replaced without prompting.
            zip.ExtractAll(strOutDirectory, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
        }

        static String ResolvedRelativePath(String strRootDirectory, String strAbsFilePath)
        {
            char fsep = System.IO.Path.DirectorySeparatorChar;
            // Both paths are normalised to the platform separator and split on it, so on Windows
            // "C:/a/b" and "C:\a\b\" both give {"C:","a","b"}.
            String[] res_root = strRootDirectory.Replace('/', '\\').Replace('\\', fsep).Trim(fsep).Split(fsep);
            String[] res_file = strAbsFilePath.Replace('/', '\\').Replace('\\', fsep).Trim(fsep).Split(fsep);
            
            int iMatches = 0;

            for (int i = 0;i < Math.Min(res_root.Length, res_file.Length);i++)
            {
                // Leading path components are compared case-insensitively, and counting stops at
                // the first mismatch.
                if(res_root[i].ToLower() != res_file[i].ToLower())
                    break;
                iMatches++;
            }

            // Paths with no common first component, such as ones on different drives, are returned
            // unchanged.
            if(iMatches == 0)
                return strAbsFilePath; // no real relative path found

            String szRes = String.Empty;
            // Adds one ".." per root component left after the common prefix; for root C:\maps\a
            // and file C:\maps\b\x.txt, two components match, giving "..\b\x.txt".
            for (int r = iMatches; r < res_root.Length; r++)
            {
                if(r > iMatches)
                    szRes += System.IO.Path.DirectorySeparatorChar;

                szRes += "..";
            }
            // A file under the root gets a "." prefix: root C:\maps and file C:\maps\b\x.txt give
            // ".\b\x.txt".
            if(szRes.Length == 0) szRes = ".";
            for (int f = iMatches; f < res_file.Length; f++)
                {
                szRes += System.IO.Path.DirectorySeparatorChar;
                szRes += res_file[f];
            }

            return szRes;
        }

        internal static void BuildFileList(String strDirectory, ArrayList arrFiles)
        {
            String[] arrFilesNew = Directory.GetFiles(strDirectory);
            for (int i = 0; i < arrFilesNew.Length; i++)
                arrFiles.Add(arrFilesNew[i]);

            // Recursion is depth-first, so a directory's own files are listed before those of its
            // subdirectories.
            arrFilesNew = Directory.GetDirectories(strDirectory);
            for (int i = 0; i < arrFilesNew.Length; i++)
            {
                String fileName =
                arrFilesNew[i];

                FileAttributes attr = File.GetAttributes(fileName);

                // exclude reparse points (= links to directories in Vista or later)
                if ((attr & FileAttributes.ReparsePoint) != FileAttributes.ReparsePoint)
                    BuildFileList(arrFilesNew[i], arrFiles);
            }
        }

        internal static void AddFilesToZip(String strZipFilename, ArrayList arrFiles, String strRootDirectory, int iCompressionLevel)
        {
            Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile();

            // The integer is cast straight to the Ionic.Zlib CompressionLevel enum without a range
            // check.
            zip.CompressionLevel = (CompressionLevel)iCompressionLevel;

            foreach (String s in arrFiles)
            {
                String s2 = ResolvedRelativePath(strRootDirectory, s);
                // For ".\b\x.txt" this gives "b\x.txt", so the file is stored in archive folder
                // "b".
                s2 = s2.Substring(2); // skip the leading two characters

                zip.AddFile(s, Path.GetDirectoryName(s2));
            }

            zip.Save(strZipFilename);
        }

    }
}

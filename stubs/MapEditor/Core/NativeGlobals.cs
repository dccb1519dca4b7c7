// Stand-in for the engine's global file functions (the native engine is absent): the one resolver of data
// paths ("editor_data/..." against the data folder named by appSettings DataDirectory, default "data"
// beside the exe) and the user data folder (appSettings UserDataDirectory, default "MapEditor" in the
// user's home). Util, App and ConversionUtilities resolve through ResolveDataPath.
using System;
using System.Configuration;
using System.IO;

namespace MapEditor
{
    static unsafe partial class NativeGlobals
    {
        /// <summary>The data folder, from appSettings DataDirectory (relative to the exe's folder).</summary>
        public static string DataDirectory
        {
            get
            {
                string strSetting = ConfigurationManager.AppSettings["DataDirectory"];
                if (string.IsNullOrEmpty(strSetting))
                    strSetting = "data";
                return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strSetting));
            }
        }

        /// <summary>The user's own folder for maps and scenarios, from appSettings UserDataDirectory.</summary>
        public static string UserDataDirectory
        {
            get
            {
                string strSetting = ConfigurationManager.AppSettings["UserDataDirectory"];
                if (string.IsNullOrEmpty(strSetting))
                    return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "MapEditor");
                return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, strSetting));
            }
        }

        /// <summary>A data-relative path ("editor_data/x.xml", either slash) as a full path; full paths stay as they are.</summary>
        public static string ResolveDataPath(string strPath)
        {
            string strLocal = strPath.Replace('\\', '/');
            if (Path.IsPathRooted(strLocal))
                return strLocal;
            return Path.Combine(DataDirectory, strLocal);
        }

        public static void VBaseDealloc_rel(void* pBlock)
        {
            NativeHeap.Free(pBlock);
        }
    }
}

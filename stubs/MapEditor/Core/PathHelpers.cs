// Stand-in for the native path helpers the editor calls under several names (the native side is absent):
// Util, App and ConversionUtilities resolve data paths through NativeGlobals.ResolveDataPath; Util also
// reads a data file that ships embedded in the exe, under its data-relative path as resource name.
using System;
using System.IO;
using System.Reflection;

namespace MapEditor
{
    static class Util
    {
        public static string GetDataFilePath(string strPath)
        {
            return NativeGlobals.ResolveDataPath(strPath);
        }

        /// <summary>The embedded copy of a data file, named by its full path; null when the exe holds none.</summary>
        public static MemoryStream GEtEmbdededResource(string strFullPath)
        {
            string strDataDirectory = NativeGlobals.DataDirectory.Replace('\\', '/').TrimEnd('/') + "/";
            string strName = strFullPath.Replace('\\', '/');
            if (strName.StartsWith(strDataDirectory, StringComparison.OrdinalIgnoreCase))
                strName = strName.Substring(strDataDirectory.Length);
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(strName))
            {
                if (stream == null)
                    return null;
                MemoryStream result = new MemoryStream();
                stream.CopyTo(result);
                result.Position = 0;
                return result;
            }
        }
    }

    static class App
    {
        public static string getLocalAssetPath(string strPath)
        {
            return NativeGlobals.ResolveDataPath(strPath);
        }
    }

    static partial class ConversionUtilities
    {
        public static string GetFullResourcePath(string strPath)
        {
            return NativeGlobals.ResolveDataPath(strPath);
        }
    }
}

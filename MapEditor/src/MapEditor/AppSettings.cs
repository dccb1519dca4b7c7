using System.Configuration;

namespace MapEditor
{
    /// <summary>
    /// Reads the editor's settings from the appSettings section of its configuration file.
    /// </summary>
    public static class AppSettings
    {
        /// <summary>
        /// A key that is not set gives null.
        /// </summary>
        public static string GetSettingString(string pKey)
        {
            return ConfigurationManager.AppSettings[pKey];
        }
    }
}

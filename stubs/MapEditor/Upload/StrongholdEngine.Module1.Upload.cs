// Stand-in for the engine's map upload to the game's server (the server and the native HTTP transfer are
// absent): the map's .shmap is copied in chunks into the folder named by appSettings UploadDirectory
// (relative to the exe's folder; default "uploads"), and the transfer's progress callback,
// UploadProgressCallback, is called after each chunk with the totals an HTTP upload reports.
using System;
using System.Configuration;
using System.IO;
using System.Runtime.InteropServices;

namespace StrongholdEngine
{
    internal unsafe partial class Module1
    {
        private const int UPLOAD_CHUNK_SIZE = 4096;

        /// <summary>
        /// Uploads the map file; while it runs, s_pUploadMapDialog holds the GCHandle of the dialog
        /// that shows the progress.
        /// </summary>
        internal static void UploadMap(MapEditor.UploadMapDialog pDialog, string strMapFile)
        {
            GCHandle hDialog = GCHandle.Alloc(pDialog);
            s_pUploadMapDialog = VBaseAlloc_rel(4);
            *(int*)s_pUploadMapDialog = (int)GCHandle.ToIntPtr(hDialog);
            try
            {
                string strSetting = ConfigurationManager.AppSettings["UploadDirectory"];
                string strFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.IsNullOrEmpty(strSetting) ? "uploads" : strSetting);
                Directory.CreateDirectory(strFolder);
                using (FileStream xSource = File.OpenRead(strMapFile))
                using (FileStream xTarget = File.Create(Path.Combine(strFolder, Path.GetFileName(strMapFile))))
                {
                    byte[] arrChunk = new byte[UPLOAD_CHUNK_SIZE];
                    int iRead;
                    while ((iRead = xSource.Read(arrChunk, 0, arrChunk.Length)) > 0)
                    {
                        xTarget.Write(arrChunk, 0, iRead);
                        UploadProgressCallback(null, 0.0, 0.0, xSource.Length, xTarget.Position);
                    }
                }
            }
            finally
            {
                VBaseDealloc_rel(s_pUploadMapDialog);
                s_pUploadMapDialog = null;
                hDialog.Free();
            }
        }
    }
}

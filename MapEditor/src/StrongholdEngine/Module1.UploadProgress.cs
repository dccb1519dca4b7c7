/*
 * Serves as an upload progress callback that updates the upload dialog reached through the GC
 * handle in s_pUploadMapDialog. It ignores download values and always returns 0.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace StrongholdEngine
{
    internal unsafe partial class Module1
    {
        internal static unsafe uint UploadProgressCallback(void* pData, double dDLTotal, double dDLNow, double dULTotal, double dULNow)
        {
            if (dULTotal > 0.0 && dULNow > 0.0)
            {
                GCHandle dialogHandle = (GCHandle)new IntPtr(*(int*)s_pUploadMapDialog);
                MapEditor.UploadMapDialog dialog = (MapEditor.UploadMapDialog)dialogHandle.Target;
                ProgressBar progressBar = dialog.GetProgressBar();
                Label label = dialog.GetLabel();

                // The fraction maps linearly onto the bar's range. With range 0–100 and 250000 of
                // 1000000 sent, the value is 25 and the label shows 250/1000 kb (25%).
                float fProgress = (float)(dULNow / dULTotal);
                double fRange = (progressBar.Maximum - progressBar.Minimum) * (double)fProgress;
                progressBar.Value = (int)(progressBar.Minimum + fRange);

                label.Text = MapEditor.LocalisationManager.Instance().GetString("DIALOG_UPLOAD_MAP_DATA_TRANSFERRED") + ": "
                    + (int)(dULNow / 1000.0) + "/"
                    + (int)(dULTotal / 1000.0) + " kb ("
                    + (int)(fProgress * 100.0) + "%)";

                dialog.Invalidate();
                dialog.Update();
            }

            return 0u;
        }
    }
}

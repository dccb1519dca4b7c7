using System;
using System.Windows.Forms;

namespace MapEditor
{
    public class LoadingDialogRunner
    {
        private static MainLoadingDialog s_pMainLoadingDialog = null;
        private static string s_pLogText = "";
        private static bool s_bIsRunning = false;

        public static void Start()
        {
            if (LoadingDialogRunner.s_pMainLoadingDialog == null)
            {
                // The splash is shown on the caller's thread, as the saving log is: under Mono the
                // windows of all threads share one X connection, and a second thread's message loop
                // takes events the first one waits for.
                LoadingDialogRunner.ShowLoadingDialog();
            }
        }

        public static void Stop()
        {
            LoadingDialogRunner.CloseLoadingDialog();
        }

        public static void AppendTextToLog(string pText, bool bAddNewLine)
        {
            if (bAddNewLine)
            {
                pText = pText + Environment.NewLine;
            }
            // Text is always accumulated, even before the dialog exists, so a newly shown dialog
            // starts with the whole log.
            LoadingDialogRunner.s_pLogText += pText;
            if (LoadingDialogRunner.s_pMainLoadingDialog != null && LoadingDialogRunner.s_bIsRunning)
            {
                object[] args = new object[]
                {
                    pText
                };
                MainLoadingDialog dialog = LoadingDialogRunner.s_pMainLoadingDialog;
                StringHandlingDelegate method = new StringHandlingDelegate(dialog.AppendText);
                // Invoke runs the append on the dialog's thread, here the caller's own; the splash
                // is repainted at once, as the caller is busy loading.
                dialog.Invoke(method, args);
                dialog.Refresh();
            }
        }

        private static void ShowLoadingDialog()
        {
            LoadingDialogRunner.CloseLoadingDialog();
            LoadingDialogRunner.s_pMainLoadingDialog = new MainLoadingDialog();
            LoadingDialogRunner.s_pMainLoadingDialog.SetText(LoadingDialogRunner.s_pLogText);
            LoadingDialogRunner.s_bIsRunning = true;
            LoadingDialogRunner.s_pMainLoadingDialog.Show();
        }

        private static void CloseLoadingDialog()
        {
            if (LoadingDialogRunner.s_pMainLoadingDialog != null)
            {
                // The flag is cleared first so AppendTextToLog stops invoking into a closing form.
                LoadingDialogRunner.s_bIsRunning = false;
                LoadingDialogRunner.s_pMainLoadingDialog.Close();
                if (LoadingDialogRunner.s_pMainLoadingDialog != null)
                {
                    LoadingDialogRunner.s_pMainLoadingDialog.Dispose();
                }
                // Clearing this lets Start launch again. The log text is kept, so a restarted
                // dialog shows everything so far.
                LoadingDialogRunner.s_pMainLoadingDialog = null;
            }
        }

        public LoadingDialogRunner()
        {
        }
    }
}

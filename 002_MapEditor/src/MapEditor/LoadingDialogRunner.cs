using System;
using System.Threading;
using System.Windows.Forms;

namespace MapEditor
{
    public class LoadingDialogRunner
    {
        private static MainLoadingDialog s_pMainLoadingDialog = null;
        private static string s_pLogText = "";
        private static bool s_bIsRunning = false;
        private static readonly AutoResetEvent s_pDialogShown = new AutoResetEvent(false);

        public static void Start()
        {
            if (LoadingDialogRunner.s_pMainLoadingDialog == null)
            {
                // WinForms needs an STA thread. Making it a background thread keeps it from
                // holding the process open.
                Thread thread = new Thread(new ThreadStart(LoadingDialogRunner.ShowLoadingDialog));
                thread.IsBackground = true;
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                // Returning only once the dialog is up means Stop and AppendTextToLog always find
                // it, so the splash cannot be left open.
                LoadingDialogRunner.s_pDialogShown.WaitOne();
            }
        }

        public static void Stop()
        {
            if (LoadingDialogRunner.s_pMainLoadingDialog != null)
            {
                // The form must be closed on its own thread. Closing it ends Application.Run
                // there.
                LoadingDialogRunner.s_pMainLoadingDialog.Invoke(new MethodInvoker(LoadingDialogRunner.CloseLoadingDialog));
            }
        }

        public static void AppendTextToLog(string pText, bool bAddNewLine)
        {
            if (bAddNewLine)
            {
                string text = Environment.NewLine;
                pText = pText + text;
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
                // Invoke runs the append on the dialog thread and blocks the caller until it
                // finishes.
                dialog.Invoke(method, args);
            }
        }

        private static void ShowLoadingDialog()
        {
            LoadingDialogRunner.CloseLoadingDialog();
            LoadingDialogRunner.s_pMainLoadingDialog = new MainLoadingDialog();
            LoadingDialogRunner.s_pMainLoadingDialog.SetText(LoadingDialogRunner.s_pLogText);
            LoadingDialogRunner.s_pMainLoadingDialog.Shown += delegate { LoadingDialogRunner.s_pDialogShown.Set(); };
            LoadingDialogRunner.s_bIsRunning = true;
            Application.Run(LoadingDialogRunner.s_pMainLoadingDialog);
        }

        private static void CloseLoadingDialog()
        {
            if (LoadingDialogRunner.s_pMainLoadingDialog != null)
            {
                // The flag is cleared first so AppendTextToLog stops invoking into a closing form.
                LoadingDialogRunner.s_bIsRunning = false;
                LoadingDialogRunner.s_pMainLoadingDialog.Close();
                MainLoadingDialog mainLoadingDialog = LoadingDialogRunner.s_pMainLoadingDialog;
                if (mainLoadingDialog != null)
                {
                    mainLoadingDialog.Dispose();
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

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using EditorBase;
using Editor.Helper;
using MapEditor;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window as the tests drive it: started, its handlers run with the dialogs they open
    /// answered, a new map made through File → New, clicks in the 3D view, and the window ended so that
    /// the next test gets a fresh one (the main window is a singleton).
    /// </summary>
    public static class EditorSession
    {
        private const BindingFlags ANY = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

        public static MainForm Start()
        {
            MainForm pForm = MainForm.Instance();
            pForm.Show();
            Application.DoEvents();
            return pForm;
        }

        public static void End(MainForm pForm)
        {
            pForm.SceneDirty = false;
            pForm.Close();
            typeof(MainForm).GetField("sm_singleton", ANY).SetValue(null, null);
        }

        public static T Field<T>(object pObject, string strName)
        {
            return (T)pObject.GetType().GetField(strName, ANY).GetValue(pObject);
        }

        public static object Call(object pObject, string strName, params object[] aArgs)
        {
            return pObject.GetType().GetMethod(strName, ANY).Invoke(pObject, aArgs);
        }

        /// <summary>Runs a handler of pOwner (a menu handler of the main window, say), handing each form of type T that is open meanwhile to pAnswer.</summary>
        public static void Answer<T>(object pOwner, string strHandler, Action<T> pAnswer, object pSender = null) where T : Form
        {
            using (Timer pTimer = new Timer { Interval = 100 })
            {
                pTimer.Tick += delegate
                {
                    foreach (T pDialog in Application.OpenForms.OfType<T>().ToArray())
                        pAnswer(pDialog);
                };
                pTimer.Start();
                Call(pOwner, strHandler, pSender, EventArgs.Empty);
            }
        }

        /// <summary>File → New, answering the new-map dialog with OK.</summary>
        public static void NewMap(MainForm pForm)
        {
            pForm.SceneDirty = false;
            Answer<NewMapDialog>(pForm, "OnMenuNewClicked", delegate (NewMapDialog pDialog) { pDialog.DialogResult = DialogResult.OK; });
        }

        /// <summary>
        /// File → Save to strPath with the save log closed, then File → Open of that file; the file is
        /// deleted after. A message box (a failed open) is closed and fails the test.
        /// </summary>
        public static void SaveAndOpen(MainForm pForm, string strPath)
        {
            File.Delete(strPath);
            pForm.MapPath = strPath;
            Call(pForm, "OnMenuSaveClicked", null, EventArgs.Empty);
            SavingDialog pLog = SavingDialog.GetActiveDialog();
            pLog.Invoke(new MethodInvoker(pLog.Close));
            Assert.True(File.Exists(strPath));

            Field<OpenFileDialog>(pForm, "openSceneDialog").FileName = strPath;
            // Mono's file dialog is a form of its own; its Open button takes the file name.
            bool bMessageShown = false;
            Answer<Form>(pForm, "OnMenuOpenClicked", delegate (Form pDialog)
            {
                if (pDialog.GetType().Name == "DialogForm")
                    pDialog.AcceptButton.PerformClick();
                else if (pDialog.Modal)
                {
                    bMessageShown = true;
                    pDialog.Close();
                }
            });
            File.Delete(strPath);
            Assert.False(bMessageShown);
            Assert.Equal(strPath, pForm.MapPath);
        }

        /// <summary>The ground point under a pixel of the 3D view, as the scene's camera sees it.</summary>
        public static unsafe VisVector_cl Ground(MainForm pForm, int iX, int iY)
        {
            VisVector_cl vGround;
            Marshal.ReadIntPtr(pForm.BaseScene.NativePointer + 380).AsNative<ScrollingCamController>()
                .GetGroundPosition(iX, iY, pForm.m_pEnginePanel.Width, pForm.m_pEnginePanel.Height, &vGround);
            return vGround;
        }

        /// <summary>A click in the 3D view as the engine panel raises it: the mouse moves there, then down, click and up.</summary>
        public static void Click(MainForm pForm, int iX, int iY)
        {
            NavigationContext pContext = pForm.GetNavigationContext();
            EnginePanel pPanel = pForm.m_pEnginePanel;
            pContext.MouseMove(pPanel, new MouseEventArgs(MouseButtons.None, 0, iX, iY, 0));
            pContext.MouseDown(pPanel, new MouseEventArgs(MouseButtons.Left, 1, iX, iY, 0));
            pContext.MouseClick(pPanel, new MouseEventArgs(MouseButtons.Left, 1, iX, iY, 0));
            pContext.MouseUp(pPanel, new MouseEventArgs(MouseButtons.Left, 1, iX, iY, 0));
        }

        /// <summary>The shapes of the shape manager that are of type T.</summary>
        public static List<T> Shapes<T>()
        {
            return ((IEnumerator)ShapeManager.Instance().Shapes).AsEnumerable<object>().OfType<T>().ToList();
        }

        public static IEnumerable<T> AsEnumerable<T>(this IEnumerator itItems)
        {
            while (itItems.MoveNext())
                yield return (T)itItems.Current;
        }
    }
}

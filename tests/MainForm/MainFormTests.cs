using System;
using System.Reflection;
using System.Windows.Forms;
using MapEditor;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace Tests.MainFormTests
{
    /// <summary>
    /// The main window's start: its construction and the Load handler run to their end, giving the
    /// menus, toolbar, the three docking panes and the 15 tool tabs with their panels, labelled from
    /// the English table, with the loading splash opened and closed again. The window's panels use
    /// the ShapeManager singleton, so the test runs in the EditorBase tests' collection.
    /// </summary>
    [Collection("EditorBase")]
    public class MainFormTests
    {
        private static object GetField(Type pType, object pObject, string strName)
        {
            return pType.GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(pObject);
        }

        [Fact]
        public void StartSequenceBuildsTheMainWindow()
        {
            // Show raises Load (OnMainFormLoading); the events pumped after it raise Shown, which
            // closes the splash.
            MainForm pForm = EditorSession.Start();

            try
            {
                Assert.Null(GetField(typeof(LoadingDialogRunner), null, "s_pMainLoadingDialog"));
                Assert.True(LocalisationManager.Instance().Initialised);
                Assert.Equal((int)ELanguages.LANGUAGE_INDEX_ENGLISH, LocalisationManager.Instance().CurrentLanguage);
                Assert.Equal("Map Editor", pForm.Text);
                Assert.False(pForm.SceneDirty);
                Assert.False(pForm.IsSceneLoaded());

                TabControl pTools = (TabControl)GetField(typeof(MainForm), pForm, "tabControlTools");
                Assert.Equal(15, pTools.TabPages.Count);
                foreach (TabPage pPage in pTools.TabPages)
                {
                    Assert.IsAssignableFrom<UserControl>(Assert.Single(pPage.Controls));
                }
                Assert.Equal("Buildings", pTools.TabPages[0].Text);
                Assert.False(pTools.Enabled);

                MenuStrip pMenu = (MenuStrip)GetField(typeof(MainForm), pForm, "menuStripMain");
                Assert.Equal("&File", pMenu.Items[0].Text);

                DockContent pObjects = (DockContent)GetField(typeof(MainForm), pForm, "m_pShapeTreeDockingControl");
                DockContent pToolsPane = (DockContent)GetField(typeof(MainForm), pForm, "m_pToolsDockingControl");
                DockContent pProperties = (DockContent)GetField(typeof(MainForm), pForm, "m_pShapePropertiesDockingControl");
                Assert.Equal("Objects", pObjects.TabText);
                Assert.Equal(DockState.DockLeft, pObjects.DockState);
                Assert.Equal("Tools", pToolsPane.TabText);
                Assert.Equal(DockState.DockLeft, pToolsPane.DockState);
                Assert.Equal("Properties", pProperties.TabText);
                Assert.Equal(DockState.DockRightAutoHide, pProperties.DockState);

                Assert.NotNull(pForm.GetGizmo());
                Assert.IsType<NavigationContext>(pForm.GetNavigationContext());
                Assert.NotNull(pForm.m_pEnginePanel.UndoStack);
            }
            finally
            {
                // No window is left behind for the tests that follow; they get a fresh main window.
                EditorSession.End(pForm);
            }
        }
    }
}

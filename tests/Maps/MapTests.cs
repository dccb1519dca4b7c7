/*
 * Calls the main window's File handlers by name on a fresh map and checks the map, scenario,
 * language and upload state they leave. Answering runs a handler and answers each modal dialog it
 * opens, giving queued file names to file dialogs and cancelling them once the queue is empty.
 * Save builds on Answering and also checks and closes the save log. Each test has its own random
 * folder, created before the window starts and deleted with its contents in Dispose. Several tests
 * end by checking the window title and whether the toolbar and tools tabs are enabled, both of
 * which follow whether a map is loaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EditorBase;
using MapEditor;
using MapEditor.Scenario;
using Xunit;

namespace Tests.Maps
{
    /// <summary>
    /// Maps through the main window's File handlers on a new map: save and open, close, a failed
    /// open, export and import of the scenario, the language tables and the upload. The dialogs the
    /// handlers open are answered as a user would: a file name typed into a file dialog, then its
    /// Open or Save button; OK or Yes in a message box. The main window is a singleton, so the tests
    /// run in the EditorBase tests' collection.
    /// </summary>
    [Collection("EditorBase")]
    public class MapTests : IDisposable
    {
        private readonly MainForm m_pForm;
        /// <summary>
        /// A random name under the temp folder, fixed for each test instance, so two tests never
        /// write the same files.
        /// </summary>
        private readonly string m_strFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public MapTests()
        {
            Directory.CreateDirectory(m_strFolder);
            m_pForm = EditorSession.Start();
            EditorSession.NewMap(m_pForm);
        }

        public void Dispose()
        {
            EditorSession.End(m_pForm);
            // The folder is deleted recursively, after the session has ended.
            Directory.Delete(m_strFolder, true);
        }

        private static IEnumerable<Control> AllControls(Control pParent)
        {
            // Depth-first walk: each child is yielded before its own descendants, so the whole
            // control tree is covered.
            foreach (Control pChild in pParent.Controls)
            {
                yield return pChild;
                foreach (Control pGrandChild in AllControls(pChild))
                    yield return pGrandChild;
            }
        }

        /// <summary>
        /// Runs a main-window handler, answering each modal dialog it opens; file dialogs get the
        /// next file, or are cancelled when none is left.
        /// </summary>
        private void Answering(string strHandler, params string[] arrFiles)
        {
            // One queue serves every dialog the handler opens, so file names are used up in the
            // order the file dialogs appear.
            Queue<string> queFiles = new Queue<string>(arrFiles);
            EditorSession.Answer<Form>(m_pForm, strHandler, delegate (Form pDialog)
            {
                // Modeless forms are left alone; only a modal dialog holds up the handler.
                if (!pDialog.Modal)
                    return;
                // A file dialog is recognised by its editable drop-down combo box, the file name
                // box. A dialog without one is answered only by its buttons.
                ComboBox pFileName = AllControls(pDialog).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                // A file dialog with no name left is cancelled; otherwise the first button
                // labelled OK, Yes, Open or Save is clicked. For example, Answering(handler,
                // "a.shmap") fills the first file dialog with a.shmap and cancels a second one.
                string[] arrButtons = (pFileName != null && queFiles.Count == 0) ? new[] { "Cancel" } : new[] { "OK", "Yes", "Open", "Save" };
                if (pFileName != null && queFiles.Count > 0)
                    pFileName.Text = queFiles.Dequeue();
                // Ampersands are stripped so mnemonic labels such as "&Open" match. First throws
                // when no such button exists, which fails the test.
                AllControls(pDialog).OfType<Button>().First(b => arrButtons.Contains(b.Text.Replace("&", ""))).PerformClick();
            });
        }

        /// <summary>Saves through File → Save; the save log ends finished and closes with OK.</summary>
        private void Save(string strPath)
        {
            // MapPath is set first, and no file name is queued, so any file dialog that still
            // appears is cancelled.
            m_pForm.MapPath = strPath;
            Answering("OnMenuSaveClicked");
            // The save log is still open when the handler returns. Its OK button must be enabled
            // and its text free of "Exception" before it is closed.
            SavingDialog pLog = SavingDialog.GetActiveDialog();
            Button pOK = EditorSession.Field<Button>(pLog, "buttonOK");
            Assert.True(pOK.Enabled);
            Assert.DoesNotContain("Exception", EditorSession.Field<RichTextBox>(pLog, "richTextBoxLog").Text);
            pOK.PerformClick();
            Assert.Null(SavingDialog.GetActiveDialog());
        }

        private bool WorkspaceEnabled
        {
            // Counts as enabled only if both the main toolbar and the tools tab control are
            // enabled.
            get { return EditorSession.Field<ToolStrip>(m_pForm, "toolStripMain").Enabled && EditorSession.Field<TabControl>(m_pForm, "tabControlTools").Enabled; }
        }

        [Fact]
        public void SavedMapOpensBackWholeAndKeepsForeignFolders()
        {
            // Every piece of state set here is checked again after reopening: the marker, player
            // 3's colour and control, the estate, the team, the map type and the briefing.
            Shape pMarker = ShapeManager.Instance().Create(typeof(MapMarkerShape), new object[] { 2, 5 }, false);
            pMarker.Position = new Vector3f(40f, 60f, 0f);
            Player pPlayer = PlayerManager.Instance().GetPlayerByID(3);
            pPlayer.Color = Color.FromArgb(10, 20, 30);
            pPlayer.Control = StrongholdBase.PlayerControl_e.HUMAN;
            uint uEstate = EstateManager.Instance().CreateNewEstate(pPlayer).EstateID;
            TeamManager.Instance().CreateTeam("Blue").AddMember(pPlayer);
            ScenarioEditor.Instance().GetMapSettings().MapType = MapSettings.EMapType.MULTIPLAYER;
            ScenarioEditor.Instance().GetMissionBriefing().Description = "Hold the pass.";

            // A folder in the temp folder named like the map is not the save's to delete.
            string strName = "map" + Path.GetFileNameWithoutExtension(Path.GetRandomFileName());
            string strForeign = Path.Combine(Path.GetTempPath(), strName, "keep.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(strForeign));
            File.WriteAllText(strForeign, "mine");
            string strMap = Path.Combine(m_strFolder, strName + ".shmap");
            try
            {
                Save(strMap);
                // The save must leave the foreign file in place.
                Assert.True(File.Exists(strForeign));
            }
            finally
            {
                // The foreign folder is removed even when the save fails.
                Directory.Delete(Path.GetDirectoryName(strForeign), true);
            }

            // The saved file is opened through the file dialog, and every object below is fetched
            // again from the managers.
            Answering("OnMenuOpenClicked", strMap);
            // The user data folder is obtained by reflection; opening a map must have made its
            // Maps subfolder.
            string strUserData = (string)typeof(MainForm).Assembly.GetType("MapEditor.NativeMethods").GetMethod("GetUserDataDirectory").Invoke(null, null);
            Assert.True(Directory.Exists(Path.Combine(strUserData, "Maps")));
            // The title carries the file name without its extension.
            Assert.Equal("Map Editor - " + strName, m_pForm.Text);
            Assert.True(WorkspaceEnabled);
            List<Shape> lstShapes = new List<Shape>();
            // The shapes are offered only through a non-generic enumerator, so they are copied
            // into a list first.
            for (System.Collections.IEnumerator itShape = ShapeManager.Instance().Shapes; itShape.MoveNext();)
                lstShapes.Add((Shape)itShape.Current);
            MapMarkerShape pOpened = Assert.Single(lstShapes.OfType<MapMarkerShape>());
            Assert.Equal(60f, pOpened.Position.Y, 3);
            // Player 3 is looked up again, so the checks use the player the open left.
            pPlayer = PlayerManager.Instance().GetPlayerByID(3);
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), pPlayer.Color.ToArgb());
            Assert.Equal(StrongholdBase.PlayerControl_e.HUMAN, pPlayer.Control);
            // The estate is found by the ID taken before the save and must belong to that player.
            Assert.Same(pPlayer, EstateManager.Instance().GetEstateFromID(uEstate).OwningPlayer);
            // The team enumerator is cast to List<Team>.Enumerator; the only team must be "Blue",
            // with player 3 as a member.
            List<Team>.Enumerator itTeam = (List<Team>.Enumerator)TeamManager.Instance().GetTeamEnumerator();
            Assert.True(itTeam.MoveNext());
            Assert.Equal("Blue", itTeam.Current.Name);
            Assert.True(itTeam.Current.IsMember(pPlayer));
            Assert.Equal(1, TeamManager.Instance().GetTeamCount());
            Assert.Equal(MapSettings.EMapType.MULTIPLAYER, ScenarioEditor.Instance().GetMapSettings().MapType);
            Assert.Equal("Hold the pass.", ScenarioEditor.Instance().GetMissionBriefing().Description);
        }

        [Fact]
        public void CloseAndAFailedOpenLeaveTheEditorWithoutAMap()
        {
            // Close runs with no file queued; any prompt it raises is answered with OK or Yes.
            Answering("OnMenuCloseClicked");
            Assert.False(m_pForm.IsSceneLoaded());
            Assert.False(WorkspaceEnabled);
            // With no map loaded, the title is the bare program name.
            Assert.Equal("Map Editor", m_pForm.Text);

            // A text file is no map: the error is shown and the map opened before is gone.
            Answering("OnMenuNewClicked");
            // The new map is marked changed, so the check below shows that a failed open also
            // clears the flag.
            m_pForm.SceneDirty = true;
            string strText = Path.Combine(m_strFolder, "notes.shmap");
            File.WriteAllText(strText, "not a map");
            // The file has the map extension but holds plain text; the error box it raises is
            // answered with OK.
            Answering("OnMenuOpenClicked", strText);
            Assert.False(m_pForm.IsSceneLoaded());
            Assert.False(m_pForm.SceneDirty);
            Assert.False(WorkspaceEnabled);
            Assert.Equal("Map Editor", m_pForm.Text);
        }

        [Fact]
        public void ExportedScenarioImportsBack()
        {
            // The settings object is kept across the import, but the checks read the settings from
            // the editor again.
            MapSettings pSettings = ScenarioEditor.Instance().GetMapSettings();
            pSettings.MapType = MapSettings.EMapType.FREEBUILD;
            // Goods slot 3 is 250 at export and 0 before import, so reading 250 back shows the
            // import restored it.
            ScenarioEditor.Instance().GetStartingGoods().SetGoods(3, 250);
            string strScenario = Path.Combine(m_strFolder, "siege.shscn");
            Answering("OnMenuExportScenarioClicked", strScenario);
            Assert.True(File.Exists(strScenario));

            // The map type is changed before the import, so reading FREEBUILD back proves the
            // import wrote it.
            pSettings.MapType = MapSettings.EMapType.MISSION;
            ScenarioEditor.Instance().GetStartingGoods().SetGoods(3, 0);
            Answering("OnMenuImportScenarioClicked", strScenario);
            Assert.Equal(MapSettings.EMapType.FREEBUILD, ScenarioEditor.Instance().GetMapSettings().MapType);
            Assert.Equal(250, ScenarioEditor.Instance().GetStartingGoods().GetGoods(3));
        }

        [Fact]
        public void GermanRelabelsTheMainWindowAndFallsBackToEnglish()
        {
            LocalisationManager pManager = LocalisationManager.Instance();
            // Loading German must relabel controls that already exist: the menu, the tool tabs,
            // the shape tree tab and the title.
            pManager.LoadLanguage((int)ELanguages.LANGUAGE_INDEX_GERMAN);
            try
            {
                Assert.Equal("&Datei", EditorSession.Field<MenuStrip>(m_pForm, "menuStripMain").Items[0].Text);
                Assert.Equal("Gebäude", EditorSession.Field<TabControl>(m_pForm, "tabControlTools").TabPages[0].Text);
                Assert.Equal("Objekte", EditorSession.Field<WeifenLuo.WinFormsUI.Docking.DockContent>(m_pForm, "m_pShapeTreeDockingControl").TabText);
                // With no map name the title is only the German prefix and its separator.
                Assert.Equal("Karteneditor - ", m_pForm.Text);
                // A tag with no German text falls back to the English string, and an unknown tag
                // gives null.
                Assert.Equal("Event Editor", pManager.GetString("DIALOG_EVENT_TITLE"));
                Assert.Null(pManager.GetString("NO_SUCH_TAG"));
            }
            finally
            {
                // English is restored even when a check fails, since the window is shared with
                // later tests.
                pManager.LoadLanguage((int)ELanguages.LANGUAGE_INDEX_ENGLISH);
            }
        }

        [Fact]
        public void UploadFillsTheBarAndCopiesTheMap()
        {
            string strMap = Path.Combine(m_strFolder, "upload.shmap");
            Save(strMap);
            UploadMapDialog pUpload = null;
            // The upload runs inside a modal call, so a WinForms timer on the same thread closes
            // the dialog. Every 100 ms it looks for the upload dialog and sets its result to
            // Cancel, which ends the modal loop.
            using (Timer pTimer = new Timer { Interval = 100 })
            {
                // The upload runs as the dialog is shown; once it is done the dialog is closed.
                pTimer.Tick += delegate
                {
                    // The ?? keeps the dialog found earlier after it has left the open forms, so
                    // the reference survives for the checks below.
                    pUpload = Application.OpenForms.OfType<UploadMapDialog>().FirstOrDefault() ?? pUpload;
                    if (pUpload != null)
                        pUpload.DialogResult = DialogResult.Cancel;
                };
                pTimer.Start();
                // The handler is called by name with a null sender.
                EditorSession.Call(m_pForm, "OnMenuUploadMapClicked", null, EventArgs.Empty);
            }

            // A full bar and a label ending in "(100%)" show that the upload ran to the end before
            // the dialog closed.
            ProgressBar pBar = pUpload.GetProgressBar();
            Assert.Equal(pBar.Maximum, pBar.Value);
            Assert.EndsWith("(100%)", pUpload.GetLabel().Text);
            // The copy lands in an "uploads" folder under the program's base directory, must equal
            // the saved file byte for byte, and is removed afterwards.
            string strCopy = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "uploads", "upload.shmap");
            Assert.Equal(File.ReadAllBytes(strMap), File.ReadAllBytes(strCopy));
            File.Delete(strCopy);
        }
    }
}

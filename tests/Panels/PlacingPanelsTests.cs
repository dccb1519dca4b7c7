using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EditorBase;
using MapEditor;
using Xunit;

namespace Tests.PanelsTests
{
    /// <summary>
    /// The Buildings, Units, Resources and Walls tabs on a new map made through File → New, placing by
    /// clicks in the 3D view through NavigationContext, and the map saved and opened again through the
    /// File menu's own code. The main window is a singleton, so the tests run in the EditorBase collection.
    /// </summary>
    [Collection("EditorBase")]
    public class PlacingPanelsTests : IDisposable
    {
        private readonly MainForm m_pForm;

        public PlacingPanelsTests()
        {
            m_pForm = MainForm.Instance();
            m_pForm.Show();
            Application.DoEvents();
            Answer<NewMapDialog>(delegate (NewMapDialog pDialog) { pDialog.DialogResult = DialogResult.OK; }, "OnMenuNewClicked");
        }

        public void Dispose()
        {
            m_pForm.SceneDirty = false;
            m_pForm.Close();
            typeof(MainForm).GetField("sm_singleton", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        private static object Field(object pObject, string strName)
        {
            return pObject.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pObject);
        }

        /// <summary>Runs a menu handler of the main window, answering the dialog it opens.</summary>
        private void Answer<T>(Action<T> pAnswer, string strHandler) where T : Form
        {
            using (Timer pTimer = new Timer { Interval = 100 })
            {
                pTimer.Tick += delegate
                {
                    foreach (T pDialog in Application.OpenForms.OfType<T>().ToArray())
                        pAnswer(pDialog);
                };
                pTimer.Start();
                typeof(MainForm).GetMethod(strHandler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_pForm, new object[] { null, EventArgs.Empty });
            }
        }

        /// <summary>Saves the map as File → Save As does, then opens it through File → Open.</summary>
        private void SaveAndOpen()
        {
            string strPath = Path.Combine(Path.GetTempPath(), "placing_panels_test.shmap");
            m_pForm.MapPath = strPath;
            typeof(MainForm).GetMethod("Save", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_pForm, null);
            // The save log's OK, which ends its thread.
            SavingDialog pLog = SavingDialog.GetActiveDialog();
            pLog.Invoke(new MethodInvoker(pLog.Close));
            OpenFileDialog pOpenDialog = (OpenFileDialog)Field(m_pForm, "openSceneDialog");
            pOpenDialog.FileName = strPath;
            // Mono's file dialog is a form of its own; its Open button takes the file name. A message
            // box (a failed open) is closed and fails the test.
            bool bMessageShown = false;
            Answer<Form>(delegate (Form pDialog)
            {
                if (pDialog.GetType().Name == "DialogForm")
                    pDialog.AcceptButton.PerformClick();
                else if (pDialog.Modal)
                {
                    bMessageShown = true;
                    pDialog.Close();
                }
            }, "OnMenuOpenClicked");
            File.Delete(strPath);
            Assert.False(bMessageShown);
        }

        private void Click(int iX, int iY)
        {
            NavigationContext pContext = m_pForm.GetNavigationContext();
            pContext.MouseMove(m_pForm.m_pEnginePanel, new MouseEventArgs(MouseButtons.None, 0, iX, iY, 0));
            pContext.MouseDown(m_pForm.m_pEnginePanel, new MouseEventArgs(MouseButtons.Left, 1, iX, iY, 0));
            pContext.MouseClick(m_pForm.m_pEnginePanel, new MouseEventArgs(MouseButtons.Left, 1, iX, iY, 0));
            pContext.MouseUp(m_pForm.m_pEnginePanel, new MouseEventArgs(MouseButtons.Left, 1, iX, iY, 0));
        }

        private static List<T> Shapes<T>(string strTypeName = null)
        {
            List<T> lstShapes = new List<T>();
            IEnumerator itShapes = ShapeManager.Instance().Shapes;
            while (itShapes.MoveNext())
            {
                if (itShapes.Current is T && (strTypeName == null || itShapes.Current.GetType().Name == strTypeName))
                    lstShapes.Add((T)itShapes.Current);
            }
            return lstShapes;
        }

        private static void ClickNode(BuildTreeView pTree, string strText)
        {
            TreeNode pNode = pTree.Nodes.Cast<TreeNode>().SelectMany(pGroup => pGroup.Nodes.Cast<TreeNode>()).First(pLeaf => pLeaf.Text == strText);
            pTree.OnNodeClicked(pTree, new TreeNodeMouseClickEventArgs(pNode, MouseButtons.Left, 1, 0, 0));
        }

        private static unsafe object DynamicProperty(InstancedGameEntityShape pEntity, string strName)
        {
            IDictionary mapAll = (IDictionary)typeof(StrongholdBase.GameEntity).GetField("s_mapDynamicProperties", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            return ((IDictionary)mapAll[(IntPtr)pEntity.NativeObject])[strName];
        }

        [Fact]
        public void TreeNodesPlaceEntitiesForThePickersEstate()
        {
            BuildTreeView pBuildings = (BuildTreeView)Field(Field(m_pForm, "m_pBuildingPanel"), "m_pBuildingsTreeView");
            ClickNode(pBuildings, "Keep");
            Click(300, 200);
            ClickNode(pBuildings, "Ruined Chapel");
            Click(350, 200);
            InstancedGameEntityShape pKeep = Shapes<InstancedGameEntityShape>().Single(pShape => pShape.DefinitionName == "Keep01");
            Assert.Same(EstateManager.Instance().GetWorkingEstate(), pKeep.Estate);
            Assert.Same(PlayerManager.Instance().GetNeutralPlayer().PrimaryEstate, Shapes<InstancedGameEntityShape>().Single(pShape => pShape.DefinitionName == "RuinedChapel01").Estate);
            Assert.Null(m_pForm.GetPlacingShape());

            // A unit follows the cursor for the chosen player, and another player re-owns it.
            UnitPanel pUnits = (UnitPanel)Field(m_pForm, "m_pUnitPanel");
            ListView pPlayers = (ListView)Field(pUnits, "listViewPlayers");
            // Showing the tab lists the players and chooses the first.
            ((TabControl)Field(m_pForm, "tabControlTools")).SelectedTab = (TabPage)pUnits.Parent;
            ClickNode((BuildTreeView)Field(pUnits, "m_pUnitsTreeView"), "Trebuchet");
            InstancedGameEntityShape pTrebuchet = (InstancedGameEntityShape)m_pForm.GetPlacingShape();
            Assert.Same(((Player)pPlayers.Items[0].Tag).PrimaryEstate, pTrebuchet.Estate);
            pPlayers.Items[1].Selected = true;
            Assert.Same(((Player)pPlayers.Items[1].Tag).PrimaryEstate, pTrebuchet.Estate);
        }

        [Fact]
        public void DepositsOfTheDefinitionFileAreRemovedByName()
        {
            ResourcesPanel pPanel = (ResourcesPanel)Field(m_pForm, "m_pResourcesPanel");
            ListBox pList = (ListBox)Field(pPanel, "listBoxResources");
            MethodInfo pListClicked = typeof(ResourcesPanel).GetMethod("OnResourceListClicked", BindingFlags.NonPublic | BindingFlags.Instance);
            MethodInfo pVisibleChanged = typeof(ResourcesPanel).GetMethod("OnVisibleChanged", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(object), typeof(EventArgs) }, null);
            ((TabControl)Field(m_pForm, "tabControlTools")).SelectedTab = (TabPage)pPanel.Parent;
            foreach (string strResource in new[] { "stone", "iron" })
            {
                pList.SelectedItem = strResource;
                pListClicked.Invoke(pPanel, new object[] { pList, EventArgs.Empty });
                for (int i = 0; i < 3; i++)
                    Click(200 + 40 * i, 300);
            }
            // Showing the panel again keeps the chosen resource, which is still being placed.
            pVisibleChanged.Invoke(pPanel, new object[] { pPanel, EventArgs.Empty });
            Assert.Equal("iron", pList.SelectedItem);
            Assert.Equal(7, Shapes<ResourceShape>().Count);

            ResourceShapeManager.Instance().RemoveShapesByName("Stone");
            ShapeManager.Instance().Update();
            Assert.Equal(new[] { "iron", "iron", "iron", "iron" }, Shapes<ResourceShape>().Select(pShape => pShape.ResourceName));
        }

        [Fact]
        public void ExtensionSettingsReachTheEntityAndSurviveSaveAndOpen()
        {
            ClickNode((BuildTreeView)Field(Field(m_pForm, "m_pBuildingPanel"), "m_pBuildingsTreeView"), "Bandit Camp");
            Click(300, 200);
            InstancedGameEntityShape pCamp = Shapes<InstancedGameEntityShape>().Single();
            PropertyDescriptorCollection pSettings = TypeDescriptor.GetProperties(pCamp.ExtraProperties);
            // Every editor and converter the file names is found.
            Assert.All(pSettings.Cast<PropertyDescriptor>().Skip(1), pSetting => Assert.NotNull(pSetting.GetEditor(typeof(System.Drawing.Design.UITypeEditor))));
            Assert.All(pSettings.Cast<PropertyDescriptor>(), pSetting => Assert.StartsWith("MapEditor.", pSetting.Converter.GetType().FullName));
            pSettings["Max Members"].SetValue(pCamp.ExtraProperties, 25);
            pSettings["Bandit Type"].SetValue(pCamp.ExtraProperties, "Archer");
            Assert.Equal(25, DynamicProperty(pCamp, "max_members"));
            Assert.Equal("Archer", DynamicProperty(pCamp, "bandit_type"));

            SaveAndOpen();
            pCamp = Shapes<InstancedGameEntityShape>().Single();
            Assert.Equal(25, pCamp.ExtraProperties["Max Members"]);
            Assert.Equal(25, DynamicProperty(pCamp, "max_members"));
            Assert.Equal("Archer", DynamicProperty(pCamp, "bandit_type"));
            Assert.Same(PlayerManager.Instance().GetHostilePlayer().PrimaryEstate, pCamp.Estate);
        }

        [Fact]
        public void ThreeClicksMakeAWallOfTwoLinesForTheWorkingEstateSavedWithTheMapLikeARail()
        {
            WallsPanel pPanel = (WallsPanel)Field(m_pForm, "m_pWallsPanel");
            Action<string> pButton = delegate (string strHandler)
            {
                typeof(WallsPanel).GetMethod(strHandler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pPanel, new object[] { null, EventArgs.Empty });
            };
            Estate pEstate = EstateManager.Instance().GetWorkingEstate();
            pButton("OnNewWallClicked");
            Click(200, 200);
            Click(300, 200);
            Click(300, 300);
            pButton("OnFinishWallClicked");
            pButton("OnNewRailClicked");
            for (int i = 0; i < 4; i++)
                Click(400 + 50 * (i / 2), 200 + 50 * (i % 2));
            pButton("OnFinishRailClicked");
            Shapes<WallConnectionRailShape>().Single().ClosedShape = true;
            Assert.Null(m_pForm.GetPlacingShape());
            Assert.Equal(3, Shapes<WallPointShape>().Count);
            List<Shape> lstLines = Shapes<Shape>("WallLineShape");
            Assert.Equal(2, lstLines.Count);
            PropertyInfo pEstateProperty = lstLines[0].GetType().GetProperty("EstatePtr");
            Assert.All(lstLines, pLine => Assert.Same(pEstate, pEstateProperty.GetValue(pLine)));

            uint uEstateID = pEstate.EstateID;
            SaveAndOpen();
            List<WallPointShape> lstPoints = Shapes<WallPointShape>();
            Assert.Equal(3, lstPoints.Count);
            Assert.All(lstPoints, pPoint => Assert.Equal(uEstateID, pPoint.EstatePtr.EstateID));
            lstLines = Shapes<Shape>("WallLineShape");
            Assert.Equal(2, lstLines.Count);
            Assert.All(lstLines, pLine => Assert.Equal(uEstateID, ((Estate)pEstateProperty.GetValue(pLine)).EstateID));
            Assert.All(lstLines, pLine => Assert.True(pLine.CanSelect));
            WallConnectionRailShape pRail = Shapes<WallConnectionRailShape>().Single();
            Assert.True(pRail.ClosedShape);
            Assert.Equal(4, Shapes<WallConnectionRailPointShape>().Count(pPoint => pPoint.OwnerRail == pRail));
        }
    }
}

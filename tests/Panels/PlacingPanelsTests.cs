/*
 * Places entities, resources, walls, rails, sound emitters and a tunnel on a fresh map, using the
 * tools panels and clicks in the 3D view. The tests then check ownership, removal, visibility and
 * what survives a save and open. ClickNode finds a tree leaf by its text and raises the tree's
 * click handler as a left click would, which makes that leaf's shape the one being placed;
 * EditorSession.Click then drops it at a pixel. DynamicProperty reads an entity's dynamic
 * properties from a static dictionary keyed by its native pointer. This lets the tests see values
 * set through the property grid where the game entity keeps them.
 */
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
            m_pForm = EditorSession.Start();
            EditorSession.NewMap(m_pForm);
        }

        public void Dispose()
        {
            EditorSession.End(m_pForm);
        }

        private static void ClickNode(BuildTreeView pTree, string strText)
        {
            // Only the second level is searched, with groups at the top and leaves below them;
            // First throws when no leaf has the text.
            TreeNode pNode = pTree.Nodes.Cast<TreeNode>().SelectMany(pGroup => pGroup.Nodes.Cast<TreeNode>()).First(pLeaf => pLeaf.Text == strText);
            pTree.OnNodeClicked(pTree, new TreeNodeMouseClickEventArgs(pNode, MouseButtons.Left, 1, 0, 0));
        }

        private static unsafe object DynamicProperty(InstancedGameEntityShape pEntity, string strName)
        {
            // A static dictionary of dictionaries: the outer key is the entity's native pointer
            // and the inner key is the property name.
            IDictionary mapAll = (IDictionary)typeof(StrongholdBase.GameEntity).GetField("s_mapDynamicProperties", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            return ((IDictionary)mapAll[(IntPtr)pEntity.NativeObject])[strName];
        }

        [Fact]
        public void TreeNodesPlaceEntitiesForThePickersEstate()
        {
            BuildTreeView pBuildings = EditorSession.Field<BuildTreeView>(EditorSession.Field<BuildingPanel>(m_pForm, "m_pBuildingPanel"), "m_pBuildingsTreeView");
            // The Keep goes to the working estate, while the Ruined Chapel goes to the neutral
            // player's estate.
            ClickNode(pBuildings, "Keep");
            EditorSession.Click(m_pForm, 300, 200);
            ClickNode(pBuildings, "Ruined Chapel");
            EditorSession.Click(m_pForm, 350, 200);
            // Shapes are found by definition name, which differs from the tree text, for example
            // "Keep" and "Keep01".
            InstancedGameEntityShape pKeep = EditorSession.Shapes<InstancedGameEntityShape>().Single(pShape => pShape.DefinitionName == "Keep01");
            Assert.Same(EstateManager.Instance().GetWorkingEstate(), pKeep.Estate);
            Assert.Same(PlayerManager.Instance().GetNeutralPlayer().PrimaryEstate, EditorSession.Shapes<InstancedGameEntityShape>().Single(pShape => pShape.DefinitionName == "RuinedChapel01").Estate);
            // Once the click has placed the shape, nothing is left being placed.
            Assert.Null(m_pForm.GetPlacingShape());

            // A unit follows the cursor for the chosen player, and another player re-owns it.
            UnitPanel pUnits = EditorSession.Field<UnitPanel>(m_pForm, "m_pUnitPanel");
            ListView pPlayers = EditorSession.Field<ListView>(pUnits, "listViewPlayers");
            // Showing the tab lists the players and chooses the first.
            EditorSession.Field<TabControl>(m_pForm, "tabControlTools").SelectedTab = (TabPage)pUnits.Parent;
            // Choosing the trebuchet makes it the placing shape at once, owned by the estate of
            // the first listed player.
            ClickNode(EditorSession.Field<BuildTreeView>(pUnits, "m_pUnitsTreeView"), "Trebuchet");
            InstancedGameEntityShape pTrebuchet = (InstancedGameEntityShape)m_pForm.GetPlacingShape();
            Assert.Same(((Player)pPlayers.Items[0].Tag).PrimaryEstate, pTrebuchet.Estate);
            // Selecting the second row must re-own the shape that is still being placed.
            pPlayers.Items[1].Selected = true;
            Assert.Same(((Player)pPlayers.Items[1].Tag).PrimaryEstate, pTrebuchet.Estate);
        }

        [Fact]
        public void DepositsOfTheDefinitionFileAreRemovedByName()
        {
            ResourcesPanel pPanel = EditorSession.Field<ResourcesPanel>(m_pForm, "m_pResourcesPanel");
            ListBox pList = EditorSession.Field<ListBox>(pPanel, "listBoxResources");
            // The private handlers are fetched once; OnVisibleChanged is pinned by its parameter
            // types.
            MethodInfo pListClicked = typeof(ResourcesPanel).GetMethod("OnResourceListClicked", BindingFlags.NonPublic | BindingFlags.Instance);
            MethodInfo pVisibleChanged = typeof(ResourcesPanel).GetMethod("OnVisibleChanged", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(object), typeof(EventArgs) }, null);
            EditorSession.Field<TabControl>(m_pForm, "tabControlTools").SelectedTab = (TabPage)pPanel.Parent;
            // Three clicks per resource give 3 stone and 3 iron deposits; with the iron one still
            // being placed, that makes the 7 shapes counted below.
            foreach (string strResource in new[] { "stone", "iron" })
            {
                pList.SelectedItem = strResource;
                pListClicked.Invoke(pPanel, new object[] { pList, EventArgs.Empty });
                for (int i = 0; i < 3; i++)
                    EditorSession.Click(m_pForm, 200 + 40 * i, 300);
            }
            // Showing the panel again keeps the chosen resource, which is still being placed.
            pVisibleChanged.Invoke(pPanel, new object[] { pPanel, EventArgs.Empty });
            Assert.Equal("iron", pList.SelectedItem);
            Assert.Equal(7, EditorSession.Shapes<ResourceShape>().Count);

            // Removal uses the capitalised name "Stone", though the list shows lowercase names.
            // Update runs before the count, which leaves 3 placed iron deposits plus the one being
            // placed.
            ResourceShapeManager.Instance().RemoveShapesByName("Stone");
            ShapeManager.Instance().Update();
            Assert.Equal(new[] { "iron", "iron", "iron", "iron" }, EditorSession.Shapes<ResourceShape>().Select(pShape => pShape.ResourceName));
        }

        [Fact]
        public void ExtensionSettingsReachTheEntityAndSurviveSaveAndOpen()
        {
            ClickNode(EditorSession.Field<BuildTreeView>(EditorSession.Field<BuildingPanel>(m_pForm, "m_pBuildingPanel"), "m_pBuildingsTreeView"), "Bandit Camp");
            EditorSession.Click(m_pForm, 300, 200);
            InstancedGameEntityShape pCamp = EditorSession.Shapes<InstancedGameEntityShape>().Single();
            // The camp's extra properties as a property set, whose settings come from the
            // definition file.
            PropertyDescriptorCollection pSettings = TypeDescriptor.GetProperties(pCamp.ExtraProperties);
            // Every editor and converter the file names is found.
            Assert.All(pSettings.Cast<PropertyDescriptor>().Skip(1), pSetting => Assert.NotNull(pSetting.GetEditor(typeof(System.Drawing.Design.UITypeEditor))));
            // Every setting's converter must come from the MapEditor namespace, while the first
            // setting is skipped in the editor check above.
            Assert.All(pSettings.Cast<PropertyDescriptor>(), pSetting => Assert.StartsWith("MapEditor.", pSetting.Converter.GetType().FullName));
            // Values set through the descriptors must reach the dynamic properties under
            // lower-case, underscored keys; for example, "Max Members" becomes max_members.
            pSettings["Max Members"].SetValue(pCamp.ExtraProperties, 25);
            pSettings["Bandit Type"].SetValue(pCamp.ExtraProperties, "Archer");
            Assert.Equal(25, DynamicProperty(pCamp, "max_members"));
            Assert.Equal("Archer", DynamicProperty(pCamp, "bandit_type"));

            // After the save and open the camp is fetched again, and it must belong to the hostile
            // player's estate.
            EditorSession.SaveAndOpen(m_pForm, Path.Combine(Path.GetTempPath(), "placing_panels_test.shmap"));
            pCamp = EditorSession.Shapes<InstancedGameEntityShape>().Single();
            Assert.Equal(25, pCamp.ExtraProperties["Max Members"]);
            Assert.Equal(25, DynamicProperty(pCamp, "max_members"));
            Assert.Equal("Archer", DynamicProperty(pCamp, "bandit_type"));
            Assert.Same(PlayerManager.Instance().GetHostilePlayer().PrimaryEstate, pCamp.Estate);
        }

        [Fact]
        public void LeavingTheSoundsTabHidesItsEmittersAndShowingItShowsThem()
        {
            SoundEmitterPanel pPanel = EditorSession.Field<SoundEmitterPanel>(m_pForm, "m_pSoundPanel");
            TabControl pTools = EditorSession.Field<TabControl>(m_pForm, "tabControlTools");
            // The Sounds tab is shown first, so its panel is the one placing.
            pTools.SelectedTab = (TabPage)pPanel.Parent;
            ListBox pList = EditorSession.Field<ListBox>(pPanel, "listBoxSoundEmitters");
            // Emitters 0 and 1 of the list are placed 100 pixels apart on the same row.
            for (int i = 0; i < 2; i++)
            {
                pList.SelectedIndex = i;
                EditorSession.Call(pPanel, "OnSoundEmitterListClicked", pList, EventArgs.Empty);
                EditorSession.Click(m_pForm, 200 + 100 * i, 200);
            }
            List<SoundEmitterShape> lstEmitters = EditorSession.Shapes<SoundEmitterShape>();
            Assert.Equal(2, lstEmitters.Count);
            Assert.All(lstEmitters, pEmitter => Assert.False(pEmitter.m_bTemporaryHiddenInEditor));

            // Showing the Camera tab hides the emitters once DoEvents has pumped the pending
            // messages, and showing Sounds again unhides them.
            pTools.SelectedTab = EditorSession.Field<TabPage>(m_pForm, "tabPageCamera");
            Application.DoEvents();
            Assert.All(lstEmitters, pEmitter => Assert.True(pEmitter.m_bTemporaryHiddenInEditor));
            pTools.SelectedTab = (TabPage)pPanel.Parent;
            Application.DoEvents();
            Assert.All(lstEmitters, pEmitter => Assert.False(pEmitter.m_bTemporaryHiddenInEditor));
        }

        [Fact]
        public void ThreeClicksMakeAWallOfTwoLinesForTheWorkingEstateSavedWithTheMapLikeARail()
        {
            WallsPanel pPanel = EditorSession.Field<WallsPanel>(m_pForm, "m_pWallsPanel");
            // Calls a private walls handler by name with a null sender and empty arguments.
            Action<string> pButton = delegate (string strHandler)
            {
                typeof(WallsPanel).GetMethod(strHandler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pPanel, new object[] { null, EventArgs.Empty });
            };
            Estate pEstate = EstateManager.Instance().GetWorkingEstate();
            // Three clicks give three wall points and the two lines between them.
            pButton("OnNewWallClicked");
            EditorSession.Click(m_pForm, 200, 200);
            EditorSession.Click(m_pForm, 300, 200);
            EditorSession.Click(m_pForm, 300, 300);
            pButton("OnFinishWallClicked");
            pButton("OnNewRailClicked");
            // Four rail points at (400,200), (400,250), (450,200) and (450,250): i/2 picks the
            // column and i%2 picks the row.
            for (int i = 0; i < 4; i++)
                EditorSession.Click(m_pForm, 400 + 50 * (i / 2), 200 + 50 * (i % 2));
            pButton("OnFinishRailClicked");
            // The rail is marked closed after it is finished, and that flag must survive the save.
            EditorSession.Shapes<WallConnectionRailShape>().Single().ClosedShape = true;
            Assert.Null(m_pForm.GetPlacingShape());
            Assert.Equal(3, EditorSession.Shapes<WallPointShape>().Count);
            // Lines are found by type name, and their estate is read by reflection on EstatePtr.
            List<Shape> lstLines = EditorSession.Shapes<Shape>().FindAll(pShape => pShape.GetType().Name == "WallLineShape");
            Assert.Equal(2, lstLines.Count);
            PropertyInfo pEstateProperty = lstLines[0].GetType().GetProperty("EstatePtr");
            Assert.All(lstLines, pLine => Assert.Same(pEstate, pEstateProperty.GetValue(pLine)));

            // After reopening, estates are compared by ID rather than by instance.
            uint uEstateID = pEstate.EstateID;
            EditorSession.SaveAndOpen(m_pForm, Path.Combine(Path.GetTempPath(), "placing_panels_test.shmap"));
            List<WallPointShape> lstPoints = EditorSession.Shapes<WallPointShape>();
            Assert.Equal(3, lstPoints.Count);
            Assert.All(lstPoints, pPoint => Assert.Equal(uEstateID, pPoint.EstatePtr.EstateID));
            lstLines = EditorSession.Shapes<Shape>().FindAll(pShape => pShape.GetType().Name == "WallLineShape");
            Assert.Equal(2, lstLines.Count);
            Assert.All(lstLines, pLine => Assert.Equal(uEstateID, ((Estate)pEstateProperty.GetValue(pLine)).EstateID));
            // Reopened lines must still be selectable.
            Assert.All(lstLines, pLine => Assert.True(pLine.CanSelect));
            WallConnectionRailShape pRail = EditorSession.Shapes<WallConnectionRailShape>().Single();
            Assert.True(pRail.ClosedShape);
            // Rail points are tied to the rail through OwnerRail, and all four must come back.
            Assert.Equal(4, EditorSession.Shapes<WallConnectionRailPointShape>().Count(pPoint => pPoint.OwnerRail == pRail));
        }

        [Fact]
        public void AddTunnelPlacesAPathWhoseNodesDeleteDownToTwo()
        {
            // Add Tunnel followed by one click places a tunnel path of three nodes.
            EditorSession.Call(EditorSession.Field<PathingPanel>(m_pForm, "m_pPathingPanel"), "OnAddTunnelClicked", null, EventArgs.Empty);
            EditorSession.Click(m_pForm, 300, 200);
            TunnelShape pTunnel = EditorSession.Shapes<TunnelShape>().Single();
            Assert.Equal(3, pTunnel.NodeCount);
            // A node selected and the Delete key pressed in the 3D view, twice: a path keeps two nodes.
            for (int i = 0; i < 2; i++)
            {
                // Each round selects the first path node and sends Delete through the navigation
                // context's KeyUp.
                m_pForm.SetSelectedShape(EditorSession.Shapes<PathNodeShape>().First(), true);
                m_pForm.GetNavigationContext().KeyUp(m_pForm.m_pEnginePanel, new KeyEventArgs(Keys.Delete));
            }
            // The first delete takes the path from 3 nodes to 2, and the second leaves it at 2.
            Assert.Equal(2, pTunnel.NodeCount);
            Assert.Equal(2, EditorSession.Shapes<PathNodeShape>().Count);
        }
    }
}

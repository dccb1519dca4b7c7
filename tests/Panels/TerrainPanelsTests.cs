/*
 * Drives the terrain tool tabs of one shared editor window with simulated mouse input and checks
 * the map data they change. The fixture starts the editor once per class and ends it on dispose.
 * Before each test the constructor makes a new map and caches the form, its navigation context and
 * the engine panel. A test picks a tab with ShowTab and sets that tab's controls by field name
 * through EditorSession. It then calls Stroke, which feeds mouse events to the context and
 * advances the scene with Tick after each move, and reads results back from the native terrain,
 * shape lists, undo stack and texture pixels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using EditorBase;
using MapEditor;
using Xunit;

namespace Tests.Panels
{
    /// <summary>One main window for the tests of a class, as one session of the editor.</summary>
    public class EditorWindow : IDisposable
    {
        /// <summary>
        /// xUnit creates this once before the first test of the class, and every test in the class
        /// shares it.
        /// </summary>
        public readonly MainForm m_pForm = EditorSession.Start();

        public void Dispose()
        {
            // Runs after all tests of the class are done.
            EditorSession.End(m_pForm);
        }
    }

    /// <summary>
    /// The Landscape, Texture, Vegetation and Water tabs, each test on a new map made through File → New
    /// in one session: the tab is shown, its controls are set, and Ctrl strokes run through
    /// NavigationContext and the scene's tick as in the 3D view (a test can't hold Ctrl, so it sets
    /// Scene.IsPainting after the press).
    /// </summary>
    [Collection("EditorBase")]
    public unsafe class TerrainPanelsTests : IClassFixture<EditorWindow>
    {
        private readonly MainForm m_pForm;
        private readonly NavigationContext m_pContext;
        private readonly EnginePanel m_pPanel;

        /// <summary>
        /// xUnit makes a new instance for each test, so each test starts on a fresh map while the
        /// window stays the same. The context and panel are fetched after NewMap.
        /// </summary>
        public TerrainPanelsTests(EditorWindow pWindow)
        {
            m_pForm = pWindow.m_pForm;
            EditorSession.NewMap(m_pForm);
            m_pContext = m_pForm.GetNavigationContext();
            m_pPanel = m_pForm.m_pEnginePanel;
        }

        /// <summary>Shows the tool tab, as a click on it does, and gives back its panel.</summary>
        private T ShowTab<T>(string strTabPage) where T : Control
        {
            // Reads the page from the form's field of that name.
            TabPage pPage = EditorSession.Field<TabPage>(m_pForm, strTabPage);
            EditorSession.Field<TabControl>(m_pForm, "tabControlTools").SelectedTab = pPage;
            // Lets the selection-change handlers run before the panel is used.
            Application.DoEvents();
            // The tool panel is taken as the page's first control, and the cast throws if it is
            // not a T.
            return (T)pPage.Controls[0];
        }

        private Scene Scene
        {
            get { return m_pForm.BaseScene; }
        }

        private VEditableTerrain* Terrain
        {
            // Read fresh on each use, so it follows the scene after the save-and-open test
            // replaces it.
            get { return Scene.GetTerrain().NativeTerrain; }
        }

        private float HeightAt(VisVector_cl vPoint)
        {
            // Samples at the point's world x and y; z is not used.
            return VEditableTerrain.GetHeightAt(Terrain, vPoint.x, vPoint.y);
        }

        private static MouseEventArgs Mouse(MouseButtons eButton, int iX, int iY)
        {
            // A single click with no wheel delta; hover moves pass MouseButtons.None.
            return new MouseEventArgs(eButton, 1, iX, iY, 0);
        }

        /// <summary>A Ctrl stroke from one view position to another, one engine tick a step, ended by the release.</summary>
        private void Stroke(MouseButtons eButton, int iFromX, int iFromY, int iToX, int iToY, int iSteps = 8)
        {
            // Moves to the start with no button first, so the press lands there.
            m_pContext.MouseMove(m_pPanel, Mouse(MouseButtons.None, iFromX, iFromY));
            m_pContext.MouseDown(m_pPanel, Mouse(eButton, iFromX, iFromY));
            // Set after the press, in place of the held Ctrl key.
            Scene.IsPainting = true;
            // Makes iSteps + 1 moves from start to end inclusive, with integer division. Example:
            // x from 100 to 140 in 8 steps gives 100, 105, …, 140.
            for (int i = 0; i <= iSteps; i++)
            {
                m_pContext.MouseMove(m_pPanel, Mouse(eButton, iFromX + (iToX - iFromX) * i / iSteps, iFromY + (iToY - iFromY) * i / iSteps));
                // Lets real time pass between ticks, as between frames.
                System.Threading.Thread.Sleep(20);
                Tick();
            }
            m_pContext.MouseUp(m_pPanel, Mouse(eButton, iToX, iToY));
            // One more tick so the scene handles the release.
            Tick();
        }

        private void Tick()
        {
            // Runs the scene's per-frame update directly with no sender, then updates the shapes.
            Scene.Update(null, EventArgs.Empty);
            ShapeManager.Instance().Update();
        }

        [Fact]
        public void AbsoluteHeightPicksWithTheRightButtonAndFlattensToItAsOneUndoStep()
        {
            int iX = m_pPanel.Width / 2, iY = m_pPanel.Height / 2;
            TerrainEditorPanelFreeStyle pLandscape = ShowTab<TerrainEditorPanelFreeStyle>("tabPageLandscape");
            // A zero-length stroke of nine ticks in place raises a hill at the centre.
            Stroke(MouseButtons.Left, iX, iY, iX, iY);
            float fHill = HeightAt(EditorSession.Ground(m_pForm, iX, iY));
            Assert.True(fHill > 0.0f);

            EditorSession.Field<RadioButton>(pLandscape, "radioButtonAbsoluteHeight").Checked = true;
            // With the right button and one step, the stroke only picks the height under the
            // cursor as the absolute height.
            Stroke(MouseButtons.Right, iX, iY, iX, iY, 1);
            Assert.Equal(fHill, Scene.GetTerrain().AbsoluteHeight);
            VisVector_cl vFlat = EditorSession.Ground(m_pForm, iX - 60, iY);
            // Forty ticks 60 pixels to the left pull that ground toward the picked height. The
            // range allows it to stay up to 10% short.
            Stroke(MouseButtons.Left, iX - 60, iY, iX - 60, iY, 40);
            Assert.InRange(HeightAt(vFlat), fHill * 0.9f, fHill);

            // The pick changes nothing; each stroke that does is one step.
            Assert.Equal(2, m_pPanel.UndoStack.Stack.Count);
            // Undoing the flatten returns that spot to the new map's zero height and leaves the
            // first hill as it was.
            m_pPanel.UndoStack.Undo();
            Assert.Equal(0.0f, HeightAt(vFlat));
            Assert.Equal(fHill, HeightAt(EditorSession.Ground(m_pForm, iX, iY)));
        }

        [Fact]
        public void TextureAndTintStrokesChangeTheWeightsAndTheTintUnderTheBrush()
        {
            int iX = m_pPanel.Width / 2, iY = m_pPanel.Height / 2;
            TerrainPaintingPanel pPanel = ShowTab<TerrainPaintingPanel>("tabPageTexture");
            // Chooses the paint page before a texture is selected.
            EditorSession.Field<TabControl>(pPanel, "tabControlMode").SelectedTab = EditorSession.Field<TabPage>(pPanel, "tabPageTexturePaint");
            Control pButtons = EditorSession.Field<Control>(EditorSession.Field<Control>(pPanel, "m_pTextureList"), "flowLayoutPanelButtons");
            // The second texture button; its Tag holds the DetailTexture it selects.
            RadioButton pDirt = (RadioButton)pButtons.Controls[1];
            pDirt.Checked = true;
            VisVector_cl vPoint = EditorSession.Ground(m_pForm, iX, iY);
            // Tile of the brush centre: world position divided by tile size, then truncated.
            int iTileX = (int)(vPoint.x / TerrainShape.TILE_SIZE), iTileY = (int)(vPoint.y / TerrainShape.TILE_SIZE);
            // Another texture dominates this tile before the stroke, so the equality afterwards
            // shows the stroke's effect.
            Assert.NotEqual(((DetailTexture)pDirt.Tag).TextureID, VEditableTerrain.GetDominantTexture(Terrain, iTileX, iTileY));
            Stroke(MouseButtons.Left, iX, iY, iX, iY, 20);
            Assert.Equal(((DetailTexture)pDirt.Tag).TextureID, VEditableTerrain.GetDominantTexture(Terrain, iTileX, iTileY));

            EditorSession.Field<TabControl>(pPanel, "tabControlMode").SelectedTab = EditorSession.Field<TabPage>(pPanel, "tabPageTinting");
            // Lets the tinting page's handlers run before the colour is clicked.
            Application.DoEvents();
            EditorSession.Field<Button>(pPanel, "buttonColor9").PerformClick();
            uint[] auTint = RalvoBex.EditableTexture.GetPixels(Scene.GetTerrain().GetTintMap().GetTexture());
            // Index of the nearest tint corner, with rows MapSize + 1 corners wide. With MapSize
            // 64 and a point at tile 10.4, 20.6, the index is 21 * 65 + 10 = 1375.
            int iCorner = (int)Math.Round(vPoint.y / TerrainShape.TILE_SIZE) * (Scene.GetTerrain().MapSize + 1) + (int)Math.Round(vPoint.x / TerrainShape.TILE_SIZE);
            Stroke(MouseButtons.Left, iX, iY, iX, iY);
            Assert.NotEqual(0xFFFFFFFFu, auTint[iCorner]);
            // The texture stroke and the tint stroke leave one step each; the colour click leaves
            // none.
            Assert.Equal(2, m_pPanel.UndoStack.Stack.Count);
        }

        [Fact]
        public void VegetationStrokePlantsTheChosenType()
        {
            int iX = m_pPanel.Width / 2, iY = m_pPanel.Height / 2;
            VegetationPaintingPanel pVegetation = ShowTab<VegetationPaintingPanel>("tabPageVegetation");
            EditorSession.Field<TabControl>(pVegetation, "tabControlMode").SelectedTab = EditorSession.Field<TabPage>(pVegetation, "tabPageVegetation");
            // Address of the sector manager inside the native terrain, reached through its
            // VTerrain view.
            VTerrainSectorManager* pSectors = &((VTerrain*)Terrain)->m_SectorManager;
            // A new map has no decorations.
            Assert.Equal(0, VTerrainSectorManager.GetTotalDecorationCount(pSectors));
            // A 10 pixel drag across the centre.
            Stroke(MouseButtons.Left, iX, iY, iX + 10, iY);
            Assert.True(VTerrainSectorManager.GetTotalDecorationCount(pSectors) > 0);
            // The whole stroke is recorded as one undo action with that description.
            Assert.Equal("Modify terrain", ((EditorAction)Assert.Single(m_pPanel.UndoStack.Stack)).Description);
        }

        [Fact]
        public void RiverTilesBecomeOneDugRiverAndErasingTheMiddleSplitsIt()
        {
            int iX = m_pPanel.Width / 2, iY = m_pPanel.Height / 2;
            EditorSession.Field<RadioButton>(ShowTab<WaterEditorPanel>("tabPageWater"), "radioButtonRiver").Checked = true;
            // Down the view the new tiles are met before those they join.
            Stroke(MouseButtons.Left, iX, iY - 60, iX, iY + 60, 24);
            // The stroke's tiles merge into one river shape, and the ground under it is dug below
            // zero.
            Assert.Single(EditorSession.Shapes<RiverShape>());
            Assert.True(HeightAt(EditorSession.Ground(m_pForm, iX, iY)) < 0.0f);

            // The right button erases the river tiles across the middle and leaves a piece on each
            // side.
            Stroke(MouseButtons.Right, iX - 40, iY, iX + 40, iY, 16);
            Assert.Equal(2, EditorSession.Shapes<RiverShape>().Count);
            // Erasing gives the ground back its zero height.
            Assert.Equal(0.0f, HeightAt(EditorSession.Ground(m_pForm, iX, iY)));
        }

        [Fact]
        public void FlowStrokePaintsTheStrokeDirectionOntoTheSeasFlowMap()
        {
            int iX = m_pPanel.Width / 2, iY = m_pPanel.Height / 2;
            WaterEditorPanel pWater = ShowTab<WaterEditorPanel>("tabPageWater");
            // Turns on the sea, whose shape holds the flow map.
            EditorSession.Field<CheckBox>(pWater, "checkBoxSea").Checked = true;
            EditorSession.Field<RadioButton>(pWater, "radioButtonFlow").Checked = true;
            FlowMap pFlowMap = Scene.GetFlowMap();
            // The sea shape holds the same flow map object as the scene, so strokes into the
            // scene's map reach the sea.
            Assert.Same(pFlowMap, EditorSession.Field<FlowMap>(Assert.Single(EditorSession.Shapes<SeaShape>()), "m_pFlowMap"));

            VisVector_cl vFrom = EditorSession.Ground(m_pForm, iX - 30, iY), vTo = EditorSession.Ground(m_pForm, iX + 30, iY);
            Stroke(MouseButtons.Left, iX - 30, iY, iX + 30, iY);
            // Pixel at the corner nearest the stroke's midpoint, indexed like the tint map.
            uint uFlow = RalvoBex.EditableTexture.GetPixels(pFlowMap.GetTexture())[(int)Math.Round((vFrom.y + vTo.y) / 2 / TerrainShape.TILE_SIZE) * (Scene.GetTerrain().MapSize + 1) + (int)Math.Round((vFrom.x + vTo.x) / 2 / TerrainShape.TILE_SIZE)];
            // Red and green hold the direction from 0x80 (none): the stroke ran along x.
            Assert.True(vTo.x > vFrom.x);
            // Red must be at least 0x90 for a +x direction. Green must stay within two of 0x80,
            // leaving almost no y component.
            Assert.InRange(uFlow & 0xFF, 0x90u, 0xFFu);
            Assert.InRange((uFlow >> 8) & 0xFF, 0x7Eu, 0x82u);
            // Flow painting leaves the ground height and the river shapes alone.
            Assert.Equal(0.0f, HeightAt(EditorSession.Ground(m_pForm, iX, iY)));
            Assert.Empty(EditorSession.Shapes<RiverShape>());

            // Another tab's strokes paint the terrain again.
            ShowTab<TerrainEditorPanelFreeStyle>("tabPageLandscape");
            // Leaving the Water tab resets the scene's paint mode.
            Assert.Equal(PaintMode_e.None, Scene.PaintMode);
        }

        [Fact]
        public void SaveAndOpenKeepTextureSettingsAndTheFlowMapButNotTheShrubBeingPlacedAndTheShowingTabPaints()
        {
            // A fixed folder under the temp path, created if missing and deleted with its contents
            // at the end.
            string strDirectory = Path.Combine(Path.GetTempPath(), "TerrainPanelsTests") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(strDirectory);
            // The first detail texture's settings are changed so the loaded scene can be checked
            // against them.
            IEnumerator<DetailTexture> itTextures = (IEnumerator<DetailTexture>)Scene.GetTerrain().DetailTextureEnumerator;
            itTextures.MoveNext();
            itTextures.Current.XTiling = 3.0f;
            itTextures.Current.Walkable = !itTextures.Current.Walkable;
            bool bWalkable = itTextures.Current.Walkable;
            // Writes a marker pixel straight into the flow map.
            RalvoBex.EditableTexture.GetPixels(Scene.GetFlowMap().GetTexture())[5] = 0xFF0080FFu;
            VegetationPaintingPanel pVegetation = ShowTab<VegetationPaintingPanel>("tabPageVegetation");
            EditorSession.Field<TabControl>(pVegetation, "tabControlMode").SelectedTab = EditorSession.Field<TabPage>(pVegetation, "tabPageShrubs");
            // The shrub page puts a shrub on the cursor, waiting to be placed.
            Assert.IsType<ShrubShape>(m_pForm.GetPlacingShape());

            // What File → Save and File → Open do, without their file dialogs and zip.
            IFormatter pFormatter = (IFormatter)typeof(MainForm).GetMethod("CreateMapFormatter", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { strDirectory });
            using (FileStream pStream = new FileStream(strDirectory + "scene.xml", FileMode.Create))
                pFormatter.Serialize(pStream, Scene);
            WaterEditorPanel pWater = ShowTab<WaterEditorPanel>("tabPageWater");
            // Set after the save and before the open, so the panel's choice, not the file, decides
            // what the next stroke does.
            EditorSession.Field<RadioButton>(pWater, "radioButtonPitch").Checked = true;
            // The old scene is closed before the loaded one is set on the form.
            m_pForm.CloseScene();
            using (FileStream pStream = new FileStream(strDirectory + "scene.xml", FileMode.Open))
                m_pForm.BaseScene = (Scene)pFormatter.Deserialize(pStream);
            // The loaded scene is initialised before the form's load handler is run by name.
            Scene.Init();
            EditorSession.Call(m_pForm, "OnSceneLoaded");

            // A new enumerator is needed because the terrain is a new object.
            itTextures = (IEnumerator<DetailTexture>)Scene.GetTerrain().DetailTextureEnumerator;
            itTextures.MoveNext();
            Assert.Equal(3.0f, itTextures.Current.XTiling);
            Assert.Equal(bWalkable, itTextures.Current.Walkable);
            Assert.Equal(0xFF0080FFu, RalvoBex.EditableTexture.GetPixels(Scene.GetFlowMap().GetTexture())[5]);
            // The shrub waiting on the cursor was not saved as a placed shape.
            Assert.Empty(EditorSession.Shapes<ShrubShape>());

            // The Water tab showed Pitch Ditch before the open: a stroke digs a ditch, it raises no hill.
            int iX = m_pPanel.Width / 2, iY = m_pPanel.Height / 2;
            Stroke(MouseButtons.Left, iX, iY, iX, iY);
            Assert.Single(EditorSession.Shapes<PitchShape>());
            Assert.True(HeightAt(EditorSession.Ground(m_pForm, iX, iY)) < 0.0f);
            // Removes the folder and the scene file written into it.
            Directory.Delete(strDirectory, true);
        }
    }
}

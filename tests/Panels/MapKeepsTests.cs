/*
 * Checks what a map keeps of the Camera, Fireworks and Atmosphere tabs. The tests set those tabs
 * through the panels' private controls and then either serialize the base scene to XML with the
 * main window's map formatter and read it back, or make a new map. Reflection reaches private
 * fields, methods and static fields by name, so each test depends on those names as they stand.
 * After deserializing, the test calls the scene's Init and then the window's OnSceneLoaded to
 * refill the panels from the opened map.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using EditorBase;
using Editor.Helper;
using MapEditor;
using MapEditor.Scenario;
using Xunit;

namespace Tests.PanelsTests
{
    /// <summary>
    /// What a map keeps of the Camera, Fireworks and Atmosphere tabs, through their panels on a map made
    /// with File → New, and the map's save and open through Scene's serialization with the main window's
    /// map formatter. The main window is a singleton, so the tests run in the EditorBase tests' collection.
    /// </summary>
    [Collection("EditorBase")]
    public class MapKeepsTests : IDisposable
    {
        /// <summary>
        /// Binds any visibility and both static and instance members, so a member is found whatever
        /// its declaration.
        /// </summary>
        private const BindingFlags ANY = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
        private readonly MainForm m_pForm;

        public MapKeepsTests()
        {
            m_pForm = EditorSession.Start();
            EditorSession.NewMap(m_pForm);
        }

        public void Dispose()
        {
            EditorSession.End(m_pForm);
        }

        private static object WorldValue(string strName)
        {
            // Reads a static field of the native methods type by name; the Atmosphere test reads
            // the world's time of day and weather this way.
            return typeof(MainForm).Assembly.GetType("MapEditor.NativeMethods").GetField(strName, ANY).GetValue(null);
        }

        [Fact]
        public unsafe void CameraNodesAndFireworksSurviveASaveAndOpen()
        {
            ShapeManager.Instance().Create(typeof(MapMarkerShape), new object[] { 0, 0 }, false);
            ShapeManager.Instance().Create(typeof(MapMarkerShape), new object[] { 0, 1 }, false);

            // Blue 1 fires at blue 2, which explodes.
            FireworksPanel pFireworks = EditorSession.Field<FireworksPanel>(m_pForm, "m_pFireworksPanel");
            // The radio buttons are set directly, while the explosion box goes through its OnClick
            // handler.
            EditorSession.Field<RadioButton>(pFireworks, "radioButtonProjectileSource1").Checked = true;
            EditorSession.Field<RadioButton>(pFireworks, "radioButtonProjectileTarget2").Checked = true;
            EditorSession.Call(EditorSession.Field<CheckBox>(pFireworks, "checkBoxExplosion2"), "OnClick", EventArgs.Empty);

            // Two nodes at two views on the Camera tab; the second is the startup node.
            CameraPanel pCamera = EditorSession.Field<CameraPanel>(m_pForm, "m_pCameraPanel");
            // The Camera tab is shown before its buttons are pressed.
            EditorSession.Field<TabControl>(m_pForm, "tabControlTools").SelectedTab = (TabPage)pCamera.Parent;
            // The scene's camera controller, read from the native scene object, so its target can
            // be moved between the two nodes.
            ScrollingCamController pController = Marshal.ReadIntPtr(m_pForm.BaseScene.NativePointer + 380).AsNative<ScrollingCamController>();
            EditorSession.Field<Button>(pCamera, "buttonAddCameraNode").PerformClick();
            // Moving the target 500 along x gives the second node a different view from the first.
            pController.Target->x += 500f;
            EditorSession.Field<Button>(pCamera, "buttonAddCameraNode").PerformClick();
            EditorSession.Field<Button>(pCamera, "buttonSetAsStartupNode").PerformClick();
            // The second node's x, taken after the move, is the value node 1 must hold after
            // reopening.
            float fSecondX = pController.Target->x;

            // The folder name ends in a separator, so the scene file's name is joined by plain
            // concatenation; the formatter is created for this folder.
            string strMapDirectory = Path.Combine(Path.GetTempPath(), "MapKeepsTests") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(strMapDirectory);
            IFormatter pFormatter = (IFormatter)typeof(MainForm).GetMethod("CreateMapFormatter", ANY).Invoke(null, new object[] { strMapDirectory });
            using (FileStream pStream = new FileStream(strMapDirectory + "scene.xml", FileMode.Create))
            {
                pFormatter.Serialize(pStream, m_pForm.BaseScene);
            }

            // Closing the scene must empty the node list, so any rows seen later come from the
            // file.
            m_pForm.CloseScene();
            ListView pNodes = EditorSession.Field<ListView>(pCamera, "listViewCameraNodes");
            Assert.Empty(pNodes.Items);

            using (FileStream pStream = new FileStream(strMapDirectory + "scene.xml", FileMode.Open))
            {
                m_pForm.BaseScene = (Scene)pFormatter.Deserialize(pStream);
            }
            // The opened scene is initialised first, and only then is the window told the scene
            // loaded, so the panels refill from it.
            m_pForm.BaseScene.Init();
            EditorSession.Call(m_pForm, "OnSceneLoaded");

            // The two rows must come back with image indices 0 and 1, and node 1's x must match
            // the second view.
            Assert.Equal(new[] { 0, 1 }, pNodes.Items.Cast<ListViewItem>().Select(pItem => pItem.ImageIndex));
            Assert.Equal(fSecondX, m_pForm.GetCameraSystem()->Nodes[1].X);
            Assert.True(EditorSession.Field<RadioButton>(pFireworks, "radioButtonProjectileSource1").Checked);
            Assert.True(EditorSession.Field<RadioButton>(pFireworks, "radioButtonProjectileTarget2").Checked);
            // Settings that were never touched keep their defaults: explosion 1 off and None for
            // slot 3.
            Assert.False(EditorSession.Field<CheckBox>(pFireworks, "checkBoxExplosion1").Checked);
            Assert.True(EditorSession.Field<CheckBox>(pFireworks, "checkBoxExplosion2").Checked);
            Assert.True(EditorSession.Field<RadioButton>(pFireworks, "radioButtonNone3").Checked);
            Directory.Delete(strMapDirectory, true);
        }

        [Fact]
        public void NewMapAfterADuskMapSetsTheWorldToTheNewMapsTimeOfDayAndWeather()
        {
            AtmospherePanel pAtmosphere = EditorSession.Field<AtmospherePanel>(m_pForm, "m_pAtmospherePanel");
            // Checking these radio buttons must change the world's values at once.
            EditorSession.Field<RadioButton>(pAtmosphere, "radioButtonDusk").Checked = true;
            EditorSession.Field<RadioButton>(pAtmosphere, "radioButtonRainy").Checked = true;
            Assert.Equal(MapSettings.EToD.TOD_DUSK, WorldValue("s_iTimeOfDay"));
            Assert.Equal(MapSettings.EWeatherCondition.WC_RAINY, WorldValue("s_iWeatherCondition"));

            // A second new map must reset the world to midday and clear weather, not keep dusk and
            // rain.
            EditorSession.NewMap(m_pForm);
            Assert.Equal(MapSettings.EToD.TOD_MIDDAY, WorldValue("s_iTimeOfDay"));
            Assert.Equal(MapSettings.EWeatherCondition.WC_CLEAR, WorldValue("s_iWeatherCondition"));
        }
    }
}

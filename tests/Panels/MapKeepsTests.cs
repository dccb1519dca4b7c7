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
        private const BindingFlags ANY = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
        private readonly MainForm m_pForm;

        public MapKeepsTests()
        {
            m_pForm = MainForm.Instance();
            m_pForm.Show();
            Application.DoEvents();
            NewMap();
        }

        public void Dispose()
        {
            m_pForm.SceneDirty = false;
            m_pForm.Close();
            typeof(MainForm).GetField("sm_singleton", ANY).SetValue(null, null);
        }

        /// <summary>File → New, answering the new-map dialog with OK.</summary>
        private void NewMap()
        {
            m_pForm.SceneDirty = false;
            using (Timer pTimer = new Timer { Interval = 100 })
            {
                pTimer.Tick += delegate
                {
                    foreach (NewMapDialog pDialog in Application.OpenForms.OfType<NewMapDialog>().ToArray())
                        pDialog.DialogResult = DialogResult.OK;
                };
                pTimer.Start();
                Invoke(m_pForm, "OnMenuNewClicked", null, EventArgs.Empty);
            }
        }

        private static T Get<T>(object pObject, string strName)
        {
            return (T)pObject.GetType().GetField(strName, ANY).GetValue(pObject);
        }

        private static object Invoke(object pObject, string strName, params object[] aArgs)
        {
            return pObject.GetType().GetMethod(strName, ANY).Invoke(pObject, aArgs);
        }

        private static object WorldValue(string strName)
        {
            return typeof(MainForm).Assembly.GetType("MapEditor.NativeMethods").GetField(strName, ANY).GetValue(null);
        }

        [Fact]
        public unsafe void CameraNodesAndFireworksSurviveASaveAndOpen()
        {
            ShapeManager.Instance().Create(typeof(MapMarkerShape), new object[] { 0, 0 }, false);
            ShapeManager.Instance().Create(typeof(MapMarkerShape), new object[] { 0, 1 }, false);

            // Blue 1 fires at blue 2, which explodes.
            FireworksPanel pFireworks = Get<FireworksPanel>(m_pForm, "m_pFireworksPanel");
            Get<RadioButton>(pFireworks, "radioButtonProjectileSource1").Checked = true;
            Get<RadioButton>(pFireworks, "radioButtonProjectileTarget2").Checked = true;
            Invoke(Get<CheckBox>(pFireworks, "checkBoxExplosion2"), "OnClick", EventArgs.Empty);

            // Two nodes at two views on the Camera tab; the second is the startup node.
            CameraPanel pCamera = Get<CameraPanel>(m_pForm, "m_pCameraPanel");
            Get<TabControl>(m_pForm, "tabControlTools").SelectedTab = (TabPage)pCamera.Parent;
            ScrollingCamController pController = Marshal.ReadIntPtr(m_pForm.BaseScene.NativePointer + 380).AsNative<ScrollingCamController>();
            Get<Button>(pCamera, "buttonAddCameraNode").PerformClick();
            pController.Target->x += 500f;
            Get<Button>(pCamera, "buttonAddCameraNode").PerformClick();
            Get<Button>(pCamera, "buttonSetAsStartupNode").PerformClick();
            float fSecondX = pController.Target->x;

            string strMapDirectory = Path.Combine(Path.GetTempPath(), "MapKeepsTests") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(strMapDirectory);
            IFormatter pFormatter = (IFormatter)typeof(MainForm).GetMethod("CreateMapFormatter", ANY).Invoke(null, new object[] { strMapDirectory });
            using (FileStream pStream = new FileStream(strMapDirectory + "scene.xml", FileMode.Create))
            {
                pFormatter.Serialize(pStream, m_pForm.BaseScene);
            }

            m_pForm.CloseScene();
            ListView pNodes = Get<ListView>(pCamera, "listViewCameraNodes");
            Assert.Empty(pNodes.Items);

            using (FileStream pStream = new FileStream(strMapDirectory + "scene.xml", FileMode.Open))
            {
                m_pForm.BaseScene = (Scene)pFormatter.Deserialize(pStream);
            }
            m_pForm.BaseScene.Init();
            Invoke(m_pForm, "OnSceneLoaded");

            Assert.Equal(new[] { 0, 1 }, pNodes.Items.Cast<ListViewItem>().Select(pItem => pItem.ImageIndex));
            Assert.Equal(fSecondX, m_pForm.GetCameraSystem()->Nodes[1].X);
            Assert.True(Get<RadioButton>(pFireworks, "radioButtonProjectileSource1").Checked);
            Assert.True(Get<RadioButton>(pFireworks, "radioButtonProjectileTarget2").Checked);
            Assert.False(Get<CheckBox>(pFireworks, "checkBoxExplosion1").Checked);
            Assert.True(Get<CheckBox>(pFireworks, "checkBoxExplosion2").Checked);
            Assert.True(Get<RadioButton>(pFireworks, "radioButtonNone3").Checked);
            Directory.Delete(strMapDirectory, true);
        }

        [Fact]
        public void NewMapAfterADuskMapSetsTheWorldToTheNewMapsTimeOfDayAndWeather()
        {
            AtmospherePanel pAtmosphere = Get<AtmospherePanel>(m_pForm, "m_pAtmospherePanel");
            Get<RadioButton>(pAtmosphere, "radioButtonDusk").Checked = true;
            Get<RadioButton>(pAtmosphere, "radioButtonRainy").Checked = true;
            Assert.Equal(MapSettings.EToD.TOD_DUSK, WorldValue("s_iTimeOfDay"));
            Assert.Equal(MapSettings.EWeatherCondition.WC_RAINY, WorldValue("s_iWeatherCondition"));

            NewMap();
            Assert.Equal(MapSettings.EToD.TOD_MIDDAY, WorldValue("s_iTimeOfDay"));
            Assert.Equal(MapSettings.EWeatherCondition.WC_CLEAR, WorldValue("s_iWeatherCondition"));
        }
    }
}

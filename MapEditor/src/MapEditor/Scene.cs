using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;     // custom serialization interface
using System.Windows.Forms;
using System.Drawing;
using Editor.Helper;
using EditorBase;
using MapEditor.Scenario;
using MapEditor.TerrainHelper;


namespace MapEditor
{
	/// <summary>
	/// Represents a scene
	/// </summary>
	[Serializable]
	public partial class Scene : ISerializable, IDisposable, IDeserializationCallback
	{
        private bool m_bSceneLoaded = false;            // indicates whether a scene is currently loaded

        private PaintMode_e m_kPaintMode = PaintMode_e.None;           // current paint mode
        private bool m_bPainting = false;               // if true, user is painting on a surface
        private FlowMap m_pFlowMap = null;

        public static EventHandler OnAfterMapCreated = null;

		private EnginePanel	m_pEnginePanel;
		private	string		m_strSceneName;
        private EventHandler m_pTickEventHandler;

        // files in the map folder that hold what the native side keeps of the map: the camera nodes
        // and the markers' fireworks settings
        private const string CAMERA_NODES_FILE = "camera_nodes.dat";
        private const string FIREWORKS_FILE = "fireworks.dat";
        // set while loading: the map folder and the shapes read, whose native parts are read once
        // they are complete
        private string m_strMapDirectory;
        private ArrayList m_lstLoadedShapes = new ArrayList();

		public Scene ()
		{
		
		}

        private void DisposeScene()
        {
            if (m_pTerrain != null)
            {
                // Setting the field to null after removal makes a repeated call do nothing, so
                // Dispose may run more than once.
                ShapeManager.Instance().Remove(m_pTerrain, ShapeRemovalMethod_e.Direct);
                m_pTerrain = null;
            }
            if (m_pFlowMap != null)
            {
                m_pFlowMap.Dispose();
                m_pFlowMap = null;
            }
        }

		/// <summary>
		/// Initializes the scene, along with all shapes and things in the scene
		/// </summary>
		public void Init()
		{
            // Call once per scene; each call subscribes Update and ShapeAdded again, so they would
            // then run once per call.
            m_bSceneLoaded = true;

            m_pTickEventHandler = new EventHandler(this.Update);
            EditorBase.EnginePanel.OnTick += m_pTickEventHandler;

            // initialize the shape manager
            ShapeManager.Instance().Init();
            AddShapeAction.OnShapeAdded += new ShapeEventHandler(this.ShapeAdded);
		}

        public void ImportFromGameData(string strMapDirectory)
        {
            MapEditor.Scenario.MissionBriefing briefing = MapEditor.Scenario.ScenarioEditor.Instance().GetMissionBriefing();

            // The directory is joined by plain concatenation, so strMapDirectory must already end
            // with a path separator.
            string snapshotPath = strMapDirectory + "briefing_screenshot.jpg";
            string artPath = strMapDirectory + "briefing_art.jpg";
            string textPath = strMapDirectory + "briefing_text.dat";

            if (File.Exists(snapshotPath))
            {
                // Copying the file-backed bitmap and disposing the original releases the file,
                // because GDI+ keeps the file locked while a bitmap loaded from it is alive.
                Bitmap snapBmp = new Bitmap(snapshotPath);
                briefing.SnapshotBitmap = new Bitmap(snapBmp);
                snapBmp.Dispose();
            }

            if (File.Exists(artPath))
            {
                // Same copy-and-dispose as the screenshot, so the art file is not held open.
                Bitmap artBmp = new Bitmap(artPath);
                briefing.ArtBitmap = new Bitmap(artBmp);
                artBmp.Dispose();
            }

            // Unlike the two images, this path is not checked for existence first.
            briefing.LoadDescriptionFromFile(textPath);
        }

        /// <summary>
        /// Gets or Sets whether the scene is currently loaded
        /// </summary>
        public bool IsSceneLoaded
        {
            get { return m_bSceneLoaded; }
            set { m_bSceneLoaded = value; }
        }

        /// <summary>
        /// Gets or Sets the name of the scene
        /// </summary>
        public string SceneName
        {
            get { return m_strSceneName; }
            set { this.m_strSceneName = value; }
        }

        public TerrainShape GetTerrain()
        {
            return m_pTerrain;
        }

        public unsafe VEditableTerrain* GetNativeTerrain()
        {
            // Yields a null pointer when there is no terrain.
            return (m_pTerrain != null) ? m_pTerrain.NativeTerrain : null;
        }

        public FlowMap GetFlowMap()
        {
            return m_pFlowMap;
        }

        /// <summary>
        /// Gets or Sets the current paint mode
        /// </summary>
        public PaintMode_e PaintMode
        {
            get { return m_kPaintMode; }
            set { this.m_kPaintMode = value; }
        }

        /// <summary>
        /// Gets or Sets whether we are currently painting
        /// </summary>
        public bool IsPainting
        {
            get { return m_bPainting; }
            set { this.m_bPainting = value; }
        }

        /// <summary>
        /// Called when exporting is ending
        /// </summary>
        private void OnExportEnding()
        {
            IEnumerator enumerator = ShapeManager.Instance().Shapes;

            while(enumerator.MoveNext())
            {
                ((Shape)enumerator.Current).OnExportEnding();
            }
        }

        private void RemoveTerrainShape()
        {
            if (m_pTerrain != null)
            {
                ShapeManager.Instance().Remove(m_pTerrain, ShapeRemovalMethod_e.Direct);
                m_pTerrain = null;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // The terrain goes through ShapeManager, so it is released only on an explicit Dispose
            // and never from a finalizer.
            if (disposing)
                DisposeScene();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private TerrainShape m_pTerrain;
        private IntPtr m_pNativeScene = IntPtr.Zero;
        private Stopwatch m_xTickWatch = new Stopwatch();

        /// <summary>
        /// Gets the native scene; at +380 it holds the camera controller of the 3D view
        /// </summary>
        public IntPtr NativePointer
        {
            get { return m_pNativeScene; }
        }

        /// <summary>
        /// Builds a new map: a flat terrain of the chosen size, the camera over its middle and the
        /// excavation managers; then tells the listeners of OnAfterMapCreated
        /// </summary>
        public void CreateFromParams(SceneConstructionParams pParams, EnginePanel pEnginePanel)
        {
            m_pEnginePanel = pEnginePanel;

            // Tiny maps are 128 tiles a side; each size up adds 32.
            int iMapSize = 128 + 32 * (int)pParams.m_eMapSize;
            m_pTerrain = (TerrainShape)ShapeManager.Instance().Create(typeof(TerrainShape), new object[] { iMapSize }, false);

            // The sea's flow map has a texel per tile corner; red and green at one half mean no flow.
            m_pFlowMap = new FlowMap();
            m_pFlowMap.CreateEditableTexture(iMapSize + 1, iMapSize + 1, 0xFF008080u);

            CreateNativeScene();
            InitLayerManagers();

            // The world shows the new map's time of day and weather, as it does an opened map's.
            MainForm.Instance().UpdateTimeOfDay(false);
            MainForm.Instance().UpdateWeatherCondition();

            if (OnAfterMapCreated != null)
            {
                OnAfterMapCreated(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Reads a scene written by GetObjectData; the context names the map folder that holds the
        /// terrain's, the camera nodes' and the fireworks' files. Like a new scene, it still needs Init.
        /// </summary>
        protected Scene(SerializationInfo info, StreamingContext ctxt)
        {
            info.GetInt16("Scene_Version");
            m_strSceneName = info.GetString("SceneName");
            m_pTerrain = (TerrainShape)info.GetValue("Terrain", typeof(TerrainShape));
            m_pFlowMap = (FlowMap)info.GetValue("FlowMap", typeof(FlowMap));

            // The shapes put themselves into the shape manager once they are complete.
            int iShapeCount = info.GetInt32("ShapeCount");
            for (int i = 0; i < iShapeCount; ++i)
            {
                m_lstLoadedShapes.Add(info.GetValue("Shape" + i, typeof(Shape)));
            }
            m_strMapDirectory = (string)ctxt.Context;

            EstateManager.Instance().DeserializeData(info, ctxt);
            PlayerManager.Instance().DeserializeData(info, ctxt);
            TeamManager.Instance().DeserializeData(info, ctxt);
            ScenarioEditor.Instance().DeserializeData(info, ctxt);

            m_pEnginePanel = MainForm.Instance().m_pEnginePanel;
        }

        /// <summary>
        /// Writes the terrain, every saveable top-level shape and the managers' data; the terrain, the
        /// camera nodes and the markers' fireworks settings go to their own files in the map folder the
        /// context names
        /// </summary>
        public unsafe void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("Scene_Version", (short)1);
            info.AddValue("SceneName", m_strSceneName);
            info.AddValue("Terrain", m_pTerrain);
            info.AddValue("FlowMap", m_pFlowMap);

            // Children are written by their parents.
            ArrayList lstShapes = new ArrayList();
            IEnumerator enumerator = ShapeManager.Instance().Shapes;
            while (enumerator.MoveNext())
            {
                Shape pShape = (Shape)enumerator.Current;
                if (pShape != m_pTerrain && pShape.CanSave && pShape.Parent == null && pShape != MainForm.Instance().GetPlacingShape())
                {
                    lstShapes.Add(pShape);
                }
            }
            info.AddValue("ShapeCount", lstShapes.Count);
            for (int i = 0; i < lstShapes.Count; ++i)
            {
                info.AddValue("Shape" + i, lstShapes[i]);
            }

            EstateManager.Instance().SerializeData(info, ctxt);
            PlayerManager.Instance().SerializeData(info, ctxt);
            TeamManager.Instance().SerializeData(info, ctxt);
            ScenarioEditor.Instance().SerializeData(info, ctxt);

            MainForm.Instance().GetCameraSystem()->SaveToFile(Path.Combine((string)ctxt.Context, CAMERA_NODES_FILE));
            StrongholdBase.MapMarker.SaveFireworksToFile(GetNativeMarkers(lstShapes), Path.Combine((string)ctxt.Context, FIREWORKS_FILE));
        }

        /// <summary>
        /// Runs once the whole map is read: the managers finish their data, the camera nodes and the
        /// markers' fireworks settings are read, and the view and the excavation managers are set up
        /// for the terrain
        /// </summary>
        public unsafe void OnDeserialization(object sender)
        {
            EstateManager.Instance().OnAfterDeserialization();
            PlayerManager.Instance().OnAfterDeserialization();
            TeamManager.Instance().OnAfterDeserialization();
            ScenarioEditor.Instance().OnAfterDeserialization();

            MainForm.Instance().GetCameraSystem()->LoadFromFile(Path.Combine(m_strMapDirectory, CAMERA_NODES_FILE));
            StrongholdBase.MapMarker.LoadFireworksFromFile(GetNativeMarkers(m_lstLoadedShapes), Path.Combine(m_strMapDirectory, FIREWORKS_FILE));

            CreateNativeScene();
            InitLayerManagers();
        }

        /// <summary>
        /// Stops the scene: no more ticks, the excavation managers and every shape are gone, the native
        /// scene is freed
        /// </summary>
        public void DeInit()
        {
            EditorBase.EnginePanel.OnTick -= m_pTickEventHandler;
            AddShapeAction.OnShapeAdded -= new ShapeEventHandler(this.ShapeAdded);

            LayerChangeHelper.Instance().DeInit();
            PitchLayerManager.Instance().DeInit();
            RiverLayerManager.Instance().DeInit();

            ShapeManager.Instance().DeInit();

            if (m_pNativeScene != IntPtr.Zero)
            {
                unsafe
                {
                    NativeHeap.Free((void*)Marshal.ReadIntPtr(m_pNativeScene + 380));
                    NativeHeap.Free((void*)m_pNativeScene);
                }
                m_pNativeScene = IntPtr.Zero;
            }
            m_xTickWatch.Reset();
            m_bSceneLoaded = false;
        }

        /// <summary>
        /// One engine tick: moves the brush cursor, applies or ends the brush stroke (on the flow map in
        /// its paint mode), and tells what stands on the terrain that the ground under it changed
        /// </summary>
        public unsafe void Update(object sender, EventArgs e)
        {
            // Strokes run in real time whatever the frame rate; a long pause counts as a tenth of a second.
            float fSeconds = Math.Min((float)m_xTickWatch.Elapsed.TotalSeconds, 0.1f);
            m_xTickWatch.Reset();
            m_xTickWatch.Start();

            if (m_pTerrain == null)
            {
                return;
            }

            m_pTerrain.UpdateCursor();
            if (m_bPainting && m_kPaintMode == PaintMode_e.FlowMap)
            {
                PaintFlowMap(fSeconds);
            }
            else if (m_bPainting)
            {
                m_pTerrain.ApplyBrush(fSeconds);
            }
            else
            {
                m_pFlowMap.EndPainting();
                m_pTerrain.EndBrushStroke();
            }
            TerrainCallbackHandler.DispatchTerrainChanges(m_pTerrain.NativeTerrain);
        }

        /// <summary>
        /// One step of a flow stroke: the cursor is the flow map's new point, and the direction from its
        /// last point is painted under the terrain's brush
        /// </summary>
        private unsafe void PaintFlowMap(float fSeconds)
        {
            VEditableTerrain* pTerrain = m_pTerrain.NativeTerrain;
            VisVector_cl vPoint;
            vPoint.x = pTerrain->m_fCursorX;
            vPoint.y = pTerrain->m_fCursorY;
            vPoint.z = 0.0f;
            vPoint.w = 1.0f;
            if (m_pFlowMap.AddDrawingPoint(&vPoint))
            {
                VisVector_cl vColour;
                m_pFlowMap.GetPaintColor(&vColour, Math.Min(1.0f, m_pTerrain.BrushIntensity * fSeconds * 10.0f));
                VEditableTerrain.PaintTexture(pTerrain, m_pFlowMap.GetTexture(), m_pTerrain.ActiveBrush, vPoint.x, vPoint.y, m_pTerrain.BrushRadius, &vColour, false);
            }
        }

        /// <summary>
        /// A shape added to the scene is put onto the ground (or the sea) under it
        /// </summary>
        public unsafe void ShapeAdded(Shape pShape)
        {
            Vector3f vPosition = pShape.Position;
            vPosition.Z = SimInterface.getTerrainHeightOrWater(SimInterface.getRoot(), vPosition.NativeInstance, 0);
            pShape.Position = vPosition;
        }

        /// <summary>
        /// Works out the logic layer's blocked and water bits from the terrain: a tile is blocked where
        /// its main detail texture is not walkable, and water where the sea lies above its ground
        /// </summary>
        public unsafe void UpdateLogicLayer()
        {
            VEditableTerrain* pTerrain = m_pTerrain.NativeTerrain;
            StrongholdBase.Layer* pLayer = VEditableTerrain.GetLogicLayer(pTerrain);

            Dictionary<int, bool> mapWalkable = new Dictionary<int, bool>();
            IEnumerator<DetailTexture> itTextures = (IEnumerator<DetailTexture>)m_pTerrain.DetailTextureEnumerator;
            while (itTextures.MoveNext())
            {
                mapWalkable[itTextures.Current.TextureID] = itTextures.Current.Walkable;
            }

            for (int iY = 0; iY < pLayer->m_iHeight; ++iY)
            {
                for (int iX = 0; iX < pLayer->m_iWidth; ++iX)
                {
                    bool bWalkable;
                    bool bBlocked = mapWalkable.TryGetValue(VEditableTerrain.GetDominantTexture(pTerrain, iX, iY), out bWalkable) && !bWalkable;
                    StrongholdBase.Layer.SetTileBits(pLayer, iX, iY, VEditableTerrain.LAYER_BLOCKED, bBlocked);

                    VisVector_cl vCentre;
                    vCentre.x = (iX + 0.5f) * TerrainShape.TILE_SIZE;
                    vCentre.y = (iY + 0.5f) * TerrainShape.TILE_SIZE;
                    vCentre.z = 0.0f;
                    vCentre.w = 1.0f;
                    bool bWater = SimInterface.getTerrainHeightOrWater(pTerrain, &vCentre, 0) > VEditableTerrain.GetHeightAt(pTerrain, vCentre.x, vCentre.y);
                    StrongholdBase.Layer.SetTileBits(pLayer, iX, iY, VEditableTerrain.LAYER_WATER, bWater);
                }
            }
        }

        /// <summary>
        /// Sets the logic layer's pitch, river and moat bits from the pitch, river and moat shapes, and
        /// registers their tiles in the managers' grids again
        /// </summary>
        public unsafe void UpdateLogicLayerFromExcavations()
        {
            StrongholdBase.Layer* pLayer = VEditableTerrain.GetLogicLayer(m_pTerrain.NativeTerrain);
            for (int iY = 0; iY < pLayer->m_iHeight; ++iY)
            {
                for (int iX = 0; iX < pLayer->m_iWidth; ++iX)
                {
                    StrongholdBase.Layer.SetTileBits(pLayer, iX, iY, VEditableTerrain.LAYER_EXCAVATIONS, false);
                }
            }

            IEnumerator enumerator = ShapeManager.Instance().Shapes;
            while (enumerator.MoveNext())
            {
                MoatShape pMoat = enumerator.Current as MoatShape;
                PitchShape pPitch = enumerator.Current as PitchShape;
                RiverShape pRiver = enumerator.Current as RiverShape;
                if (pMoat != null && pMoat.GetNodeList() != null)
                {
                    SetLayerBits(pLayer, pMoat.GetNodeList(), 128);
                    pMoat.UpdateMoatGrid();
                }
                else if (pPitch != null && pPitch.GetNodeList() != null)
                {
                    SetLayerBits(pLayer, pPitch.GetNodeList(), 8);
                    pPitch.UpdatePitchGrid();
                }
                else if (pRiver != null && pRiver.GetNodeList() != null)
                {
                    SetLayerBits(pLayer, pRiver.GetNodeList(), 16);
                    pRiver.UpdateRiverGrid();
                }
            }
        }

        /// <summary>
        /// The addresses of the native markers of the map markers among the shapes
        /// </summary>
        private static unsafe List<int> GetNativeMarkers(ArrayList lstShapes)
        {
            List<int> lstMarkers = new List<int>();
            foreach (object pShape in lstShapes)
            {
                MapMarkerShape pMarker = pShape as MapMarkerShape;
                if (pMarker != null)
                {
                    lstMarkers.Add((int)pMarker.NativeInstance);
                }
            }
            return lstMarkers;
        }

        private static unsafe void SetLayerBits(StrongholdBase.Layer* pLayer, List<LayerHelper.LocationNode> lstNodes, byte uBits)
        {
            foreach (LayerHelper.LocationNode pNode in lstNodes)
            {
                StrongholdBase.Layer.SetTileBits(pLayer, pNode.X, pNode.Y, uBits, true);
            }
        }

        /// <summary>
        /// The native scene with the 3D view's camera controller at +380
        /// </summary>
        private unsafe void CreateNativeScene()
        {
            m_pNativeScene = (IntPtr)NativeHeap.Alloc(388);
            ResetCamera();
        }

        /// <summary>
        /// Gives the 3D view a fresh camera controller at +380, looking at the middle of the map
        /// </summary>
        public unsafe void ResetCamera()
        {
            NativeHeap.Free((void*)Marshal.ReadIntPtr(m_pNativeScene + 380));
            IntPtr pCamController = ScrollingCamController.Create();
            Marshal.WriteIntPtr(m_pNativeScene + 380, pCamController);

            VisVector_cl* pTarget = pCamController.AsNative<ScrollingCamController>().Target;
            pTarget->x = pTarget->y = m_pTerrain.MapSize * TerrainShape.TILE_SIZE * 0.5f;
        }

        private void InitLayerManagers()
        {
            LayerChangeHelper.Instance().Init(m_pTerrain.MapSize);
            PitchLayerManager.Instance().Init(m_pTerrain.MapSize);
            RiverLayerManager.Instance().Init(m_pTerrain.MapSize);
        }
	}
}

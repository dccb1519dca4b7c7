using System;
using System.IO;
using System.Collections;
using System.Runtime.Serialization;     // custom serialization interface
using System.Windows.Forms;
using System.Drawing;
using EditorBase;
using MapEditor.Scenario;


namespace MapEditor
{
	/// <summary>
	/// Represents a scene
	/// </summary>
	[Serializable]
	public partial class Scene : ISerializable, IDisposable
	{
        private bool m_bSceneLoaded = false;            // indicates whether a scene is currently loaded

        private PaintMode_e m_kPaintMode = PaintMode_e.None;           // current paint mode
        private bool m_bPainting = false;               // if true, user is painting on a surface
        private FlowMap m_pFlowMap = null;

        public static EventHandler OnAfterMapCreated = null;

		private EnginePanel	m_pEnginePanel;
		private	string		m_strSceneName;
        private EventHandler m_pTickEventHandler;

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
	}
}

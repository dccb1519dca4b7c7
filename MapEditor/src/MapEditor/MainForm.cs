/*
 * Runs the map editor's main window: it builds the menus, toolbars, docked panels and tool tabs,
 * then carries one map (a Scene) through new, open, save, import/export and close. The form is a
 * single instance and the central point the tool panels call for the selection gizmo, the shape
 * being placed, the camera and the loaded scene. Loading a map always goes through CloseScene
 * first and ends with OnSceneLoaded, which hands the scene to each panel; CloseScene tells the
 * same panels it is going and resets the shared managers. The undo stack's StackModified event
 * marks the scene dirty, which the title bar and the lose-changes prompt both read. Native memory
 * for the camera system and the announcement handler is allocated here and freed on closing and
 * disposal.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using WeifenLuo.WinFormsUI.Docking;
using System.Runtime.Serialization.Formatters.Soap;
using EditorBase;
using System.Runtime.InteropServices;
using MapEditor.Scenario;
using Ionic.Zip;
using MapEditor.GenericHelper;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using Editor.Helper;

namespace MapEditor
{
    public unsafe partial class MainForm : Form, IAnnouncementHandler
    {
        ///////////////////////////////
        // Singleton related functions
        private static MainForm sm_singleton = null;

        // Private members:
        private Scene m_pBaseScene;
        /// <summary>
        /// Full path of the .shmap file the map was opened from or last saved to; null means the
        /// map has no file yet, which makes Save ask for one.
        /// </summary>
        private string m_strMapPath;

        /// <summary>
        /// Raised by SetPlacingShape with the new shape, or null when placing stops.
        /// </summary>
        public ShapeEventHandler PlacingShapeChanged;
        public EnginePanel m_pEnginePanel;

        /// <summary>
        /// One panel per tool tab, created in InitPanels and parented to the matching tab page.
        /// </summary>
        private TerrainEditorPanelFreeStyle m_pTerrainEditorPanel;
        private TerrainPaintingPanel m_pTerrainPaintingPanel;
        private VegetationPaintingPanel m_pVegetationPaintingPanel;
        private WaterEditorPanel m_pWaterEditorPanel;
        private MapMarkerPanelGeneric m_pMarkersPanel;
        private BuildingPanel m_pBuildingPanel;
        private UnitPanel m_pUnitPanel;
        private FactionsPanel m_pFactionsPanel;
        private PathingPanel m_pPathingPanel;
        private WallsPanel m_pWallsPanel;
        private CameraPanel m_pCameraPanel;
        private SoundEmitterPanel m_pSoundPanel;
        private FireworksPanel m_pFireworksPanel;
        private ResourcesPanel m_pResourcesPanel;
        private AtmospherePanel m_pAtmospherePanel;
        private LayerViewPanel m_pLayerViewPanel;

        /// <summary>
        /// Designer-built controls. Most carry a localisation key in Tag, which
        /// UpdateLocalisationTags turns into their shown text.
        /// </summary>
        private System.Windows.Forms.ImageList imageListTabs;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFile;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNew;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSave;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEdit;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemUndo;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRedo;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemViewHistory;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTools;
        private System.Windows.Forms.MenuStrip menuStripMain;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEditScenario;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSaveAs;
        private System.Windows.Forms.ToolStripButton toolStripButtonMove;
        private System.Windows.Forms.ToolStripButton toolStripButtonRotate;
        private System.Windows.Forms.ToolStripButton toolStripButtonScale;
        private System.Windows.Forms.ToolStrip toolStripMain;
        private System.Windows.Forms.OpenFileDialog openSceneDialog;
        private System.Windows.Forms.SaveFileDialog saveSceneDialog;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemImportScenario;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemExportScenario;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemWireframeMode;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTerrainLOD;
        private System.Windows.Forms.ToolStripMenuItem lowLODToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem highLODToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemResetCamera;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolStripButtonGrid;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemClose;
        private System.Windows.Forms.TabControl tabControlTools;
        private System.Windows.Forms.TabPage tabPageBuildings;
        private System.Windows.Forms.TabPage tabPageLandscape;
        private System.Windows.Forms.TabPage tabPageWater;
        private System.Windows.Forms.TabPage tabPageTexture;
        private System.Windows.Forms.TabPage tabPageVegetation;
        private System.Windows.Forms.TabPage tabPagePathing;
        private System.Windows.Forms.TabPage tabPageMarkers;
        private System.Windows.Forms.TabPage tabPageFactions;
        private System.Windows.Forms.TabPage tabPageResources;
        private System.Windows.Forms.TabPage tabPageWalls;
        private System.Windows.Forms.TabPage tabPageCamera;
        private System.Windows.Forms.TabPage tabPageSound;
        private System.Windows.Forms.TabPage tabPageFireworks;
        private System.Windows.Forms.TabPage tabPageAtmosphere;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton toolStripButtonScenario;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOptions;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSetLanguage;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTemporary;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemEstates;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemDoAllFixes;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRemoveInvisibleEstates;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemResetPlayersOfTheNeutralAndHostileEstates;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemReassignShapesToEstates;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemReloadResources;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemUpdateLogicLayer;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemReloadBorders;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRecomputeVisibility;
        private System.Windows.Forms.ToolStripMenuItem updateLogicLayerFromExcavationDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButtonLockMap;
        private System.Windows.Forms.ImageList imageListGeneric;
        private System.Windows.Forms.ToolStripMenuItem reloadTextureDataToolStripMenuItem;
        private System.Windows.Forms.TabPage tabPageLayers;
        private System.Windows.Forms.TabPage tabPageUnits;

        /// <summary>
        /// Terrain LOD factor chosen from the Tools menu: 0.4 for Low, 1.0 for High. It is kept
        /// even with no map loaded and applied when one loads.
        /// </summary>
        private float m_fLODScaling;
        /// <summary>
        /// Backing field of SceneDirty, read directly by ConfirmLoseChanges and UpdateMainTitle.
        /// </summary>
        private bool m_bSceneDirty;
        private ShapePropertiesPanel m_pShapePropertiesPanel;
        private ShapesTreePanel m_pShapesTreePanel;
        /// <summary>
        /// Shape following the mouse before it is put down. It is already in the scene, so dropping
        /// it must remove it from the ShapeManager too.
        /// </summary>
        private Shape m_pPlacingShape;
        /// <summary>
        /// Native camera system, allocated and constructed in InitCamera and destroyed and freed in
        /// DeInitCamera; null outside that span.
        /// </summary>
        private CameraSystem* m_pMainCameraSystem;
        private DockPanel m_pDockPanel;
        private DockContent m_pShapeTreeDockingControl;
        private DockContent m_pToolsDockingControl;
        private DockContent m_pShapePropertiesDockingControl;
        /// <summary>
        /// Tab that was selected at the last UpdateTabSettings, used to tell a real tab change from
        /// a repeat.
        /// </summary>
        private TabPage m_pPreviousSelectedTab;
        /// <summary>
        /// Native handler that passes engine announcements to OnAnnouncementIssued; allocated in
        /// the constructor and released in ReleaseResources.
        /// </summary>
        private AnnouncementCallbackHandler* m_pAnnouncementCallbackHandler;

        // Public members:
        public Scene BaseScene
        {
            // The getter and setter only hold the reference; setting a scene does not notify
            // panels, which OnSceneLoaded does.
            get { return m_pBaseScene; }
            set { m_pBaseScene = value; }
        }

        /**
         * Tells the application that the scene has been unloaded!
         **/
        public void CloseScene()
        {
            // The map's edits and the shape being placed go with it.
            RemovePlacingShapeFromScene();
            // Both the done and the undone stacks are emptied, so no action can reach back into
            // the scene about to be destroyed.
            m_pEnginePanel.UndoStack.Stack.Clear();
            m_pEnginePanel.UndoStack.UndoneStack.Clear();

            // Panels are told while the scene is still initialised, before DeInit and Dispose run
            // further down.
            m_pTerrainPaintingPanel.OnSceneUnloading();
            m_pCameraPanel.OnSceneUnloading();
            m_pFactionsPanel.OnSceneUnloading();
            m_pMarkersPanel.OnSceneUnloading();
            m_pSoundPanel.OnSceneUnloading();
            m_pTerrainEditorPanel.OnSceneUnloading();
            m_pWaterEditorPanel.OnSceneUnloading();
            m_pVegetationPaintingPanel.OnSceneUnloading();
            m_pFireworksPanel.OnSceneUnloading();
            m_pAtmospherePanel.OnSceneUnloading();
            m_pUnitPanel.OnSceneUnloading();
            m_pLayerViewPanel.OnSceneUnloading();

            // Pausing stops the engine panel working on a scene that is being torn down.
            m_pEnginePanel.IsPaused = true;

            // Clearing the path means the next Save asks for a file name.
            MapPath = null;
            // The shared managers hold per-map state; resetting them here keeps one map's estates,
            // players, teams and scenario out of the next.
            EstateManager.Instance().Reset();
            PlayerManager.Instance().Reset();
            TeamManager.Instance().Reset();
            MapEditor.Scenario.ScenarioEditor.Instance().Reset();

            // CloseScene is also called when no map is open (from New and Open), so the scene is
            // torn down only if one is loaded.
            if (IsSceneLoaded())
            {
                m_pBaseScene.DeInit();
                m_pBaseScene.Dispose();
                m_pBaseScene = null;
            }

            // With the scene gone the lock button is hidden by UpdateMapLockButton.
            UpdateMapLockButton();

            // The workspace is left as at start: no map, nothing to save, the tools disabled.
            SceneDirty = false;
            EnableWorkspace( false );
        }

        /// <summary>
        /// The U1 attributes on this form's bool returns and parameters marshal them as one byte
        /// when the call crosses to native code.
        /// </summary>
        [return: MarshalAs (UnmanagedType.U1)]
        public bool IsSceneLoaded()
        {
            // A Scene object can exist without a loaded map, so both the reference and its
            // IsSceneLoaded flag must hold.
            return (m_pBaseScene != null && m_pBaseScene.IsSceneLoaded);
        }

        public void SetSelectedShape(Shape pShape, [MarshalAs (UnmanagedType.U1)] bool bExclusive)
        {
            // Selection goes through the engine panel's gizmo; before the engine panel exists the
            // call does nothing.
            Gizmo pGizmo = GetGizmo();
            if (pGizmo != null)
            {
                // With bExclusive true the shape becomes the only selection, otherwise it is added
                // to the current one.
                pGizmo.AddToSelection(pShape, bExclusive);
            }
        }

        public void ToggleShapeSelection(Shape pShape)
        {
            Gizmo pGizmo = GetGizmo();
            if (pGizmo != null) {
                // Adds the shape if it is not selected and removes it if it is, as the gizmo
                // decides.
                pGizmo.ToggleSelection(pShape);
            }
        }

        public Shape GetFirstSelectedShape()
        {
            Gizmo pGizmo = GetGizmo();

            // Returns the selection at index 0, or null when nothing is selected or there is no
            // gizmo.
            if (pGizmo != null && pGizmo.GetSelectionCount() > 0) {
                return pGizmo.GetSelectionByIndex(0);
            }

            return null;
        }

        public void SetPlacingShape(Shape pShape)
        {
            // A new placing shape becomes the sole selection so the gizmo follows it; clearing
            // with null leaves the selection as it is.
            if (pShape != null)
            {
                SetSelectedShape(pShape, true);
            }

            m_pPlacingShape = pShape;
            // The delegate is invoked directly, so it needs a subscriber before any shape is set
            // or cleared.
            PlacingShapeChanged(pShape);
        }

        public Shape GetPlacingShape()
        {
            return m_pPlacingShape;
        }

        public void PlaceDownPlacingShape()
        {
            // Does nothing when no shape is being placed.
            if (m_pPlacingShape != null)
            {
                // The shape stays where the mouse put it, as a step that can be undone.
                m_pEnginePanel.UndoStack.Do(new AddShapeAction(m_pPlacingShape));

                Shape pNewShape;
                // Types are matched exactly with GetType, so a subclass of these shapes falls
                // through to the later branches. Each branch makes a fresh shape of the same kind
                // so the user can keep placing without picking again.
                if (m_pPlacingShape.GetType() == typeof(ResourceShape))
                {
                    // Recreate the shape

                    pNewShape = ResourceShapeManager.Instance().CreateShape(((ResourceShape)m_pPlacingShape).ResourceName);
                    // A new resource shape is made from the same ResourceName; SetPlacingShape
                    // selects it exclusively.
                    SetPlacingShape(pNewShape);
                }
                else if (m_pPlacingShape.GetType() == typeof(WallConnectionRailPointShape))
                {
                    // A rail point is appended to its owner rail, then a new point bound to the
                    // same rail follows the mouse, so successive clicks extend one rail.
                    WallConnectionRailPointShape pPoint = (WallConnectionRailPointShape)m_pPlacingShape;
                    WallConnectionRailShape pRail = pPoint.OwnerRail;
                    pRail.AddPoint(pPoint);
                    WallConnectionRailPointShape pNewPoint = (WallConnectionRailPointShape)ShapeManager.Instance().Create(typeof(WallConnectionRailPointShape), null, false);
                    pNewPoint.OwnerRail = pRail;
                    SetPlacingShape(pNewPoint);
                }
                else if (m_pPlacingShape.GetType() == typeof(WallPointShape))
                {
                    // The wall builder joins the point to the wall being drawn.
                    SetPlacingShape(m_pWallsPanel.AddWallPoint((WallPointShape)m_pPlacingShape));
                }
                else if (m_pPlacingShape.GetType() == typeof(PrefabShape))
                {
                    // A new prefab of the same PrefabType replaces the one just put down.
                    PrefabShape prefab = (PrefabShape)m_pPlacingShape;
                    pNewShape = PrefabShape.Create(prefab.PrefabType);
                    SetPlacingShape(pNewShape);
                }
                else if (ShrubManager.Instance().IsShrubShape(m_pPlacingShape))
                {
                    ShrubShape pShrubShape = (ShrubShape)m_pPlacingShape;
                    pNewShape = ShrubManager.Instance().CreateShapeFromDefinition(pShrubShape.ShrubDef);
                    SetPlacingShape(pNewShape);
                }
                else
                {
                    // Any other kind is placed once; placing stops and listeners are told with
                    // null.
                    SetPlacingShape(null);
                }
            }
        }

        public void RemovePlacingShapeFromScene()
        {
            Shape pPlacingShape = GetPlacingShape();
            if (pPlacingShape != null)
            {
                // The gizmo selection is cleared before the shape is removed so the gizmo no
                // longer refers to it.
                m_pEnginePanel.StaticGizmo.ClearSelection();
                SetPlacingShape(null);
                // The placing shape is already part of the scene, so it has to be removed
                // outright, not just forgotten.
                ShapeManager.Instance().Remove(pPlacingShape, ShapeRemovalMethod_e.REMOVE);
            }
        }

        public Gizmo GetGizmo()
        {
            if (m_pEnginePanel != null) {
                // StaticGizmo is set in InitEnginePanel; null means the engine panel has not been
                // made yet.
                return m_pEnginePanel.StaticGizmo;
            }
            return null;
        }

        public NavigationContext GetNavigationContext()
        {
            if (m_pEnginePanel != null) {
                // InitEnginePanel stores a NavigationContext as the interaction context, so this
                // cast holds for the context made there.
                return (NavigationContext)m_pEnginePanel.StaticInteractionContext;
            }
            return null;
        }

        public CameraSystem* GetCameraSystem()
        {
            // Null before InitCamera and after DeInitCamera.
            return m_pMainCameraSystem;
        }

        [return: MarshalAs (UnmanagedType.U1)]
        public bool IsForbiddenToToggleMapLock()
        {
            // Because IsInReleaseMode returns true, this returns true, so the lock can never be
            // toggled from the editor.
            return IsInReleaseMode();
        }

        [return: MarshalAs (UnmanagedType.U1)]
        public bool IsForbiddenToViewMap()
        {
            // A map is forbidden only when the lock cannot be toggled and the loaded map's
            // settings say it is locked; with no map loaded nothing is forbidden.
            if (IsSceneLoaded())
            {
                MapSettings settings = MapEditor.Scenario.ScenarioEditor.Instance().GetMapSettings();
                // Example: IsForbiddenToToggleMapLock true and MapLocked true gives true, so Open
                // closes the map again; MapLocked false gives false and the map opens.
                return (IsForbiddenToToggleMapLock() && settings.MapLocked);
            }
            return false;
        }

        [return: MarshalAs (UnmanagedType.U1)]
        public bool IsInReleaseMode()
        {
            // Always true: it hides the Temporary and Edit menus in
            // UpdateVisibilityForGeneralPublic and blocks map-lock toggling.
            return true;
        }

        public void UpdateLocalisationTags()
        {
            LocalisationManager pManager = LocalisationManager.Instance();

            // Without a valid language the form's own texts keep their current values, but the
            // panels below are still asked to update.
            if (pManager.HasValidLanguage())
            {
                // The title also comes from a key in Tag, and UpdateMainTitle appends the map name
                // and dirty mark.
                UpdateMainTitle();

                // Tabs
                tabPageBuildings.Text = pManager.GetString((string)tabPageBuildings.Tag);
                // Each control's Tag holds its localisation key, set in InitializeComponent or
                // InitPanels, and GetString turns it into the shown text.
                tabPageLandscape.Text = pManager.GetString((string)tabPageLandscape.Tag);
                tabPageWater.Text = pManager.GetString((string)tabPageWater.Tag);
                tabPageTexture.Text = pManager.GetString((string)tabPageTexture.Tag);
                tabPageVegetation.Text = pManager.GetString((string)tabPageVegetation.Tag);
                tabPagePathing.Text = pManager.GetString((string)tabPagePathing.Tag);
                tabPageMarkers.Text = pManager.GetString((string)tabPageMarkers.Tag);
                tabPageFactions.Text = pManager.GetString((string)tabPageFactions.Tag);
                tabPageResources.Text = pManager.GetString((string)tabPageResources.Tag);
                tabPageWalls.Text = pManager.GetString((string)tabPageWalls.Tag);
                tabPageCamera.Text = pManager.GetString((string)tabPageCamera.Tag);
                tabPageSound.Text = pManager.GetString((string)tabPageSound.Tag);
                tabPageFireworks.Text = pManager.GetString((string)tabPageFireworks.Tag);
                tabPageUnits.Text = pManager.GetString((string)tabPageUnits.Tag);
                tabPageAtmosphere.Text = pManager.GetString((string)tabPageAtmosphere.Tag);

                // Menus
                // File
                toolStripMenuItemFile.Text = pManager.GetString((string)toolStripMenuItemFile.Tag);
                toolStripMenuItemNew.Text = pManager.GetString((string)toolStripMenuItemNew.Tag);
                toolStripMenuItemOpen.Text = pManager.GetString((string)toolStripMenuItemOpen.Tag);
                toolStripMenuItemSave.Text = pManager.GetString((string)toolStripMenuItemSave.Tag);
                toolStripMenuItemSaveAs.Text = pManager.GetString((string)toolStripMenuItemSaveAs.Tag);
                toolStripMenuItemClose.Text = pManager.GetString((string)toolStripMenuItemClose.Tag);
                toolStripMenuItemImportScenario.Text = pManager.GetString((string)toolStripMenuItemImportScenario.Tag);
                toolStripMenuItemExportScenario.Text = pManager.GetString((string)toolStripMenuItemExportScenario.Tag);
                toolStripMenuItemExit.Text = pManager.GetString((string)toolStripMenuItemExit.Tag);

                // Edit
                toolStripMenuItemEdit.Text = pManager.GetString((string)toolStripMenuItemEdit.Tag);
                toolStripMenuItemUndo.Text = pManager.GetString((string)toolStripMenuItemUndo.Tag);
                toolStripMenuItemRedo.Text = pManager.GetString((string)toolStripMenuItemRedo.Tag);
                toolStripMenuItemViewHistory.Text = pManager.GetString((string)toolStripMenuItemViewHistory.Tag);

                // Options
                toolStripMenuItemOptions.Text = pManager.GetString((string)toolStripMenuItemOptions.Tag);
                toolStripMenuItemSetLanguage.Text = pManager.GetString((string)toolStripMenuItemSetLanguage.Tag);

                // Tools
                toolStripMenuItemTools.Text = pManager.GetString((string)toolStripMenuItemTools.Tag);
                toolStripMenuItemEditScenario.Text = pManager.GetString((string)toolStripMenuItemEditScenario.Tag);
                toolStripMenuItemResetCamera.Text = pManager.GetString((string)toolStripMenuItemResetCamera.Tag);
                toolStripMenuItemWireframeMode.Text = pManager.GetString((string)toolStripMenuItemWireframeMode.Tag);
                toolStripMenuItemTerrainLOD.Text = pManager.GetString((string)toolStripMenuItemTerrainLOD.Tag);


                // ToolStrip
                toolStripButtonMove.Text = pManager.GetString((string)toolStripButtonMove.Tag);
                toolStripButtonRotate.Text = pManager.GetString((string)toolStripButtonRotate.Tag);
                toolStripButtonScale.Text = pManager.GetString((string)toolStripButtonScale.Tag);
                toolStripButtonGrid.Text = pManager.GetString((string)toolStripButtonGrid.Tag);
                toolStripButtonScenario.Text = pManager.GetString((string)toolStripButtonScenario.Tag);

                // Docking
                m_pShapeTreeDockingControl.TabText = pManager.GetString((string)m_pShapeTreeDockingControl.Tag);
                m_pToolsDockingControl.TabText = pManager.GetString((string)m_pToolsDockingControl.Tag);
                m_pShapePropertiesDockingControl.TabText = pManager.GetString((string)m_pShapePropertiesDockingControl.Tag);
            }

            // Specific language updates:
            if (m_pTerrainEditorPanel != null) {
                m_pTerrainEditorPanel.UpdateLocalisationTags();
            }

            if (m_pTerrainPaintingPanel != null) {
                m_pTerrainPaintingPanel.UpdateLocalisationTags();
            }

            if (m_pVegetationPaintingPanel != null) {
                m_pVegetationPaintingPanel.UpdateLocalisationTags();
            }

            if (m_pWaterEditorPanel != null) {
                m_pWaterEditorPanel.UpdateLocalisationTags();
            }

            if (m_pMarkersPanel != null) {
                m_pMarkersPanel.UpdateLocalisationTags();
            }

            if (m_pFactionsPanel != null) {
                m_pFactionsPanel.UpdateLocalisationTags();
            }

            if (m_pPathingPanel != null) {
                m_pPathingPanel.UpdateLocalisationTags();
            }

            if (m_pResourcesPanel != null) {
                m_pResourcesPanel.UpdateLocalisationTags();
            }

            if (m_pBuildingPanel != null) {
                m_pBuildingPanel.UpdateLocalisationTags();
            }

            if (m_pUnitPanel != null) {
                m_pUnitPanel.UpdateLocalisationTags();
            }

            if (m_pWallsPanel != null) {
                m_pWallsPanel.UpdateLocalisationTags();
            }

            if (m_pSoundPanel != null) {
                m_pSoundPanel.UpdateLocalisationTags();
            }

            if (m_pCameraPanel != null) {
                m_pCameraPanel.UpdateLocalisationTags();
            }

            if (m_pFireworksPanel != null) {
                m_pFireworksPanel.UpdateLocalisationTags();
            }

            if (m_pAtmospherePanel != null) {
                m_pAtmospherePanel.UpdateLocalisationTags();
            }
        }

        // ~ Public members

        public bool SceneDirty
        {
            [return: MarshalAs (UnmanagedType.U1)]
            get { return m_bSceneDirty; }
            [param: MarshalAs (UnmanagedType.U1)]
            set
            {
                // Every change of the dirty flag refreshes the title, which shows " *" while
                // dirty.
                m_bSceneDirty = value;
                UpdateMainTitle();
            }
        }

        /// <summary>
        /// Read-only access to the markers panel for callers that need it.
        /// </summary>
        public MapMarkerPanelGeneric MarkerPanelGeneric { get { return m_pMarkersPanel; } }
        /// <summary>
        /// The path is stored as given; no file is touched when it is set.
        /// </summary>
        public string MapPath { get { return m_strMapPath; } set { m_strMapPath = value; } }

        // ~ Public members

        ////////////////////////////////
        // Singleton functions
        public static MainForm Instance()
        {
            // Created on first call. The constructor is private, so this is the only way to get
            // the form.
            if( sm_singleton == null )
            {
                sm_singleton = new MainForm();
            }

            return sm_singleton;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Builds the menus, toolbar, file dialogs, tab pages and image lists and wires their click
        /// handlers. imageListGeneric holds the locked picture at index 0 and the unlocked one at
        /// 1, which UpdateMapLockButton relies on. The lock button starts hidden, and tabPageLayers
        /// is built here but is not placed into tabControlTools.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( MainForm ) );
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonMove = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRotate = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonScale = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonGrid = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonScenario = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonLockMap = new System.Windows.Forms.ToolStripButton();
            this.openSceneDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveSceneDialog = new System.Windows.Forms.SaveFileDialog();
            this.imageListTabs = new System.Windows.Forms.ImageList( this.components );
            this.toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemNew = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSave = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemImportScenario = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemExportScenario = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemViewHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTools = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemEditScenario = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemResetCamera = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemWireframeMode = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTerrainLOD = new System.Windows.Forms.ToolStripMenuItem();
            this.lowLODToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.highLODToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSetLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTemporary = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemReloadResources = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRecomputeVisibility = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemUpdateLogicLayer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemReloadBorders = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemEstates = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemDoAllFixes = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRemoveInvisibleEstates = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemResetPlayersOfTheNeutralAndHostileEstates = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemReassignShapesToEstates = new System.Windows.Forms.ToolStripMenuItem();
            this.updateLogicLayerFromExcavationDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reloadTextureDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelMain = new System.Windows.Forms.Panel();
            this.tabControlTools = new System.Windows.Forms.TabControl();
            this.tabPageBuildings = new System.Windows.Forms.TabPage();
            this.tabPageUnits = new System.Windows.Forms.TabPage();
            this.tabPageWalls = new System.Windows.Forms.TabPage();
            this.tabPageLandscape = new System.Windows.Forms.TabPage();
            this.tabPageTexture = new System.Windows.Forms.TabPage();
            this.tabPageWater = new System.Windows.Forms.TabPage();
            this.tabPageVegetation = new System.Windows.Forms.TabPage();
            this.tabPageResources = new System.Windows.Forms.TabPage();
            this.tabPagePathing = new System.Windows.Forms.TabPage();
            this.tabPageMarkers = new System.Windows.Forms.TabPage();
            this.tabPageFactions = new System.Windows.Forms.TabPage();
            this.tabPageCamera = new System.Windows.Forms.TabPage();
            this.tabPageSound = new System.Windows.Forms.TabPage();
            this.tabPageFireworks = new System.Windows.Forms.TabPage();
            this.tabPageAtmosphere = new System.Windows.Forms.TabPage();
            this.imageListGeneric = new System.Windows.Forms.ImageList( this.components );
            this.tabPageLayers = new System.Windows.Forms.TabPage();
            this.toolStripMain.SuspendLayout();
            this.menuStripMain.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.tabControlTools.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripMain
            // 
            this.toolStripMain.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonMove,
            this.toolStripButtonRotate,
            this.toolStripButtonScale,
            this.toolStripSeparator5,
            this.toolStripButtonGrid,
            this.toolStripSeparator6,
            this.toolStripButtonScenario,
            this.toolStripButtonLockMap} );
            this.toolStripMain.Location = new System.Drawing.Point( 0, 24 );
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size( 1184, 25 );
            this.toolStripMain.TabIndex = 1;
            this.toolStripMain.Text = "toolStripMain";
            // 
            // toolStripButtonMove
            // 
            this.toolStripButtonMove.Checked = true;
            this.toolStripButtonMove.CheckOnClick = true;
            this.toolStripButtonMove.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripButtonMove.Image = ((System.Drawing.Image)( resources.GetObject( "toolStripButtonMove.Image" ) ));
            this.toolStripButtonMove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonMove.Name = "toolStripButtonMove";
            this.toolStripButtonMove.Size = new System.Drawing.Size( 57, 22 );
            this.toolStripButtonMove.Tag = "MAIN_TOOLBAR_MOVE";
            this.toolStripButtonMove.Text = "Move";
            this.toolStripButtonMove.Click += new System.EventHandler( this.OnMoveButtonClicked );
            // 
            // toolStripButtonRotate
            // 
            this.toolStripButtonRotate.CheckOnClick = true;
            this.toolStripButtonRotate.Image = ((System.Drawing.Image)( resources.GetObject( "toolStripButtonRotate.Image" ) ));
            this.toolStripButtonRotate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonRotate.Name = "toolStripButtonRotate";
            this.toolStripButtonRotate.Size = new System.Drawing.Size( 61, 22 );
            this.toolStripButtonRotate.Tag = "MAIN_TOOLBAR_ROTATE";
            this.toolStripButtonRotate.Text = "Rotate";
            this.toolStripButtonRotate.Click += new System.EventHandler( this.OnRotateButtonClicked );
            // 
            // toolStripButtonScale
            // 
            this.toolStripButtonScale.CheckOnClick = true;
            this.toolStripButtonScale.Image = ((System.Drawing.Image)( resources.GetObject( "toolStripButtonScale.Image" ) ));
            this.toolStripButtonScale.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonScale.Name = "toolStripButtonScale";
            this.toolStripButtonScale.Size = new System.Drawing.Size( 54, 22 );
            this.toolStripButtonScale.Tag = "MAIN_TOOLBAR_SCALE";
            this.toolStripButtonScale.Text = "Scale";
            this.toolStripButtonScale.Click += new System.EventHandler( this.OnScaleButtonClicked );
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size( 6, 25 );
            // 
            // toolStripButtonGrid
            // 
            this.toolStripButtonGrid.Image = ((System.Drawing.Image)( resources.GetObject( "toolStripButtonGrid.Image" ) ));
            this.toolStripButtonGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonGrid.Name = "toolStripButtonGrid";
            this.toolStripButtonGrid.Size = new System.Drawing.Size( 49, 22 );
            this.toolStripButtonGrid.Tag = "MAIN_TOOLBAR_GRID";
            this.toolStripButtonGrid.Text = "Grid";
            this.toolStripButtonGrid.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolStripButtonGrid.Click += new System.EventHandler( this.OnGridClicked );
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size( 6, 25 );
            // 
            // toolStripButtonScenario
            // 
            this.toolStripButtonScenario.Image = ((System.Drawing.Image)( resources.GetObject( "toolStripButtonScenario.Image" ) ));
            this.toolStripButtonScenario.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonScenario.Name = "toolStripButtonScenario";
            this.toolStripButtonScenario.Size = new System.Drawing.Size( 95, 22 );
            this.toolStripButtonScenario.Tag = "MAIN_TOOLBAR_EDIT_SCENARIO";
            this.toolStripButtonScenario.Text = "Edit Scenario";
            this.toolStripButtonScenario.Click += new System.EventHandler( this.OnMenuEditScenarioClicked );
            // 
            // toolStripButtonLockMap
            // 
            this.toolStripButtonLockMap.Alignment = ToolStripItemAlignment.Right;
            this.toolStripButtonLockMap.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonLockMap.Name = "toolStripButtonLockMap";
            this.toolStripButtonLockMap.Size = new System.Drawing.Size( 63, 22 );
            this.toolStripButtonLockMap.Text = "Lock Map";
            this.toolStripButtonLockMap.Visible = false;
            this.toolStripButtonLockMap.Click += new System.EventHandler( this.OnLockMapButtonClicked );
            // 
            // openSceneDialog
            // 
            this.openSceneDialog.DefaultExt = "shmap";
            this.openSceneDialog.Filter = "Stronghold Map files|*.shmap";
            this.openSceneDialog.Title = "Open a map";
            // 
            // saveSceneDialog
            // 
            this.saveSceneDialog.DefaultExt = "shmap";
            this.saveSceneDialog.Filter = "Stronghold Map files|*.shmap";
            this.saveSceneDialog.Title = "Save a scene";
            // 
            // imageListTabs
            // 
            this.imageListTabs.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "imageListTabs.ImageStream" ) ) );
            this.imageListTabs.TransparentColor = System.Drawing.Color.White;
            this.imageListTabs.Images.SetKeyName( 0, "world.png" );
            this.imageListTabs.Images.SetKeyName( 1, "house.png" );
            this.imageListTabs.Images.SetKeyName( 2, "palette.png" );
            this.imageListTabs.Images.SetKeyName( 3, "paintbrush.png" );
            this.imageListTabs.Images.SetKeyName( 4, "map.png" );
            this.imageListTabs.Images.SetKeyName( 5, "money_yen.png" );
            this.imageListTabs.Images.SetKeyName( 6, "shading.png" );
            this.imageListTabs.Images.SetKeyName( 7, "car.png" );
            this.imageListTabs.Images.SetKeyName( 8, "Pin.png" );
            this.imageListTabs.Images.SetKeyName( 9, "arrow_branch.png" );
            this.imageListTabs.Images.SetKeyName( 10, "user.png" );
            this.imageListTabs.Images.SetKeyName( 11, "group.png" );
            this.imageListTabs.Images.SetKeyName( 12, "factions.png" );
            this.imageListTabs.Images.SetKeyName( 13, "Tractor.png" );
            this.imageListTabs.Images.SetKeyName( 14, "Flower.png" );
            this.imageListTabs.Images.SetKeyName( 15, "Head.png" );
            this.imageListTabs.Images.SetKeyName( 16, "water_drop_small.png" );
            this.imageListTabs.Images.SetKeyName( 17, "Castle_Small.png" );
            this.imageListTabs.Images.SetKeyName( 18, "Clapboard_Small.png" );
            this.imageListTabs.Images.SetKeyName( 19, "sound.png" );
            this.imageListTabs.Images.SetKeyName( 20, "FireExtinguisher2.png" );
            this.imageListTabs.Images.SetKeyName( 21, "Pyramid_Small.png" );
            this.imageListTabs.Images.SetKeyName( 22, "HalfMoon.png" );
            this.imageListTabs.Images.SetKeyName( 23, "Layers.png" );
            // 
            // toolStripMenuItemFile
            // 
            this.toolStripMenuItemFile.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemNew,
            this.toolStripMenuItemOpen,
            this.toolStripMenuItemSave,
            this.toolStripMenuItemSaveAs,
            this.toolStripMenuItemClose,
            this.toolStripSeparator4,
            this.toolStripMenuItemImportScenario,
            this.toolStripMenuItemExportScenario,
            this.toolStripSeparator1,
            this.toolStripMenuItemExit} );
            this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
            this.toolStripMenuItemFile.Size = new System.Drawing.Size( 37, 20 );
            this.toolStripMenuItemFile.Tag = "MAIN_MENU_FILE";
            this.toolStripMenuItemFile.Text = "&File";
            // 
            // toolStripMenuItemNew
            // 
            this.toolStripMenuItemNew.Name = "toolStripMenuItemNew";
            this.toolStripMenuItemNew.Size = new System.Drawing.Size( 158, 22 );
            this.toolStripMenuItemNew.Tag = "MAIN_MENU_FILE_NEW";
            this.toolStripMenuItemNew.Text = "&New";
            this.toolStripMenuItemNew.Click += new System.EventHandler( this.OnMenuNewClicked );
            // 
            // toolStripMenuItemOpen
            // 
            this.toolStripMenuItemOpen.Name = "toolStripMenuItemOpen";
            this.toolStripMenuItemOpen.Size = new System.Drawing.Size( 158, 22 );
            this.toolStripMenuItemOpen.Tag = "MAIN_MENU_FILE_OPEN";
            this.toolStripMenuItemOpen.Text = "&Open";
            this.toolStripMenuItemOpen.Click += new System.EventHandler( this.OnMenuOpenClicked );
            // 
            // toolStripMenuItemSave
            // 
            this.toolStripMenuItemSave.Name = "toolStripMenuItemSave";
            this.toolStripMenuItemSave.Size = new System.Drawing.Size( 158, 22 );
            this.toolStripMenuItemSave.Tag = "MAIN_MENU_FILE_SAVE";
            this.toolStripMenuItemSave.Text = "&Save";
            this.toolStripMenuItemSave.Click += new System.EventHandler( this.OnMenuSaveClicked );
            // 
            // toolStripMenuItemSaveAs
            // 
            this.toolStripMenuItemSaveAs.Name = "toolStripMenuItemSaveAs";
            this.toolStripMenuItemSaveAs.Size = new System.Drawing.Size( 158, 22 );
            this.toolStripMenuItemSaveAs.Tag = "MAIN_MENU_FILE_SAVE_AS";
            this.toolStripMenuItemSaveAs.Text = "Save &As...";
            this.toolStripMenuItemSaveAs.Click += new System.EventHandler( this.OnMenuSaveAsClicked );
            // 
            // toolStripMenuItemClose
            // 
            this.toolStripMenuItemClose.Name = "toolStripMenuItemClose";
            this.toolStripMenuItemClose.Size = new System.Drawing.Size( 158, 22 );
            this.toolStripMenuItemClose.Tag = "MAIN_MENU_FILE_CLOSE";
            this.toolStripMenuItemClose.Text = "&Close";
            this.toolStripMenuItemClose.Click += new System.EventHandler( this.OnMenuCloseClicked );
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size( 155, 6 );
            // 
            // toolStripMenuItemImportScenario
            // 
            this.toolStripMenuItemImportScenario.Name = "toolStripMenuItemImportScenario";
            this.toolStripMenuItemImportScenario.Size = new System.Drawing.Size( 158, 22 );
            this.toolStripMenuItemImportScenario.Tag = "MAIN_MENU_FILE_IMPORT_SCENARIO";
            this.toolStripMenuItemImportScenario.Text = "Import Scenario";
            this.toolStripMenuItemImportScenario.Click += new System.EventHandler( this.OnMenuImportScenarioClicked );
            // 
            // toolStripMenuItemExportScenario
            // 
            this.toolStripMenuItemExportScenario.Name = "toolStripMenuItemExportScenario";
            this.toolStripMenuItemExportScenario.Size = new System.Drawing.Size( 158, 22 );
            this.toolStripMenuItemExportScenario.Tag = "MAIN_MENU_FILE_EXPORT_SCENARIO";
            this.toolStripMenuItemExportScenario.Text = "Export Scenario";
            this.toolStripMenuItemExportScenario.Click += new System.EventHandler( this.OnMenuExportScenarioClicked );
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size( 155, 6 );
            // 
            // toolStripMenuItemExit
            // 
            this.toolStripMenuItemExit.Name = "toolStripMenuItemExit";
            this.toolStripMenuItemExit.Size = new System.Drawing.Size( 158, 22 );
            this.toolStripMenuItemExit.Tag = "MAIN_MENU_FILE_EXIT";
            this.toolStripMenuItemExit.Text = "E&xit";
            this.toolStripMenuItemExit.Click += new System.EventHandler( this.OnMenuExitClicked );
            // 
            // toolStripMenuItemEdit
            // 
            this.toolStripMenuItemEdit.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemUndo,
            this.toolStripMenuItemRedo,
            this.toolStripMenuItemViewHistory} );
            this.toolStripMenuItemEdit.Name = "toolStripMenuItemEdit";
            this.toolStripMenuItemEdit.Size = new System.Drawing.Size( 39, 20 );
            this.toolStripMenuItemEdit.Tag = "MAIN_MENU_EDIT";
            this.toolStripMenuItemEdit.Text = "&Edit";
            // 
            // toolStripMenuItemUndo
            // 
            this.toolStripMenuItemUndo.Name = "toolStripMenuItemUndo";
            this.toolStripMenuItemUndo.ShortcutKeys = ( (System.Windows.Forms.Keys)( ( System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z ) ) );
            this.toolStripMenuItemUndo.Size = new System.Drawing.Size( 192, 22 );
            this.toolStripMenuItemUndo.Tag = "MAIN_MENU_EDIT_UNDO";
            this.toolStripMenuItemUndo.Text = "&Undo";
            this.toolStripMenuItemUndo.Click += new System.EventHandler( this.OnMenuUndoClicked );
            // 
            // toolStripMenuItemRedo
            // 
            this.toolStripMenuItemRedo.Name = "toolStripMenuItemRedo";
            this.toolStripMenuItemRedo.ShortcutKeys = ( (System.Windows.Forms.Keys)( ( System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y ) ) );
            this.toolStripMenuItemRedo.Size = new System.Drawing.Size( 192, 22 );
            this.toolStripMenuItemRedo.Tag = "MAIN_MENU_EDIT_REDO";
            this.toolStripMenuItemRedo.Text = "&Redo";
            this.toolStripMenuItemRedo.Click += new System.EventHandler( this.OnMenuRedoClicked );
            // 
            // toolStripMenuItemViewHistory
            // 
            this.toolStripMenuItemViewHistory.Name = "toolStripMenuItemViewHistory";
            this.toolStripMenuItemViewHistory.ShortcutKeys = ( (System.Windows.Forms.Keys)( ( System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H ) ) );
            this.toolStripMenuItemViewHistory.Size = new System.Drawing.Size( 192, 22 );
            this.toolStripMenuItemViewHistory.Tag = "MAIN_MENU_EDIT_VIEW_HISTORY";
            this.toolStripMenuItemViewHistory.Text = "View &History...";
            this.toolStripMenuItemViewHistory.Click += new System.EventHandler( this.OnMenuViewHistoryClicked );
            // 
            // toolStripMenuItemTools
            // 
            this.toolStripMenuItemTools.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemEditScenario,
            this.toolStripMenuItemResetCamera,
            this.toolStripMenuItemWireframeMode,
            this.toolStripMenuItemTerrainLOD} );
            this.toolStripMenuItemTools.Name = "toolStripMenuItemTools";
            this.toolStripMenuItemTools.Size = new System.Drawing.Size( 48, 20 );
            this.toolStripMenuItemTools.Tag = "MAIN_MENU_TOOLS";
            this.toolStripMenuItemTools.Text = "&Tools";
            // 
            // toolStripMenuItemEditScenario
            // 
            this.toolStripMenuItemEditScenario.Name = "toolStripMenuItemEditScenario";
            this.toolStripMenuItemEditScenario.Size = new System.Drawing.Size( 163, 22 );
            this.toolStripMenuItemEditScenario.Tag = "MAIN_MENU_TOOLS_EDIT_SCENARIO";
            this.toolStripMenuItemEditScenario.Text = "Edit &Scenario";
            this.toolStripMenuItemEditScenario.Click += new System.EventHandler( this.OnMenuEditScenarioClicked );
            // 
            // toolStripMenuItemResetCamera
            // 
            this.toolStripMenuItemResetCamera.Name = "toolStripMenuItemResetCamera";
            this.toolStripMenuItemResetCamera.Size = new System.Drawing.Size( 163, 22 );
            this.toolStripMenuItemResetCamera.Tag = "MAIN_MENU_TOOLS_RESET_CAMERA";
            this.toolStripMenuItemResetCamera.Text = "Reset &Camera";
            this.toolStripMenuItemResetCamera.Click += new System.EventHandler( this.OnMenuResetCameraClicked );
            // 
            // toolStripMenuItemWireframeMode
            // 
            this.toolStripMenuItemWireframeMode.CheckOnClick = true;
            this.toolStripMenuItemWireframeMode.Name = "toolStripMenuItemWireframeMode";
            this.toolStripMenuItemWireframeMode.Size = new System.Drawing.Size( 163, 22 );
            this.toolStripMenuItemWireframeMode.Tag = "MAIN_MENU_TOOLS_WIREFRAME_MODE";
            this.toolStripMenuItemWireframeMode.Text = "&Wireframe Mode";
            this.toolStripMenuItemWireframeMode.Click += new System.EventHandler( this.OnMenuWireFrameModeClicked );
            // 
            // toolStripMenuItemTerrainLOD
            // 
            this.toolStripMenuItemTerrainLOD.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.lowLODToolStripMenuItem,
            this.highLODToolStripMenuItem} );
            this.toolStripMenuItemTerrainLOD.Name = "toolStripMenuItemTerrainLOD";
            this.toolStripMenuItemTerrainLOD.Size = new System.Drawing.Size( 163, 22 );
            this.toolStripMenuItemTerrainLOD.Tag = "MAIN_MENU_TOOLS_TERRAIN_LOD";
            this.toolStripMenuItemTerrainLOD.Text = "&Terrain LOD";
            // 
            // lowLODToolStripMenuItem
            // 
            this.lowLODToolStripMenuItem.Name = "lowLODToolStripMenuItem";
            this.lowLODToolStripMenuItem.Size = new System.Drawing.Size( 100, 22 );
            this.lowLODToolStripMenuItem.Text = "Low";
            this.lowLODToolStripMenuItem.Click += new System.EventHandler( this.OnMenuTerrainLODLowClicked );
            // 
            // highLODToolStripMenuItem
            // 
            this.highLODToolStripMenuItem.Name = "highLODToolStripMenuItem";
            this.highLODToolStripMenuItem.Size = new System.Drawing.Size( 100, 22 );
            this.highLODToolStripMenuItem.Text = "High";
            this.highLODToolStripMenuItem.Click += new System.EventHandler( this.OnMenuTerrainLODHighClicked );
            // 
            // menuStripMain
            // 
            this.menuStripMain.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFile,
            this.toolStripMenuItemEdit,
            this.toolStripMenuItemOptions,
            this.toolStripMenuItemTools,
            this.toolStripMenuItemTemporary} );
            this.menuStripMain.Location = new System.Drawing.Point( 0, 0 );
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size( 1184, 24 );
            this.menuStripMain.TabIndex = 0;
            this.menuStripMain.Text = "menuStripMain";
            // 
            // toolStripMenuItemOptions
            // 
            this.toolStripMenuItemOptions.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemSetLanguage} );
            this.toolStripMenuItemOptions.Name = "toolStripMenuItemOptions";
            this.toolStripMenuItemOptions.Size = new System.Drawing.Size( 61, 20 );
            this.toolStripMenuItemOptions.Tag = "MAIN_MENU_OPTIONS";
            this.toolStripMenuItemOptions.Text = "Options";
            // 
            // toolStripMenuItemSetLanguage
            // 
            this.toolStripMenuItemSetLanguage.Name = "toolStripMenuItemSetLanguage";
            this.toolStripMenuItemSetLanguage.Size = new System.Drawing.Size( 145, 22 );
            this.toolStripMenuItemSetLanguage.Tag = "MAIN_MENU_OPTIONS_SET_LANGUAGE";
            this.toolStripMenuItemSetLanguage.Text = "Set Language";
            this.toolStripMenuItemSetLanguage.Click += new System.EventHandler( this.OnMenuSetLanguageClicked );
            // 
            // toolStripMenuItemTemporary
            // 
            this.toolStripMenuItemTemporary.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemReloadResources,
            this.toolStripMenuItemRecomputeVisibility,
            this.toolStripMenuItemUpdateLogicLayer,
            this.toolStripMenuItemReloadBorders,
            this.toolStripMenuItemEstates,
            this.updateLogicLayerFromExcavationDataToolStripMenuItem,
            this.reloadTextureDataToolStripMenuItem} );
            this.toolStripMenuItemTemporary.Name = "toolStripMenuItemTemporary";
            this.toolStripMenuItemTemporary.Size = new System.Drawing.Size( 77, 20 );
            this.toolStripMenuItemTemporary.Text = "Temporary";
            // 
            // toolStripMenuItemReloadResources
            // 
            this.toolStripMenuItemReloadResources.Name = "toolStripMenuItemReloadResources";
            this.toolStripMenuItemReloadResources.Size = new System.Drawing.Size( 290, 22 );
            this.toolStripMenuItemReloadResources.Text = "Reload Resources";
            this.toolStripMenuItemReloadResources.Click += new System.EventHandler( this.OnMenuReloadResourcesClicked );
            // 
            // toolStripMenuItemRecomputeVisibility
            // 
            this.toolStripMenuItemRecomputeVisibility.Name = "toolStripMenuItemRecomputeVisibility";
            this.toolStripMenuItemRecomputeVisibility.Size = new System.Drawing.Size( 290, 22 );
            this.toolStripMenuItemRecomputeVisibility.Text = "Recompute Visibility";
            this.toolStripMenuItemRecomputeVisibility.Click += new System.EventHandler( this.OnMenuRecomputeVisibilityClicked );
            // 
            // toolStripMenuItemUpdateLogicLayer
            // 
            this.toolStripMenuItemUpdateLogicLayer.Name = "toolStripMenuItemUpdateLogicLayer";
            this.toolStripMenuItemUpdateLogicLayer.Size = new System.Drawing.Size( 290, 22 );
            this.toolStripMenuItemUpdateLogicLayer.Text = "Update Logic Layer";
            this.toolStripMenuItemUpdateLogicLayer.Click += new System.EventHandler( this.OnUpdateLogicLayer );
            // 
            // toolStripMenuItemReloadBorders
            // 
            this.toolStripMenuItemReloadBorders.Name = "toolStripMenuItemReloadBorders";
            this.toolStripMenuItemReloadBorders.Size = new System.Drawing.Size( 290, 22 );
            this.toolStripMenuItemReloadBorders.Text = "Reload Borders";
            this.toolStripMenuItemReloadBorders.Click += new System.EventHandler( this.OnMenuReloadBordersClicked );
            // 
            // toolStripMenuItemEstates
            // 
            this.toolStripMenuItemEstates.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemDoAllFixes,
            this.toolStripMenuItemRemoveInvisibleEstates,
            this.toolStripMenuItemResetPlayersOfTheNeutralAndHostileEstates,
            this.toolStripMenuItemReassignShapesToEstates} );
            this.toolStripMenuItemEstates.Name = "toolStripMenuItemEstates";
            this.toolStripMenuItemEstates.Size = new System.Drawing.Size( 290, 22 );
            this.toolStripMenuItemEstates.Text = "Estates";
            // 
            // toolStripMenuItemDoAllFixes
            // 
            this.toolStripMenuItemDoAllFixes.Name = "toolStripMenuItemDoAllFixes";
            this.toolStripMenuItemDoAllFixes.Size = new System.Drawing.Size( 320, 22 );
            this.toolStripMenuItemDoAllFixes.Text = "Do All Fixes";
            this.toolStripMenuItemDoAllFixes.Click += new System.EventHandler( this.OnMenuDoAllEstateFixesClicked );
            // 
            // toolStripMenuItemRemoveInvisibleEstates
            // 
            this.toolStripMenuItemRemoveInvisibleEstates.Name = "toolStripMenuItemRemoveInvisibleEstates";
            this.toolStripMenuItemRemoveInvisibleEstates.Size = new System.Drawing.Size( 320, 22 );
            this.toolStripMenuItemRemoveInvisibleEstates.Text = "Remove Invisible Estates";
            this.toolStripMenuItemRemoveInvisibleEstates.Click += new System.EventHandler( this.OnMenuRemoveInvisibleEstatesClicked );
            // 
            // toolStripMenuItemResetPlayersOfTheNeutralAndHostileEstates
            // 
            this.toolStripMenuItemResetPlayersOfTheNeutralAndHostileEstates.Name = "toolStripMenuItemResetPlayersOfTheNeutralAndHostileEstates";
            this.toolStripMenuItemResetPlayersOfTheNeutralAndHostileEstates.Size = new System.Drawing.Size( 320, 22 );
            this.toolStripMenuItemResetPlayersOfTheNeutralAndHostileEstates.Text = "Reset Players of the Neutral and Hostile Estates";
            this.toolStripMenuItemResetPlayersOfTheNeutralAndHostileEstates.Click += new System.EventHandler( this.OnMenuResetEssentialEstatesClicked );
            // 
            // toolStripMenuItemReassignShapesToEstates
            // 
            this.toolStripMenuItemReassignShapesToEstates.Name = "toolStripMenuItemReassignShapesToEstates";
            this.toolStripMenuItemReassignShapesToEstates.Size = new System.Drawing.Size( 320, 22 );
            this.toolStripMenuItemReassignShapesToEstates.Text = "Reassign Shapes To Estates";
            this.toolStripMenuItemReassignShapesToEstates.Click += new System.EventHandler( this.OnMenuReassignShapesToEstatesClicked );
            // 
            // updateLogicLayerFromExcavationDataToolStripMenuItem
            // 
            this.updateLogicLayerFromExcavationDataToolStripMenuItem.Name = "updateLogicLayerFromExcavationDataToolStripMenuItem";
            this.updateLogicLayerFromExcavationDataToolStripMenuItem.Size = new System.Drawing.Size( 290, 22 );
            this.updateLogicLayerFromExcavationDataToolStripMenuItem.Text = "Update Logic Layer from Excavation Data";
            this.updateLogicLayerFromExcavationDataToolStripMenuItem.Click += new System.EventHandler( this.OnUpdateLogicLayerFromExcavations );
            // 
            // reloadTextureDataToolStripMenuItem
            // 
            this.reloadTextureDataToolStripMenuItem.Name = "reloadTextureDataToolStripMenuItem";
            this.reloadTextureDataToolStripMenuItem.Size = new System.Drawing.Size( 290, 22 );
            this.reloadTextureDataToolStripMenuItem.Text = "Reload Texture Data";
            this.reloadTextureDataToolStripMenuItem.Click += new System.EventHandler( this.OnMenuReloadTextureDataClicked );
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add( this.tabControlTools );
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point( 0, 49 );
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size( 1184, 715 );
            this.panelMain.TabIndex = 4;
            // 
            // tabControlTools
            // 
            this.tabControlTools.Controls.Add( this.tabPageBuildings );
            this.tabControlTools.Controls.Add( this.tabPageUnits );
            this.tabControlTools.Controls.Add( this.tabPageWalls );
            this.tabControlTools.Controls.Add( this.tabPageLandscape );
            this.tabControlTools.Controls.Add( this.tabPageTexture );
            this.tabControlTools.Controls.Add( this.tabPageWater );
            this.tabControlTools.Controls.Add( this.tabPageVegetation );
            this.tabControlTools.Controls.Add( this.tabPageResources );
            this.tabControlTools.Controls.Add( this.tabPagePathing );
            this.tabControlTools.Controls.Add( this.tabPageMarkers );
            this.tabControlTools.Controls.Add( this.tabPageFactions );
            this.tabControlTools.Controls.Add( this.tabPageCamera );
            this.tabControlTools.Controls.Add( this.tabPageSound );
            this.tabControlTools.Controls.Add( this.tabPageFireworks );
            this.tabControlTools.Controls.Add( this.tabPageAtmosphere );
            this.tabControlTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlTools.ImageList = this.imageListTabs;
            this.tabControlTools.Location = new System.Drawing.Point( 0, 0 );
            this.tabControlTools.Multiline = true;
            this.tabControlTools.Name = "tabControlTools";
            this.tabControlTools.SelectedIndex = 0;
            this.tabControlTools.Size = new System.Drawing.Size( 1184, 715 );
            this.tabControlTools.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.tabControlTools.TabIndex = 4;
            this.tabControlTools.Selected += new System.Windows.Forms.TabControlEventHandler( this.OnToolsTabSelectionChanged );
            // 
            // tabPageBuildings
            // 
            this.tabPageBuildings.ImageIndex = 21;
            this.tabPageBuildings.Location = new System.Drawing.Point( 4, 23 );
            this.tabPageBuildings.Name = "tabPageBuildings";
            this.tabPageBuildings.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPageBuildings.Size = new System.Drawing.Size( 1176, 688 );
            this.tabPageBuildings.TabIndex = 1;
            this.tabPageBuildings.Tag = "MAIN_TAB_BUILDINGS";
            this.tabPageBuildings.Text = "Buildings";
            this.tabPageBuildings.UseVisualStyleBackColor = true;
            // 
            // tabPageUnits
            // 
            this.tabPageUnits.ImageIndex = 15;
            this.tabPageUnits.Location = new System.Drawing.Point( 4, 23 );
            this.tabPageUnits.Name = "tabPageUnits";
            this.tabPageUnits.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPageUnits.Size = new System.Drawing.Size( 1176, 688 );
            this.tabPageUnits.TabIndex = 2;
            this.tabPageUnits.Tag = "MAIN_TAB_UNITS";
            this.tabPageUnits.Text = "Units";
            this.tabPageUnits.UseVisualStyleBackColor = true;
            // 
            // tabPageWalls
            // 
            this.tabPageWalls.ImageIndex = 17;
            this.tabPageWalls.Location = new System.Drawing.Point( 4, 23 );
            this.tabPageWalls.Name = "tabPageWalls";
            this.tabPageWalls.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPageWalls.Size = new System.Drawing.Size( 1176, 688 );
            this.tabPageWalls.TabIndex = 13;
            this.tabPageWalls.Tag = "MAIN_TAB_WALLS";
            this.tabPageWalls.Text = "Walls";
            this.tabPageWalls.UseVisualStyleBackColor = true;
            // 
            // tabPageLandscape
            // 
            this.tabPageLandscape.ImageIndex = 0;
            this.tabPageLandscape.Location = new System.Drawing.Point( 4, 23 );
            this.tabPageLandscape.Name = "tabPageLandscape";
            this.tabPageLandscape.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPageLandscape.Size = new System.Drawing.Size( 1176, 688 );
            this.tabPageLandscape.TabIndex = 0;
            this.tabPageLandscape.Tag = "MAIN_TAB_LANDSCAPE";
            this.tabPageLandscape.Text = "Landscape";
            this.tabPageLandscape.UseVisualStyleBackColor = true;
            // 
            // tabPageTexture
            // 
            this.tabPageTexture.ImageIndex = 2;
            this.tabPageTexture.Location = new System.Drawing.Point( 4, 23 );
            this.tabPageTexture.Name = "tabPageTexture";
            this.tabPageTexture.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPageTexture.Size = new System.Drawing.Size( 1176, 688 );
            this.tabPageTexture.TabIndex = 3;
            this.tabPageTexture.Tag = "MAIN_TAB_TEXTURE";
            this.tabPageTexture.Text = "Texture";
            this.tabPageTexture.UseVisualStyleBackColor = true;
            // 
            // tabPageWater
            // 
            this.tabPageWater.ImageIndex = 16;
            this.tabPageWater.Location = new System.Drawing.Point( 4, 23 );
            this.tabPageWater.Name = "tabPageWater";
            this.tabPageWater.Size = new System.Drawing.Size( 1176, 688 );
            this.tabPageWater.TabIndex = 5;
            this.tabPageWater.Tag = "MAIN_TAB_WATER";
            this.tabPageWater.Text = "Water";
            this.tabPageWater.UseVisualStyleBackColor = true;
            // 
            // tabPageVegetation
            // 
            this.tabPageVegetation.ImageIndex = 14;
            this.tabPageVegetation.Location = new System.Drawing.Point( 4, 23 );
            this.tabPageVegetation.Name = "tabPageVegetation";
            this.tabPageVegetation.Size = new System.Drawing.Size( 1176, 688 );
            this.tabPageVegetation.TabIndex = 4;
            this.tabPageVegetation.Tag = "MAIN_TAB_VEGETATION";
            this.tabPageVegetation.Text = "Vegetation";
            this.tabPageVegetation.UseVisualStyleBackColor = true;
            // 
            // tabPageResources
            // 
            this.tabPageResources.ImageIndex = 13;
            this.tabPageResources.Location = new System.Drawing.Point( 4, 23 );
            this.tabPageResources.Name = "tabPageResources";
            this.tabPageResources.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPageResources.Size = new System.Drawing.Size( 1176, 688 );
            this.tabPageResources.TabIndex = 12;
            this.tabPageResources.Tag = "MAIN_TAB_RESOURCES";
            this.tabPageResources.Text = "Resources";
            this.tabPageResources.UseVisualStyleBackColor = true;
            // 
            // tabPagePathing
            // 
            this.tabPagePathing.ImageIndex = 9;
            this.tabPagePathing.Location = new System.Drawing.Point( 4, 23 );
            this.tabPagePathing.Name = "tabPagePathing";
            this.tabPagePathing.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPagePathing.Size = new System.Drawing.Size( 1176, 688 );
            this.tabPagePathing.TabIndex = 9;
            this.tabPagePathing.Tag = "MAIN_TAB_PATHING";
            this.tabPagePathing.Text = "Pathing";
            this.tabPagePathing.UseVisualStyleBackColor = true;
            // 
            // tabPageMarkers
            // 
            this.tabPageMarkers.ImageIndex = 8;
            this.tabPageMarkers.Location = new System.Drawing.Point( 4, 23 );
            this.tabPageMarkers.Name = "tabPageMarkers";
            this.tabPageMarkers.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPageMarkers.Size = new System.Drawing.Size( 1176, 688 );
            this.tabPageMarkers.TabIndex = 10;
            this.tabPageMarkers.Tag = "MAIN_TAB_MARKERS";
            this.tabPageMarkers.Text = "Markers";
            this.tabPageMarkers.UseVisualStyleBackColor = true;
            // 
            // tabPageFactions
            // 
            this.tabPageFactions.ImageIndex = 12;
            this.tabPageFactions.Location = new System.Drawing.Point( 4, 23 );
            this.tabPageFactions.Name = "tabPageFactions";
            this.tabPageFactions.Size = new System.Drawing.Size( 1176, 688 );
            this.tabPageFactions.TabIndex = 11;
            this.tabPageFactions.Tag = "MAIN_TAB_FACTIONS";
            this.tabPageFactions.Text = "Factions";
            this.tabPageFactions.UseVisualStyleBackColor = true;
            // 
            // tabPageCamera
            // 
            this.tabPageCamera.ImageIndex = 18;
            this.tabPageCamera.Location = new System.Drawing.Point( 4, 23 );
            this.tabPageCamera.Name = "tabPageCamera";
            this.tabPageCamera.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPageCamera.Size = new System.Drawing.Size( 1176, 688 );
            this.tabPageCamera.TabIndex = 14;
            this.tabPageCamera.Tag = "MAIN_TAB_CAMERA";
            this.tabPageCamera.Text = "Camera";
            this.tabPageCamera.UseVisualStyleBackColor = true;
            // 
            // tabPageSound
            // 
            this.tabPageSound.ImageIndex = 19;
            this.tabPageSound.Location = new System.Drawing.Point( 4, 23 );
            this.tabPageSound.Name = "tabPageSound";
            this.tabPageSound.Size = new System.Drawing.Size( 1176, 688 );
            this.tabPageSound.TabIndex = 15;
            this.tabPageSound.Tag = "MAIN_TAB_SOUNDS";
            this.tabPageSound.Text = "Sounds";
            this.tabPageSound.UseVisualStyleBackColor = true;
            // 
            // tabPageFireworks
            // 
            this.tabPageFireworks.ImageIndex = 20;
            this.tabPageFireworks.Location = new System.Drawing.Point( 4, 23 );
            this.tabPageFireworks.Name = "tabPageFireworks";
            this.tabPageFireworks.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPageFireworks.Size = new System.Drawing.Size( 1176, 688 );
            this.tabPageFireworks.TabIndex = 16;
            this.tabPageFireworks.Tag = "MAIN_TAB_FIREWORKS";
            this.tabPageFireworks.Text = "Fireworks";
            this.tabPageFireworks.UseVisualStyleBackColor = true;
            // 
            // tabPageAtmosphere
            // 
            this.tabPageAtmosphere.ImageIndex = 22;
            this.tabPageAtmosphere.Location = new System.Drawing.Point( 4, 23 );
            this.tabPageAtmosphere.Name = "tabPageAtmosphere";
            this.tabPageAtmosphere.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabPageAtmosphere.Size = new System.Drawing.Size( 1176, 688 );
            this.tabPageAtmosphere.TabIndex = 17;
            this.tabPageAtmosphere.Tag = "MAIN_TAB_ATMOSPHERE";
            this.tabPageAtmosphere.Text = "Atmosphere";
            this.tabPageAtmosphere.UseVisualStyleBackColor = true;
            // 
            // imageListGeneric
            // 
            this.imageListGeneric.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "imageListGeneric.ImageStream" ) ) );
            this.imageListGeneric.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListGeneric.Images.SetKeyName( 0, "Padlock-Locked.png" );
            this.imageListGeneric.Images.SetKeyName( 1, "Padlock-Unlocked.png" );
            // 
            // tabPageLayers
            // 
            this.tabPageLayers.ImageIndex = 23;
            this.tabPageLayers.Location = new System.Drawing.Point( 4, 23 );
            this.tabPageLayers.Name = "tabPageLayers";
            this.tabPageLayers.Size = new System.Drawing.Size( 1176, 688 );
            this.tabPageLayers.TabIndex = 18;
            this.tabPageLayers.Text = "Layers";
            this.tabPageLayers.UseVisualStyleBackColor = true;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 1184, 764 );
            this.Controls.Add( this.panelMain );
            this.Controls.Add( this.toolStripMain );
            this.Controls.Add( this.menuStripMain );
            this.Icon = ((System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStripMain;
            this.MinimumSize = new System.Drawing.Size( 640, 480 );
            this.Name = "MainForm";
            this.Tag = "DIALOG_MAIN_TITLE";
            this.Text = "Stronghold 3 Map Editor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.OnMainFormClosing );
            this.Load += new System.EventHandler( this.OnMainFormLoading );
            this.Shown += new System.EventHandler( this.OnMainFormShown );
            this.toolStripMain.ResumeLayout( false );
            this.toolStripMain.PerformLayout();
            this.menuStripMain.ResumeLayout( false );
            this.menuStripMain.PerformLayout();
            this.panelMain.ResumeLayout( false );
            this.tabControlTools.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();

        }
        #endregion

        // Event handling :
        private void OnMainFormLoading(object sender, EventArgs e)
        {
            // The loading window comes first so each later step can add a line to its log.
            ShowLoadingForm();

            AddTextToLoadingForm("Setting engine path", true);
            // The working folder is set before anything that loads files is set up.
            InitVisionPath();

            AddTextToLoadingForm("Setting up the camera system", true);
            // The camera exists before the panels, and before any map can call
            // ResetCameraPosition.
            InitCamera();

            AddTextToLoadingForm("Setting up panels", true);
            // Panels must exist before the managers below and before the Init calls on the
            // building, unit and vegetation panels.
            InitPanels();
            UpdateVisibilityForGeneralPublic();

            //must happen after init panels completes
            EstateManager.Instance();

            AddTextToLoadingForm("Setting up the scenario system", true);
            // Scenario, entity extension and resource managers are set up before localisation and
            // before the panels load their building and unit lists.
            ScenarioEditor.Instance().Init();

            AddTextToLoadingForm("Setting up entity extensions", true);
            EntityExtensionsManager.Instance().Init();

            AddTextToLoadingForm("Loading resource information", true);
            ResourceShapeManager.Instance().Init();

            AddTextToLoadingForm("Setting up localisation", true);
            LocalisationManager.Instance().Init();

            AddTextToLoadingForm("Loading building information", true);
            m_pBuildingPanel.Init();

            AddTextToLoadingForm("Loading unit information", true);
            m_pUnitPanel.Init();

            AddTextToLoadingForm("Loading shrub information", true);
            // The ShrubManager is set up before the vegetation panel, which is initialised right
            // after it.
            ShrubManager.Instance().Init();
            m_pVegetationPaintingPanel.Init();

            // After everything is built, texts are refreshed in the chosen language.
            LocalisationManager.Instance().UpdateLocalisationTags();

            // Sets the flag to clean and, through the setter, writes the first title.
            SceneDirty = false;
        }

        private void OnMainFormShown(object sender, EventArgs e)
        {
            // The loading window is closed only once the main form is on screen.
            CloseLoadingForm();

            // move the main form to the centre of the screen
            int screen_width = NativeMethods.GetSystemMetrics( 0 );
            // Indices 0 and 1 of the system metrics give the screen's width and height.
            int screen_height = NativeMethods.GetSystemMetrics( 1 );
            int x, y;
            x = ( screen_width - this.Width ) / 2;
            // Example: a 1920 x 1080 screen and a 1200 x 800 window give x = 360 and y = 140.
            y = ( screen_height - this.Height ) / 2;
            this.SetDesktopLocation( x, y );

            // bring the main form to the foreground *above* the loading screen
            this.Activate();
            this.TopMost = true;
            this.TopMost = false;
        }

        private void OnMainFormClosing(object sender, FormClosingEventArgs e)
        {
            // Teardown runs only when the user has nothing to lose or agrees to lose it.
            if( ConfirmLoseChanges() )
            {
                if (m_pTerrainEditorPanel != null) {
                    m_pTerrainEditorPanel.Dispose();
                }

                if (m_pTerrainPaintingPanel != null) {
                    m_pTerrainPaintingPanel.Dispose();
                }

                if (m_pVegetationPaintingPanel != null) {
                    m_pVegetationPaintingPanel.Dispose();
                }

                // CloseScene is wrapped so a failure there is shown and the rest of the shutdown
                // still runs.
                try
                {
                    CloseScene();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }

                // The native camera system is freed after the scene that may use it is closed.
                DeInitCamera();

                m_pBuildingPanel.DeInit();

                m_pUnitPanel.DeInit();

                ScenarioEditor.Instance().DeInit();

                ResourceShapeManager.Instance().DeInit();

                EntityExtensionsManager.Instance().DeInit();

                ShrubManager.Instance().DeInit();

                // Unhooking StackModified stops the undo stack calling back into a closing form.
                if (m_pEnginePanel.UndoStack != null) {
                    m_pEnginePanel.UndoStack.StackModified -= OnSceneModified;
                }

                // The engine panel is shut down last, after the scene and the managers.
                if( m_pEnginePanel.IsInitialized )
                {
                    m_pEnginePanel.DeInit();
                }
            }
            else
            {
                // We decided not to close the program, so cancel it.
                e.Cancel = true;
            }

           
        }

        private void OnMenuNewClicked(object sender, EventArgs e)
        {
            // Asking first means a dirty map is never dropped without consent, even if the dialog
            // is later cancelled.
            if (!ConfirmLoseChanges())
            {
                // we don't want to lose the current scene
                return;
            }

            // pop up a new map settings dialog
            NewMapDialog dialog = new NewMapDialog();
            if( dialog.ShowDialog() == DialogResult.OK )
            {
                // The old map is closed only once the user confirms the new map's settings.
                CloseScene();
                BaseScene = new Scene();
                // Init runs before CreateFromParams builds the map inside the engine panel.
                BaseScene.Init();
                BaseScene.CreateFromParams( dialog.ConstructionParams, m_pEnginePanel );
                OnSceneLoaded();

                // Reset after building, so a new map starts clean and its title has no " *".
                SceneDirty = false;

                // set the initial mode to move
                ChangeTransformModeTo( Gizmo.Type_e.GIZMO_MOVE );
                EnableWorkspace( true );

                // The engine panel was paused by CloseScene and resumes only now that the map is
                // ready.
                m_pEnginePanel.IsPaused = false;
            }

            
        }

        private void OnMenuSaveClicked(object sender, EventArgs e)
        {
            if (IsSceneLoaded())
            {
                // Only a map with no file yet asks for a name; otherwise the map is saved over
                // MapPath.
                if (MapPath == null )
                {
                    // CreateDirectory does nothing when the folder exists, so the dialog always
                    // opens in an existing Maps folder.
                    Directory.CreateDirectory( NativeMethods.GetUserDataDirectory() + "/Maps/" );
                    saveSceneDialog.InitialDirectory = NativeMethods.GetUserDataDirectory() + "/Maps/";
                    if (saveSceneDialog.ShowDialog() == DialogResult.Cancel)
                    {
                        // Cancelling leaves the map unsaved and MapPath still null.
                        return;
                    }
                    else
                    {
                        MapPath = saveSceneDialog.FileName;
                    }
                }

                Save();
            }
            else
            {
                MessageBox.Show(LocalisationManager.Instance().GetString("DIALOG_MAIN_NO_SCENE_LOADED"));
            }
        }

        private void OnMenuSaveAsClicked(object sender, EventArgs e)
        {
            if (IsSceneLoaded())
            {
                // Save As always asks, even if the map already has a path.
                Directory.CreateDirectory( NativeMethods.GetUserDataDirectory() + "/Maps" );
                saveSceneDialog.InitialDirectory = NativeMethods.GetUserDataDirectory() + "/Maps";
                DialogResult eResult = saveSceneDialog.ShowDialog();

                // Any result but Cancel takes the chosen name as the new MapPath.
                if (eResult != DialogResult.Cancel)
                {
                    MapPath = saveSceneDialog.FileName;
                    Save();
                }
            }
            else
            {
                MessageBox.Show(LocalisationManager.Instance().GetString("DIALOG_MAIN_NO_SCENE_LOADED"));
            }
            
        }

        private void OnMenuExitClicked(object sender, EventArgs e)
        {
            Close();
        }

        private void OnMenuUndoClicked(object sender, EventArgs e)
        {
            // Undo and redo act only when the engine panel has an undo stack.
            EditorActionStack pStack = m_pEnginePanel.UndoStack;
            if (pStack != null) {
                pStack.Undo();
            }
        }

        private void OnMenuRedoClicked(object sender, EventArgs e)
        {
            EditorActionStack pStack = m_pEnginePanel.UndoStack;
            if (pStack != null) {
                pStack.Redo();
            }
        }

        private void OnMenuViewHistoryClicked(object sender, EventArgs e)
        {
            EditorActionStack pStack = m_pEnginePanel.UndoStack;
            if (pStack != null) {
                HistoryDialog pHistoryDialog = new HistoryDialog(pStack);
                // The history window is shown modeless, owned by this form.
                pHistoryDialog.Show(this);
            }
        }

        private void OnMenuEditScenarioClicked(object sender, EventArgs e)
        {
            // The scenario dialog needs both an initialised scenario editor and a loaded map.
            if (ScenarioEditor.Instance().Initialised)
            {
                if (IsSceneLoaded()) {
                    ScenarioDialog dialog = new ScenarioDialog();
                    // The border type is remembered so borders are rebuilt only if the dialog
                    // changed it.
                    int baseBorderType = BaseScene.GetTerrain().GetBorderTypeToDisplay();
                    // ShowDialog blocks until the dialog closes, so the comparison below sees the
                    // final setting.
                    dialog.ShowDialog( this );

                    if ( BaseScene.GetTerrain().GetBorderTypeToDisplay() != baseBorderType )
                    {
                        BaseScene.GetTerrain().ReconstructBorders();
                    }
                } else {
                    MessageBox.Show(LocalisationManager.Instance().GetString("DIALOG_MAIN_NO_SCENE_LOADED"));
                }
            }
            else
            {
                MessageBox.Show("Cannot open dialog. Scenario manager was not initialised.");
            }
        }

        private void OnMenuRecomputeVisibilityClicked(object sender, EventArgs e)
        {
            // Runs on the engine world's root object and does not check for a loaded map.
            NativeMethods.RecomputeVisibility( (VisObject3D_cl*)NativeMethods.GetWorldRootObject( NativeMethods.GetWorld() ) );
        }

        private void OnToolsTabSelectionChanged(object sender, TabControlEventArgs e)
        {
            // Fires on every tab switch so the placing shape does not carry across tabs.
            UpdateTabSettings();
        }

        private void OnMoveButtonClicked(object sender, EventArgs e)
        {
            // The three transform buttons share one handler path so exactly one of them stays
            // checked.
            ChangeTransformModeTo(Gizmo.Type_e.GIZMO_MOVE);
        }

        private void OnRotateButtonClicked(object sender, EventArgs e)
        {
            ChangeTransformModeTo(Gizmo.Type_e.GIZMO_ROTATE);
        }

        private void OnScaleButtonClicked(object sender, EventArgs e)
        {
            ChangeTransformModeTo(Gizmo.Type_e.GIZMO_SCALE);
        }

        private void OnUpdateLogicLayer(object sender, EventArgs e)
        {
            // The logic layer is rebuilt from the loaded map only.
            if (IsSceneLoaded()) {
                m_pBaseScene.UpdateLogicLayer();
            } else {
                MessageBox.Show(LocalisationManager.Instance().GetString("DIALOG_MAIN_NO_SCENE_LOADED"));
            }
        }

        private void OnMenuUploadMapClicked(object sender, EventArgs e)
        {
            UploadMapDialog pUploadDialog = new UploadMapDialog();
            pUploadDialog.ShowDialog(this);
        }

        private void OnMenuExportScenarioClicked(object sender, EventArgs e)
        {
            if( IsSceneLoaded() )
            {
                SaveFileDialog dialog = new SaveFileDialog();

                // The user data folder and its Scenarios subfolder are created if missing, so the
                // save dialog opens in a folder that exists.
                if ( !Directory.Exists( NativeMethods.GetUserDataDirectory() ) )
                {
                    Directory.CreateDirectory( NativeMethods.GetUserDataDirectory() );
                }

                if ( !Directory.Exists( NativeMethods.GetUserDataDirectory() + "\\Scenarios\\" ) )
                {
                    Directory.CreateDirectory( NativeMethods.GetUserDataDirectory() + "\\Scenarios\\" );
                }

                dialog.InitialDirectory = NativeMethods.GetUserDataDirectory() + "\\Scenarios\\";

                dialog.DefaultExt = "shscn";
                dialog.Filter = "Stronghold Scenario files|*.shscn";
                dialog.Title = LocalisationManager.Instance().GetString( "DIALOG_MAIN_EXPORT_SCENARIO" );

                if( dialog.ShowDialog() == DialogResult.OK )
                {
                    FileStream stream = null;
                    try
                    {
                        // FileMode.Create overwrites a file of the same name.
                        stream = new FileStream( dialog.FileName, FileMode.Create );
                        // Simple assembly names and types only when needed keep the file readable
                        // by Import, which uses the same settings.
                        SoapFormatter formatter = new SoapFormatter();
                        formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                        formatter.TypeFormat = System.Runtime.Serialization.Formatters.FormatterTypeStyle.TypesWhenNeeded;
                        // A new ScenarioEditorSoapWrapper is the object written to the file.
                        formatter.Serialize( stream, new ScenarioEditorSoapWrapper() );
                        MessageBox.Show( LocalisationManager.Instance().GetString( "DIALOG_MAIN_SCENARIO_EXPORT_SUCCESS" ) );
                    }
                    catch( Exception ex )
                    {
                        MessageBox.Show( ex.ToString() );
                    }
                    finally
                    {
                        // The stream is closed whether serialization succeeds or fails.
                        if( stream != null )
                        {
                            stream.Close();
                        }
                    }
                }
            }
            else
            {
                 MessageBox.Show( LocalisationManager.Instance().GetString( "DIALOG_MAIN_NO_SCENE_LOADED" ) ); 
            }
        }

        private void OnMenuImportScenarioClicked( object sender, EventArgs e )
        {
            if ( IsSceneLoaded() )
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.InitialDirectory = NativeMethods.GetUserDataDirectory() + "\\Scenarios\\";
                dialog.DefaultExt = "shscn";
                dialog.Filter = "Stronghold Scenario files|*.shscn";
                dialog.Title = LocalisationManager.Instance().GetString( "DIALOG_MAIN_IMPORT_SCENARIO" );


                if ( dialog.ShowDialog() == DialogResult.OK )
                {
                    FileStream stream = null;
                    try
                    {
                        // The confirmation is asked inside the try, so a No leaves the stream null
                        // and the finally has nothing to close.
                        if ( MessageBox.Show( LocalisationManager.Instance().GetString( "DIALOG_MAIN_CONFIRM_SCENARIO_IMPORT" ),
                                                              LocalisationManager.Instance().GetString( "DIALOG_MAIN_CONFIRM_GENERIC" ),
                                                              MessageBoxButtons.YesNo ) == DialogResult.Yes )
                        {
                            stream = new FileStream( dialog.FileName, FileMode.Open );
                            SoapFormatter formatter = new SoapFormatter();
                            formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
                            formatter.TypeFormat = System.Runtime.Serialization.Formatters.FormatterTypeStyle.TypesWhenNeeded;
                            // The binder is set only here, on the reading side, where type names
                            // from the file are resolved to types.
                            formatter.Binder = new EditorBase.DeserializationBinder();
                            // The object Deserialize returns is discarded here; the import's
                            // effect is whatever deserialization itself does.
                            formatter.Deserialize( stream );
                            MessageBox.Show( LocalisationManager.Instance().GetString( "DIALOG_MAIN_SCENARIO_IMPORT_SUCCESS" ) );
                        }
                    }
                    catch( Exception ex )
                    {
                        MessageBox.Show( ex.ToString() );
                    }
                    finally
                    {
                        if ( stream != null )
                        {
                            stream.Close();
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show( LocalisationManager.Instance().GetString( "DIALOG_MAIN_NO_SCENE_LOADED" ) );
            }
        }

        private void OnMenuReloadBordersClicked(object sender, EventArgs e)
        {
            if (IsSceneLoaded()) {
                // Definitions are reloaded before the rebuild so the rebuilt borders use the new
                // ones.
                BaseScene.GetTerrain().ReloadBorderDefinitions();
                BaseScene.GetTerrain().ReconstructBorders();
            } else {
                MessageBox.Show(LocalisationManager.Instance().GetString("DIALOG_MAIN_NO_SCENE_LOADED"));
            }
        }

        private void OnMenuResetCameraClicked(object sender, EventArgs e)
        {
            ResetCameraPosition();
        }

        private void OnMenuTerrainLODLowClicked(object sender, EventArgs e)
        {
            // Stored first, so a choice made with no map open still applies when OnSceneLoaded
            // calls UpdateLODScaling.
            m_fLODScaling = 0.4f;
            UpdateLODScaling();
        }

        private void OnMenuTerrainLODHighClicked(object sender, EventArgs e)
        {
            m_fLODScaling = 1.0f;
            UpdateLODScaling();
        }

        private void OnGridClicked(object sender, EventArgs e)
        {
            // The grid button has no CheckOnClick, so its checked state is flipped here and then
            // copied to the terrain.
            toolStripButtonGrid.Checked = !toolStripButtonGrid.Checked;
            // No scene check is made; the toolbar is disabled while no map is loaded, through
            // EnableWorkspace.
            BaseScene.GetTerrain().GridRendering = toolStripButtonGrid.Checked;
        }

        private void OnMenuReassignShapesToEstatesClicked(object sender, System.EventArgs e)
        {
            if (IsSceneLoaded()) {
                // Each estate action needs a loaded map.
                EstateManager.Instance().ResetEstatesForAllShapes();
            } else {
                MessageBox.Show(LocalisationManager.Instance().GetString("DIALOG_MAIN_NO_SCENE_LOADED"));
            }
        }

        private void OnMenuRemoveInvisibleEstatesClicked(object sender, System.EventArgs e)
        {
            if (IsSceneLoaded()) {
                EstateManager.Instance().RemoveEstatesWithoutPlayers();
            } else {
                MessageBox.Show(LocalisationManager.Instance().GetString("DIALOG_MAIN_NO_SCENE_LOADED"));
            }
        }

        private void OnMenuResetEssentialEstatesClicked(object sender, System.EventArgs e)
        {
            if (IsSceneLoaded()) {
                EstateManager.Instance().ResetNeutralAndHostileEstates();
            } else {
                MessageBox.Show(LocalisationManager.Instance().GetString("DIALOG_MAIN_NO_SCENE_LOADED"));
            }
        }

        private void OnMenuDoAllEstateFixesClicked(object sender, System.EventArgs e)
        {
            if (IsSceneLoaded()) {
                // Order of the full fix: reset the neutral and hostile estates, remove estates
                // without players, then reassign every shape to an estate.
                EstateManager.Instance().ResetNeutralAndHostileEstates();
                EstateManager.Instance().RemoveEstatesWithoutPlayers();
                EstateManager.Instance().ResetEstatesForAllShapes();
            } else {
                MessageBox.Show(LocalisationManager.Instance().GetString("DIALOG_MAIN_NO_SCENE_LOADED"));
            }
        }

        private void OnShowHideShapePropertiesClicked(object sender, System.EventArgs e)
        {
        }

        private void OnMenuCloseClicked(object sender, System.EventArgs e)
        {
            // Close with no map open, or a declined prompt, does nothing.
            if (IsSceneLoaded() && ConfirmLoseChanges())
            {
                CloseScene();
            }
        }

        private void OnMenuSetLanguageClicked(object sender, System.EventArgs e)
        {
            LocalisationManager pLocalisation = LocalisationManager.Instance();
            // The chosen language index goes straight to LoadLanguage.
            int iNewLanguage = pLocalisation.ManuallySelectLanguage();
            pLocalisation.LoadLanguage(iNewLanguage);
        }

        private void OnUpdateLogicLayerFromExcavations(object sender, System.EventArgs e)
        {
            if (IsSceneLoaded())
            {
                BaseScene.UpdateLogicLayerFromExcavations();
            }
            else
            {
                MessageBox.Show(LocalisationManager.Instance().GetString("DIALOG_MAIN_NO_SCENE_LOADED"));
            }
        }

        private void OnLockMapButtonClicked(object sender, System.EventArgs e) {
            if (IsSceneLoaded()) {
                // Flips the lock in the map settings and refreshes the button's text and picture
                // to match.
                MapSettings pSettings = ScenarioEditor.Instance().GetMapSettings();

                pSettings.MapLocked = !pSettings.MapLocked;

                UpdateMapLockButton();
            }
        }

        private void OnMenuReloadTextureDataClicked(object sender,System.EventArgs e)
        {
            if( IsSceneLoaded() )
            {
                // Only acts when a map is loaded.
                BaseScene.GetTerrain().UpdateTerrainTextureData();
            }
        }

        private void HighlightTransformButton(ToolStripButton pButton)
        {
            // Passing null unchecks all three buttons.
            toolStripButtonMove.Checked = pButton == toolStripButtonMove;
            toolStripButtonRotate.Checked = pButton == toolStripButtonRotate;
            toolStripButtonScale.Checked = pButton == toolStripButtonScale;
        }

        private void ChangeTransformModeTo(Gizmo.Type_e eMode)
        {
            // Modes not listed leave the buttons unchanged, but the gizmo is still switched below.
            switch (eMode)
            {
                case Gizmo.Type_e.GIZMO_NONE:
                {
                    HighlightTransformButton(null);
                    break;
                }

                case Gizmo.Type_e.GIZMO_MOVE:
                {
                    HighlightTransformButton(toolStripButtonMove);
                    break;
                }

                case Gizmo.Type_e.GIZMO_ROTATE:
                {
                    HighlightTransformButton(toolStripButtonRotate);
                    break;
                }

                case Gizmo.Type_e.GIZMO_SCALE:
                {
                    HighlightTransformButton(toolStripButtonScale);
                    break;
                }
            }

            // The gizmo type is what the move, rotate and scale tools act on; the buttons only
            // show it.
            m_pEnginePanel.StaticGizmo.SetType(eMode);
        }

        private void OnSceneModified(Object pObject, EventArgs args)
        {
            // Any change to the undo stack, including an undo, marks the map dirty.
            SceneDirty = true;
        }

        private void EnableWorkspace([MarshalAs (UnmanagedType.U1)] bool bEnabled)
        {
            // Each control is checked for null because InitPanels calls this before the properties
            // panel exists.
            if( tabControlTools != null )
            {
                tabControlTools.Enabled = bEnabled;
            }

            if( m_pShapePropertiesPanel != null )
            {
                m_pShapePropertiesPanel.Enabled = bEnabled;
            }
            if( toolStripMain != null )
            {
                toolStripMain.Enabled = bEnabled;
            }
        }

        private void UpdateMapLockButton()
        {
            // Compared against a bool constant so the ternaries below read the setting as a plain
            // true or false.
            const bool bTrue = true;
            // Because IsForbiddenToToggleMapLock returns true, this branch is never taken and the
            // button stays hidden.
            if (IsSceneLoaded() && !IsForbiddenToToggleMapLock()) {
                MapSettings pSettings = ScenarioEditor.Instance().GetMapSettings();
                toolStripButtonLockMap.Text = (pSettings.MapLocked == bTrue) ? "Locked" : "Unlocked";
                // Index 0 of imageListGeneric is the locked picture, index 1 the unlocked one.
                Image lockImage = (pSettings.MapLocked == bTrue) ? imageListGeneric.Images[0] : imageListGeneric.Images[1];
                toolStripButtonLockMap.Image = lockImage;
                toolStripButtonLockMap.Visible = true;
            } else {
                toolStripButtonLockMap.Visible = false;
            }
        }

        // Miscellaneous
        private void ShowLoadingForm()
        {
            // The loading window has a runner of its own and is started and stopped through it.
            LoadingDialogRunner.Start();
        }

        private void CloseLoadingForm()
        {
            LoadingDialogRunner.Stop();
        }

        private void AddTextToLoadingForm( string pText, [MarshalAs (UnmanagedType.U1)] bool bAddNewLine )
        {
            LoadingDialogRunner.AppendTextToLog( pText, bAddNewLine );
        }

        private void InitCamera()
        {
            // Memory is taken from the native allocator and the camera system is constructed in
            // place; a failed allocation leaves the pointer null.
            CameraSystem* pCameraMemory = (CameraSystem*) NativeMethods.VBaseAlloc_rel( 12 );
            m_pMainCameraSystem = ( pCameraMemory != null ) ? NativeMethods.ConstructCameraSystem( pCameraMemory ) : null;
            // Initialised before ResetCameraPosition, which only acts once a map is loaded.
            NativeMethods.InitCameraSystem( m_pMainCameraSystem );

            ResetCameraPosition();
        }

        private void DeInitCamera()
        {
            if( m_pMainCameraSystem != null )
            {
                // Destroy runs before the memory is freed, mirroring InitCamera; setting null
                // makes a second call do nothing.
                NativeMethods.DestroyCameraSystem( m_pMainCameraSystem );
                NativeMethods.VBaseDealloc_rel( m_pMainCameraSystem );
                m_pMainCameraSystem = null;
            }
        }

        private void InitPanels()
        {
            // Initially no tab is enabled
            EnableWorkspace( false );

            // *** WINFORMS Docking controls ***
            m_pDockPanel = new DockPanel();
            // The dock panel fills the form and is brought to the front over the designer's
            // panelMain.
            m_pDockPanel.Theme = new PlainDockTheme();
            m_pDockPanel.Dock = DockStyle.Fill;
            m_pDockPanel.DocumentTabStripLocation = DocumentTabStripLocation.Top;

            this.Controls.Add(m_pDockPanel);
            m_pDockPanel.BringToFront();
            AddTextToLoadingForm("Setting up engine panel", true);
            // The engine panel goes into the dock panel before the docked windows are shown around
            // it.
            InitEnginePanel();

            var resources =
                new ComponentResourceManager(typeof (MainForm));

            // Shape properties panel
            AddTextToLoadingForm("Setting up properties panel", true);
            m_pShapePropertiesPanel = new ShapePropertiesPanel();
            m_pShapePropertiesPanel.Dock = DockStyle.Fill;
            m_pShapePropertiesDockingControl = new DockContent();
            if (m_pShapePropertiesDockingControl != null) {
                // Properties start auto-hidden on the right; the object tree and tools dock on the
                // left.
                m_pShapePropertiesDockingControl.ShowHint = DockState.DockRightAutoHide;
                m_pShapePropertiesDockingControl.TabText = "Properties";
                m_pShapePropertiesDockingControl.Controls.Add(m_pShapePropertiesPanel);
                // Docked windows cannot be closed, so the references kept here always point at
                // live windows.
                m_pShapePropertiesDockingControl.CloseButtonVisible = false;
                m_pShapePropertiesDockingControl.Show(m_pDockPanel);
                // The Tag keys are read by UpdateLocalisationTags to set TabText in the chosen
                // language.
                m_pShapePropertiesDockingControl.Tag = "MAIN_DOCKING_CONTROL_OBJECT_PROPERTIES";
                m_pShapePropertiesDockingControl.Icon =
                    ((Icon) (resources.GetObject("Icons.Properties")));
            }

            // Shape tree panel
            AddTextToLoadingForm("Setting up properties panel", true);
            m_pShapesTreePanel = new ShapesTreePanel();
            m_pShapesTreePanel.Dock = DockStyle.Fill;
            m_pShapeTreeDockingControl = new DockContent();
            if (m_pShapeTreeDockingControl != null) {
                m_pShapeTreeDockingControl.ShowHint = DockState.DockLeft;
                m_pShapeTreeDockingControl.TabText = "Objects";
                m_pShapeTreeDockingControl.Controls.Add(m_pShapesTreePanel);
                m_pShapeTreeDockingControl.CloseButtonVisible = false;
                m_pShapeTreeDockingControl.Show(m_pDockPanel);
                m_pShapeTreeDockingControl.Tag = "MAIN_DOCKING_CONTROL_OBJECT_TREE";
                m_pShapeTreeDockingControl.Icon = ((Icon) (resources.GetObject("Icons.Thingy")));
            }

            // Tools docking control
            AddTextToLoadingForm("Setting up tools panel", true);
            m_pToolsDockingControl = new DockContent();
            if (m_pToolsDockingControl != null) {
                m_pToolsDockingControl.ShowHint = DockState.DockLeft;
                m_pToolsDockingControl.TabText = "Tools";
                // Adding tabControlTools here moves it out of panelMain, its parent from the
                // designer, into the Tools window.
                m_pToolsDockingControl.Controls.Add(tabControlTools);
                m_pToolsDockingControl.CloseButtonVisible = false;
                m_pToolsDockingControl.Show(m_pDockPanel);
                m_pToolsDockingControl.Tag = "MAIN_DOCKING_CONTROL_TOOLS";
                m_pToolsDockingControl.Icon = ((Icon) (resources.GetObject("Icons.Tools")));
            }

            // Terrain editor panel
            AddTextToLoadingForm("Setting up terrain editor panel", true);
            m_pTerrainEditorPanel = new TerrainEditorPanelFreeStyle();
            // Each tool panel fills its tab page; the order here is the order of the loading log.
            tabPageLandscape.Controls.Add(m_pTerrainEditorPanel);
            m_pTerrainEditorPanel.Dock = DockStyle.Fill;

            // Terrain painting panel
            AddTextToLoadingForm("Setting up terrain painting panel", true);
            m_pTerrainPaintingPanel = new TerrainPaintingPanel();
            tabPageTexture.Controls.Add(m_pTerrainPaintingPanel);
            m_pTerrainPaintingPanel.Dock = DockStyle.Fill;

            // Vegetation painting panel
            AddTextToLoadingForm("Setting up vegetation painting panel", true);
            m_pVegetationPaintingPanel = new VegetationPaintingPanel();
            tabPageVegetation.Controls.Add(m_pVegetationPaintingPanel);
            m_pVegetationPaintingPanel.Dock = DockStyle.Fill;

            // Water editor panel
            AddTextToLoadingForm("Setting up water editor panel", true);
            m_pWaterEditorPanel = new WaterEditorPanel();
            tabPageWater.Controls.Add(m_pWaterEditorPanel);
            m_pWaterEditorPanel.Dock = DockStyle.Fill;

            // Map marker panel
            AddTextToLoadingForm("Setting up map marker panel", true);
            m_pMarkersPanel = new MapMarkerPanelGeneric();
            tabPageMarkers.Controls.Add(m_pMarkersPanel);
            m_pMarkersPanel.Dock = DockStyle.Fill;

            // Factions editor panel
            AddTextToLoadingForm("Setting up water editor panel", true);
            m_pFactionsPanel = new FactionsPanel();
            tabPageFactions.Controls.Add(m_pFactionsPanel);
            m_pFactionsPanel.Dock = DockStyle.Fill;

            //Pather panel
            AddTextToLoadingForm("Setting up pathing panel", true);
            m_pPathingPanel = new PathingPanel();
            tabPagePathing.Controls.Add(m_pPathingPanel);
            m_pPathingPanel.Dock = DockStyle.Fill;

            // Resource panel
            AddTextToLoadingForm("Setting up resources panel", true);
            m_pResourcesPanel = new ResourcesPanel();
            tabPageResources.Controls.Add(m_pResourcesPanel);
            m_pResourcesPanel.Dock = DockStyle.Fill;

            // Building panel
            AddTextToLoadingForm("Setting up building panel", true);
            m_pBuildingPanel = new BuildingPanel();
            tabPageBuildings.Controls.Add(m_pBuildingPanel);
            m_pBuildingPanel.Dock = DockStyle.Fill;

            // Unit panel
            AddTextToLoadingForm("Setting up unit panel", true);
            m_pUnitPanel = new UnitPanel();
            tabPageUnits.Controls.Add(m_pUnitPanel);
            m_pUnitPanel.Dock = DockStyle.Fill;

            // Wall panel
            AddTextToLoadingForm("Setting up walls panel", true);
            m_pWallsPanel = new WallsPanel();
            tabPageWalls.Controls.Add(m_pWallsPanel);
            m_pWallsPanel.Dock = DockStyle.Fill;

            // Sound panel
            AddTextToLoadingForm("Setting up sound panel", true);
            m_pSoundPanel = new SoundEmitterPanel();
            tabPageSound.Controls.Add(m_pSoundPanel);
            m_pSoundPanel.Dock = DockStyle.Fill;

            // Camera panel
            AddTextToLoadingForm("Setting up camera panel", true);
            m_pCameraPanel = new CameraPanel();
            tabPageCamera.Controls.Add(m_pCameraPanel);
            m_pCameraPanel.Dock = DockStyle.Fill;

            // Fireworks panel
            AddTextToLoadingForm("Setting up fireworks panel", true);
            m_pFireworksPanel = new FireworksPanel();
            tabPageFireworks.Controls.Add(m_pFireworksPanel);
            m_pFireworksPanel.Dock = DockStyle.Fill;

            // Atmosphere panel
            AddTextToLoadingForm("Setting up atmosphere panel", true);
            m_pAtmospherePanel = new AtmospherePanel();
            tabPageAtmosphere.Controls.Add(m_pAtmospherePanel);
            m_pAtmospherePanel.Dock = DockStyle.Fill;

            // Layer panel
            AddTextToLoadingForm("Setting up layer panel", true);
            // The layer panel goes into tabPageLayers, which InitializeComponent does not place
            // into tabControlTools.
            m_pLayerViewPanel = new LayerViewPanel();
            tabPageLayers.Controls.Add(m_pLayerViewPanel);
            m_pLayerViewPanel.Dock = DockStyle.Fill;
        }

        private void InitEnginePanel()
        {
            m_pEnginePanel = new EnginePanel();
            // Paused before Init so the engine panel does no work until a map is loaded.
            m_pEnginePanel.IsPaused = true;
            m_pDockPanel.Controls.Add(m_pEnginePanel);
            m_pEnginePanel.Init();
            m_pEnginePanel.Dock = DockStyle.Fill;
            // The gizmo and navigation context are set after Init, and GetGizmo and
            // GetNavigationContext return them.
            m_pEnginePanel.StaticGizmo = new Gizmo();
            m_pEnginePanel.StaticInteractionContext = new NavigationContext();
            // Subscribed here and unsubscribed in OnMainFormClosing.
            m_pEnginePanel.UndoStack.StackModified += OnSceneModified;
            m_pEnginePanel.BringToFront();
        }

        private void UpdateVisibilityForGeneralPublic()
        {
            if( IsInReleaseMode() )
            {
                // The Temporary and Edit menus are hidden whenever IsInReleaseMode is true.
                toolStripMenuItemTemporary.Visible = false;
                toolStripMenuItemEdit.Visible = false;
            }
        }

        private void UpdateLODScaling()
        {
            if( IsSceneLoaded() )
            {
                // Only a loaded terrain takes the factor; otherwise it waits in m_fLODScaling.
                BaseScene.GetTerrain().SetLODScaling( m_fLODScaling );
            }
        }

        [return: MarshalAs (UnmanagedType.U1)]
        private bool ConfirmLoseChanges()
        {
            // Both strings are localisation keys, turned into text before the box is shown.
            const string pMessage = "DIALOG_MAIN_CONFIRM_EXIT_MESSAGE";
            string pTitle = "DIALOG_MAIN_CONFIRM_EXIT";

            // A clean map returns true with no prompt; otherwise OK means the user accepts losing
            // the changes.
            return ( !m_bSceneDirty ) || MessageBox.Show( LocalisationManager.Instance().GetString( pMessage ), LocalisationManager.Instance().GetString( pTitle ), MessageBoxButtons.OKCancel ) == DialogResult.OK;
        }

        private void UpdateMainTitle()
        {
            if (m_pBaseScene != null) {
                // Example: a map named Castle with unsaved changes gives "<localised title> -
                // Castle *".
                Text = String.Format("{0} - {1}{2}",
                    LocalisationManager.Instance().GetString((string)Tag),
                    m_pBaseScene.SceneName,
                    (m_bSceneDirty == true) ? " *" : "");
            } else {
                // Without a scene object the title is the localised title alone.
                Text = LocalisationManager.Instance().GetString((string)Tag);
            }
        }

        private MainForm()
        {
            // LOD defaults to High, and the pointers start null before any native setup.
            m_fLODScaling = 1.0f;
            m_pMainCameraSystem = null;
            m_pShapeTreeDockingControl = null;
            m_pToolsDockingControl = null;
            m_pShapePropertiesDockingControl = null;

            // Controls must exist before InitPanels and the localisation code use them.
            InitializeComponent();

            // The native handler is built in native memory with this form, so the engine can call
            // OnAnnouncementIssued; a failed allocation leaves it null.
            AnnouncementCallbackHandler* pHandlerMemory = (AnnouncementCallbackHandler*) NativeMethods.VBaseAlloc_rel( 8 );
            m_pAnnouncementCallbackHandler = ( pHandlerMemory != null ) ? NativeMethods.ConstructAnnouncementCallbackHandler( pHandlerMemory, this ) : null;
        }

        protected override void Dispose([MarshalAs (UnmanagedType.U1)] bool bDisposing)
        {
            if (bDisposing)
            {
                try
                {
                    // ReleaseResources is inside try so base.Dispose runs even if releasing
                    // throws.
                    ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // On the finaliser path only the base class is disposed; the native handler is
                // released only on explicit disposal.
                base.Dispose(false);
            }
        }

        // The map file, inside a .shmap, that holds the serialized scene.
        private const string SCENE_FILE_NAME = "scene.xml";

        /// <summary>
        /// The engine works from the program's folder, so relative file names resolve there.
        /// </summary>
        private void InitVisionPath()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        /// <summary>
        /// Puts the view back where a new map starts: the scene gets a fresh camera controller that
        /// looks at the middle of the terrain.
        /// </summary>
        public void ResetCameraPosition()
        {
            if (IsSceneLoaded())
            {
                // Does nothing without a loaded map.
                m_pBaseScene.ResetCamera();
            }
        }

        /// <summary>
        /// Turns the view onto the shape: the camera keeps its distance and angles and looks at the
        /// shape's position. Without a shape (callers pass null when none matches) the view stays.
        /// </summary>
        public void FocusCameraOnShape(Shape pShape)
        {
            if (pShape != null && IsSceneLoaded())
            {
                // The controller pointer is read from the native scene object at a fixed offset,
                // so this depends on that native layout.
                ScrollingCamController camController = Marshal.ReadIntPtr(m_pBaseScene.NativePointer + 380).AsNative<ScrollingCamController>();
                VisVector_cl* pTarget = camController.Target;
                // The target vector is written in place, so the controller sees the new target
                // directly.
                pTarget->x = pShape.Position.X;
                pTarget->y = pShape.Position.Y;
                pTarget->z = pShape.Position.Z;
            }
        }

        /// <summary>
        /// Hands a newly created or opened scene to every panel that shows scene data.
        /// </summary>
        private void OnSceneLoaded()
        {
            // These calls pair with the OnSceneUnloading calls in CloseScene.
            m_pTerrainPaintingPanel.OnSceneLoaded(m_pBaseScene);
            m_pCameraPanel.OnSceneLoaded();
            m_pFactionsPanel.OnSceneLoaded(m_pBaseScene);
            m_pMarkersPanel.OnSceneLoaded(m_pBaseScene);
            m_pSoundPanel.OnSceneLoaded();
            m_pTerrainEditorPanel.OnSceneLoaded(m_pBaseScene);
            m_pFireworksPanel.OnSceneLoaded();
            m_pAtmospherePanel.OnSceneLoaded();
            m_pUnitPanel.OnSceneLoaded();
            m_pLayerViewPanel.OnSceneLoaded();
            m_pVegetationPaintingPanel.OnSceneLoaded(m_pBaseScene);
            m_pWaterEditorPanel.OnSceneLoaded(m_pBaseScene);

            // The stored LOD and the lock button are applied last, once panels have the scene.
            UpdateLODScaling();
            UpdateMapLockButton();
        }

        /// <summary>
        /// Leaving a tab drops the shape its panel was placing, so a shape picked in one tab is
        /// never put down from another. Leaving the Sounds tab hides its emitters, since a hidden tab
        /// page raises no VisibleChanged on its panel under Mono.
        /// </summary>
        private void UpdateTabSettings()
        {
            if (tabControlTools.SelectedTab != m_pPreviousSelectedTab)
            {
                // Any placing shape is removed from the scene before the new tab is recorded.
                RemovePlacingShapeFromScene();
                if (m_pPreviousSelectedTab == tabPageSound)
                {
                    m_pSoundPanel.OnHidden();
                }
                // Recording the new tab makes a repeated event for the same tab do nothing.
                m_pPreviousSelectedTab = tabControlTools.SelectedTab;
            }
        }

        /// <summary>
        /// Applies the map's time of day to the world's lighting.
        /// </summary>
        public void UpdateTimeOfDay(bool bBlend)
        {
            // bBlend is passed straight to the engine with the map's time of day.
            NativeMethods.SetTimeOfDay(ScenarioEditor.Instance().GetMapSettings().TimeOfDay, bBlend);
        }

        /// <summary>
        /// Applies the map's weather to the world.
        /// </summary>
        public void UpdateWeatherCondition()
        {
            // The map settings are read fresh on each call, so it reflects the current scenario.
            NativeMethods.SetWeatherCondition(ScenarioEditor.Instance().GetMapSettings().WeatherCondition);
        }

        public void OnAnnouncementIssued(RalvoBex.AnnouncementCallbackData* pAnnouncementData)
        {
            // Called through the native handler made in the constructor; the message box blocks
            // until closed.
            MessageBox.Show(pAnnouncementData->GetText());
        }

        private void OnMenuWireFrameModeClicked(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped the item before Click is raised, so Checked is the
            // new state.
            NativeMethods.SetWireframeMode(toolStripMenuItemWireframeMode.Checked);
        }

        /// <summary>
        /// Reads the resource definitions again, so edits to their file take effect without a
        /// restart.
        /// </summary>
        private void OnMenuReloadResourcesClicked(object sender, EventArgs e)
        {
            // Reloading is done by running Init again.
            ResourceShapeManager.Instance().Init();
        }

        private void OnMenuOpenClicked(object sender, EventArgs e)
        {
            // A declined prompt stops before any dialog, and the current map stays open.
            if (!ConfirmLoseChanges())
            {
                return;
            }

            Directory.CreateDirectory(NativeMethods.GetUserDataDirectory() + "/Maps/");
            openSceneDialog.InitialDirectory = NativeMethods.GetUserDataDirectory() + "/Maps/";
            if (openSceneDialog.ShowDialog() == DialogResult.OK)
            {
                // The current map is closed before loading, so a failure below leaves no map
                // rather than a mix.
                CloseScene();
                try
                {
                    // The .shmap is unpacked into a new temporary folder that holds scene.xml and
                    // the game data.
                    string strMapDirectory = PrepareMapDirectory();
                    Module1.ExtractZip(openSceneDialog.FileName, strMapDirectory);

                    using (FileStream stream = new FileStream(strMapDirectory + SCENE_FILE_NAME, FileMode.Open))
                    {
                        // The formatter's context carries the folder, so serialized objects can
                        // find files beside scene.xml.
                        BaseScene = (Scene)CreateMapFormatter(strMapDirectory).Deserialize(stream);
                    }
                    // Init runs after deserialization here, unlike New, and ImportFromGameData
                    // reads the rest of the unpacked files.
                    BaseScene.Init();
                    BaseScene.ImportFromGameData(strMapDirectory);
                    // The temporary folder is removed once everything is read.
                    Directory.Delete(strMapDirectory, true);

                    // Checked only after the import, since IsForbiddenToViewMap reads the settings
                    // of a loaded map; a locked map is closed again.
                    if (IsForbiddenToViewMap())
                    {
                        CloseScene();
                        MessageBox.Show("This map is locked.");
                        return;
                    }

                    // The path is kept only for a map that opened, so Save writes back over the
                    // same file.
                    MapPath = openSceneDialog.FileName;
                    OnSceneLoaded();

                    // Loading may have marked the map dirty, so the flag is reset after
                    // OnSceneLoaded.
                    SceneDirty = false;

                    ChangeTransformModeTo(Gizmo.Type_e.GIZMO_MOVE);
                    EnableWorkspace(true);

                    // The engine panel resumes only after the map is fully set up.
                    m_pEnginePanel.IsPaused = false;
                }
                catch (Exception ex)
                {
                    // What a failed open read is dropped, leaving the editor without a map.
                    CloseScene();
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        /// <summary>
        /// Writes the scene to MapPath. The map's files are gathered in its folder and zipped into
        /// the .shmap while the save log reports each step.
        /// </summary>
        private void Save()
        {
            SavingDialogRunner.Start();
            SavingDialogRunner.AppendText("Saving " + MapPath, true, SavingDialog.ETextContext.NEUTRAL);
            try
            {
                // Each save gets its own empty folder, so leftovers from another save cannot end
                // up in the file.
                string strMapDirectory = PrepareMapDirectory();
                // The scene is named after the file, e.g. a path ending in Castle.shmap gives
                // Castle, which then appears in the title.
                m_pBaseScene.SceneName = Path.GetFileNameWithoutExtension(MapPath);

                using (FileStream stream = new FileStream(strMapDirectory + SCENE_FILE_NAME, FileMode.Create))
                {
                    // The scene goes into scene.xml in the folder, the same file Open reads back.
                    CreateMapFormatter(strMapDirectory).Serialize(stream, m_pBaseScene);
                }
                SavingDialogRunner.AppendText("Scene saved", true, SavingDialog.ETextContext.GOOD);

                // The engine asks the scenario editor for the game's scenario script and header and
                // the briefing files, which Scene.ImportFromGameData reads back.
                ScenarioEditorCallbackHandler.WriteScenarioFiles(strMapDirectory);
                SavingDialogRunner.AppendText("Scenario and mission briefing saved", true, SavingDialog.ETextContext.GOOD);

                ArrayList arrFiles = new ArrayList();
                // Every file in the folder, scene and scenario files alike, is listed and zipped
                // into MapPath with the best compression.
                Module1.BuildFileList(strMapDirectory, arrFiles);
                Module1.AddFilesToZip(MapPath, arrFiles, strMapDirectory, (int)Ionic.Zlib.CompressionLevel.BestCompression);
                Directory.Delete(strMapDirectory, true);
                SavingDialogRunner.AppendText("Map file written", true, SavingDialog.ETextContext.GOOD);

                // The dirty flag is cleared only when all steps succeed; a failure is logged and
                // leaves the map dirty.
                SceneDirty = false;
            }
            catch (Exception ex)
            {
                SavingDialogRunner.AppendText(ex.ToString(), true, SavingDialog.ETextContext.BAD);
            }

            // The report and the finished state follow whether the save succeeded or not.
            SavingDialogRunner.SetState(SavingDialog.EState.PREPARING_REPORT);
            SavingDialogRunner.AppendText("Decorations: " + SaveHelper.Reports.GetTotalDecorationCount(), true, SavingDialog.ETextContext.NEUTRAL);
            SavingDialogRunner.SetState(SavingDialog.EState.FINISHED);
        }

        /// <summary>
        /// A new, empty folder of this save's or open's own for the files of the map, which are
        /// zipped into or unpacked from its .shmap.
        /// </summary>
        private static string PrepareMapDirectory()
        {
            // The trailing separator lets callers append SCENE_FILE_NAME by plain concatenation,
            // e.g. a temp folder plus "scene.xml".
            string strMapDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(strMapDirectory);
            return strMapDirectory;
        }

        /// <summary>
        /// The formatter of the scene file, set up like the scenario's. Its context carries the map
        /// folder, for anything serialized that keeps files beside the scene.
        /// </summary>
        private static SoapFormatter CreateMapFormatter(string strMapDirectory)
        {
            // The context is flagged as File and holds the map folder as its context object; no
            // surrogate selector is used.
            SoapFormatter formatter = new SoapFormatter(null, new StreamingContext(StreamingContextStates.File, strMapDirectory));
            formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
            formatter.TypeFormat = FormatterTypeStyle.TypesWhenNeeded;
            // The same binder as the scenario import resolves type names when scene.xml is read.
            formatter.Binder = new EditorBase.DeserializationBinder();
            return formatter;
        }

        private void ReleaseResources()
        {
            if (m_pAnnouncementCallbackHandler != null)
            {
                // The handler holds this form through a GCHandle; freeing it lets the form go.
                GCHandle.FromIntPtr((IntPtr)m_pAnnouncementCallbackHandler->m_hHandler).Free();
                // The native memory is freed after the handle, and null makes a second call do
                // nothing.
                NativeMethods.VBaseDealloc_rel(m_pAnnouncementCallbackHandler);
                m_pAnnouncementCallbackHandler = null;
            }
        }
    }
}

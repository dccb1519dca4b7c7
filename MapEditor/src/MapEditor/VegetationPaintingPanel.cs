/*
 * Lets the user either paint vegetation onto the loaded terrain with a brush or place shrubs one
 * by one, and the selected tab decides which. OnSceneLoaded hands the scene's terrain to the brush
 * controls and fills the vegetation list, and OnSceneUnloading undoes both. Init must be called
 * once to build the shrub buttons. UpdateMainMode is the one place that switches between painting
 * and placing. It runs when the tab changes, when the panel becomes visible, and when a scene
 * loads while the panel is shown.
 */
using System;
using System.Windows.Forms;

namespace MapEditor
{
    /// <summary>
    /// The 'VegetationPaintingPanel' paints the terrain's vegetation types with the brush (Ctrl + left
    /// mouse button paints, Ctrl + right mouse button removes) and places single shrubs.
    /// </summary>
    public partial class VegetationPaintingPanel : UserControl
    {
        public VegetationPaintingPanel()
        {
            InitializeComponent();

            // The list controls are made here rather than by the designer, and each is docked to
            // fill its tab page or group box.
            m_pVegetationList = new VegetationList();
            tabPageVegetation.Controls.Add(m_pVegetationList);
            m_pVegetationList.Dock = DockStyle.Fill;

            m_pShrubList = new ShrubList();
            tabPageShrubs.Controls.Add(m_pShrubList);
            m_pShrubList.Dock = DockStyle.Fill;
            // Docking is laid out from the back of the z-order forward, so bringing the list to
            // the front lets the bottom-docked Remove All Shrubs button take its strip first. The
            // list then fills what is left above the button.
            m_pShrubList.BringToFront();

            m_pBrushListView = new BrushListView();
            groupBoxBrush.Controls.Add(m_pBrushListView);
            m_pBrushListView.Dock = DockStyle.Fill;

            m_pBrushRadiusSlider = new BrushRadiusSlider();
            groupBoxBrushSize.Controls.Add(m_pBrushRadiusSlider);
            m_pBrushRadiusSlider.Dock = DockStyle.Fill;

            m_pBrushIntensitySlider = new BrushIntensitySlider();
            groupBoxBrushIntensity.Controls.Add(m_pBrushIntensitySlider);
            m_pBrushIntensitySlider.Dock = DockStyle.Fill;
        }

        // ------------------------------------------------------------

        /// <summary>
        /// Builds the shrub buttons; the shrub definitions must be loaded first.
        /// </summary>
        public void Init()
        {
            m_pShrubList.SetupButtons();
        }

        // ------------------------------------------------------------

        public void OnSceneLoaded(Scene pScene)
        {
            // A null scene leaves the previous terrain in place.
            if (pScene != null)
            {
                TerrainShape pTerrain = pScene.GetTerrain();
                // Kept so UpdateMainMode can tell whether a terrain is loaded; it stays null until
                // the first non-null scene arrives.
                m_pTerrainObject = pTerrain;

                // All three brush controls work on this terrain object, the same one the other
                // panels' brush controls are given from the scene.
                m_pBrushListView.TerrainObject = pTerrain;
                m_pBrushRadiusSlider.TerrainObject = pTerrain;
                m_pBrushIntensitySlider.TerrainObject = pTerrain;

                // Vegetation buttons are rebuilt for each scene and removed again in
                // OnSceneUnloading.
                m_pVegetationList.SetupButtons();

                // Maps that stored shrubs as plain game entities get proper shrub shapes.
                ShrubManager.Instance().ReplaceOldShrubs();

                // A new terrain starts in Sculpt; with this panel showing it paints or places as the
                // panel's tab says.
                if (Visible)
                {
                    UpdateMainMode();
                }
            }
        }

        // ------------------------------------------------------------

        public void OnSceneUnloading()
        {
            // Shrub placing ends before the buttons and the terrain are dropped.
            m_pShrubList.OnEndEditing();
            m_pVegetationList.RemoveButtons();

            // With the terrain cleared, UpdateMainMode does nothing until the next scene is
            // loaded.
            m_pTerrainObject = null;
            m_pBrushListView.TerrainObject = null;
            m_pBrushRadiusSlider.TerrainObject = null;
            m_pBrushIntensitySlider.TerrainObject = null;
        }

        // ------------------------------------------------------------

        public void UpdateLocalisationTags()
        {
            LocalisationManager pLocalisationManager = LocalisationManager.Instance();

            // Without a valid language the designer's English labels stay.
            if (pLocalisationManager.HasValidLanguage())
            {
                // Each control's Tag holds its localisation key, set in InitializeComponent, and
                // its Text is replaced by the string for that key.
                tabPageVegetation.Text = pLocalisationManager.GetString((string)tabPageVegetation.Tag);
                tabPageShrubs.Text = pLocalisationManager.GetString((string)tabPageShrubs.Tag);
                buttonRemoveAllShrubs.Text = pLocalisationManager.GetString((string)buttonRemoveAllShrubs.Tag);
                groupBoxBrush.Text = pLocalisationManager.GetString((string)groupBoxBrush.Tag);
                groupBoxBrushSize.Text = pLocalisationManager.GetString((string)groupBoxBrushSize.Tag);
                groupBoxBrushIntensity.Text = pLocalisationManager.GetString((string)groupBoxBrushIntensity.Tag);

                m_pBrushListView.UpdateLocalisationTags();
                m_pVegetationList.UpdateLocalisationTags();
                m_pShrubList.UpdateLocalisationTags();
            }
        }

        // ------------------------------------------------------------

        #region Private Event Methods

        private void OnMainModeChanged(object sender, EventArgs e)
        {
            // Runs on every tab switch and picks painting or placing for the newly selected tab.
            UpdateMainMode();
        }

        // ------------------------------------------------------------

        private void OnVisibilityChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                UpdateMainMode();
            }
            else
            {
                // The shrub still following the cursor is not left behind when the tab is left.
                m_pShrubList.OnEndEditing();
            }
        }

        // ------------------------------------------------------------

        private void OnRemoveAllShrubsClicked(object sender, EventArgs e)
        {
            string pQuestion = LocalisationManager.Instance().GetString("PANEL_VEGETATION_CONFIRM_REMOVE_ALL_SHRUBS");
            string pCaption = LocalisationManager.Instance().GetString("GENERIC_CONFIRM_REMOVAL");
            // With Yes/No buttons, only a Yes answer goes on to remove the shrubs.
            if (MessageBox.Show(pQuestion, pCaption, MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            ShrubManager.Instance().RemoveAllShrubs();
        }

        #endregion

        // ------------------------------------------------------------

        private void ApplyBrushSettings()
        {
            // Pushes this panel's brush, intensity and radius to the terrain again. Other panels'
            // sliders set the same terrain's brush, so the values are reapplied each time
            // vegetation painting starts.
            m_pBrushListView.UpdateSelection();
            m_pBrushIntensitySlider.ApplySliderValue();
            m_pBrushRadiusSlider.ApplySliderValue();
        }

        // ------------------------------------------------------------

        private void UpdateMainMode()
        {
            // With no terrain loaded, neither painting nor placing starts.
            if (m_pTerrainObject != null)
            {
                // The Vegetation tab is selected at start (SelectedIndex 0), so painting is the
                // first mode.
                if (tabControlMode.SelectedTab == tabPageVegetation)
                {
                    // Shrub placing is ended first, so no shrub is left following the cursor while
                    // the brush paints.
                    m_pShrubList.OnEndEditing();

                    m_pTerrainObject.PaintMode = TerrainPaintMode_e.TerrainPaintMode_Vegetation;
                    m_pVegetationList.OnStartEditing();
                    // Brush settings are applied last, after the paint mode is set and the
                    // vegetation list's editing has started.
                    ApplyBrushSettings();
                }
                else
                {
                    // The checked shrub follows the cursor again.
                    m_pShrubList.OnStartEditing();
                }
            }
        }

        // ------------------------------------------------------------

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the designer controls. The tab control's SelectedIndexChanged is wired to
        /// OnMainModeChanged and the panel's VisibleChanged to OnVisibilityChanged, the two events
        /// that switch modes.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControlMode = new System.Windows.Forms.TabControl();
            this.tabPageVegetation = new System.Windows.Forms.TabPage();
            this.tabPageShrubs = new System.Windows.Forms.TabPage();
            this.buttonRemoveAllShrubs = new System.Windows.Forms.Button();
            this.groupBoxBrush = new System.Windows.Forms.GroupBox();
            this.groupBoxBrushSize = new System.Windows.Forms.GroupBox();
            this.groupBoxBrushIntensity = new System.Windows.Forms.GroupBox();
            this.tabControlMode.SuspendLayout();
            this.tabPageShrubs.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlMode
            // 
            this.tabControlMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlMode.Controls.Add(this.tabPageVegetation);
            this.tabControlMode.Controls.Add(this.tabPageShrubs);
            this.tabControlMode.Location = new System.Drawing.Point(3, 3);
            this.tabControlMode.Name = "tabControlMode";
            this.tabControlMode.SelectedIndex = 0;
            this.tabControlMode.Size = new System.Drawing.Size(269, 257);
            this.tabControlMode.TabIndex = 0;
            this.tabControlMode.SelectedIndexChanged += new System.EventHandler(this.OnMainModeChanged);
            // 
            // tabPageVegetation
            // 
            this.tabPageVegetation.Location = new System.Drawing.Point(4, 22);
            this.tabPageVegetation.Name = "tabPageVegetation";
            this.tabPageVegetation.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageVegetation.Size = new System.Drawing.Size(261, 231);
            this.tabPageVegetation.TabIndex = 0;
            this.tabPageVegetation.Tag = "PANEL_VEGETATION_VEGETATION_TAB";
            this.tabPageVegetation.Text = "Vegetation";
            this.tabPageVegetation.UseVisualStyleBackColor = true;
            // 
            // tabPageShrubs
            // 
            this.tabPageShrubs.Controls.Add(this.buttonRemoveAllShrubs);
            this.tabPageShrubs.Location = new System.Drawing.Point(4, 22);
            this.tabPageShrubs.Name = "tabPageShrubs";
            this.tabPageShrubs.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageShrubs.Size = new System.Drawing.Size(261, 231);
            this.tabPageShrubs.TabIndex = 1;
            this.tabPageShrubs.Tag = "PANEL_VEGETATION_SHRUBS_TAB";
            this.tabPageShrubs.Text = "Shrubs";
            this.tabPageShrubs.UseVisualStyleBackColor = true;
            // 
            // buttonRemoveAllShrubs
            // 
            this.buttonRemoveAllShrubs.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonRemoveAllShrubs.Location = new System.Drawing.Point(3, 198);
            this.buttonRemoveAllShrubs.Name = "buttonRemoveAllShrubs";
            this.buttonRemoveAllShrubs.Size = new System.Drawing.Size(255, 30);
            this.buttonRemoveAllShrubs.TabIndex = 1;
            this.buttonRemoveAllShrubs.Tag = "PANEL_VEGETATION_REMOVE_ALL_SHRUBS";
            this.buttonRemoveAllShrubs.Text = "Remove All Shrubs";
            this.buttonRemoveAllShrubs.UseVisualStyleBackColor = true;
            this.buttonRemoveAllShrubs.Click += new System.EventHandler(this.OnRemoveAllShrubsClicked);
            // 
            // groupBoxBrush
            // 
            this.groupBoxBrush.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxBrush.Location = new System.Drawing.Point(3, 263);
            this.groupBoxBrush.Name = "groupBoxBrush";
            this.groupBoxBrush.Size = new System.Drawing.Size(265, 138);
            this.groupBoxBrush.TabIndex = 1;
            this.groupBoxBrush.TabStop = false;
            this.groupBoxBrush.Tag = "PANEL_GENERIC_BRUSH";
            this.groupBoxBrush.Text = "Brush";
            // 
            // groupBoxBrushSize
            // 
            this.groupBoxBrushSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxBrushSize.Location = new System.Drawing.Point(3, 401);
            this.groupBoxBrushSize.Name = "groupBoxBrushSize";
            this.groupBoxBrushSize.Size = new System.Drawing.Size(265, 69);
            this.groupBoxBrushSize.TabIndex = 2;
            this.groupBoxBrushSize.TabStop = false;
            this.groupBoxBrushSize.Tag = "PANEL_GENERIC_BRUSH_SIZE";
            this.groupBoxBrushSize.Text = "Brush Size";
            // 
            // groupBoxBrushIntensity
            // 
            this.groupBoxBrushIntensity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxBrushIntensity.Location = new System.Drawing.Point(3, 476);
            this.groupBoxBrushIntensity.Name = "groupBoxBrushIntensity";
            this.groupBoxBrushIntensity.Size = new System.Drawing.Size(265, 69);
            this.groupBoxBrushIntensity.TabIndex = 3;
            this.groupBoxBrushIntensity.TabStop = false;
            this.groupBoxBrushIntensity.Tag = "PANEL_GENERIC_BRUSH_INTENSITY";
            this.groupBoxBrushIntensity.Text = "Brush Intensity";
            // 
            // VegetationPaintingPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxBrushIntensity);
            this.Controls.Add(this.groupBoxBrushSize);
            this.Controls.Add(this.groupBoxBrush);
            this.Controls.Add(this.tabControlMode);
            this.Name = "VegetationPaintingPanel";
            this.Size = new System.Drawing.Size(275, 717);
            this.VisibleChanged += new System.EventHandler(this.OnVisibilityChanged);
            this.tabControlMode.ResumeLayout(false);
            this.tabPageShrubs.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControlMode;
        private System.Windows.Forms.TabPage tabPageVegetation;
        private System.Windows.Forms.TabPage tabPageShrubs;
        private System.Windows.Forms.Button buttonRemoveAllShrubs;
        private System.Windows.Forms.GroupBox groupBoxBrush;
        private System.Windows.Forms.GroupBox groupBoxBrushIntensity;
        private System.Windows.Forms.GroupBox groupBoxBrushSize;

        private VegetationList m_pVegetationList;
        private ShrubList m_pShrubList;
        private BrushListView m_pBrushListView;
        private BrushRadiusSlider m_pBrushRadiusSlider;
        private BrushIntensitySlider m_pBrushIntensitySlider;
        /// <summary>
        /// Null while no scene is loaded; UpdateMainMode checks it.
        /// </summary>
        private TerrainShape m_pTerrainObject;
    }
}

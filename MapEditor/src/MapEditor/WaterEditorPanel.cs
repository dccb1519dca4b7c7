/*
 * Sets up the map's sea and chooses what the terrain brush does while this panel is shown: dig one
 * of three excavation tile layers, or paint the scene's flow map. OnSceneLoaded keeps the scene
 * and terrain, finds any existing sea among the shapes and fills the sea controls from it;
 * OnSceneUnloading clears all of them. The sea controls write straight to the SeaShape, but
 * m_bIsUpdatingControls stops their change events while UpdateSeaControls fills them in.
 * UpdateDigMode applies the dig settings whenever a mode button changes or the panel, or the tab
 * page holding it, becomes visible.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using EditorBase;

namespace MapEditor
{
    /// <summary>
    /// The 'WaterEditorPanel' sets up the sea (water height, reaching the horizon, water look) and
    /// digs rivers, moats and pitch ditches with the brush (Ctrl + left mouse button digs, Ctrl +
    /// right mouse button fills), or paints the sea's flow in the direction of the stroke.
    /// </summary>
    public partial class WaterEditorPanel : UserControl
    {
        public WaterEditorPanel()
        {
            InitializeComponent();

            // The slider is made in code and docked into its group box.
            m_pBrushRadiusSlider = new BrushRadiusSlider();
            groupBoxBrushSize.Controls.Add(m_pBrushRadiusSlider);
            m_pBrushRadiusSlider.Dock = DockStyle.Fill;
        }

        // ------------------------------------------------------------

        public void OnSceneLoaded(Scene pScene)
        {
            // A null scene leaves the previous terrain in place.
            if (pScene != null)
            {
                // The scene is kept before the overlay box is set below, so the box's change
                // handler already has a scene.
                m_pScene = pScene;
                m_pTerrainObject = pScene.GetTerrain();
                m_pBrushRadiusSlider.TerrainObject = m_pTerrainObject;
                // Setting Checked raises OnFlowOverlayCheckedChanged only if the value changes,
                // and that handler then writes the same value back to the flow map.
                checkBoxFlowOverlay.Checked = pScene.GetFlowMap().IsOverlayVisible();

                // A map holds at most one sea; a loaded map brings its own.
                m_pSea = null;
                IEnumerator iter = ShapeManager.Instance().Shapes;
                while (iter.MoveNext())
                {
                    // Each sea found replaces the previous one, so if there are several the last
                    // is kept; with none, m_pSea stays null.
                    if (iter.Current is SeaShape)
                    {
                        m_pSea = (SeaShape)iter.Current;
                    }
                }

                // Runs after the search so the Sea box matches the map. Its guard keeps the
                // checking of the box from creating a second sea.
                UpdateSeaControls();

                // A new terrain starts in Sculpt; with this panel showing it digs or paints the flow.
                if (Visible)
                {
                    UpdateDigMode();
                }
            }
        }

        // ------------------------------------------------------------

        public void OnSceneUnloading()
        {
            // The sea goes with the scene's shapes.
            m_pSea = null;
            // m_pSea is cleared first so the sea controls are unchecked and disabled. The guard
            // inside UpdateSeaControls stops OnSeaCheckedChanged, so the shape is not destroyed
            // here.
            UpdateSeaControls();

            m_pScene = null;
            m_pTerrainObject = null;
            m_pBrushRadiusSlider.TerrainObject = null;
        }

        // ------------------------------------------------------------

        public void UpdateLocalisationTags()
        {
            LocalisationManager pLocalisationManager = LocalisationManager.Instance();

            // Without a valid language the designer's English labels stay.
            if (pLocalisationManager.HasValidLanguage())
            {
                groupBoxSea.Text = pLocalisationManager.GetString((string)groupBoxSea.Tag);
                checkBoxSea.Text = pLocalisationManager.GetString((string)checkBoxSea.Tag);
                labelSeaHeight.Text = pLocalisationManager.GetString((string)labelSeaHeight.Tag);
                checkBoxExtendsToHorizon.Text = pLocalisationManager.GetString((string)checkBoxExtendsToHorizon.Tag);
                groupBoxDig.Text = pLocalisationManager.GetString((string)groupBoxDig.Tag);
                radioButtonRiver.Text = pLocalisationManager.GetString((string)radioButtonRiver.Tag);
                radioButtonMoat.Text = pLocalisationManager.GetString((string)radioButtonMoat.Tag);
                radioButtonPitch.Text = pLocalisationManager.GetString((string)radioButtonPitch.Tag);
                radioButtonFlow.Text = pLocalisationManager.GetString((string)radioButtonFlow.Tag);
                checkBoxFlowOverlay.Text = pLocalisationManager.GetString((string)checkBoxFlowOverlay.Tag);
                groupBoxBrushSize.Text = pLocalisationManager.GetString((string)groupBoxBrushSize.Tag);
            }
        }

        // ------------------------------------------------------------

        #region Digging

        private void OnParentChanged(object sender, EventArgs e)
        {
            // Mono tells a control nothing when the tab page holding it is hidden, so the page's
            // own event tells this panel too.
            if (Parent != null)
            {
                // OnVisibilityChanged reads this panel's own Visible, which in Windows Forms is
                // also false while a parent is hidden. So it does not matter which control raised
                // the event.
                Parent.VisibleChanged += new EventHandler(this.OnVisibilityChanged);
            }
        }

        // ------------------------------------------------------------

        private void OnVisibilityChanged(object sender, EventArgs e)
        {
            // Only on becoming visible, so the terrain paints this panel's tiles whenever it is shown;
            // the other panels' strokes paint the terrain, not the flow.
            if (Visible)
            {
                UpdateDigMode();
            }
            else if (m_pScene != null)
            {
                m_pScene.PaintMode = PaintMode_e.None;
            }
        }

        // ------------------------------------------------------------

        private void OnDigModeChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires for the radio button losing its check as well as the one
            // gaining it, so a switch runs UpdateDigMode twice. The second run sees the final
            // state.
            UpdateDigMode();
        }

        // ------------------------------------------------------------

        /// <summary>
        /// The brush paints the tiles of the chosen excavation layer; its manager digs the river,
        /// moat or pitch ditch shapes out of them. In Sea Flow the scene paints its flow map instead.
        /// </summary>
        private void UpdateDigMode()
        {
            // With no terrain loaded nothing changes. m_pScene is set and cleared together with
            // the terrain, so it is not null below.
            if (m_pTerrainObject != null)
            {
                // Every dig mode, Sea Flow included, puts the terrain into tile painting.
                m_pTerrainObject.PaintMode = TerrainPaintMode_e.TilePainting;

                if (radioButtonRiver.Checked)
                {
                    m_pTerrainObject.TilePainter.Layer = LAYER_RIVER;
                }
                else if (radioButtonMoat.Checked)
                {
                    m_pTerrainObject.TilePainter.Layer = LAYER_MOAT;
                }
                else if (radioButtonPitch.Checked)
                {
                    m_pTerrainObject.TilePainter.Layer = LAYER_PITCH;
                }

                // Only Sea Flow makes the scene paint its flow map; the three dig modes turn flow
                // painting off.
                m_pScene.PaintMode = radioButtonFlow.Checked ? PaintMode_e.FlowMap : PaintMode_e.None;

                // Each panel has its own BrushRadiusSlider over the same terrain, so this panel's
                // value is applied again whenever it takes over.
                m_pBrushRadiusSlider.ApplySliderValue();
            }
        }

        // ------------------------------------------------------------

        private void OnFlowOverlayCheckedChanged(object sender, EventArgs e)
        {
            // Before a scene is loaded, clicking the box changes only the box itself.
            if (m_pScene != null)
            {
                m_pScene.GetFlowMap().SetShowOverlay(checkBoxFlowOverlay.Checked);
            }
        }

        #endregion

        // ------------------------------------------------------------

        #region Sea

        /// <summary>
        /// Shows the current sea's settings; without a sea only the Sea check box is usable.
        /// </summary>
        private void UpdateSeaControls()
        {
            // While this is set, the sea controls' change handlers return at once. Filling in the
            // controls therefore does not create, remove or change a sea.
            m_bIsUpdatingControls = true;

            checkBoxSea.Checked = (m_pSea != null);
            numericUpDownSeaHeight.Enabled = (m_pSea != null);
            checkBoxExtendsToHorizon.Enabled = (m_pSea != null);

            if (m_pSea != null)
            {
                // The sea's height is clamped into the box's range because NumericUpDown throws on
                // values outside it. A sea at 12000 shows 10000, and since the guard blocks
                // OnSeaHeightChanged, the sea keeps 12000 until the user edits the box.
                numericUpDownSeaHeight.Value = Math.Max(numericUpDownSeaHeight.Minimum, Math.Min(numericUpDownSeaHeight.Maximum, (decimal)m_pSea.GetHeight()));
                checkBoxExtendsToHorizon.Checked = m_pSea.ExtendsToInfinity;
                // The property grid shows and edits the sea's ShaderProperties object.
                propertyGridSeaShader.SelectedObject = m_pSea.ShaderProperties;
            }
            else
            {
                propertyGridSeaShader.SelectedObject = null;
            }

            m_bIsUpdatingControls = false;
        }

        // ------------------------------------------------------------

        private void OnSeaCheckedChanged(object sender, EventArgs e)
        {
            // Without a terrain, a click changes only the check box; no sea is made or removed.
            if (m_bIsUpdatingControls || m_pTerrainObject == null)
            {
                return;
            }

            if (checkBoxSea.Checked)
            {
                // A new sea takes the height shown in the box and the scene's flow map.
                m_pSea = (SeaShape)ShapeManager.Instance().Create(typeof(SeaShape), null, false);
                m_pSea.SetHeight((float)numericUpDownSeaHeight.Value);
                m_pSea.SetFlowMap(m_pScene.GetFlowMap());
            }
            else if (m_pSea != null)
            {
                // The sea is destroyed at once and forgotten, so the refresh below shows no sea.
                ShapeManager.Instance().Remove(m_pSea, ShapeRemovalMethod_e.DESTROY_NOW);
                m_pSea = null;
            }

            UpdateSeaControls();
        }

        // ------------------------------------------------------------

        private void OnSeaHeightChanged(object sender, EventArgs e)
        {
            if (!m_bIsUpdatingControls && m_pSea != null)
            {
                m_pSea.SetHeight((float)numericUpDownSeaHeight.Value);
            }
        }

        // ------------------------------------------------------------

        private void OnExtendsToHorizonCheckedChanged(object sender, EventArgs e)
        {
            if (!m_bIsUpdatingControls && m_pSea != null)
            {
                m_pSea.ExtendsToInfinity = checkBoxExtendsToHorizon.Checked;
            }
        }

        #endregion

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
        /// Builds the designer controls. River starts checked, so digging a river is the default
        /// mode. The panel's VisibleChanged and ParentChanged are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxSea = new System.Windows.Forms.GroupBox();
            this.checkBoxSea = new System.Windows.Forms.CheckBox();
            this.labelSeaHeight = new System.Windows.Forms.Label();
            this.numericUpDownSeaHeight = new System.Windows.Forms.NumericUpDown();
            this.checkBoxExtendsToHorizon = new System.Windows.Forms.CheckBox();
            this.propertyGridSeaShader = new System.Windows.Forms.PropertyGrid();
            this.groupBoxDig = new System.Windows.Forms.GroupBox();
            this.radioButtonRiver = new System.Windows.Forms.RadioButton();
            this.radioButtonMoat = new System.Windows.Forms.RadioButton();
            this.radioButtonPitch = new System.Windows.Forms.RadioButton();
            this.radioButtonFlow = new System.Windows.Forms.RadioButton();
            this.checkBoxFlowOverlay = new System.Windows.Forms.CheckBox();
            this.groupBoxBrushSize = new System.Windows.Forms.GroupBox();
            this.groupBoxSea.SuspendLayout();
            this.groupBoxDig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSeaHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxSea
            // 
            this.groupBoxSea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSea.Controls.Add(this.checkBoxSea);
            this.groupBoxSea.Controls.Add(this.labelSeaHeight);
            this.groupBoxSea.Controls.Add(this.numericUpDownSeaHeight);
            this.groupBoxSea.Controls.Add(this.checkBoxExtendsToHorizon);
            this.groupBoxSea.Controls.Add(this.propertyGridSeaShader);
            this.groupBoxSea.Location = new System.Drawing.Point(3, 3);
            this.groupBoxSea.Name = "groupBoxSea";
            this.groupBoxSea.Size = new System.Drawing.Size(269, 330);
            this.groupBoxSea.TabIndex = 0;
            this.groupBoxSea.TabStop = false;
            this.groupBoxSea.Tag = "PANEL_WATER_SEA";
            this.groupBoxSea.Text = "Sea";
            // 
            // checkBoxSea
            // 
            this.checkBoxSea.AutoSize = true;
            this.checkBoxSea.Location = new System.Drawing.Point(6, 19);
            this.checkBoxSea.Name = "checkBoxSea";
            this.checkBoxSea.Size = new System.Drawing.Size(80, 17);
            this.checkBoxSea.TabIndex = 0;
            this.checkBoxSea.Tag = "PANEL_WATER_ENABLE_SEA";
            this.checkBoxSea.Text = "Map has a sea";
            this.checkBoxSea.UseVisualStyleBackColor = true;
            this.checkBoxSea.CheckedChanged += new System.EventHandler(this.OnSeaCheckedChanged);
            // 
            // labelSeaHeight
            // 
            this.labelSeaHeight.AutoSize = true;
            this.labelSeaHeight.Location = new System.Drawing.Point(6, 44);
            this.labelSeaHeight.Name = "labelSeaHeight";
            this.labelSeaHeight.Size = new System.Drawing.Size(70, 13);
            this.labelSeaHeight.TabIndex = 1;
            this.labelSeaHeight.Tag = "PANEL_WATER_SEA_HEIGHT";
            this.labelSeaHeight.Text = "Water Height";
            // 
            // numericUpDownSeaHeight
            // 
            this.numericUpDownSeaHeight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownSeaHeight.DecimalPlaces = 1;
            this.numericUpDownSeaHeight.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDownSeaHeight.Location = new System.Drawing.Point(143, 42);
            this.numericUpDownSeaHeight.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numericUpDownSeaHeight.Minimum = new decimal(new int[] { 10000, 0, 0, -2147483648 });
            this.numericUpDownSeaHeight.Name = "numericUpDownSeaHeight";
            this.numericUpDownSeaHeight.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownSeaHeight.TabIndex = 2;
            this.numericUpDownSeaHeight.ValueChanged += new System.EventHandler(this.OnSeaHeightChanged);
            // 
            // checkBoxExtendsToHorizon
            // 
            this.checkBoxExtendsToHorizon.AutoSize = true;
            this.checkBoxExtendsToHorizon.Location = new System.Drawing.Point(6, 68);
            this.checkBoxExtendsToHorizon.Name = "checkBoxExtendsToHorizon";
            this.checkBoxExtendsToHorizon.Size = new System.Drawing.Size(120, 17);
            this.checkBoxExtendsToHorizon.TabIndex = 3;
            this.checkBoxExtendsToHorizon.Tag = "PANEL_WATER_EXTENDS_TO_HORIZON";
            this.checkBoxExtendsToHorizon.Text = "Extends to the horizon";
            this.checkBoxExtendsToHorizon.UseVisualStyleBackColor = true;
            this.checkBoxExtendsToHorizon.CheckedChanged += new System.EventHandler(this.OnExtendsToHorizonCheckedChanged);
            // 
            // propertyGridSeaShader
            // 
            this.propertyGridSeaShader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.propertyGridSeaShader.HelpVisible = false;
            this.propertyGridSeaShader.Location = new System.Drawing.Point(6, 91);
            this.propertyGridSeaShader.Name = "propertyGridSeaShader";
            this.propertyGridSeaShader.Size = new System.Drawing.Size(257, 233);
            this.propertyGridSeaShader.TabIndex = 4;
            this.propertyGridSeaShader.ToolbarVisible = false;
            // 
            // groupBoxDig
            // 
            this.groupBoxDig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDig.Controls.Add(this.radioButtonRiver);
            this.groupBoxDig.Controls.Add(this.radioButtonMoat);
            this.groupBoxDig.Controls.Add(this.radioButtonPitch);
            this.groupBoxDig.Controls.Add(this.radioButtonFlow);
            this.groupBoxDig.Controls.Add(this.checkBoxFlowOverlay);
            this.groupBoxDig.Location = new System.Drawing.Point(3, 339);
            this.groupBoxDig.Name = "groupBoxDig";
            this.groupBoxDig.Size = new System.Drawing.Size(269, 115);
            this.groupBoxDig.TabIndex = 1;
            this.groupBoxDig.TabStop = false;
            this.groupBoxDig.Tag = "PANEL_WATER_DIG";
            this.groupBoxDig.Text = "Dig (Ctrl + Left / Right Mouse Button)";
            // 
            // radioButtonRiver
            // 
            this.radioButtonRiver.AutoSize = true;
            this.radioButtonRiver.Checked = true;
            this.radioButtonRiver.Location = new System.Drawing.Point(6, 19);
            this.radioButtonRiver.Name = "radioButtonRiver";
            this.radioButtonRiver.Size = new System.Drawing.Size(50, 17);
            this.radioButtonRiver.TabIndex = 0;
            this.radioButtonRiver.TabStop = true;
            this.radioButtonRiver.Tag = "PANEL_WATER_RIVER";
            this.radioButtonRiver.Text = "River";
            this.radioButtonRiver.UseVisualStyleBackColor = true;
            this.radioButtonRiver.CheckedChanged += new System.EventHandler(this.OnDigModeChanged);
            // 
            // radioButtonMoat
            // 
            this.radioButtonMoat.AutoSize = true;
            this.radioButtonMoat.Location = new System.Drawing.Point(6, 42);
            this.radioButtonMoat.Name = "radioButtonMoat";
            this.radioButtonMoat.Size = new System.Drawing.Size(50, 17);
            this.radioButtonMoat.TabIndex = 1;
            this.radioButtonMoat.Tag = "PANEL_WATER_MOAT";
            this.radioButtonMoat.Text = "Moat";
            this.radioButtonMoat.UseVisualStyleBackColor = true;
            this.radioButtonMoat.CheckedChanged += new System.EventHandler(this.OnDigModeChanged);
            // 
            // radioButtonPitch
            // 
            this.radioButtonPitch.AutoSize = true;
            this.radioButtonPitch.Location = new System.Drawing.Point(6, 65);
            this.radioButtonPitch.Name = "radioButtonPitch";
            this.radioButtonPitch.Size = new System.Drawing.Size(80, 17);
            this.radioButtonPitch.TabIndex = 2;
            this.radioButtonPitch.Tag = "SCENARIO_AVAILABILITY_PITCH_DITCH";
            this.radioButtonPitch.Text = "Pitch Ditch";
            this.radioButtonPitch.UseVisualStyleBackColor = true;
            this.radioButtonPitch.CheckedChanged += new System.EventHandler(this.OnDigModeChanged);
            // 
            // radioButtonFlow
            // 
            this.radioButtonFlow.AutoSize = true;
            this.radioButtonFlow.Location = new System.Drawing.Point(6, 88);
            this.radioButtonFlow.Name = "radioButtonFlow";
            this.radioButtonFlow.Size = new System.Drawing.Size(80, 17);
            this.radioButtonFlow.TabIndex = 3;
            this.radioButtonFlow.Tag = "PANEL_WATER_FLOW";
            this.radioButtonFlow.Text = "Sea Flow";
            this.radioButtonFlow.UseVisualStyleBackColor = true;
            this.radioButtonFlow.CheckedChanged += new System.EventHandler(this.OnDigModeChanged);
            // 
            // checkBoxFlowOverlay
            // 
            this.checkBoxFlowOverlay.AutoSize = true;
            this.checkBoxFlowOverlay.Location = new System.Drawing.Point(120, 88);
            this.checkBoxFlowOverlay.Name = "checkBoxFlowOverlay";
            this.checkBoxFlowOverlay.Size = new System.Drawing.Size(120, 17);
            this.checkBoxFlowOverlay.TabIndex = 4;
            this.checkBoxFlowOverlay.Tag = "PANEL_WATER_SHOW_FLOW_OVERLAY";
            this.checkBoxFlowOverlay.Text = "Show flow overlay";
            this.checkBoxFlowOverlay.UseVisualStyleBackColor = true;
            this.checkBoxFlowOverlay.CheckedChanged += new System.EventHandler(this.OnFlowOverlayCheckedChanged);
            // 
            // groupBoxBrushSize
            // 
            this.groupBoxBrushSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxBrushSize.Location = new System.Drawing.Point(3, 460);
            this.groupBoxBrushSize.Name = "groupBoxBrushSize";
            this.groupBoxBrushSize.Size = new System.Drawing.Size(269, 69);
            this.groupBoxBrushSize.TabIndex = 2;
            this.groupBoxBrushSize.TabStop = false;
            this.groupBoxBrushSize.Tag = "PANEL_GENERIC_BRUSH_SIZE";
            this.groupBoxBrushSize.Text = "Brush Size";
            // 
            // WaterEditorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxBrushSize);
            this.Controls.Add(this.groupBoxDig);
            this.Controls.Add(this.groupBoxSea);
            this.Name = "WaterEditorPanel";
            this.Size = new System.Drawing.Size(275, 600);
            this.VisibleChanged += new System.EventHandler(this.OnVisibilityChanged);
            this.ParentChanged += new System.EventHandler(this.OnParentChanged);
            this.groupBoxSea.ResumeLayout(false);
            this.groupBoxSea.PerformLayout();
            this.groupBoxDig.ResumeLayout(false);
            this.groupBoxDig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSeaHeight)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxSea;
        private System.Windows.Forms.CheckBox checkBoxSea;
        private System.Windows.Forms.Label labelSeaHeight;
        private System.Windows.Forms.NumericUpDown numericUpDownSeaHeight;
        private System.Windows.Forms.CheckBox checkBoxExtendsToHorizon;
        private System.Windows.Forms.PropertyGrid propertyGridSeaShader;
        private System.Windows.Forms.GroupBox groupBoxDig;
        private System.Windows.Forms.RadioButton radioButtonRiver;
        private System.Windows.Forms.RadioButton radioButtonMoat;
        private System.Windows.Forms.RadioButton radioButtonPitch;
        private System.Windows.Forms.RadioButton radioButtonFlow;
        private System.Windows.Forms.CheckBox checkBoxFlowOverlay;
        private System.Windows.Forms.GroupBox groupBoxBrushSize;

        // The excavation layers' tile bits (see RiverShape, MoatShape and PitchShape).
        private const uint LAYER_PITCH = 8u;
        /// <summary>
        /// Each layer is a single bit, so the three never share a bit.
        /// </summary>
        private const uint LAYER_RIVER = 16u;
        private const uint LAYER_MOAT = 128u;

        private BrushRadiusSlider m_pBrushRadiusSlider;
        private SeaShape m_pSea;
        private Scene m_pScene;
        private TerrainShape m_pTerrainObject;
        private bool m_bIsUpdatingControls;
    }
}

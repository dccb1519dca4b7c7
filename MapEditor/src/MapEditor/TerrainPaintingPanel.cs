/*
 * Hosts the texture list, brush list and brush radius and intensity sliders inside containers
 * built by InitializeComponent, and drives the paint settings of the loaded scene's terrain.
 * OnSceneLoaded stores the scene's terrain in m_pTerrainObject and hands it to every child
 * control, and OnSceneUnloading clears it from all of them. Tab changes and visibility changes go
 * through UpdateMainMode, which sets the paint mode, then the tint tool, and then re-applies the
 * brush settings. Colour buttons and the custom colour dialog set the tint map's target colour.
 * Every terrain call is skipped while no terrain is stored.
 */
using System;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;

namespace MapEditor
{
    public partial class TerrainPaintingPanel : UserControl
    {
        public TerrainPaintingPanel()
        {
            // Must run first, because it creates the tab page and group boxes that the children
            // below are added to.
            InitializeComponent();

            m_pTextureList = new TerrainTextureList();
            tabPageTexturePaint.Controls.Add(m_pTextureList);
            // Fill docking makes each child take up the whole of its container.
            m_pTextureList.Dock = DockStyle.Fill;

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

        public void OnSceneLoaded(Scene pScene)
        {
            // A null scene is ignored, so the previous terrain stays in place.
            if (pScene != null)
            {
                TerrainShape pTerrain = pScene.GetTerrain();
                // Kept so the tab, visibility and colour handlers can reach the terrain later.
                m_pTerrainObject = pTerrain;

                m_pTextureList.SetTerrainObject(pTerrain);
                m_pBrushListView.TerrainObject = pTerrain;
                m_pBrushRadiusSlider.TerrainObject = pTerrain;
                m_pBrushIntensitySlider.TerrainObject = pTerrain;

                // A new terrain starts in Sculpt; with this panel showing it paints in this panel's mode.
                if (Visible)
                {
                    // While the panel is hidden this is skipped, and OnVisibilityChanged makes the
                    // same call once the panel is shown.
                    UpdateMainMode();
                }
            }
        }

        // ------------------------------------------------------------

        public void OnSceneUnloading()
        {
            // With the field null, UpdateMainMode, UpdateTintMode and ApplyTintColor do nothing
            // until the next load.
            m_pTerrainObject = null;

            m_pTextureList.SetTerrainObject(null);
            m_pBrushListView.TerrainObject = null;
            m_pBrushRadiusSlider.TerrainObject = null;
            m_pBrushIntensitySlider.TerrainObject = null;
        }

        // ------------------------------------------------------------

        public void UpdateLocalisationTags()
        {
            LocalisationManager pLocalisationManager = LocalisationManager.Instance();

            // Without a valid language, the captions keep the text set in the designer.
            if (pLocalisationManager.HasValidLanguage())
            {
                // Each control's Tag holds the string key that is looked up, and the result
                // replaces its caption.
                tabPageTexturePaint.Text = pLocalisationManager.GetString((String)tabPageTexturePaint.Tag);
                tabPageTinting.Text = pLocalisationManager.GetString((String)tabPageTinting.Tag);
                tabPagePaintTint.Text = pLocalisationManager.GetString((String)tabPagePaintTint.Tag);
                tabPageSmoothTint.Text = pLocalisationManager.GetString((String)tabPageSmoothTint.Tag);
                buttonColor10.Text = pLocalisationManager.GetString((String)buttonColor10.Tag);
                groupBoxBrush.Text = pLocalisationManager.GetString((String)groupBoxBrush.Tag);
                groupBoxBrushSize.Text = pLocalisationManager.GetString((String)groupBoxBrushSize.Tag);
                groupBoxBrushIntensity.Text = pLocalisationManager.GetString((String)groupBoxBrushIntensity.Tag);

                if (m_pBrushListView != null)
                {
                    m_pBrushListView.UpdateLocalisationTags();
                }

                if (m_pTextureList !=null)
                {
                    m_pTextureList.UpdateLocalisationTags();
                }
            }
        }

        // ------------------------------------------------------------

        #region Private Event Methods

        private void OnMainModeChanged(object sender, EventArgs e)
        {
            // Wired in the designer to the outer tab control's SelectedIndexChanged.
            UpdateMainMode();
        }

        // -----------------------------------------------------------

        private void OnTintModeChanged(object sender, EventArgs e)
        {
            // Wired in the designer to the inner tint tab control's SelectedIndexChanged.
            UpdateTintMode();
        }

        // ------------------------------------------------------------

        private void OnVisibilityChanged(object sender, EventArgs e)
        {
            // Only showing the panel matters: the terrain is switched to this panel's selected
            // mode, and hiding changes nothing.
            if (Visible)
            {
                UpdateMainMode();
            }
        }

        // ------------------------------------------------------------

        #endregion

        // ------------------------------------------------------------

        #region Sculpting

        private void ApplyBrushSettings()
        {
            // Re-applies the brush list selection and both slider values after the paint mode
            // changes.
            m_pBrushListView.UpdateSelection();
            m_pBrushIntensitySlider.ApplySliderValue();
            m_pBrushRadiusSlider.ApplySliderValue();
        }

        // ------------------------------------------------------------

        private void UpdateMainMode()
        {
            if (m_pTerrainObject != null)
            {
                // Any tab other than Texture Paint counts as tinting.
                if (tabControlMode.SelectedTab == tabPageTexturePaint)
                {
                    m_pTerrainObject.PaintMode = TerrainPaintMode_e.TerrainPaintMode_TexturePainting;
                }
                else
                {
                    m_pTerrainObject.PaintMode = TerrainPaintMode_e.TerrainPaintMode_Tinting;
                    // The tinting tool comes from whichever inner tab is selected.
                    UpdateTintMode();
                }

                // Runs after the mode and tool are set, in both branches.
                ApplyBrushSettings();
            }            
        }

        // ------------------------------------------------------------

        private void UpdateTintMode()
        {
            if (m_pTerrainObject != null)
            {
                // The Paint tab maps to the Elevate tool and the Smooth tab to Smooth. With
                // neither tab selected, the current tool is left as it is.
                if (tabControlTintMode.SelectedTab == tabPagePaintTint)
                {
                    m_pTerrainObject.CurrentTool = TerrainSculptingTool_e.Elevate;
                }
                else if (tabControlTintMode.SelectedTab == tabPageSmoothTint)
                {
                    m_pTerrainObject.CurrentTool = TerrainSculptingTool_e.Smooth;
                }
            }
        }

        // ------------------------------------------------------------

        #endregion

        // ------------------------------------------------------------

        #region Tinting

        private void SetTintColor(object sender, EventArgs e)
        {
            // Each preset button carries its colour as its back colour.
            ApplyTintColor(((Button)sender).BackColor);
        }

        // ------------------------------------------------------------

        private void OnCustomColourButtonClicked(object sender, EventArgs e)
        {
            // A cancelled dialog leaves the target colour unchanged.
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                ApplyTintColor(colorDialog.Color);
            }
        }

        // ------------------------------------------------------------

        private unsafe void ApplyTintColor(System.Drawing.Color xColor)
        {
            if (m_pTerrainObject != null)
            {
                // The tint map copies the colour, in the 0..1 range, so a local vector is enough.
                VisVector_cl vColor = default(VisVector_cl);
                // Each byte channel becomes a 0..1 float. For example, Bisque (255, 228, 196)
                // gives (1.0, 0.894, 0.769). The source alpha is ignored, and alpha is always 1.
                vColor.x = xColor.R / 255.0f;
                vColor.y = xColor.G / 255.0f;
                vColor.z = xColor.B / 255.0f;
                vColor.a = 1.0f;
                // Taking the address of the stack local is why the method is marked unsafe.
                m_pTerrainObject.GetTintMap().SetTargetColor(&vColor);
            }
        }

        // ------------------------------------------------------------

        #endregion

        // ------------------------------------------------------------

        private TerrainShape m_pTerrainObject;

        // ------------------------------------------------------------
    }
}

/*
 * Ties a track bar to the brush radius of a TerrainShape. Scrolling the bar raises
 * TrackBarScrolled, which calls ApplySliderValue to copy the bar's Value into the target's
 * BrushRadius. Assigning TerrainObject does the same copy at once, so a newly attached shape takes
 * the slider's current value and drops its own. With no target set, scrolling moves only the bar.
 */
#region === Using ===
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using MapEditor.Scenario;
#endregion

namespace MapEditor
{
    /// <summary>
    /// Summary description for BrushRadiusSlider.
    /// </summary>
    public partial class BrushRadiusSlider : System.Windows.Forms.UserControl
    {
        #region === Constructor ===
        public BrushRadiusSlider()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Set the default range for this slider
            m_pTrackBarControl = new GenericTrackBarControl(10, 300, 100, 10);

            // Subscribing here routes every scroll through ApplySliderValue, so the shape's radius
            // follows the bar while it is dragged.
            m_pTrackBarControl.TrackBarScrolled += new EventHandler(OnTrackBarBrushSizeScrolled);
            Controls.Add(m_pTrackBarControl);
            
            // Setup the height of this control _after_ we add the
            // tracking bar to the dialog. Otherwise odd behaviour
            // occurs.
            m_pTrackBarControl.Dock = DockStyle.Fill;
            m_pTrackBarControl.BorderStyle = BorderStyle.None;
        }
        #endregion

        #region === Clean-up ===
        /// <summary>
        /// The base Dispose runs in the finally block, so the control is torn down even if
        /// disposing the container throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion

        #region === 'object' Methods ===
        public void ApplySliderValue()
        {
            // The field is read once into a local, so the null check and the write use the same
            // reference.
            TerrainShape pTerrainObject = m_pTerrainObject;
            if (pTerrainObject != null)
            {
                pTerrainObject.BrushRadius = m_pTrackBarControl.Value;
            }
        }
        #endregion

        #region === Windows Form Designer generated code ===
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BrushRadiusSlider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BrushRadiusSlider";
            this.Size = new System.Drawing.Size(253, 86);
            this.ResumeLayout(false);

        }
        #endregion

        #region === Event Handlers ===
        private void OnTrackBarBrushSizeScrolled(object sender, System.EventArgs e)
        {
            ApplySliderValue();
        }
        #endregion

        #region === Properties ===
        public TerrainShape TerrainObject
        {
            // Pushing the slider value on assignment makes the slider, not the shape, the source
            // of the radius. Assigning null stores null, and later scrolls then change nothing.
            set
            {
                m_pTerrainObject = value;
                ApplySliderValue();
            }
            get
            {
                return m_pTerrainObject;
            }
        }
        #endregion

        #region === Instance Variables ===
        /// <summary>
        /// InitializeComponent here never creates a container, so this stays null and Dispose skips
        /// it.
        /// </summary>
        private System.ComponentModel.Container components = null;        
        private GenericTrackBarControl m_pTrackBarControl;
        private TerrainShape m_pTerrainObject;
        #endregion
    }
}

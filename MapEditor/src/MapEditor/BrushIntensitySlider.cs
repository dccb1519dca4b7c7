/*
 * A user control with a single track bar (0..100, starting at 50) that writes its value, scaled to
 * 0..1, into the BrushIntensity of an assigned TerrainShape. ApplySliderValue does the write and
 * is called when the user scrolls and when TerrainObject is set. Until a terrain object is
 * assigned, scrolling only moves the bar.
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
    /// Summary description for BrushIntensitySlider.
    /// </summary>
    public partial class BrushIntensitySlider : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Its range and start value are set in InitializeComponent, and ApplySliderValue reads
        /// Value again on every call.
        /// </summary>
        private System.Windows.Forms.TrackBar trbStrength;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// May be null, and then ApplySliderValue writes nothing. Dispose never releases it.
        /// </summary>
        private TerrainShape m_pTerrainObject;

        #region === Constructor ===
        public BrushIntensitySlider()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        #endregion

        #region === Clean-up ===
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
        /// <summary>
        /// Writes BrushIntensity only and never reads it back, so a change made to the shape
        /// elsewhere does not move the bar.
        /// </summary>
        public void ApplySliderValue()
        {
            if (m_pTerrainObject != null)
            {
                // Converts the 0..100 track bar value to a 0..1 intensity. For example, the
                // default of 50 gives 0.5.
                m_pTerrainObject.BrushIntensity = trbStrength.Value * (0.01f);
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
            this.trbStrength = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.trbStrength)).BeginInit();
            this.SuspendLayout();
            // 
            // trbStrength
            // 
            this.trbStrength.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trbStrength.Location = new System.Drawing.Point(0, 0);
            this.trbStrength.Maximum = 100;
            this.trbStrength.Name = "trbStrength";
            this.trbStrength.Size = new System.Drawing.Size(302, 74);
            this.trbStrength.TabIndex = 2;
            this.trbStrength.TickFrequency = 10;
            this.trbStrength.Value = 50;
            this.trbStrength.Scroll += new System.EventHandler(this.trbStrength_Scroll);
            // 
            // BrushIntensitySlider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.trbStrength);
            this.Name = "BrushIntensitySlider";
            this.Size = new System.Drawing.Size(302, 74);
            ((System.ComponentModel.ISupportInitialize)(this.trbStrength)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region === Properties ===
        public TerrainShape TerrainObject
        {
            set
            {
                m_pTerrainObject = value;
                // The new terrain object takes the current strength at once. With null, nothing is
                // applied.
                ApplySliderValue();
            }
            get
            {
                return m_pTerrainObject;
            }
        }
        #endregion

        #region === Event Handlers ===
        /// <summary>
        /// Scroll is raised by mouse or keyboard moves, not when Value is set in code, so code that
        /// sets trbStrength.Value must call ApplySliderValue itself.
        /// </summary>
        private void trbStrength_Scroll(object sender, System.EventArgs e)
        {
            ApplySliderValue();
        }
        #endregion
    }
}

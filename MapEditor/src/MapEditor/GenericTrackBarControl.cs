/*
 * A bordered control that pairs a track bar with a label showing its value. The constructor sets
 * the range and step, then clamps the start value. The Value setter updates both the bar and the
 * label. A user drag goes through OnTrackBarScroll instead, which refreshes the label and then
 * raises TrackBarScrolled. Setting Value from code never raises that event.
 */
using System;
using System.Windows.Forms;

namespace MapEditor
{
    /// <summary>
    /// A track bar over a fixed integer range, with the current value shown beside it. Used for the
    /// brush size and as the drop-down of the integer property editors.
    /// </summary>
    public partial class GenericTrackBarControl : UserControl
    {
        /// <summary>
        /// Raised only from OnTrackBarScroll, with this control as sender, so listeners read the
        /// new number through Value.
        /// </summary>
        public event EventHandler TrackBarScrolled;

        /// <summary>
        /// The step sets both the arrow-key increment and the tick spacing. For example, a range of
        /// 1 to 10 with a start value of 0 starts at 1.
        /// </summary>
        public GenericTrackBarControl(int iMinimum, int iMaximum, int iValue, int iStep)
        {
            InitializeComponent();

            trackBar.Minimum = iMinimum;
            trackBar.Maximum = iMaximum;
            trackBar.SmallChange = iStep;
            trackBar.TickFrequency = iStep;
            // A value from outside the range (e.g. an unset property) starts at the nearest end.
            Value = Math.Max(iMinimum, Math.Min(iMaximum, iValue));
        }

        public int Value
        {
            get { return trackBar.Value; }
            set
            {
                // The bar is set before the label, so the label never shows a value the bar
                // rejected.
                trackBar.Value = value;
                labelValue.Text = value.ToString();
            }
        }

        private void OnTrackBarScroll(object sender, EventArgs e)
        {
            labelValue.Text = trackBar.Value.ToString();

            // With no subscribers the event field is null, so it is only invoked when someone has
            // subscribed.
            if (TrackBarScrolled != null)
            {
                TrackBarScrolled(this, e);
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.trackBar = new System.Windows.Forms.TrackBar();
            this.labelValue = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // trackBar
            // 
            this.trackBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trackBar.Location = new System.Drawing.Point(0, 0);
            this.trackBar.Name = "trackBar";
            this.trackBar.Size = new System.Drawing.Size(200, 45);
            this.trackBar.TabIndex = 0;
            this.trackBar.Scroll += new System.EventHandler(this.OnTrackBarScroll);
            // 
            // labelValue
            // 
            this.labelValue.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelValue.Location = new System.Drawing.Point(200, 0);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new System.Drawing.Size(36, 45);
            this.labelValue.TabIndex = 1;
            this.labelValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // GenericTrackBarControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.trackBar);
            this.Controls.Add(this.labelValue);
            this.Name = "GenericTrackBarControl";
            this.Size = new System.Drawing.Size(236, 45);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TrackBar trackBar;
        private System.Windows.Forms.Label labelValue;
    }
}

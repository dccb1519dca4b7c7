using System;
using System.Windows.Forms;
using EditorBase;

namespace MapEditor
{
    /// <summary>
    /// The 'WallsPanel' draws wall connection rails: each click in the 3D view adds a point to the
    /// rail and starts the next one (MainForm.PlaceDownPlacingShape), until the rail is finished.
    /// </summary>
    public partial class WallsPanel : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public WallsPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Update all text tags to which the localisation manager has an entry.
        /// </summary>
        public void UpdateLocalisationTags()
        {
            LocalisationManager pLocalisationManager = LocalisationManager.Instance();
            if (pLocalisationManager.HasValidLanguage())
            {
                buttonNewRail.Text = pLocalisationManager.GetString((string)buttonNewRail.Tag);
                buttonFinishRail.Text = pLocalisationManager.GetString((string)buttonFinishRail.Tag);
            }
        }

        /// <summary>
        /// Starts a new rail with its first point following the cursor.
        /// </summary>
        private void OnNewRailClicked(object sender, EventArgs e)
        {
            MainForm.Instance().RemovePlacingShapeFromScene();

            WallConnectionRailShape pRail = (WallConnectionRailShape)ShapeManager.Instance().Create(typeof(WallConnectionRailShape), null, false);
            WallConnectionRailPointShape pPoint = (WallConnectionRailPointShape)ShapeManager.Instance().Create(typeof(WallConnectionRailPointShape), null, false);
            pPoint.OwnerRail = pRail;
            MainForm.Instance().SetPlacingShape(pPoint);
        }

        /// <summary>
        /// The point still following the cursor was never added to the rail, so it is dropped.
        /// </summary>
        private void OnFinishRailClicked(object sender, EventArgs e)
        {
            MainForm.Instance().RemovePlacingShapeFromScene();
        }

        private void InitializeComponent()
        {
            this.buttonNewRail = new System.Windows.Forms.Button();
            this.buttonFinishRail = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonNewRail
            // 
            this.buttonNewRail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNewRail.Location = new System.Drawing.Point(3, 3);
            this.buttonNewRail.Name = "buttonNewRail";
            this.buttonNewRail.Size = new System.Drawing.Size(269, 50);
            this.buttonNewRail.TabIndex = 0;
            this.buttonNewRail.Tag = "PANEL_WALLS_NEW_RAIL";
            this.buttonNewRail.Text = "New Wall Rail";
            this.buttonNewRail.UseVisualStyleBackColor = true;
            this.buttonNewRail.Click += new System.EventHandler(this.OnNewRailClicked);
            // 
            // buttonFinishRail
            // 
            this.buttonFinishRail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFinishRail.Location = new System.Drawing.Point(3, 59);
            this.buttonFinishRail.Name = "buttonFinishRail";
            this.buttonFinishRail.Size = new System.Drawing.Size(269, 50);
            this.buttonFinishRail.TabIndex = 1;
            this.buttonFinishRail.Tag = "PANEL_WALLS_FINISH_RAIL";
            this.buttonFinishRail.Text = "Finish Wall Rail";
            this.buttonFinishRail.UseVisualStyleBackColor = true;
            this.buttonFinishRail.Click += new System.EventHandler(this.OnFinishRailClicked);
            // 
            // WallsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonFinishRail);
            this.Controls.Add(this.buttonNewRail);
            this.Name = "WallsPanel";
            this.Size = new System.Drawing.Size(275, 500);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button buttonNewRail;
        private System.Windows.Forms.Button buttonFinishRail;
    }
}

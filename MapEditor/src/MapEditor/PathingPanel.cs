using System;
using System.Windows.Forms;
using EditorBase;

namespace MapEditor
{
    /// <summary>
    /// The 'PathingPanel' places the tunnels that link two places for the pathfinder. Penalty,
    /// Enabled and RestrictedToPlayer are set on the placed tunnel in the properties panel.
    /// </summary>
    public partial class PathingPanel : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public PathingPanel()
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
                buttonAddTunnel.Text = pLocalisationManager.GetString((string)buttonAddTunnel.Tag);
            }
        }

        /// <summary>
        /// A new tunnel follows the cursor until it is placed in the 3D view.
        /// </summary>
        private void OnAddTunnelClicked(object sender, EventArgs e)
        {
            MainForm.Instance().RemovePlacingShapeFromScene();

            Shape pTunnel = ShapeManager.Instance().Create(typeof(TunnelShape), null, false);
            MainForm.Instance().SetPlacingShape(pTunnel);
        }

        private void InitializeComponent()
        {
            this.buttonAddTunnel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonAddTunnel
            // 
            this.buttonAddTunnel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddTunnel.Location = new System.Drawing.Point(3, 3);
            this.buttonAddTunnel.Name = "buttonAddTunnel";
            this.buttonAddTunnel.Size = new System.Drawing.Size(269, 50);
            this.buttonAddTunnel.TabIndex = 0;
            this.buttonAddTunnel.Tag = "PANEL_PATHING_ADD_TUNNEL";
            this.buttonAddTunnel.Text = "Add Tunnel";
            this.buttonAddTunnel.UseVisualStyleBackColor = true;
            this.buttonAddTunnel.Click += new System.EventHandler(this.OnAddTunnelClicked);
            // 
            // PathingPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonAddTunnel);
            this.Name = "PathingPanel";
            this.Size = new System.Drawing.Size(275, 500);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button buttonAddTunnel;
    }
}

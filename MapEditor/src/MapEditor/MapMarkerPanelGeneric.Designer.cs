namespace MapEditor
{
    partial class MapMarkerPanelGeneric
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                MainForm.Instance().PlacingShapeChanged -= OnPlacingShapeChanged;

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonAddRemove = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panelMain = new System.Windows.Forms.Panel();
            this.buttonRemoveAllMarkers = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonAddRemove
            // 
            this.buttonAddRemove.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAddRemove.Location = new System.Drawing.Point(3, 257);
            this.buttonAddRemove.Name = "buttonAddRemove";
            this.buttonAddRemove.Size = new System.Drawing.Size(202, 50);
            this.buttonAddRemove.TabIndex = 13;
            this.buttonAddRemove.Tag = "PANEL_MARKERS_ADD_MARKER";
            this.buttonAddRemove.Text = "Add Marker";
            this.buttonAddRemove.UseVisualStyleBackColor = true;
            this.buttonAddRemove.Click += new System.EventHandler(this.OnAddRemoveMarker);
            // 
            // panelMain
            // 
            this.panelMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMain.Location = new System.Drawing.Point(3, 3);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(202, 245);
            this.panelMain.TabIndex = 15;
            // 
            // buttonRemoveAllMarkers
            // 
            this.buttonRemoveAllMarkers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveAllMarkers.Location = new System.Drawing.Point(3, 313);
            this.buttonRemoveAllMarkers.Name = "buttonRemoveAllMarkers";
            this.buttonRemoveAllMarkers.Size = new System.Drawing.Size(202, 50);
            this.buttonRemoveAllMarkers.TabIndex = 14;
            this.buttonRemoveAllMarkers.Tag = "PANEL_MARKERS_REMOVE_ALL_MARKERS";
            this.buttonRemoveAllMarkers.Text = "Remove All Markers";
            this.buttonRemoveAllMarkers.UseVisualStyleBackColor = true;
            this.buttonRemoveAllMarkers.Click += new System.EventHandler(this.OnRemoveAllMarkers);
            // 
            // MapMarkerPanelGeneric
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.buttonRemoveAllMarkers);
            this.Controls.Add(this.buttonAddRemove);
            this.Name = "MapMarkerPanelGeneric";
            this.Size = new System.Drawing.Size(208, 469);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button buttonAddRemove;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Button buttonRemoveAllMarkers;
    }
}

namespace MapEditor
{
    /// <summary>
    /// The 'UnitPanel' is a form that's embedded into the controls list in the main form.
    /// </summary>
    partial class UnitPanel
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
            this.tabPageAnimals = new System.Windows.Forms.TabPage();
            this.tabPageActors = new System.Windows.Forms.TabPage();
            this.panelActorFrame = new System.Windows.Forms.Panel();
            this.groupBoxPlayers = new System.Windows.Forms.GroupBox();
            this.listViewPlayers = new System.Windows.Forms.ListView();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabPageActors.SuspendLayout();
            this.groupBoxPlayers.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageAnimals
            // 
            this.tabPageAnimals.Location = new System.Drawing.Point(4, 22);
            this.tabPageAnimals.Name = "tabPageAnimals";
            this.tabPageAnimals.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAnimals.Size = new System.Drawing.Size(267, 390);
            this.tabPageAnimals.TabIndex = 3;
            this.tabPageAnimals.Tag = "PANEL_UNITS_ANIMALS_TAB";
            this.tabPageAnimals.Text = "Animals";
            this.tabPageAnimals.UseVisualStyleBackColor = true;
            // 
            // tabPageActors
            // 
            this.tabPageActors.Controls.Add(this.panelActorFrame);
            this.tabPageActors.Controls.Add(this.groupBoxPlayers);
            this.tabPageActors.Location = new System.Drawing.Point(4, 22);
            this.tabPageActors.Name = "tabPageActors";
            this.tabPageActors.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageActors.Size = new System.Drawing.Size(267, 390);
            this.tabPageActors.TabIndex = 0;
            this.tabPageActors.Tag = "PANEL_UNITS_ACTORS_TAB";
            this.tabPageActors.Text = "Actors";
            this.tabPageActors.UseVisualStyleBackColor = true;
            // 
            // panelActorFrame
            // 
            this.panelActorFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelActorFrame.Location = new System.Drawing.Point(0, 117);
            this.panelActorFrame.Name = "panelActorFrame";
            this.panelActorFrame.Size = new System.Drawing.Size(267, 273);
            this.panelActorFrame.TabIndex = 7;
            // 
            // groupBoxPlayers
            // 
            this.groupBoxPlayers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxPlayers.Controls.Add(this.listViewPlayers);
            this.groupBoxPlayers.Location = new System.Drawing.Point(1, 6);
            this.groupBoxPlayers.Name = "groupBoxPlayers";
            this.groupBoxPlayers.Size = new System.Drawing.Size(265, 106);
            this.groupBoxPlayers.TabIndex = 6;
            this.groupBoxPlayers.TabStop = false;
            this.groupBoxPlayers.Tag = "PANEL_FACTIONS_PLAYERS_TAB";
            this.groupBoxPlayers.Text = "Players";
            // 
            // listViewPlayers
            // 
            this.listViewPlayers.Alignment = System.Windows.Forms.ListViewAlignment.Left;
            this.listViewPlayers.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewPlayers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewPlayers.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewPlayers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewPlayers.Location = new System.Drawing.Point(3, 16);
            this.listViewPlayers.MultiSelect = false;
            this.listViewPlayers.Name = "listViewPlayers";
            this.listViewPlayers.Size = new System.Drawing.Size(259, 87);
            this.listViewPlayers.TabIndex = 4;
            this.listViewPlayers.UseCompatibleStateImageBehavior = false;
            this.listViewPlayers.SelectedIndexChanged += new System.EventHandler(this.OnSelectedPlayerChanged);
            // 
            // tabControlMain
            // 
            this.tabControlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlMain.Controls.Add(this.tabPageActors);
            this.tabControlMain.Controls.Add(this.tabPageAnimals);
            this.tabControlMain.Location = new System.Drawing.Point(3, 14);
            this.tabControlMain.Multiline = true;
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(275, 416);
            this.tabControlMain.TabIndex = 1;
            // 
            // UnitPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlMain);
            this.Name = "UnitPanel";
            this.Size = new System.Drawing.Size(281, 433);
            this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
            this.tabPageActors.ResumeLayout(false);
            this.groupBoxPlayers.ResumeLayout(false);
            this.tabControlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabPage tabPageAnimals;
        private System.Windows.Forms.TabPage tabPageActors;
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.GroupBox groupBoxPlayers;
        private System.Windows.Forms.ListView listViewPlayers;
        private System.Windows.Forms.Panel panelActorFrame;
    }
}

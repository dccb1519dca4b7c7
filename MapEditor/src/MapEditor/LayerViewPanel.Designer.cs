namespace MapEditor
{
    partial class LayerViewPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxLayers = new System.Windows.Forms.GroupBox();
            this.radioButtonOccupancy = new System.Windows.Forms.RadioButton();
            this.radioButtonLogic = new System.Windows.Forms.RadioButton();
            this.radioButtonHeight = new System.Windows.Forms.RadioButton();
            this.radioButtonEstate = new System.Windows.Forms.RadioButton();
            this.radioButtonContext = new System.Windows.Forms.RadioButton();
            this.radioButtonDebug = new System.Windows.Forms.RadioButton();
            this.radioButtonEntity = new System.Windows.Forms.RadioButton();
            this.radioButtonChannel = new System.Windows.Forms.RadioButton();
            this.radioButtonPlateau = new System.Windows.Forms.RadioButton();
            this.radioButtonPlatform = new System.Windows.Forms.RadioButton();
            this.radioButtonShroud = new System.Windows.Forms.RadioButton();
            this.radioButtonSpread = new System.Windows.Forms.RadioButton();
            this.radioButtonTemp = new System.Windows.Forms.RadioButton();
            this.groupBoxLayers.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxLayers
            // 
            this.groupBoxLayers.Controls.Add(this.radioButtonTemp);
            this.groupBoxLayers.Controls.Add(this.radioButtonSpread);
            this.groupBoxLayers.Controls.Add(this.radioButtonShroud);
            this.groupBoxLayers.Controls.Add(this.radioButtonPlatform);
            this.groupBoxLayers.Controls.Add(this.radioButtonPlateau);
            this.groupBoxLayers.Controls.Add(this.radioButtonOccupancy);
            this.groupBoxLayers.Controls.Add(this.radioButtonLogic);
            this.groupBoxLayers.Controls.Add(this.radioButtonHeight);
            this.groupBoxLayers.Controls.Add(this.radioButtonEstate);
            this.groupBoxLayers.Controls.Add(this.radioButtonContext);
            this.groupBoxLayers.Controls.Add(this.radioButtonDebug);
            this.groupBoxLayers.Controls.Add(this.radioButtonEntity);
            this.groupBoxLayers.Controls.Add(this.radioButtonChannel);
            this.groupBoxLayers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLayers.Location = new System.Drawing.Point(0, 0);
            this.groupBoxLayers.Name = "groupBoxLayers";
            this.groupBoxLayers.Size = new System.Drawing.Size(251, 602);
            this.groupBoxLayers.TabIndex = 0;
            this.groupBoxLayers.TabStop = false;
            this.groupBoxLayers.Text = "Layers";
            // 
            // radioButtonOccupancy
            // 
            this.radioButtonOccupancy.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonOccupancy.Location = new System.Drawing.Point(126, 22);
            this.radioButtonOccupancy.Name = "radioButtonOccupancy";
            this.radioButtonOccupancy.Size = new System.Drawing.Size(106, 30);
            this.radioButtonOccupancy.TabIndex = 7;
            this.radioButtonOccupancy.TabStop = true;
            this.radioButtonOccupancy.Text = "Occupancy Layer";
            this.radioButtonOccupancy.UseVisualStyleBackColor = true;
            this.radioButtonOccupancy.CheckedChanged += new System.EventHandler(this.OnLayerCheckStateChanged);
            // 
            // radioButtonLogic
            // 
            this.radioButtonLogic.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonLogic.Location = new System.Drawing.Point(14, 238);
            this.radioButtonLogic.Name = "radioButtonLogic";
            this.radioButtonLogic.Size = new System.Drawing.Size(106, 30);
            this.radioButtonLogic.TabIndex = 6;
            this.radioButtonLogic.TabStop = true;
            this.radioButtonLogic.Text = "Logic Layer";
            this.radioButtonLogic.UseVisualStyleBackColor = true;
            this.radioButtonLogic.CheckedChanged += new System.EventHandler(this.OnLayerCheckStateChanged);
            // 
            // radioButtonHeight
            // 
            this.radioButtonHeight.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonHeight.Location = new System.Drawing.Point(14, 202);
            this.radioButtonHeight.Name = "radioButtonHeight";
            this.radioButtonHeight.Size = new System.Drawing.Size(106, 30);
            this.radioButtonHeight.TabIndex = 5;
            this.radioButtonHeight.TabStop = true;
            this.radioButtonHeight.Text = "Height Layer";
            this.radioButtonHeight.UseVisualStyleBackColor = true;
            this.radioButtonHeight.CheckedChanged += new System.EventHandler(this.OnLayerCheckStateChanged);
            // 
            // radioButtonEstate
            // 
            this.radioButtonEstate.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonEstate.Location = new System.Drawing.Point(14, 166);
            this.radioButtonEstate.Name = "radioButtonEstate";
            this.radioButtonEstate.Size = new System.Drawing.Size(106, 30);
            this.radioButtonEstate.TabIndex = 4;
            this.radioButtonEstate.TabStop = true;
            this.radioButtonEstate.Text = "Estate Layer";
            this.radioButtonEstate.UseVisualStyleBackColor = true;
            this.radioButtonEstate.CheckedChanged += new System.EventHandler(this.OnLayerCheckStateChanged);
            // 
            // radioButtonContext
            // 
            this.radioButtonContext.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonContext.Location = new System.Drawing.Point(14, 58);
            this.radioButtonContext.Name = "radioButtonContext";
            this.radioButtonContext.Size = new System.Drawing.Size(106, 30);
            this.radioButtonContext.TabIndex = 3;
            this.radioButtonContext.TabStop = true;
            this.radioButtonContext.Text = "Context Layer";
            this.radioButtonContext.UseVisualStyleBackColor = true;
            this.radioButtonContext.CheckedChanged += new System.EventHandler(this.OnLayerCheckStateChanged);
            // 
            // radioButtonDebug
            // 
            this.radioButtonDebug.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonDebug.Location = new System.Drawing.Point(14, 94);
            this.radioButtonDebug.Name = "radioButtonDebug";
            this.radioButtonDebug.Size = new System.Drawing.Size(106, 30);
            this.radioButtonDebug.TabIndex = 2;
            this.radioButtonDebug.TabStop = true;
            this.radioButtonDebug.Text = "Debug Layer";
            this.radioButtonDebug.UseVisualStyleBackColor = true;
            this.radioButtonDebug.CheckedChanged += new System.EventHandler(this.OnLayerCheckStateChanged);
            // 
            // radioButtonEntity
            // 
            this.radioButtonEntity.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonEntity.Location = new System.Drawing.Point(14, 130);
            this.radioButtonEntity.Name = "radioButtonEntity";
            this.radioButtonEntity.Size = new System.Drawing.Size(106, 30);
            this.radioButtonEntity.TabIndex = 1;
            this.radioButtonEntity.TabStop = true;
            this.radioButtonEntity.Text = "Entity Layer";
            this.radioButtonEntity.UseVisualStyleBackColor = true;
            this.radioButtonEntity.CheckedChanged += new System.EventHandler(this.OnLayerCheckStateChanged);
            // 
            // radioButtonChannel
            // 
            this.radioButtonChannel.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonChannel.Location = new System.Drawing.Point(14, 22);
            this.radioButtonChannel.Name = "radioButtonChannel";
            this.radioButtonChannel.Size = new System.Drawing.Size(106, 30);
            this.radioButtonChannel.TabIndex = 0;
            this.radioButtonChannel.TabStop = true;
            this.radioButtonChannel.Text = "Channel Layer";
            this.radioButtonChannel.UseVisualStyleBackColor = true;
            this.radioButtonChannel.CheckedChanged += new System.EventHandler(this.OnLayerCheckStateChanged);
            // 
            // radioButtonPlateau
            // 
            this.radioButtonPlateau.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonPlateau.Location = new System.Drawing.Point(126, 58);
            this.radioButtonPlateau.Name = "radioButtonPlateau";
            this.radioButtonPlateau.Size = new System.Drawing.Size(106, 30);
            this.radioButtonPlateau.TabIndex = 8;
            this.radioButtonPlateau.TabStop = true;
            this.radioButtonPlateau.Text = "Plateau Layer";
            this.radioButtonPlateau.UseVisualStyleBackColor = true;
            this.radioButtonPlateau.CheckedChanged += new System.EventHandler(this.OnLayerCheckStateChanged);
            // 
            // radioButtonPlatform
            // 
            this.radioButtonPlatform.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonPlatform.Location = new System.Drawing.Point(126, 94);
            this.radioButtonPlatform.Name = "radioButtonPlatform";
            this.radioButtonPlatform.Size = new System.Drawing.Size(106, 30);
            this.radioButtonPlatform.TabIndex = 9;
            this.radioButtonPlatform.TabStop = true;
            this.radioButtonPlatform.Text = "Platform Layer";
            this.radioButtonPlatform.UseVisualStyleBackColor = true;
            this.radioButtonPlatform.CheckedChanged += new System.EventHandler(this.OnLayerCheckStateChanged);
            // 
            // radioButtonShroud
            // 
            this.radioButtonShroud.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonShroud.Location = new System.Drawing.Point(126, 130);
            this.radioButtonShroud.Name = "radioButtonShroud";
            this.radioButtonShroud.Size = new System.Drawing.Size(106, 30);
            this.radioButtonShroud.TabIndex = 10;
            this.radioButtonShroud.TabStop = true;
            this.radioButtonShroud.Text = "Shroud Layer";
            this.radioButtonShroud.UseVisualStyleBackColor = true;
            this.radioButtonShroud.CheckedChanged += new System.EventHandler(this.OnLayerCheckStateChanged);
            // 
            // radioButtonSpread
            // 
            this.radioButtonSpread.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonSpread.Location = new System.Drawing.Point(126, 166);
            this.radioButtonSpread.Name = "radioButtonSpread";
            this.radioButtonSpread.Size = new System.Drawing.Size(106, 30);
            this.radioButtonSpread.TabIndex = 12;
            this.radioButtonSpread.TabStop = true;
            this.radioButtonSpread.Text = "Spread Layer";
            this.radioButtonSpread.UseVisualStyleBackColor = true;
            this.radioButtonSpread.CheckedChanged += new System.EventHandler(this.OnLayerCheckStateChanged);
            // 
            // radioButtonTemp
            // 
            this.radioButtonTemp.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonTemp.Location = new System.Drawing.Point(126, 202);
            this.radioButtonTemp.Name = "radioButtonTemp";
            this.radioButtonTemp.Size = new System.Drawing.Size(106, 30);
            this.radioButtonTemp.TabIndex = 13;
            this.radioButtonTemp.TabStop = true;
            this.radioButtonTemp.Text = "Temp Layer";
            this.radioButtonTemp.UseVisualStyleBackColor = true;
            this.radioButtonTemp.CheckedChanged += new System.EventHandler(this.OnLayerCheckStateChanged);
            // 
            // LayerViewPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxLayers);
            this.Name = "LayerViewPanel";
            this.Size = new System.Drawing.Size(251, 602);
            this.VisibleChanged += new System.EventHandler(this.OnVisibilityChanged);
            this.groupBoxLayers.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxLayers;
        private System.Windows.Forms.RadioButton radioButtonLogic;
        private System.Windows.Forms.RadioButton radioButtonHeight;
        private System.Windows.Forms.RadioButton radioButtonEstate;
        private System.Windows.Forms.RadioButton radioButtonContext;
        private System.Windows.Forms.RadioButton radioButtonDebug;
        private System.Windows.Forms.RadioButton radioButtonEntity;
        private System.Windows.Forms.RadioButton radioButtonChannel;
        private System.Windows.Forms.RadioButton radioButtonOccupancy;
        private System.Windows.Forms.RadioButton radioButtonShroud;
        private System.Windows.Forms.RadioButton radioButtonPlatform;
        private System.Windows.Forms.RadioButton radioButtonPlateau;
        private System.Windows.Forms.RadioButton radioButtonTemp;
        private System.Windows.Forms.RadioButton radioButtonSpread;
    }
}

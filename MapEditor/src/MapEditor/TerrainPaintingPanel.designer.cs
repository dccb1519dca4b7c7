using System;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;

namespace MapEditor
{
    partial class TerrainPaintingPanel : UserControl
    {
        private System.ComponentModel.Container components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.tabControlMode = new System.Windows.Forms.TabControl();
            this.tabPageTexturePaint = new System.Windows.Forms.TabPage();
            this.tabPageTinting = new System.Windows.Forms.TabPage();
            this.tabControlTintMode = new System.Windows.Forms.TabControl();
            this.tabPagePaintTint = new System.Windows.Forms.TabPage();
            this.flpColors = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonColor3 = new System.Windows.Forms.Button();
            this.buttonColor4 = new System.Windows.Forms.Button();
            this.buttonColor1 = new System.Windows.Forms.Button();
            this.buttonColor2 = new System.Windows.Forms.Button();
            this.buttonColor5 = new System.Windows.Forms.Button();
            this.buttonColor6 = new System.Windows.Forms.Button();
            this.buttonColor7 = new System.Windows.Forms.Button();
            this.buttonColor8 = new System.Windows.Forms.Button();
            this.buttonColor9 = new System.Windows.Forms.Button();
            this.buttonColor10 = new System.Windows.Forms.Button();
            this.tabPageSmoothTint = new System.Windows.Forms.TabPage();
            this.groupBoxBrush = new System.Windows.Forms.GroupBox();
            this.groupBoxBrushIntensity = new System.Windows.Forms.GroupBox();
            this.groupBoxBrushSize = new System.Windows.Forms.GroupBox();
            this.tabControlMode.SuspendLayout();
            this.tabPageTinting.SuspendLayout();
            this.tabControlTintMode.SuspendLayout();
            this.tabPagePaintTint.SuspendLayout();
            this.flpColors.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlMode
            // 
            this.tabControlMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlMode.Controls.Add(this.tabPageTexturePaint);
            this.tabControlMode.Controls.Add(this.tabPageTinting);
            this.tabControlMode.Location = new System.Drawing.Point(3, 3);
            this.tabControlMode.Name = "tabControlMode";
            this.tabControlMode.SelectedIndex = 0;
            this.tabControlMode.Size = new System.Drawing.Size(269, 257);
            this.tabControlMode.TabIndex = 1;
            this.tabControlMode.SelectedIndexChanged += new System.EventHandler(this.OnMainModeChanged);
            // 
            // tabPageTexturePaint
            // 
            this.tabPageTexturePaint.Location = new System.Drawing.Point(4, 22);
            this.tabPageTexturePaint.Name = "tabPageTexturePaint";
            this.tabPageTexturePaint.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTexturePaint.Size = new System.Drawing.Size(261, 231);
            this.tabPageTexturePaint.TabIndex = 0;
            this.tabPageTexturePaint.Tag = "PANEL_TERRAIN_PAINTING_TEXTURE_PAINTING";
            this.tabPageTexturePaint.Text = "Texture Paint";
            this.tabPageTexturePaint.UseVisualStyleBackColor = true;
            // 
            // tabPageTinting
            // 
            this.tabPageTinting.Controls.Add(this.tabControlTintMode);
            this.tabPageTinting.Location = new System.Drawing.Point(4, 22);
            this.tabPageTinting.Name = "tabPageTinting";
            this.tabPageTinting.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTinting.Size = new System.Drawing.Size(261, 231);
            this.tabPageTinting.TabIndex = 1;
            this.tabPageTinting.Tag = "PANEL_TERRAIN_PAINTING_TINTING";
            this.tabPageTinting.Text = "Tinting";
            this.tabPageTinting.UseVisualStyleBackColor = true;
            // 
            // tabControlTintMode
            // 
            this.tabControlTintMode.Controls.Add(this.tabPagePaintTint);
            this.tabControlTintMode.Controls.Add(this.tabPageSmoothTint);
            this.tabControlTintMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlTintMode.Location = new System.Drawing.Point(3, 3);
            this.tabControlTintMode.Name = "tabControlTintMode";
            this.tabControlTintMode.SelectedIndex = 0;
            this.tabControlTintMode.Size = new System.Drawing.Size(255, 225);
            this.tabControlTintMode.TabIndex = 6;
            this.tabControlTintMode.SelectedIndexChanged += new System.EventHandler(this.OnTintModeChanged);
            // 
            // tabPagePaintTint
            // 
            this.tabPagePaintTint.Controls.Add(this.flpColors);
            this.tabPagePaintTint.Location = new System.Drawing.Point(4, 22);
            this.tabPagePaintTint.Name = "tabPagePaintTint";
            this.tabPagePaintTint.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePaintTint.Size = new System.Drawing.Size(247, 199);
            this.tabPagePaintTint.TabIndex = 0;
            this.tabPagePaintTint.Tag = "PANEL_TERRAIN_PAINTING_PAINT_TINT";
            this.tabPagePaintTint.Text = "Paint";
            this.tabPagePaintTint.UseVisualStyleBackColor = true;
            // 
            // flpColors
            // 
            this.flpColors.Controls.Add(this.buttonColor3);
            this.flpColors.Controls.Add(this.buttonColor4);
            this.flpColors.Controls.Add(this.buttonColor1);
            this.flpColors.Controls.Add(this.buttonColor2);
            this.flpColors.Controls.Add(this.buttonColor5);
            this.flpColors.Controls.Add(this.buttonColor6);
            this.flpColors.Controls.Add(this.buttonColor7);
            this.flpColors.Controls.Add(this.buttonColor8);
            this.flpColors.Controls.Add(this.buttonColor9);
            this.flpColors.Controls.Add(this.buttonColor10);
            this.flpColors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpColors.Location = new System.Drawing.Point(3, 3);
            this.flpColors.Name = "flpColors";
            this.flpColors.Size = new System.Drawing.Size(241, 193);
            this.flpColors.TabIndex = 5;
            // 
            // buttonColor3
            // 
            this.buttonColor3.BackColor = System.Drawing.Color.Black;
            this.buttonColor3.Location = new System.Drawing.Point(3, 3);
            this.buttonColor3.Name = "buttonColor3";
            this.buttonColor3.Size = new System.Drawing.Size(44, 44);
            this.buttonColor3.TabIndex = 2;
            this.buttonColor3.UseVisualStyleBackColor = false;
            this.buttonColor3.Click += new System.EventHandler(this.SetTintColor);
            // 
            // buttonColor4
            // 
            this.buttonColor4.BackColor = System.Drawing.Color.White;
            this.buttonColor4.Location = new System.Drawing.Point(53, 3);
            this.buttonColor4.Name = "buttonColor4";
            this.buttonColor4.Size = new System.Drawing.Size(44, 44);
            this.buttonColor4.TabIndex = 3;
            this.buttonColor4.UseVisualStyleBackColor = false;
            this.buttonColor4.Click += new System.EventHandler(this.SetTintColor);
            // 
            // buttonColor1
            // 
            this.buttonColor1.BackColor = System.Drawing.Color.Bisque;
            this.buttonColor1.Location = new System.Drawing.Point(103, 3);
            this.buttonColor1.Name = "buttonColor1";
            this.buttonColor1.Size = new System.Drawing.Size(44, 44);
            this.buttonColor1.TabIndex = 0;
            this.buttonColor1.UseVisualStyleBackColor = false;
            this.buttonColor1.Click += new System.EventHandler(this.SetTintColor);
            // 
            // buttonColor2
            // 
            this.buttonColor2.BackColor = System.Drawing.Color.DarkOliveGreen;
            this.buttonColor2.Location = new System.Drawing.Point(153, 3);
            this.buttonColor2.Name = "buttonColor2";
            this.buttonColor2.Size = new System.Drawing.Size(44, 44);
            this.buttonColor2.TabIndex = 1;
            this.buttonColor2.UseVisualStyleBackColor = false;
            this.buttonColor2.Click += new System.EventHandler(this.SetTintColor);
            // 
            // buttonColor5
            // 
            this.buttonColor5.BackColor = System.Drawing.Color.Khaki;
            this.buttonColor5.Location = new System.Drawing.Point(3, 53);
            this.buttonColor5.Name = "buttonColor5";
            this.buttonColor5.Size = new System.Drawing.Size(44, 44);
            this.buttonColor5.TabIndex = 4;
            this.buttonColor5.UseVisualStyleBackColor = false;
            this.buttonColor5.Click += new System.EventHandler(this.SetTintColor);
            // 
            // buttonColor6
            // 
            this.buttonColor6.BackColor = System.Drawing.Color.Wheat;
            this.buttonColor6.Location = new System.Drawing.Point(53, 53);
            this.buttonColor6.Name = "buttonColor6";
            this.buttonColor6.Size = new System.Drawing.Size(44, 44);
            this.buttonColor6.TabIndex = 5;
            this.buttonColor6.UseVisualStyleBackColor = false;
            this.buttonColor6.Click += new System.EventHandler(this.SetTintColor);
            // 
            // buttonColor7
            // 
            this.buttonColor7.BackColor = System.Drawing.Color.SaddleBrown;
            this.buttonColor7.Location = new System.Drawing.Point(103, 53);
            this.buttonColor7.Name = "buttonColor7";
            this.buttonColor7.Size = new System.Drawing.Size(44, 44);
            this.buttonColor7.TabIndex = 6;
            this.buttonColor7.UseVisualStyleBackColor = false;
            this.buttonColor7.Click += new System.EventHandler(this.SetTintColor);
            // 
            // buttonColor8
            // 
            this.buttonColor8.BackColor = System.Drawing.Color.SeaGreen;
            this.buttonColor8.Location = new System.Drawing.Point(153, 53);
            this.buttonColor8.Name = "buttonColor8";
            this.buttonColor8.Size = new System.Drawing.Size(44, 44);
            this.buttonColor8.TabIndex = 7;
            this.buttonColor8.UseVisualStyleBackColor = false;
            this.buttonColor8.Click += new System.EventHandler(this.SetTintColor);
            // 
            // buttonColor9
            // 
            this.buttonColor9.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.buttonColor9.Location = new System.Drawing.Point(3, 103);
            this.buttonColor9.Name = "buttonColor9";
            this.buttonColor9.Size = new System.Drawing.Size(44, 44);
            this.buttonColor9.TabIndex = 8;
            this.buttonColor9.UseVisualStyleBackColor = false;
            this.buttonColor9.Click += new System.EventHandler(this.SetTintColor);
            // 
            // buttonColor10
            // 
            this.buttonColor10.BackColor = System.Drawing.SystemColors.Control;
            this.buttonColor10.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonColor10.Location = new System.Drawing.Point(53, 103);
            this.buttonColor10.Name = "buttonColor10";
            this.buttonColor10.Size = new System.Drawing.Size(44, 44);
            this.buttonColor10.TabIndex = 9;
            this.buttonColor10.Tag = "PANEL_TERRAIN_PAINTING_CUSTOM";
            this.buttonColor10.Text = "Custom";
            this.buttonColor10.UseVisualStyleBackColor = false;
            this.buttonColor10.Click += new System.EventHandler(this.OnCustomColourButtonClicked);
            // 
            // tabPageSmoothTint
            // 
            this.tabPageSmoothTint.Location = new System.Drawing.Point(4, 22);
            this.tabPageSmoothTint.Name = "tabPageSmoothTint";
            this.tabPageSmoothTint.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSmoothTint.Size = new System.Drawing.Size(247, 199);
            this.tabPageSmoothTint.TabIndex = 1;
            this.tabPageSmoothTint.Tag = "PANEL_TERRAIN_PAINTING_SMOOTH_TINT";
            this.tabPageSmoothTint.Text = "Smooth";
            this.tabPageSmoothTint.UseVisualStyleBackColor = true;
            // 
            // groupBoxBrush
            // 
            this.groupBoxBrush.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxBrush.Location = new System.Drawing.Point(3, 263);
            this.groupBoxBrush.Name = "groupBoxBrush";
            this.groupBoxBrush.Size = new System.Drawing.Size(265, 138);
            this.groupBoxBrush.TabIndex = 3;
            this.groupBoxBrush.TabStop = false;
            this.groupBoxBrush.Tag = "PANEL_GENERIC_BRUSH";
            this.groupBoxBrush.Text = "Brush";
            // 
            // groupBoxBrushIntensity
            // 
            this.groupBoxBrushIntensity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxBrushIntensity.Location = new System.Drawing.Point(3, 476);
            this.groupBoxBrushIntensity.Name = "groupBoxBrushIntensity";
            this.groupBoxBrushIntensity.Size = new System.Drawing.Size(265, 69);
            this.groupBoxBrushIntensity.TabIndex = 6;
            this.groupBoxBrushIntensity.TabStop = false;
            this.groupBoxBrushIntensity.Tag = "PANEL_GENERIC_BRUSH_INTENSITY";
            this.groupBoxBrushIntensity.Text = "Brush Intensity";
            // 
            // groupBoxBrushSize
            // 
            this.groupBoxBrushSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxBrushSize.Location = new System.Drawing.Point(3, 401);
            this.groupBoxBrushSize.Name = "groupBoxBrushSize";
            this.groupBoxBrushSize.Size = new System.Drawing.Size(265, 69);
            this.groupBoxBrushSize.TabIndex = 5;
            this.groupBoxBrushSize.TabStop = false;
            this.groupBoxBrushSize.Tag = "PANEL_GENERIC_BRUSH_SIZE";
            this.groupBoxBrushSize.Text = "Brush Size";
            // 
            // TerrainPaintingPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxBrushIntensity);
            this.Controls.Add(this.groupBoxBrushSize);
            this.Controls.Add(this.groupBoxBrush);
            this.Controls.Add(this.tabControlMode);
            this.Name = "TerrainPaintingPanel";
            this.Size = new System.Drawing.Size(275, 717);
            this.VisibleChanged += new System.EventHandler(this.OnVisibilityChanged);
            this.tabControlMode.ResumeLayout(false);
            this.tabPageTinting.ResumeLayout(false);
            this.tabControlTintMode.ResumeLayout(false);
            this.tabPagePaintTint.ResumeLayout(false);
            this.flpColors.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControlMode;
        private System.Windows.Forms.TabPage tabPageTexturePaint;
        private System.Windows.Forms.TabPage tabPageTinting;
        private System.Windows.Forms.TabControl tabControlTintMode;
        private System.Windows.Forms.TabPage tabPagePaintTint;
        private System.Windows.Forms.FlowLayoutPanel flpColors;
        private System.Windows.Forms.Button buttonColor3;
        private System.Windows.Forms.Button buttonColor4;
        private System.Windows.Forms.Button buttonColor1;
        private System.Windows.Forms.Button buttonColor2;
        private System.Windows.Forms.Button buttonColor5;
        private System.Windows.Forms.Button buttonColor6;
        private System.Windows.Forms.Button buttonColor7;
        private System.Windows.Forms.Button buttonColor8;
        private System.Windows.Forms.Button buttonColor9;
        private System.Windows.Forms.Button buttonColor10;
        private System.Windows.Forms.TabPage tabPageSmoothTint;
        private System.Windows.Forms.GroupBox groupBoxBrush;
        private System.Windows.Forms.GroupBox groupBoxBrushIntensity;
        private System.Windows.Forms.GroupBox groupBoxBrushSize;
        private System.Windows.Forms.ColorDialog colorDialog;

        private BrushListView m_pBrushListView;
        private BrushRadiusSlider m_pBrushRadiusSlider;
        private BrushIntensitySlider m_pBrushIntensitySlider;
        private TerrainTextureList m_pTextureList;
        
        // ------------------------------------------------------------
    }
}

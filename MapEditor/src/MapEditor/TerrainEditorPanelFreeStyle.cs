/*
 * A user control for choosing a terrain sculpting tool and a brush (shape, radius, intensity),
 * which pushes those choices onto the current scene's TerrainShape. Scene load and unload bind or
 * release one terrain across the panel and its three brush controls. Radio-button changes and the
 * panel becoming visible both run UpdateSculptingTool, which sets the tool and Sculpt paint mode
 * and refreshes the description labels. Becoming visible also reapplies the brush settings.
 * UpdateLocalisationTags re-captions the controls from the localisation keys stored in their Tags.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using EditorBase;
using Config = System.Configuration.ConfigurationManager;

namespace MapEditor
{
	public partial class TerrainEditorPanelFreeStyle : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ImageList brushImageList;
		private System.Windows.Forms.GroupBox groupBoxSculptTool;
		private System.Windows.Forms.RadioButton radioButtonSmooth;
		private System.Windows.Forms.RadioButton radioButtonAbsoluteHeight;
		private System.Windows.Forms.RadioButton radioButtonRaiseLower;
		private System.Windows.Forms.GroupBox groupBoxBrush;
		private System.Windows.Forms.GroupBox groupBoxBrushSize;
		private System.Windows.Forms.GroupBox groupBoxBrushIntensity;
		private System.Windows.Forms.Label labelSculptToolDescription1;
		private System.Windows.Forms.Label labelSculptToolDescription2;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The three brush controls each hold the same terrain as m_pTerrainObject; OnSceneLoaded
		/// and OnSceneUnloading set all four together so they stay in step.
		/// </summary>
		BrushListView											m_pBrushListView;
		BrushRadiusSlider											m_pBrushRadiusSlider;
		BrushIntensitySlider m_pBrushIntensitySlider;
		/// <summary>
		/// Null before the first scene with a terrain and after unloading; every tool or brush
		/// update checks it first.
		/// </summary>
		TerrainShape m_pTerrainObject;

		public TerrainEditorPanelFreeStyle()
		{
			// Stays false if any step below throws, so the finally block disposes the half-built
			// control.
			bool bInitComplete = false;
			try
			{
				InitializeComponent();

				// Tool and brush settings are reapplied each time the panel is shown.
				VisibleChanged += new EventHandler( this.OnVisibleChanged );

				m_pBrushListView = new BrushListView();
				m_pBrushRadiusSlider = new BrushRadiusSlider();
				// The local and the field refer to the same slider; the local is used only to add
				// and dock it.
				BrushIntensitySlider pBrushIntensitySlider = new BrushIntensitySlider();

				m_pBrushIntensitySlider = pBrushIntensitySlider;

				// Brushes list is added undocked, unlike the two sliders below.
				groupBoxBrush.Controls.Add( m_pBrushListView );

				groupBoxBrushSize.Controls.Add( m_pBrushRadiusSlider );
				m_pBrushRadiusSlider.Dock = DockStyle.Fill;

				groupBoxBrushIntensity.Controls.Add( pBrushIntensitySlider );
				pBrushIntensitySlider.Dock = DockStyle.Fill;

				bInitComplete = true;
			}
			finally
			{
				// Disposes only on a failed construction, freeing the designer components before
				// the exception leaves the constructor.
				if( !bInitComplete ) base.Dispose( true );
			}
		}

		/// <summary>
		/// Pushes each brush control's current value in turn: shape selection, then intensity, then
		/// radius. It does not check for a bound terrain itself, so OnVisibleChanged guards the
		/// call.
		/// </summary>
		public void ApplyBrushSettings()
		{
			m_pBrushListView.UpdateSelection();
			m_pBrushIntensitySlider.ApplySliderValue();
			m_pBrushRadiusSlider.ApplySliderValue();
		}

		public void OnSceneLoaded( Scene pScene )
		{
			// Resetting to Raise / Lower fires OnSculptToolChanged before the new terrain is
			// bound, so the tool reaches the terrain only when the panel next becomes visible.
			radioButtonRaiseLower.Checked = true;

			// With a null scene the previous terrain stays bound.
			if( pScene != null )
			{
				TerrainShape pTerrain = pScene.GetTerrain();

				m_pTerrainObject = pTerrain;
				m_pBrushListView.TerrainObject = pTerrain;
				m_pBrushRadiusSlider.TerrainObject = pTerrain;
				m_pBrushIntensitySlider.TerrainObject = pTerrain;
			}
		}

		/// <summary>
		/// Afterwards this panel and its brush controls hold no terrain, and tool changes are
		/// ignored until the next OnSceneLoaded.
		/// </summary>
		public void OnSceneUnloading()
		{
			// Checking the radio button while the old terrain is still bound pushes Elevate to it
			// before it is released.
			radioButtonRaiseLower.Checked = true;

			m_pTerrainObject = null;
			m_pBrushListView.TerrainObject = null;
			m_pBrushRadiusSlider.TerrainObject = null;
			m_pBrushIntensitySlider.TerrainObject = null;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The finally block makes base.Dispose run even if disposing the designer components
			// throws; without disposing, only the base runs.
			if( disposing ) try
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose( disposing );
			}
			else base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.brushImageList = new System.Windows.Forms.ImageList(this.components);
			this.groupBoxSculptTool = new System.Windows.Forms.GroupBox();
			this.labelSculptToolDescription2 = new System.Windows.Forms.Label();
			this.labelSculptToolDescription1 = new System.Windows.Forms.Label();
			this.radioButtonSmooth = new System.Windows.Forms.RadioButton();
			this.radioButtonAbsoluteHeight = new System.Windows.Forms.RadioButton();
			this.radioButtonRaiseLower = new System.Windows.Forms.RadioButton();
			this.groupBoxBrush = new System.Windows.Forms.GroupBox();
			this.groupBoxBrushSize = new System.Windows.Forms.GroupBox();
			this.groupBoxBrushIntensity = new System.Windows.Forms.GroupBox();
			this.groupBoxSculptTool.SuspendLayout();
			this.SuspendLayout();
			// 
			// brushImageList
			// 
			this.brushImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.brushImageList.ImageSize = new System.Drawing.Size(16, 16);
			this.brushImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// groupBoxSculptTool
			// 
			this.groupBoxSculptTool.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxSculptTool.Controls.Add(this.labelSculptToolDescription2);
			this.groupBoxSculptTool.Controls.Add(this.labelSculptToolDescription1);
			this.groupBoxSculptTool.Controls.Add(this.radioButtonSmooth);
			this.groupBoxSculptTool.Controls.Add(this.radioButtonAbsoluteHeight);
			this.groupBoxSculptTool.Controls.Add(this.radioButtonRaiseLower);
			this.groupBoxSculptTool.Location = new System.Drawing.Point(3, 3);
			this.groupBoxSculptTool.Name = "groupBoxSculptTool";
			this.groupBoxSculptTool.Size = new System.Drawing.Size(296, 139);
			this.groupBoxSculptTool.TabIndex = 1;
			this.groupBoxSculptTool.TabStop = false;
			this.groupBoxSculptTool.Tag = "PANEL_TERRAIN_EDITOR_SCULPT_TOOL";
			this.groupBoxSculptTool.Text = "Sculpt Tool";
			// 
			// labelSculptToolDescription2
			// 
			this.labelSculptToolDescription2.AutoSize = true;
			this.labelSculptToolDescription2.Location = new System.Drawing.Point(6, 115);
			this.labelSculptToolDescription2.Name = "labelSculptToolDescription2";
			this.labelSculptToolDescription2.Size = new System.Drawing.Size(191, 13);
			this.labelSculptToolDescription2.TabIndex = 4;
			this.labelSculptToolDescription2.Text = "Ctrl + Right Mouse Button to lower land";
			// 
			// labelSculptToolDescription1
			// 
			this.labelSculptToolDescription1.AutoSize = true;
			this.labelSculptToolDescription1.Location = new System.Drawing.Point(6, 92);
			this.labelSculptToolDescription1.Name = "labelSculptToolDescription1";
			this.labelSculptToolDescription1.Size = new System.Drawing.Size(181, 13);
			this.labelSculptToolDescription1.TabIndex = 3;
			this.labelSculptToolDescription1.Text = "Ctrl + Left Mouse Button to raise land";
			// 
			// radioButtonSmooth
			// 
			this.radioButtonSmooth.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonSmooth.AutoSize = true;
			this.radioButtonSmooth.Location = new System.Drawing.Point(6, 65);
			this.radioButtonSmooth.Name = "radioButtonSmooth";
			this.radioButtonSmooth.Size = new System.Drawing.Size(61, 17);
			this.radioButtonSmooth.TabIndex = 2;
			this.radioButtonSmooth.TabStop = true;
			this.radioButtonSmooth.Tag = "PANEL_TERRAIN_EDITOR_SMOOTH";
			this.radioButtonSmooth.Text = "Smooth";
			this.radioButtonSmooth.UseVisualStyleBackColor = true;
			this.radioButtonSmooth.CheckedChanged += new System.EventHandler(this.OnSculptToolChanged);
			// 
			// radioButtonAbsoluteHeight
			// 
			this.radioButtonAbsoluteHeight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonAbsoluteHeight.AutoSize = true;
			this.radioButtonAbsoluteHeight.Location = new System.Drawing.Point(6, 42);
			this.radioButtonAbsoluteHeight.Name = "radioButtonAbsoluteHeight";
			this.radioButtonAbsoluteHeight.Size = new System.Drawing.Size(100, 17);
			this.radioButtonAbsoluteHeight.TabIndex = 1;
			this.radioButtonAbsoluteHeight.TabStop = true;
			this.radioButtonAbsoluteHeight.Tag = "PANEL_TERRAIN_EDITOR_ABSOLUTE_HEIGHT";
			this.radioButtonAbsoluteHeight.Text = "Absolute Height";
			this.radioButtonAbsoluteHeight.UseVisualStyleBackColor = true;
			this.radioButtonAbsoluteHeight.CheckedChanged += new System.EventHandler(this.OnSculptToolChanged);
			// 
			// radioButtonRaiseLower
			// 
			this.radioButtonRaiseLower.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.radioButtonRaiseLower.Location = new System.Drawing.Point(6, 19);
			this.radioButtonRaiseLower.Name = "radioButtonRaiseLower";
			this.radioButtonRaiseLower.Size = new System.Drawing.Size(162, 17);
			this.radioButtonRaiseLower.TabIndex = 0;
			this.radioButtonRaiseLower.TabStop = true;
			this.radioButtonRaiseLower.Tag = "PANEL_TERRAIN_EDITOR_RAISE_LOWER";
			this.radioButtonRaiseLower.Text = "Raise / Lower";
			this.radioButtonRaiseLower.UseVisualStyleBackColor = true;
			this.radioButtonRaiseLower.CheckedChanged += new System.EventHandler(this.OnSculptToolChanged);
			// 
			// groupBoxBrush
			// 
			this.groupBoxBrush.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxBrush.Location = new System.Drawing.Point(3, 142);
			this.groupBoxBrush.Name = "groupBoxBrush";
			this.groupBoxBrush.Size = new System.Drawing.Size(296, 138);
			this.groupBoxBrush.TabIndex = 2;
			this.groupBoxBrush.TabStop = false;
			this.groupBoxBrush.Tag = "PANEL_GENERIC_BRUSH";
			this.groupBoxBrush.Text = "Brush";
			// 
			// groupBoxBrushSize
			// 
			this.groupBoxBrushSize.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxBrushSize.Location = new System.Drawing.Point(3, 281);
			this.groupBoxBrushSize.Name = "groupBoxBrushSize";
			this.groupBoxBrushSize.Size = new System.Drawing.Size(296, 69);
			this.groupBoxBrushSize.TabIndex = 3;
			this.groupBoxBrushSize.TabStop = false;
			this.groupBoxBrushSize.Tag = "PANEL_GENERIC_BRUSH_SIZE";
			this.groupBoxBrushSize.Text = "Brush Size";
			// 
			// groupBoxBrushIntensity
			// 
			this.groupBoxBrushIntensity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxBrushIntensity.Location = new System.Drawing.Point(3, 350);
			this.groupBoxBrushIntensity.Name = "groupBoxBrushIntensity";
			this.groupBoxBrushIntensity.Size = new System.Drawing.Size(296, 69);
			this.groupBoxBrushIntensity.TabIndex = 4;
			this.groupBoxBrushIntensity.TabStop = false;
			this.groupBoxBrushIntensity.Tag = "PANEL_GENERIC_BRUSH_INTENSITY";
			this.groupBoxBrushIntensity.Text = "Brush Intensity";
			// 
			// TerrainEditorPanelFreeStyle
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBoxBrushIntensity);
			this.Controls.Add(this.groupBoxBrushSize);
			this.Controls.Add(this.groupBoxBrush);
			this.Controls.Add(this.groupBoxSculptTool);
			this.Name = "TerrainEditorPanelFreeStyle";
			this.Size = new System.Drawing.Size(302, 547);
			this.groupBoxSculptTool.ResumeLayout(false);
			this.groupBoxSculptTool.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shared by all three radio buttons and raised for both the button being checked and the
		/// one being unchecked, so one switch can call UpdateSculptingTool twice; each call reads
		/// all three buttons afresh.
		/// </summary>
		private void OnSculptToolChanged(object sender, System.EventArgs e)
		{
			UpdateSculptingTool();
		}

		private void OnVisibleChanged(object sender, EventArgs e)
		{
			if( Visible )
			{
				UpdateSculptingTool();
				// Without a terrain the brush controls get no settings to apply.
				if( m_pTerrainObject != null )
				{
					ApplyBrushSettings();
				}
			}
		}

		private void UpdateSculptingTool()
		{
			// Named only to make the comparisons below read as "is selected".
			const bool bSelected = true;

			// Nothing changes without a terrain, including the description labels.
			if( m_pTerrainObject != null )
			{
				// Buttons are tested in the order Raise / Lower, Absolute Height, Smooth. If none
				// is checked, CurrentTool keeps its old value but PaintMode is still set to
				// Sculpt.
				if( radioButtonRaiseLower.Checked == bSelected )
				{
					m_pTerrainObject.CurrentTool = TerrainSculptingTool_e.Elevate;
				}
				else if( radioButtonAbsoluteHeight.Checked == bSelected )
				{
					m_pTerrainObject.CurrentTool = TerrainSculptingTool_e.AbsoluteHeight;
				}
				else if( radioButtonSmooth.Checked == bSelected )
				{
					m_pTerrainObject.CurrentTool = TerrainSculptingTool_e.Smooth;
				}
				// Any radio change switches the terrain back to sculpt mode.
				m_pTerrainObject.PaintMode = TerrainPaintMode_e.Sculpt;

				UpdateSculptToolDescriptions();
			}
		}

		private void UpdateSculptToolDescriptions()
		{
			const bool bSelected = true;
			// If no button is checked, both labels keep their previous text.
			if( radioButtonRaiseLower.Checked == bSelected )
			{
				labelSculptToolDescription1.Text = LocalisationManager.Instance().GetString("PANEL_TERRAIN_EDITOR_RAISE_LOWER_DESCRIPTION_1");
				labelSculptToolDescription2.Text = LocalisationManager.Instance().GetString("PANEL_TERRAIN_EDITOR_RAISE_LOWER_DESCRIPTION_2");
			}
			else if( radioButtonAbsoluteHeight.Checked == bSelected )
			{
				labelSculptToolDescription1.Text = LocalisationManager.Instance().GetString("PANEL_TERRAIN_EDITOR_ABSOLUTE_DESCRIPTION_1");
				labelSculptToolDescription2.Text = LocalisationManager.Instance().GetString("PANEL_TERRAIN_EDITOR_ABSOLUTE_DESCRIPTION_2");
			}
			else if( radioButtonSmooth.Checked == bSelected )
			{
				labelSculptToolDescription1.Text = LocalisationManager.Instance().GetString("PANEL_TERRAIN_EDITOR_SMOOTH_DESCRIPTION_1");
				// Smooth has only one description line, so the second label is cleared.
				labelSculptToolDescription2.Text = "";
			}
		}

		/// <summary>
		/// Unlike UpdateSculptingTool, this also refreshes the description labels when no terrain
		/// is bound.
		/// </summary>
		public void UpdateLocalisationTags()
		{
			LocalisationManager pLocMgr = LocalisationManager.Instance();

			// Without a valid language the designer's English captions are left in place.
			if( pLocMgr.HasValidLanguage() )
			{
				// Each Tag holds the localisation key for that control's caption.
				groupBoxSculptTool.Text = pLocMgr.GetString( (string)groupBoxSculptTool.Tag );
				// Each cast expects a string key in Tag; the designer sets one on every control
				// re-captioned here, but not on the two description labels.
				radioButtonRaiseLower.Text = pLocMgr.GetString( (string)radioButtonRaiseLower.Tag );
				radioButtonAbsoluteHeight.Text = pLocMgr.GetString( (string)radioButtonAbsoluteHeight.Tag );
				radioButtonSmooth.Text = pLocMgr.GetString( (string)radioButtonSmooth.Tag );

				groupBoxBrush.Text = pLocMgr.GetString( (string)groupBoxBrush.Tag );
				groupBoxBrushSize.Text = pLocMgr.GetString( (string)groupBoxBrushSize.Tag );
				groupBoxBrushIntensity.Text = pLocMgr.GetString( (string)groupBoxBrushIntensity.Tag );

				// The brush list is checked through a local copy before it is asked to re-caption
				// its own items.
				BrushListView pBrushListView = m_pBrushListView;
				if( pBrushListView != null )
				{
					pBrushListView.UpdateLocalisationTags();
				}

				// Descriptions are refetched so they follow the new language too.
				UpdateSculptToolDescriptions();
			}
		}
	}
}

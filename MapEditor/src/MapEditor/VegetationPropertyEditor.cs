/*
 * A tool window with a property grid bound to a VegetationType and an Apply button. Setting
 * Vegetation puts the same object into the grid, so grid edits change it directly. Apply
 * canonicalises the model filename, pushes the model settings to the terrain's native model and
 * saves the vegetation resource file.
 */
using System;
using System.Windows.Forms;

namespace MapEditor
{
	public class VegetationPropertyEditor : Form
	{
		private Button btnApply;

		private VegetationList m_pOwnerList;

		protected VegetationType m_pVegetation;
		
		private PropertyGrid pgVegetation;

		private System.ComponentModel.Container components;

		public VegetationPropertyEditor(VegetationList pOwnerList)
		{
			InitializeComponent();
			m_pOwnerList = pOwnerList;
			
			return;
		}

		public VegetationType Vegetation
		{
			get
			{
				return m_pVegetation;
			}
			
			set
			{
				m_pVegetation = value;
				// The grid edits this object itself, not a copy, so changes take effect in the
				// type at once but reach the native model only on Apply.
				pgVegetation.SelectedObject = value;
			}
		}
		
		private void InitializeComponent()
		{
			this.pgVegetation = new System.Windows.Forms.PropertyGrid();
			this.btnApply = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// pgVegetation
			// 
			this.pgVegetation.Dock = System.Windows.Forms.DockStyle.Left;
			this.pgVegetation.Location = new System.Drawing.Point(0, 0);
			this.pgVegetation.Name = "pgVegetation";
			this.pgVegetation.Size = new System.Drawing.Size(217, 264);
			this.pgVegetation.TabIndex = 0;
			// 
			// btnApply
			// 
			this.btnApply.Location = new System.Drawing.Point(235, 43);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(75, 23);
			this.btnApply.TabIndex = 1;
			this.btnApply.Text = "Apply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// VegetationPropertyEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(361, 264);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.pgVegetation);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "VegetationPropertyEditor";
			this.Text = "Vegetation Property Editor";
			this.TopMost = true;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Vegetation must be set and a base scene must exist before Apply is clicked, since both
		/// are used without null checks.
		/// </summary>
		unsafe private void btnApply_Click(object sender, EventArgs e)
		{
			m_pVegetation.VegetationModelResourceInstance.strFilename = ConversionUtilities.CanonicaliseFileName(m_pVegetation.VegetationModelResourceInstance.strFilename); // Canonicalise the name in case it has been edited in the properties dialog

			TerrainShape terrain = MainForm.Instance().BaseScene.GetTerrain();
			if(terrain != null)
			{
				// Update the model with new values
				VegetationType vegetationType = m_pVegetation;
				// Sends the edited settings to the native model that the type points to.
				terrain.SetNativeModelProperties(vegetationType.VegetationModelResourceInstance, vegetationType.m_pVegetationModel);

				// Save the vegetation config file
				ConversionUtilities.SaveVegetationResourceFile(terrain.NativeTerrain, true);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				if (components != null)
				{
					components.Dispose();
				}
			}
			finally
					{
			base.Dispose(true);
				}
			return;
		}

			base.Dispose(false);
		}
	}
}

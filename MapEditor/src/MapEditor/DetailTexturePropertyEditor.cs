/*
 * A top-most, resizable tool window whose only control is a property grid filling it;
 * SetDetailTexture hands the grid its object.
 */
using System;
using System.Windows.Forms;

namespace MapEditor
{
	/// <summary>
	/// Edits a DetailTexture in a property grid. The texture's setters write straight into its
	/// weightmap channel, so a change shows on the ground at once.
	/// </summary>
	public class DetailTexturePropertyEditor : Form
	{
		private PropertyGrid pgDetailTexture;

		private System.ComponentModel.Container components;

		public DetailTexturePropertyEditor()
		{
			InitializeComponent();
		}

		public void SetDetailTexture(DetailTexture pDetailTexture)
		{
			pgDetailTexture.SelectedObject = pDetailTexture;
		}

		private void InitializeComponent()
		{
			this.pgDetailTexture = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// pgDetailTexture
			// 
			this.pgDetailTexture.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pgDetailTexture.Location = new System.Drawing.Point(0, 0);
			this.pgDetailTexture.Name = "pgDetailTexture";
			this.pgDetailTexture.Size = new System.Drawing.Size(300, 320);
			this.pgDetailTexture.TabIndex = 0;
			// 
			// DetailTexturePropertyEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(300, 320);
			this.Controls.Add(this.pgDetailTexture);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "DetailTexturePropertyEditor";
			this.Text = "Detail Texture Property Editor";
			this.TopMost = true;
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Only the designer container is disposed here; the grid is disposed with the form's
		/// controls by the base.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}

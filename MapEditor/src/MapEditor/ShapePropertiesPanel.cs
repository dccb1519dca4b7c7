/*
 * A WinForms panel that shows the editor gizmo's current selection in a categorized property grid.
 * The gizmo's select and deselect events both reload the grid from the gizmo's selection array.
 * When the grid's selected objects change, the panel follows the grid's single selected shape and
 * refreshes the grid whenever that shape raises PropertyChanged. Any edit made in the grid marks
 * the scene dirty, and disposal unsubscribes from the gizmo.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EditorBase;

namespace MapEditor
{
	public class ShapePropertiesPanel : UserControl
	{
		private System.Windows.Forms.PropertyGrid propertyGridMain;
		private System.ComponentModel.IContainer components = null;

		Shape m_pSelectedObject = null;

		public ShapePropertiesPanel()
			: base()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//

				InitializeComponent();

				// Add any initialization after the InitializeComponent call
				Gizmo pGizmo = MainForm.Instance().GetGizmo();
				if (pGizmo != null)
				{
					pGizmo.ShapeSelected += new ShapeEventHandler(OnShapeSelected);
					pGizmo.ShapeDeselected += new ShapeEventHandler(OnShapeDeselected);
				}
			}
			catch
			{
				// If setup fails partway, the base control is released before the exception is
				// rethrown.
				base.Dispose(true);
				throw;
			}
		}

		private void ShapePropertiesPanel_Dispose(
			)
		{
			Gizmo pGizmo = MainForm.Instance().GetGizmo();
			if (pGizmo != null)
			{
				// Removing a freshly built delegate still detaches the handler, because delegate
				// removal matches on target and method.
				pGizmo.ShapeSelected -= new ShapeEventHandler(OnShapeSelected);
				pGizmo.ShapeDeselected -= new ShapeEventHandler(OnShapeDeselected);
			}

			if (components != null)
			{
				components.Dispose();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					ShapePropertiesPanel_Dispose();
				}
				finally
				{
					// The base class is disposed in the finally block, so it is released even if
					// unsubscribing throws.
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		/// <summary>
		/// Designer support - do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.propertyGridMain = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// propertyGridMain
			// 
			this.propertyGridMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGridMain.Location = new System.Drawing.Point(0, 0);
			this.propertyGridMain.Name = "propertyGridMain";
			this.propertyGridMain.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this.propertyGridMain.Size = new System.Drawing.Size(237, 483);
			this.propertyGridMain.TabIndex = 0;
			this.propertyGridMain.ToolbarVisible = false;
			this.propertyGridMain.SelectedObjectsChanged += new System.EventHandler(this.OnSelectedObjectsChanged);
			this.propertyGridMain.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.OnPropertyValueChanged);
			// 
			// ShapePropertiesPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.propertyGridMain);
			this.Name = "ShapePropertiesPanel";
			this.Size = new System.Drawing.Size(237, 483);
			this.ResumeLayout(false);

		}

		private void OnPropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			// Every value committed through the grid flags the scene as having unsaved changes.
			MainForm.Instance().SceneDirty = true;
		}

		private void OnSelectedObjectPropertyChanged(object s, PropertyChangedEventArgs e)
		{
			propertyGridMain.Refresh();
		}

		private void OnSelectedObjectsChanged(object sender, System.EventArgs e)
		{
			// The previous shape is unhooked first, so only the shape now shown can trigger grid
			// refreshes.
			if (m_pSelectedObject != null)
			{
				m_pSelectedObject.PropertyChanged -= new PropertyChangedEventHandler(OnSelectedObjectPropertyChanged);
				m_pSelectedObject = null;
			}

			if (propertyGridMain.SelectedObject != null)
			{
				Shape pSelectedShape = (Shape)propertyGridMain.SelectedObject;
				if (pSelectedShape != null)
				{
					pSelectedShape.PropertyChanged += new PropertyChangedEventHandler(OnSelectedObjectPropertyChanged);
					m_pSelectedObject = pSelectedShape;
				}
			}
		}

		private void OnShapeRemoved(Shape pShape)
		{
			if (pShape != null)
			{
				if (pShape == m_pSelectedObject)
				{
					propertyGridMain.SelectedObject = null;
				}
			}
		}

		private void OnShapeSelected(Shape pShape)
		{
			UpdateSelectedShapes();
		}

		private void OnShapeDeselected(Shape pShape)
		{
			UpdateSelectedShapes();
		}

		private void UpdateSelectedShapes()
		{
			Gizmo pGizmo = MainForm.Instance().GetGizmo();
			if (pGizmo != null)
			{
				// Assigning SelectedObjects raises SelectedObjectsChanged, which then re-hooks the
				// property-change tracking.
				propertyGridMain.SelectedObjects = pGizmo.GetSelectionArray();
			}
		}
	}
}

/*
 * Lists the vegetation types of the current scene's terrain as button-style radio buttons and
 * makes the checked one the terrain's current vegetation. The terrain is looked up through
 * MainForm's BaseScene on every use and is never stored. SetupButtons rebuilds the list with
 * m_bIsInitialising set, so checking the first button only records it in m_pSelectedRadioButton.
 * OnStartEditing later re-checks that button so that OnRadioButtonChecked hands its model to the
 * terrain. Pressing Enter on a button opens a VegetationPropertyEditor for that type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace MapEditor
{
	public partial class VegetationList : UserControl
	{
		public VegetationList()
		{
			InitializeComponent();
			return;
		}

		public void RemoveButtons()
		{
			flowLayoutPanelButtons.Controls.Clear();
			// Forgetting the selection makes OnStartEditing do nothing until a button is checked
			// again.
			m_pSelectedRadioButton = null;
			return;
		}

		/// <summary>
		/// Builds one button per vegetation type of the loaded terrain and checks the first. While
		/// building, the check only records the button; OnStartEditing hands it to the terrain.
		/// </summary>
		public void SetupButtons()
		{
			m_bIsInitialising = true;
			RemoveButtons();

			TerrainShape terrain = GetTerrainShape();
			if (terrain != null)
			{
				IEnumerator<VegetationType> enumerator = (IEnumerator<VegetationType>)terrain.VegetationTypeEnumerator;
				while (enumerator.MoveNext())
				{
					AddButton(enumerator.Current);
				}
			}

			// With no terrain or no vegetation types the panel is empty, so nothing is checked and
			// the selection stays null.
			SelectButtonByIndex(0);
			UpdateLocalisationTags();
			m_bIsInitialising = false;
		}

		/// <summary>
		/// The checked button is unchecked and checked again, so its vegetation becomes the
		/// terrain's current vegetation again.
		/// </summary>
		public void OnStartEditing()
		{
			if (m_pSelectedRadioButton != null)
			{
				RadioButton radioButton = m_pSelectedRadioButton;
				// Setting Checked to the value it already has raises no CheckedChanged event, so
				// the button is toggled off and on to make the handler run again. The handler
				// ignores the unchecked step.
				radioButton.Checked = false;
				radioButton.Checked = true;
			}
		}

		public void UpdateLocalisationTags()
		{
			// Unlike the terrain texture list, this checks for no valid language first and
			// overwrites the Name caption from AddButton.
			foreach (Control control in flowLayoutPanelButtons.Controls)
			{
				RadioButton radioButton = (RadioButton)control;
				VegetationType vegetationType = (VegetationType)radioButton.Tag;
				if (vegetationType != null)
				{
					radioButton.Text = LocalisationManager.Instance().GetString(vegetationType.LocalisationTag);
				}
			}
		}

		private void InitializeComponent()
		{
			this.flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
			this.SuspendLayout();
			// 
			// flowLayoutPanelButtons
			// 
			this.flowLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanelButtons.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
			this.flowLayoutPanelButtons.Size = new System.Drawing.Size(242, 222);
			this.flowLayoutPanelButtons.TabIndex = 0;
			// 
			// VegetationList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.flowLayoutPanelButtons);
			this.Name = "VegetationList";
			this.Size = new System.Drawing.Size(242, 222);
			this.ResumeLayout(false);
		}
		
		unsafe private void OnRadioButtonChecked(object sender, EventArgs e)
		{
			RadioButton radioButton = (RadioButton)sender;
			
			if (radioButton.Checked == true)
			{
				if (false == m_bIsInitialising)
				{
					VegetationType vegetationType = (VegetationType)radioButton.Tag;
					
					if (vegetationType != null)
					{
						TerrainShape terrain = GetTerrainShape();
						
						if (terrain != null)
						{
							terrain.CurrentVegetation = vegetationType.m_pVegetationModel;
						}
					}
				}
				
				// The button is recorded even while initialising, and the terrain is updated only
				// outside initialisation. The terrain is also left unchanged if the Tag or the
				// terrain is null.
				m_pSelectedRadioButton = radioButton;
			}
			
			return;
		}
		
		TerrainShape GetTerrainShape()
		{
			// Returns null when no base scene is loaded, and callers skip the terrain work in that
			// case.
			if (MainForm.Instance().BaseScene != null)
			{
				return MainForm.Instance().BaseScene.GetTerrain();
			}
			else
			{
				return null;
			}
		}
		
		private void AddButton(VegetationType pVegetationType)
		{
			try
			{
				RadioButton newButton = new RadioButton();
				newButton.Appearance = System.Windows.Forms.Appearance.Button;
				newButton.Size = new System.Drawing.Size(120, 50);
				// The type's Name is the caption until UpdateLocalisationTags replaces it.
				newButton.Text = pVegetationType.Name;
				newButton.UseVisualStyleBackColor = true;
				newButton.ImageAlign = ContentAlignment.MiddleLeft;
				newButton.TextAlign = ContentAlignment.MiddleRight;

				newButton.CheckedChanged += OnRadioButtonChecked;
				newButton.KeyPress += OnRadioButtonKeyPressed;

				newButton.Tag = pVegetationType;
				flowLayoutPanelButtons.Controls.Add(newButton);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}

		private void OnRadioButtonKeyPressed(object sender, KeyPressEventArgs e)
		{
			// If 'Enter' is pressed on a vegetation button, open the vegetation's property editor
			if (e.KeyChar == 13)
			{
				// Each Enter press opens a new editor window, passing this list as its owner.
				VegetationType vegetationType = (VegetationType)((RadioButton)sender).Tag;
				if (vegetationType != null)
				{
					VegetationPropertyEditor editor = new VegetationPropertyEditor(this);
					editor.Vegetation = vegetationType;
					editor.Show();
				}
				e.Handled = true;
			}
		}

		private void SelectButtonByIndex(int iIndex)
		{
			// An index past the end is ignored, so an empty list checks nothing.
			if (iIndex < flowLayoutPanelButtons.Controls.Count)
			{
				RadioButton radioButton = (RadioButton)flowLayoutPanelButtons.Controls[iIndex];
				if (radioButton != null)
				{
					radioButton.Checked = true;
				}
			}

			return;
		}
	}
}

/*
 * Shows one button-style radio button for each detail texture of a terrain, so the user can pick
 * the texture to paint with. SetTerrainObject swaps the terrain and moves the
 * DetailTexturesChanged subscription to it. UpdateButtons then rebuilds the panel: it adds a
 * button per texture with its preview image, checks the first button and sets localised captions.
 * Each button's Tag holds its DetailTexture. The check handler reads the Tag to set the terrain's
 * CurrentDetailTexture, and the Enter handler reads it to open a property editor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace MapEditor
{
	public partial class TerrainTextureList : UserControl
	{
		private FlowLayoutPanel flowLayoutPanelButtons;
		private RadioButton radioButton1;
		private IContainer components;
		private TerrainShape m_pTerrainObject;

		public TerrainTextureList()
		{
			InitializeComponent();
			return;
		}

		/// <summary>
		/// Leaves captions untouched when no valid language is set. Every control in the panel is
		/// cast to RadioButton, so the panel must hold only radio buttons. Buttons whose Tag is
		/// null are skipped, such as the designer's placeholder button.
		/// </summary>
		unsafe public void UpdateLocalisationTags()
		{
			LocalisationManager localisationManager = LocalisationManager.Instance();
			if (localisationManager.HasValidLanguage() == false)
			{
				return;
			}
			
			foreach (Control control in flowLayoutPanelButtons.Controls)
			{
				RadioButton radiobutton = (RadioButton)control;
				DetailTexture detailTexture = (DetailTexture)radiobutton.Tag;

				if (detailTexture != null)
				{
					radiobutton.Text = localisationManager.GetString(detailTexture.LocalisationNameTag);
				}
			}
		}

		unsafe public void SetTerrainObject(TerrainShape pTerrainShape)
		{
			// Unsubscribes from the old terrain first, so a replaced terrain no longer rebuilds
			// this list. Passing null empties the list and leaves no subscription.
			if (m_pTerrainObject != null)
			{
				m_pTerrainObject.DetailTexturesChanged -= OnDetailTexturesChanged;
			}
			
			m_pTerrainObject = pTerrainShape;
			
			UpdateButtons();
			
			if (m_pTerrainObject != null)
			{
				m_pTerrainObject.DetailTexturesChanged += OnDetailTexturesChanged;
			}
			
			return;
		}

		/// <summary>
		/// CheckedChanged fires on the button being unchecked as well as on the one being checked,
		/// so only the newly checked button acts.
		/// </summary>
		unsafe private void OnRadioButtonChecked(object sender, EventArgs e)
		{
			if (m_pTerrainObject != null)
			{
				RadioButton radiobutton = (RadioButton)sender;
				if (radiobutton.Checked == true)
				{
					DetailTexture detailTexture = (DetailTexture)radiobutton.Tag;
					if (detailTexture != null)
					{
						m_pTerrainObject.CurrentDetailTexture = detailTexture.GetNativeChannelResource();
					}
				}
			}
		}

		private void OnRadioButtonKeyPressed(object sender, KeyPressEventArgs e)
		{
			// If 'Enter' is pressed on a texture button, open the texture's property editor
			if (e.KeyChar == 13)
			{
				RadioButton toLoad = (RadioButton)sender;
				if (toLoad != null)
				{
					DetailTexture detailTexture = (DetailTexture)toLoad.Tag;

					if (detailTexture != null)
					{
						// Show the property editor
						DetailTexturePropertyEditor dtpe = new DetailTexturePropertyEditor();
						dtpe.SetDetailTexture(detailTexture);
						dtpe.Show();
					}
					
					// Marked handled even when the Tag is null, so Enter on any of these buttons
					// goes no further.
					e.Handled = true;
				}
			}
		}

		private void InitializeComponent()
		{
			this.flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
			this.radioButton1 = new System.Windows.Forms.RadioButton();
			this.flowLayoutPanelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// flowLayoutPanelButtons
			// 
			this.flowLayoutPanelButtons.Controls.Add(this.radioButton1);
			this.flowLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanelButtons.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(1);
			this.flowLayoutPanelButtons.Name = "flowLayoutPanelButtons";
			this.flowLayoutPanelButtons.Size = new System.Drawing.Size(287, 180);
			this.flowLayoutPanelButtons.TabIndex = 0;
			// 
			// radioButton1
			// 
			this.radioButton1.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioButton1.Location = new System.Drawing.Point(3, 3);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(65, 27);
			this.radioButton1.TabIndex = 1;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "radioButton1";
			this.radioButton1.UseVisualStyleBackColor = true;
			this.radioButton1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnRadioButtonKeyPressed);
			// 
			// TerrainTextureList
			// 
			this.Controls.Add(this.flowLayoutPanelButtons);
			this.Name = "TerrainTextureList";
			this.Size = new System.Drawing.Size(287, 180);
			this.flowLayoutPanelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// Rebuilds the whole list whenever the terrain's set of detail textures changes, which
		/// also re-checks the first button.
		/// </summary>
		private void OnDetailTexturesChanged(object sender, EventArgs e)
		{
			UpdateButtons();
			return;
		}

		unsafe private void AddButton(DetailTexture pDetailTexture)
		{
			try
			{
				// The preview is loaded first, so if loading throws, no button is added and the
				// message is shown instead. The list can then hold fewer buttons than the terrain
				// has textures, and index 0 is the first texture that loaded.
				Bitmap imageBitmap = DevIL.DevIL.LoadBitmap(ConversionUtilities.GetFullResourcePath(pDetailTexture.PreviewImageName));
				
				RadioButton newButton = new RadioButton();
				
				newButton.Appearance = System.Windows.Forms.Appearance.Button;
				newButton.Size = new System.Drawing.Size(120, 50);
				newButton.UseVisualStyleBackColor = true;
				newButton.ImageAlign = ContentAlignment.MiddleLeft;
				newButton.TextAlign = ContentAlignment.MiddleRight;

				newButton.Image = imageBitmap;

				newButton.CheckedChanged += OnRadioButtonChecked;
				newButton.KeyPress += OnRadioButtonKeyPressed;
				
				// The handlers read the texture back from Tag, so this link must stay in place.
				newButton.Tag = pDetailTexture;
				
				flowLayoutPanelButtons.Controls.Add(newButton);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}

		/// <summary>
		/// Rebuilds one button per detail texture of the terrain and checks the first, which makes
		/// it the painting texture. Without a terrain the list is left empty.
		/// </summary>
		private void UpdateButtons()
		{
			ResetButtons();

			if (m_pTerrainObject != null)
			{
				IEnumerator<DetailTexture> enumerator = (IEnumerator<DetailTexture>)m_pTerrainObject.DetailTextureEnumerator;
				while (enumerator.MoveNext())
				{
					AddButton(enumerator.Current);
				}

				SelectButtonByIndex(0);
				// AddButton leaves Text empty, so captions come only from this call.
				UpdateLocalisationTags();
			}
		}

		private void ResetButtons()
		{
			flowLayoutPanelButtons.Controls.Clear();
			return;
		}

		private void SelectButtonByIndex(int iIndex)
		{
			// An index past the end is ignored. For example, an empty panel has Count 0, so index
			// 0 checks nothing.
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

		/// <summary>
		/// Builds an iSizeX by iSizeY image from the top-left corner of the input, shrunk by box
		/// averaging. Output pixel (iX, iY) averages the factor by factor block that starts at
		/// input (iX*factor, iY*factor). With factor 2, output (1,0) averages input (2,0), (3,0),
		/// (2,1) and (3,1).
		/// </summary>
		private static unsafe Bitmap CropCornerOfImage(Bitmap pInputImage, int iSizeX, int iSizeY, int iDOWNSAMPLING_FACTOR)
		{

			Bitmap outputImage = new Bitmap(iSizeX, iSizeY);


			int iNumPixelsPerDownsampling = iDOWNSAMPLING_FACTOR * iDOWNSAMPLING_FACTOR;

			for (int iY = 0, iSampleY = 0;
				iY < outputImage.Height;
				++iY, iSampleY += iDOWNSAMPLING_FACTOR)
			{
				for (int iX = 0, iSampleX = 0;
					iX < outputImage.Width;
					++iX, iSampleX += iDOWNSAMPLING_FACTOR)
				{
					// An output pixel whose block starts outside the input is set to white. A
					// block that only crosses the edge is clamped to the last row or column, so
					// the edge pixels count more than once.
					if (iSampleX < pInputImage.Width
						&& iSampleY < pInputImage.Height)
					{
						int iRed = 0;
						int iGreen = 0;
						int iBlue = 0;
						int iAlpha = 0;

						for (int jDownY = 0; jDownY < iDOWNSAMPLING_FACTOR; ++jDownY)
						{
							int iDownSamplePixelY = Math.Min(iSampleY + jDownY, pInputImage.Height - 1);

							for (int kDownX = 0;
								 kDownX < iDOWNSAMPLING_FACTOR;
								 ++kDownX)
							{
								Color color = pInputImage.GetPixel(Math.Min(iSampleX + kDownX, pInputImage.Width - 1), iDownSamplePixelY);

								iAlpha += color.A;
								iRed += color.R;
								iGreen += color.G;
								iBlue += color.B;
							}
						}

						// Integer division truncates. For example, red values 10, 11, 11 and 11
						// sum to 43, and 43 / 4 gives 10.
						Color outputColour = Color.FromArgb(iAlpha / iNumPixelsPerDownsampling,
															iRed / iNumPixelsPerDownsampling,
															iGreen / iNumPixelsPerDownsampling,
															iBlue / iNumPixelsPerDownsampling);

						outputImage.SetPixel(iX, iY, outputColour);
					}
					else
					{
						outputImage.SetPixel(iX, iY, Color.White);
					}
				}
			}

			return outputImage;
		}

		protected override void Dispose(bool disposing)
		{
			// Designer components are disposed only when disposing is true. The finally still runs
			// base.Dispose if components.Dispose throws.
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

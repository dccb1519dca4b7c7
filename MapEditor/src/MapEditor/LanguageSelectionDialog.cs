/*
 * Shows eight language choices as button-style radio buttons and reports the user's pick as an
 * integer language index. The constructor maps the incoming index to its button with
 * GetRadioButtonFromLanguageIndex and falls back to English when there is no match. Every button's
 * CheckedChanged goes to OnLanguageSelectionChanged, which maps the checked button back with
 * GetLanguageIndexFromRadioButton, so both maps must list the same eight buttons. The label and OK
 * button take localised text looked up by their Tag keys, and the form recentres itself on the
 * primary screen once shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace MapEditor
{
	public class LanguageSelectionDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Indices passed to GetSystemMetrics to get the primary display's width and height in
		/// pixels.
		/// </summary>
		private const int SM_CXSCREEN = 0;
		private const int SM_CYSCREEN = 1;

		[DllImport("user32.dll")]
		private static extern int GetSystemMetrics(int nIndex);

		private System.Windows.Forms.Label labelMain;
		private System.Windows.Forms.Button buttonContinue;
		private System.Windows.Forms.RadioButton radioButtonCzech;
		private System.Windows.Forms.RadioButton radioButtonFrench;
		private System.Windows.Forms.RadioButton radioButtonEnglish;
		private System.Windows.Forms.RadioButton radioButtonRussian;
		private System.Windows.Forms.RadioButton radioButtonPolish;
		private System.Windows.Forms.RadioButton radioButtonItalian;
		private System.Windows.Forms.RadioButton radioButtonSpanish;
		private System.Windows.Forms.RadioButton radioButtonGerman;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Stays -1 only until the constructor runs, because the constructor always stores either
		/// the given index or English's index.
		/// </summary>
		private int m_iSelectedLanguageIndex = -1;

		public LanguageSelectionDialog(int iSelectedLanguageIndex)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// An index with no button, for example -1, returns null and takes the English branch,
			// so SelectedLanguageIndex never starts out holding an unsupported value.
			RadioButton pSelectedRadioButton = GetRadioButtonFromLanguageIndex(iSelectedLanguageIndex);

			if (pSelectedRadioButton != null)
			{
				// The handler is already wired here, so checking the button also stores the index
				// through OnLanguageSelectionChanged; the next line sets it directly anyway.
				pSelectedRadioButton.Checked = true;

				m_iSelectedLanguageIndex = iSelectedLanguageIndex;
			}
			else
			{
				radioButtonEnglish.Checked = true;

				m_iSelectedLanguageIndex = GetLanguageIndexFromRadioButton(radioButtonEnglish);
			}

			UpdateLocalisationTags();
		}

		/// <summary>
		/// Only the label and the OK button are translated, each using its Tag as the lookup key.
		/// When no valid language is loaded, the designer's English text stays. The radio buttons
		/// keep their native-language captions.
		/// </summary>
		public void UpdateLocalisationTags()
		{
			LocalisationManager pLocalisationManager = LocalisationManager.Instance();

			if (pLocalisationManager.HasValidLanguage() == true)
			{
				labelMain.Text = pLocalisationManager.GetString((string)labelMain.Tag);

				buttonContinue.Text = pLocalisationManager.GetString((string)buttonContinue.Tag);
			}
		}

		public int SelectedLanguageIndex
		{
			get { return m_iSelectedLanguageIndex; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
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
			}
			else
			{
				base.Dispose(false);
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapEditor.LanguageSelectionDialog));
			this.labelMain = new System.Windows.Forms.Label();
			this.buttonContinue = new System.Windows.Forms.Button();
			this.radioButtonCzech = new System.Windows.Forms.RadioButton();
			this.radioButtonFrench = new System.Windows.Forms.RadioButton();
			this.radioButtonEnglish = new System.Windows.Forms.RadioButton();
			this.radioButtonRussian = new System.Windows.Forms.RadioButton();
			this.radioButtonPolish = new System.Windows.Forms.RadioButton();
			this.radioButtonItalian = new System.Windows.Forms.RadioButton();
			this.radioButtonSpanish = new System.Windows.Forms.RadioButton();
			this.radioButtonGerman = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			// 
			// labelMain
			// 
			this.labelMain.AutoSize = true;
			this.labelMain.Location = new System.Drawing.Point(97, 9);
			this.labelMain.Name = "labelMain";
			this.labelMain.Size = new System.Drawing.Size(91, 13);
			this.labelMain.TabIndex = 0;
			this.labelMain.Tag = "DIALOG_LANGUAGE_SELECTION_TITLE";
			this.labelMain.Text = "Select Language:";
			// 
			// buttonContinue
			// 
			this.buttonContinue.Location = new System.Drawing.Point(98, 251);
			this.buttonContinue.Name = "buttonContinue";
			this.buttonContinue.Size = new System.Drawing.Size(98, 26);
			this.buttonContinue.TabIndex = 3;
			this.buttonContinue.Tag = "DIALOG_OK";
			this.buttonContinue.Text = "OK";
			this.buttonContinue.UseVisualStyleBackColor = true;
			this.buttonContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
			// 
			// radioButtonCzech
			// 
			this.radioButtonCzech.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonCzech.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonCzech.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonCzech.Image")));
			this.radioButtonCzech.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.radioButtonCzech.Location = new System.Drawing.Point(4, 28);
			this.radioButtonCzech.Name = "radioButtonCzech";
			this.radioButtonCzech.Size = new System.Drawing.Size(140, 44);
			this.radioButtonCzech.TabIndex = 5;
			this.radioButtonCzech.TabStop = true;
			this.radioButtonCzech.Tag = "";
			this.radioButtonCzech.Text = "Čeština";
			this.radioButtonCzech.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.radioButtonCzech.UseVisualStyleBackColor = true;
			this.radioButtonCzech.CheckedChanged += new System.EventHandler(this.OnLanguageSelectionChanged);
			// 
			// radioButtonFrench
			// 
			this.radioButtonFrench.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonFrench.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonFrench.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonFrench.Image")));
			this.radioButtonFrench.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.radioButtonFrench.Location = new System.Drawing.Point(150, 28);
			this.radioButtonFrench.Name = "radioButtonFrench";
			this.radioButtonFrench.Size = new System.Drawing.Size(140, 44);
			this.radioButtonFrench.TabIndex = 14;
			this.radioButtonFrench.TabStop = true;
			this.radioButtonFrench.Text = "FRANÇAIS";
			this.radioButtonFrench.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.radioButtonFrench.UseVisualStyleBackColor = true;
			this.radioButtonFrench.CheckedChanged += new System.EventHandler(this.OnLanguageSelectionChanged);
			// 
			// radioButtonEnglish
			// 
			this.radioButtonEnglish.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonEnglish.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonEnglish.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonEnglish.Image")));
			this.radioButtonEnglish.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.radioButtonEnglish.Location = new System.Drawing.Point(4, 128);
			this.radioButtonEnglish.Name = "radioButtonEnglish";
			this.radioButtonEnglish.Size = new System.Drawing.Size(140, 44);
			this.radioButtonEnglish.TabIndex = 15;
			this.radioButtonEnglish.TabStop = true;
			this.radioButtonEnglish.Tag = "";
			this.radioButtonEnglish.Text = "ENGLISH";
			this.radioButtonEnglish.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.radioButtonEnglish.UseVisualStyleBackColor = true;
			this.radioButtonEnglish.CheckedChanged += new System.EventHandler(this.OnLanguageSelectionChanged);
			// 
			// radioButtonRussian
			// 
			this.radioButtonRussian.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonRussian.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonRussian.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonRussian.Image")));
			this.radioButtonRussian.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.radioButtonRussian.Location = new System.Drawing.Point(150, 178);
			this.radioButtonRussian.Name = "radioButtonRussian";
			this.radioButtonRussian.Size = new System.Drawing.Size(140, 44);
			this.radioButtonRussian.TabIndex = 17;
			this.radioButtonRussian.TabStop = true;
			this.radioButtonRussian.Text = "Русский";
			this.radioButtonRussian.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.radioButtonRussian.UseVisualStyleBackColor = true;
			this.radioButtonRussian.CheckedChanged += new System.EventHandler(this.OnLanguageSelectionChanged);
			// 
			// radioButtonPolish
			// 
			this.radioButtonPolish.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonPolish.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonPolish.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonPolish.Image")));
			this.radioButtonPolish.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.radioButtonPolish.Location = new System.Drawing.Point(150, 128);
			this.radioButtonPolish.Name = "radioButtonPolish";
			this.radioButtonPolish.Size = new System.Drawing.Size(140, 44);
			this.radioButtonPolish.TabIndex = 18;
			this.radioButtonPolish.TabStop = true;
			this.radioButtonPolish.Text = "POLSKI";
			this.radioButtonPolish.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.radioButtonPolish.UseVisualStyleBackColor = true;
			this.radioButtonPolish.CheckedChanged += new System.EventHandler(this.OnLanguageSelectionChanged);
			// 
			// radioButtonItalian
			// 
			this.radioButtonItalian.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonItalian.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonItalian.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonItalian.Image")));
			this.radioButtonItalian.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.radioButtonItalian.Location = new System.Drawing.Point(150, 78);
			this.radioButtonItalian.Name = "radioButtonItalian";
			this.radioButtonItalian.Size = new System.Drawing.Size(140, 44);
			this.radioButtonItalian.TabIndex = 20;
			this.radioButtonItalian.TabStop = true;
			this.radioButtonItalian.Text = "ITALIANO";
			this.radioButtonItalian.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.radioButtonItalian.UseVisualStyleBackColor = true;
			this.radioButtonItalian.CheckedChanged += new System.EventHandler(this.OnLanguageSelectionChanged);
			// 
			// radioButtonSpanish
			// 
			this.radioButtonSpanish.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonSpanish.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonSpanish.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonSpanish.Image")));
			this.radioButtonSpanish.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.radioButtonSpanish.Location = new System.Drawing.Point(4, 178);
			this.radioButtonSpanish.Name = "radioButtonSpanish";
			this.radioButtonSpanish.Size = new System.Drawing.Size(140, 44);
			this.radioButtonSpanish.TabIndex = 21;
			this.radioButtonSpanish.TabStop = true;
			this.radioButtonSpanish.Text = "ESPAÑOL";
			this.radioButtonSpanish.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.radioButtonSpanish.UseVisualStyleBackColor = true;
			this.radioButtonSpanish.CheckedChanged += new System.EventHandler(this.OnLanguageSelectionChanged);
			// 
			// radioButtonGerman
			// 
			this.radioButtonGerman.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonGerman.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonGerman.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonGerman.Image")));
			this.radioButtonGerman.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.radioButtonGerman.Location = new System.Drawing.Point(4, 78);
			this.radioButtonGerman.Name = "radioButtonGerman";
			this.radioButtonGerman.Size = new System.Drawing.Size(140, 44);
			this.radioButtonGerman.TabIndex = 22;
			this.radioButtonGerman.TabStop = true;
			this.radioButtonGerman.Tag = "";
			this.radioButtonGerman.Text = "DEUTSCH";
			this.radioButtonGerman.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.radioButtonGerman.UseVisualStyleBackColor = true;
			this.radioButtonGerman.CheckedChanged += new System.EventHandler(this.OnLanguageSelectionChanged);
			// 
			// LanguageSelectionDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(295, 289);
			this.Controls.Add(this.radioButtonGerman);
			this.Controls.Add(this.radioButtonSpanish);
			this.Controls.Add(this.radioButtonItalian);
			this.Controls.Add(this.radioButtonPolish);
			this.Controls.Add(this.radioButtonRussian);
			this.Controls.Add(this.radioButtonEnglish);
			this.Controls.Add(this.radioButtonFrench);
			this.Controls.Add(this.radioButtonCzech);
			this.Controls.Add(this.buttonContinue);
			this.Controls.Add(this.labelMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "LanguageSelectionDialog";
			this.Shown += new System.EventHandler(this.OnFormShown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void OnLanguageSelectionChanged(object sender, System.EventArgs e)
		{
			RadioButton pRadioButton = (RadioButton)sender;

			// CheckedChanged fires both for the button losing its check and for the one gaining
			// it. Only the newly checked button updates the index, so the order of the two events
			// doesn't matter.
			if ((pRadioButton != null) && (pRadioButton.Checked == true))
			{
				m_iSelectedLanguageIndex = GetLanguageIndexFromRadioButton(pRadioButton);
			}
		}

		private void OnFormShown(object sender, System.EventArgs e)
		{
		    int iCenteredXPosition = 0, iCenteredYPosition = 0;
	
		    int iDesktopWidth = GetSystemMetrics(SM_CXSCREEN);
		    int iDesktopHeight = GetSystemMetrics(SM_CYSCREEN);

		    // Example: on a 1920x1080 screen, a window 301 wide and 315 high gives x = 809 and y =
		    // 382 by integer division. A window larger than the screen gets negative coordinates.
		    iCenteredXPosition = ((iDesktopWidth - this.Width) / 2);
		    iCenteredYPosition = ((iDesktopHeight - this.Height) / 2);

			SetDesktopLocation(iCenteredXPosition, iCenteredYPosition);
		}

		private RadioButton GetRadioButtonFromLanguageIndex(int iLanguageIndex)
		{
			switch (iLanguageIndex)
			{
				case (int)ELanguages.LANGUAGE_INDEX_CZECH:
					return radioButtonCzech;
				case (int)ELanguages.LANGUAGE_INDEX_GERMAN:
					return radioButtonGerman;
				case (int)ELanguages.LANGUAGE_INDEX_ENGLISH:
					return radioButtonEnglish;
				case (int)ELanguages.LANGUAGE_INDEX_SPANISH:
					return radioButtonSpanish;
				case (int)ELanguages.LANGUAGE_INDEX_FRENCH:
					return radioButtonFrench;
				case (int)ELanguages.LANGUAGE_INDEX_ITALIAN:
					return radioButtonItalian;
				case (int)ELanguages.LANGUAGE_INDEX_POLISH:
					return radioButtonPolish;
				case (int)ELanguages.LANGUAGE_INDEX_RUSSIAN:
					return radioButtonRussian;
				default:
					return null;
			}
		}

		/// <summary>
		/// Reverses GetRadioButtonFromLanguageIndex by comparing references. Returns -1 for null or
		/// for any control that is not one of the eight buttons.
		/// </summary>
		private int GetLanguageIndexFromRadioButton(RadioButton pRadioButton)
		{
			if (pRadioButton != null)
			{
				if (pRadioButton == radioButtonCzech)
				{
					return (int)ELanguages.LANGUAGE_INDEX_CZECH;
				}
				else if (pRadioButton == radioButtonGerman)
				{
					return (int)ELanguages.LANGUAGE_INDEX_GERMAN;
				}
				else if (pRadioButton == radioButtonEnglish)
				{
					return (int)ELanguages.LANGUAGE_INDEX_ENGLISH;
				}
				else if (pRadioButton == radioButtonSpanish)
				{
					return (int)ELanguages.LANGUAGE_INDEX_SPANISH;
				}
				else if (pRadioButton == radioButtonFrench)
				{
					return (int)ELanguages.LANGUAGE_INDEX_FRENCH;
				}
				else if (pRadioButton == radioButtonItalian)
				{
					return (int)ELanguages.LANGUAGE_INDEX_ITALIAN;
				}
				else if (pRadioButton == radioButtonPolish)
				{
					return (int)ELanguages.LANGUAGE_INDEX_POLISH;
				}
				else if (pRadioButton == radioButtonRussian)
				{
					return (int)ELanguages.LANGUAGE_INDEX_RUSSIAN;
				}
			}

			return -1;
		}
	}
}

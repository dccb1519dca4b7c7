/*
 * A borderless picker form that shows one button per estate taken from EstateManager, filtered by
 * the four show flags given to the constructor, and records the clicked estate before closing. The
 * constructor builds the filtered list and preselects its first entry. A caller may change
 * SelectedEstate before showing the form. Load then builds the buttons, laid out two per row, and
 * Shown focuses the button of the current selection, or reports that the list is empty and closes.
 * The only way a selection is made from the dialog is a button click, and each click closes the
 * form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MapEditor
{
    public class EstatePickerDialog : Form
    {
		private System.ComponentModel.Container components = null;
		private bool	m_bShowPrimaryEstates;
		private bool	m_bShowSecondaryEstates;
		private bool	m_bShowNeutralEstate;
		private bool	m_bShowHostileEstate;
		private Estate	m_pSelectedEstate;

		private readonly List<Estate> m_lstEstates;
		/// <summary>
		/// Set for the whole of CreateButtons so that OnButtonClicked ignores clicks while the
		/// button set is being rebuilt.
		/// </summary>
		private bool				  m_bIsCreatingButtons;


		public EstatePickerDialog([MarshalAs(UnmanagedType.U1)] bool bShowPrimaryEstates, [MarshalAs(UnmanagedType.U1)] bool bShowSecondaryEstates, [MarshalAs(UnmanagedType.U1)] bool bShowNeutralEstate, [MarshalAs(UnmanagedType.U1)] bool bShowHostileEstate)
		{
			m_bShowPrimaryEstates = bShowPrimaryEstates;
			m_bShowSecondaryEstates = bShowSecondaryEstates;
			m_bShowNeutralEstate = bShowNeutralEstate;
			m_bShowHostileEstate = bShowHostileEstate;
			m_lstEstates = new List <Estate> ();

			// If InitializeComponent or CreateEstateList throws, bSuccess stays false and the form
			// is disposed before the exception leaves the constructor.
			bool bSuccess = false;
			try
			{
				InitializeComponent();
				CreateEstateList();
				bSuccess = true;
			}
			finally
			{
				if (!bSuccess)
					base.Dispose (true);
			}
		}

		/// <summary>
		/// The selected estate.
		/// </summary>
		public Estate SelectedEstate
		{
			get { return m_pSelectedEstate; }

			set
			{
				// A null value, or an estate that is not in the filtered list, is ignored and the
				// earlier selection is kept, so the selection always comes from the buttons shown.
				if (value != null && m_lstEstates.Contains(value) == true)
				{
					m_pSelectedEstate = value;
				}
			}
		}




        void OnButtonClicked(object sender, EventArgs e)
        {
			if (m_bIsCreatingButtons == true)
				return;
	
			Button pbtn = (Button)sender;
			if (pbtn != null)
			{
				// Tag holds the Estate assigned to this button in CreateButtons.
				m_pSelectedEstate = (Estate)pbtn.Tag;
				Close();
			}
        }

        void OnFormLoading(object sender, EventArgs e)
        {
			CreateButtons();
        }

        void OnFormShown(object sender, EventArgs e)
        {
			Button	pFocusedButton = null;

			// If we have estates, find the selected one in our list.  Otherwise, show an error and close.
			if (m_lstEstates.Count > 0)
			{
				// The cast to Button holds because CreateButtons clears every control first and
				// then adds only estate buttons.
				foreach (Button pbtn in this.Controls)
				{
					Estate	pEstate = (Estate)pbtn.Tag;
					if (pEstate == m_pSelectedEstate)
					{
						pFocusedButton = pbtn;
						break;
					}
				}

				if (pFocusedButton != null)
					pFocusedButton.Focus();
			}
			else
			{
				MessageBox.Show("There are no estates to display.");
				Close();
			}
        }




		/// <summary>
		/// Creates a list of estates we should display in the dialog.
		/// </summary>
		void CreateEstateList()
		{
			// Rebuilt from scratch on each call, so calling it again yields no duplicates. An
			// estate is kept only when CanDisplayEstate accepts it.
			m_lstEstates.Clear();
			foreach (Estate pEstate in EstateManager.Instance().GetEstateArray())
			{
				if (CanDisplayEstate(pEstate) == true)
				{
					m_lstEstates.Add(pEstate);
				}
			}

			// If we have any estates, select one by default - the first one!
			if (m_lstEstates.Count > 0)
				m_pSelectedEstate = m_lstEstates[0];
		}

		void RemoveButtons()
		{
			// Each button's bitmap comes from GenerateColouredBitmap for that button alone, so it
			// is detached and disposed here before the controls are dropped.
			foreach (Control pControl in this.Controls)
			{
				Button pButton = pControl as Button;
				if (pButton != null)
				{
					Image pImage = pButton.Image;
					if (pImage != null)
					{
						pButton.Image = null;
						pImage.Dispose();
					}
				}
			}

			// Clears every control, not only buttons.
			Controls.Clear();
		}

		int CreateButtons()
		{
			Button	pButton = null;
			int		iTotalButtons = 0;

			int		iButtonX = 0;
			int		iButtonY = 0;

			m_bIsCreatingButtons = true;
			RemoveButtons();
			foreach (Estate pEstate in m_lstEstates)
			{
				pButton = new Button();

				const int	iButtonWidth = 82;
				const int	iButtonHeight = 100;
				pButton.Size = new Size(iButtonWidth, iButtonHeight);

				// Make the button look more like an explorer window.
				pButton.UseVisualStyleBackColor = true;
				pButton.ImageAlign = ContentAlignment.TopCenter;
				pButton.TextAlign = ContentAlignment.BottomCenter;

				string	sEstate = pEstate.ToString();
				pButton.Text = sEstate;
				pButton.Image = pEstate.GenerateColouredBitmap();

				pButton.Click += new EventHandler(OnButtonClicked);
				pButton.Tag = pEstate;

				// Add the estate button.
				Controls.Add(pButton);
				
				// Adjust placement information.
				const int	iStartX = 2;
				const int	iSpacingX = 84;
				// For the third estate, iButtonX is 0 and iButtonY is 1, which places the button
				// at (2, 104).
				int			iX = (iButtonX * iSpacingX) + iStartX;

				const int	iTopY = 2;
				const int	iSpacingY = 102;
				int			iY = iTopY + (iButtonY * iSpacingY);
				Point		pt = new Point(iX, iY);

				pButton.Location = pt;

				iButtonX++;
				// Two columns per row: after the second button, the next one wraps to a new row.
				if (iButtonX == 2)
				{
					iButtonX = 0;
					iButtonY++;

				}

				iTotalButtons++;
			}
			m_bIsCreatingButtons = false;

			// Two columns of 82-pixel buttons spaced 84 apart end at x = 168, and 2 more gives
			// 170.
			Width = 170;
			// Rows are rounded up. Three buttons give (4 / 2) * 102 + 2 = 206, and five give 3 *
			// 102 + 2 = 308.
			Height = ((iTotalButtons + 1)/2 * 102) + 2;

			return iTotalButtons;
		}

		/// <summary>
		/// Returns true if the Estate is valid and one to be displayed.
		/// Returns false if the Estate is NULL and can't be displayed.
		/// </summary>
		bool CanDisplayEstate(Estate pEstate)
		{
			bool bShowEstate = false;
			// An estate with no owning player is never shown. The branches are tried in order, and
			// the primary and secondary cases both exclude neutral and hostile estates.
			if (pEstate != null && pEstate.OwningPlayer != null)
			{
				if (m_bShowPrimaryEstates == true && pEstate.IsPrimaryEstate() && pEstate.IsNeutralEstate() == false && pEstate.IsHostileEstate() == false)
				{
					bShowEstate = true;
				}
				else if (m_bShowSecondaryEstates == true && pEstate.IsPrimaryEstate() == false && pEstate.IsNeutralEstate() == false && pEstate.IsHostileEstate() == false)
				{
					bShowEstate = true;
				}
				else if (m_bShowNeutralEstate == true && pEstate.IsNeutralEstate())
				{
					bShowEstate = true;
				}
				else if (m_bShowHostileEstate == true && pEstate.IsHostileEstate())
				{
					bShowEstate = true;
				}
			}

			return bShowEstate;
		}


		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)]bool bDisposing)
		{
			// The base Dispose runs even if disposing the components container throws.
			if (bDisposing)
			{
				try
				{
					if (components != null)
						components.Dispose();
				}
				finally
				{
					base.Dispose (true);
				}
			}
			else
				base.Dispose (false);
		}
#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// EstatePickerDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.ClientSize = new System.Drawing.Size(284, 264);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "EstatePickerDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "EstatePickerDialog";
			this.Load += new System.EventHandler(this.OnFormLoading);
			this.Shown += new System.EventHandler(this.OnFormShown);
			this.ResumeLayout(false);
		}
#endregion
    }
}

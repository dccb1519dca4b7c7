/*
 * Small fixed dialog that hosts a marker picker control in its main panel and hands itself to that
 * control as its wrapper. Colour and Number forward to the control, the two virtual hooks let
 * subclasses react to changes, and OK and Cancel close the dialog through their DialogResult.
 * Visible texts come from localisation keys kept in each control's Tag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MapEditor
{
	/// <summary>
	/// Summary description for MapMarkerPickerDialog.
	/// </summary>
	public class MapMarkerPickerDialog : System.Windows.Forms.Form,
		IMapMarkerPickerWrapper
	{
        private System.Windows.Forms.Button buttonAccept;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Panel panelMain;

		private System.ComponentModel.Container components = null;
        private MapMarkerPickerControl m_pPickerControl;

		public MapMarkerPickerDialog()
		{
			InitializeComponent();
            // Created after InitializeComponent because it is added to panelMain, which exists
            // only then.
            m_pPickerControl = new MapMarkerPickerControl(this);

            // Add picker control.
            panelMain.Controls.Add(m_pPickerControl);
            m_pPickerControl.Anchor = AnchorStyles.Right;

            // Setup localisation.
            UpdateLocalisationTags();
		}

        public void UpdateLocalisationTags()
        {
            LocalisationManager pManager = LocalisationManager.Instance();
            // Without a valid language the designer texts stay.
            if (pManager.HasValidLanguage())
            {
                // Each Tag holds the localisation key set in InitializeComponent.
                this.Text = pManager.GetString((string)this.Tag);
                buttonAccept.Text = pManager.GetString((string)buttonAccept.Tag);
                buttonCancel.Text = pManager.GetString((string)buttonCancel.Tag);

                // The null check keeps this usable while the picker control is absent.
                m_pPickerControl?.UpdateLocalisationTags();
            }
        }

        /// <summary>
        /// Abstracted from the picker control to allow alert callbacks.
        /// </summary>
        public virtual void OnMarkerColourChanged()
        {
        }
        
        /// <summary>
        /// Abstracted from the picker control to allow alert callbacks.
        /// </summary>
        public virtual void OnMarkerNumberChanged()
        {
        }

        /// <summary>
        /// Public accessor for underlying marker colour.
        /// </summary>
        public virtual int Colour
        {
            // Reads 0 and ignores writes when there is no picker control.
            get { return m_pPickerControl?.Colour ?? 0; }
            set
            {
                if(m_pPickerControl != null)
                {
                    m_pPickerControl.Colour = value;
                }
            }
        }
        
        /// <summary>
        /// Public accessor for underlying marker number.
        /// </summary>
        public virtual int Number
        {
            get { return m_pPickerControl?.Number ?? 0; }
            set
            {
                if (m_pPickerControl != null)
                {
                    m_pPickerControl.Number = value;
                }
            }
        }

		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; the picker control goes with the
			// form's child controls in base.Dispose.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.buttonAccept = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panelMain = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// buttonAccept
			// 
			this.buttonAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonAccept.Location = new System.Drawing.Point(28, 262);
			this.buttonAccept.Name = "buttonAccept";
			this.buttonAccept.Size = new System.Drawing.Size(75, 23);
			this.buttonAccept.TabIndex = 0;
			this.buttonAccept.Tag = "DIALOG_OK";
			this.buttonAccept.Text = "OK";
			this.buttonAccept.UseVisualStyleBackColor = true;
            this.buttonAccept.Click += new System.EventHandler(this.OnAccept);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(114, 262);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Tag = "DIALOG_CANCEL";
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// panelMain
			// 
			this.panelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.panelMain.Location = new System.Drawing.Point(12, 14);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(192, 245);
			this.panelMain.TabIndex = 2;
			// 
			// MapMarkerPickerDialog
			// 
			this.AcceptButton = this.buttonAccept;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(216, 290);
			this.Controls.Add(this.panelMain);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonAccept);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "MapMarkerPickerDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "DIALOG_MAP_MARKER_PICKER_TITLE";
			this.Text = "Pick a Map Marker";
			this.ResumeLayout(false);
		}
		#endregion

        private void OnAccept(object sender, EventArgs e)
        {
        }
	}
}

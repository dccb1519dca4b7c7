/*
 * A borderless pop-up of ten image buttons lets the user pick a keep rank from 1 to 10. The
 * constructor stores a starting rank and builds the buttons. When the form is shown, the buttons
 * up to that rank appear in colour and higher ones in grey. Hovering over a button previews its
 * rank the same way, and leaving it restores the stored rank. A click stores the button's rank and
 * closes the form. The colour and grey pictures are built together, once, on first use.
 */
namespace MapEditor
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Resources;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    using System.Windows.Forms;

    public partial class KeepRankPickerDialog : Form
    {
        private Panel panelIcons;
        private RadioButton radioButtonKeep1;
        private RadioButton radioButtonKeep8;
        private RadioButton radioButtonKeep9;
        private RadioButton radioButtonKeep10;
        private RadioButton radioButtonKeep3;
        private RadioButton radioButtonKeep4;
        private RadioButton radioButtonKeep5;
        private RadioButton radioButtonKeep6;
        private RadioButton radioButtonKeep7;
        private RadioButton radioButtonKeep2;
        private Container components;
        /// <summary>
        /// Set by the constructor and by OnKeepClicked. It also decides where the grey starts
        /// whenever no button is hovered.
        /// </summary>
        private int m_iSelectedKeepRank;
        /// <summary>
        /// True only between Shown and FormClosing. Clicks and mouse-enter are ignored outside that
        /// window, so they cannot change the rank or the images.
        /// </summary>
        private bool m_bIsActive;
        /// <summary>
        /// Holds 0 until a button is clicked; stays 0 when the pop-up closes without a pick.
        /// </summary>
        public int SelectedKeepRank
        {
            get
            {
                return this.m_iSelectedKeepRank;
            }
        }

        /// <summary>
        /// Called only from Dispose when disposing is true.
        /// </summary>
        private void DisposeComponents()
        {
            if (this.components != null)
            {
                ((IDisposable) this.components).Dispose();
            }
        }

        /// <summary>
        /// Lays the ten 72x85 buttons out in two rows of five. Ranks 1 to 5 sit at y 2, and ranks 6
        /// to 10 sit at y 90. The x positions are 2, 77, 152, 227 and 302, filling the 378x179
        /// client area. Each button's Tag holds its rank as text, and each button wires the same
        /// three handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(KeepRankPickerDialog));
            this.panelIcons = new Panel();
            this.radioButtonKeep8 = new RadioButton();
            this.radioButtonKeep9 = new RadioButton();
            this.radioButtonKeep10 = new RadioButton();
            this.radioButtonKeep3 = new RadioButton();
            this.radioButtonKeep4 = new RadioButton();
            this.radioButtonKeep5 = new RadioButton();
            this.radioButtonKeep6 = new RadioButton();
            this.radioButtonKeep7 = new RadioButton();
            this.radioButtonKeep2 = new RadioButton();
            this.radioButtonKeep1 = new RadioButton();
            this.panelIcons.SuspendLayout();
            base.SuspendLayout();
            this.panelIcons.BorderStyle = BorderStyle.FixedSingle;
            this.panelIcons.Controls.Add(this.radioButtonKeep8);
            this.panelIcons.Controls.Add(this.radioButtonKeep9);
            this.panelIcons.Controls.Add(this.radioButtonKeep10);
            this.panelIcons.Controls.Add(this.radioButtonKeep3);
            this.panelIcons.Controls.Add(this.radioButtonKeep4);
            this.panelIcons.Controls.Add(this.radioButtonKeep5);
            this.panelIcons.Controls.Add(this.radioButtonKeep6);
            this.panelIcons.Controls.Add(this.radioButtonKeep7);
            this.panelIcons.Controls.Add(this.radioButtonKeep2);
            this.panelIcons.Controls.Add(this.radioButtonKeep1);
            this.panelIcons.Dock = DockStyle.Fill;
            this.panelIcons.Location = new Point(0, 0);
            this.panelIcons.Name = "panelIcons";
            this.panelIcons.Size = new Size(0x17a, 0xb3);
            this.panelIcons.TabIndex = 0;
            this.radioButtonKeep8.Appearance = Appearance.Button;
            this.radioButtonKeep8.Image = (Image)resources.GetObject("radioButtonKeep8.Image");
            this.radioButtonKeep8.Location = new Point(0x98, 90);
            this.radioButtonKeep8.Name = "radioButtonKeep8";
            this.radioButtonKeep8.Size = new Size(0x48, 0x55);
            this.radioButtonKeep8.TabIndex = 11;
            this.radioButtonKeep8.TabStop = true;
            this.radioButtonKeep8.Tag = "8";
            this.radioButtonKeep8.Text = "Keep 8";
            this.radioButtonKeep8.TextAlign = ContentAlignment.MiddleCenter;
            this.radioButtonKeep8.TextImageRelation = TextImageRelation.ImageAboveText;
            this.radioButtonKeep8.UseVisualStyleBackColor = true;
            this.radioButtonKeep8.Click += new EventHandler(this.OnKeepClicked);
            this.radioButtonKeep8.MouseEnter += new EventHandler(this.OnMouseEntersRadioButton);
            this.radioButtonKeep8.MouseLeave += new EventHandler(this.OnMouseLeavesRadioButton);
            this.radioButtonKeep9.Appearance = Appearance.Button;
            this.radioButtonKeep9.Image = (Image)resources.GetObject("radioButtonKeep9.Image");
            this.radioButtonKeep9.Location = new Point(0xe3, 90);
            this.radioButtonKeep9.Name = "radioButtonKeep9";
            this.radioButtonKeep9.Size = new Size(0x48, 0x55);
            this.radioButtonKeep9.TabIndex = 10;
            this.radioButtonKeep9.TabStop = true;
            this.radioButtonKeep9.Tag = "9";
            this.radioButtonKeep9.Text = "Keep 9";
            this.radioButtonKeep9.TextAlign = ContentAlignment.MiddleCenter;
            this.radioButtonKeep9.TextImageRelation = TextImageRelation.ImageAboveText;
            this.radioButtonKeep9.UseVisualStyleBackColor = true;
            this.radioButtonKeep9.Click += new EventHandler(this.OnKeepClicked);
            this.radioButtonKeep9.MouseEnter += new EventHandler(this.OnMouseEntersRadioButton);
            this.radioButtonKeep9.MouseLeave += new EventHandler(this.OnMouseLeavesRadioButton);
            this.radioButtonKeep10.Appearance = Appearance.Button;
            this.radioButtonKeep10.Image = (Image)resources.GetObject("radioButtonKeep10.Image");
            this.radioButtonKeep10.Location = new Point(0x12e, 90);
            this.radioButtonKeep10.Name = "radioButtonKeep10";
            this.radioButtonKeep10.Size = new Size(0x48, 0x55);
            this.radioButtonKeep10.TabIndex = 9;
            this.radioButtonKeep10.TabStop = true;
            this.radioButtonKeep10.Tag = "10";
            this.radioButtonKeep10.Text = "Keep 10";
            this.radioButtonKeep10.TextAlign = ContentAlignment.MiddleCenter;
            this.radioButtonKeep10.TextImageRelation = TextImageRelation.ImageAboveText;
            this.radioButtonKeep10.UseVisualStyleBackColor = true;
            this.radioButtonKeep10.Click += new EventHandler(this.OnKeepClicked);
            this.radioButtonKeep10.MouseEnter += new EventHandler(this.OnMouseEntersRadioButton);
            this.radioButtonKeep10.MouseLeave += new EventHandler(this.OnMouseLeavesRadioButton);
            this.radioButtonKeep3.Appearance = Appearance.Button;
            this.radioButtonKeep3.Image = (Image)resources.GetObject("radioButtonKeep3.Image");
            this.radioButtonKeep3.Location = new Point(0x98, 2);
            this.radioButtonKeep3.Name = "radioButtonKeep3";
            this.radioButtonKeep3.Size = new Size(0x48, 0x55);
            this.radioButtonKeep3.TabIndex = 7;
            this.radioButtonKeep3.TabStop = true;
            this.radioButtonKeep3.Tag = "3";
            this.radioButtonKeep3.Text = "Keep 3";
            this.radioButtonKeep3.TextAlign = ContentAlignment.MiddleCenter;
            this.radioButtonKeep3.TextImageRelation = TextImageRelation.ImageAboveText;
            this.radioButtonKeep3.UseVisualStyleBackColor = true;
            this.radioButtonKeep3.Click += new EventHandler(this.OnKeepClicked);
            this.radioButtonKeep3.MouseEnter += new EventHandler(this.OnMouseEntersRadioButton);
            this.radioButtonKeep3.MouseLeave += new EventHandler(this.OnMouseLeavesRadioButton);
            this.radioButtonKeep4.Appearance = Appearance.Button;
            this.radioButtonKeep4.Image = (Image)resources.GetObject("radioButtonKeep4.Image");
            this.radioButtonKeep4.Location = new Point(0xe3, 2);
            this.radioButtonKeep4.Name = "radioButtonKeep4";
            this.radioButtonKeep4.Size = new Size(0x48, 0x55);
            this.radioButtonKeep4.TabIndex = 6;
            this.radioButtonKeep4.TabStop = true;
            this.radioButtonKeep4.Tag = "4";
            this.radioButtonKeep4.Text = "Keep 4";
            this.radioButtonKeep4.TextAlign = ContentAlignment.MiddleCenter;
            this.radioButtonKeep4.TextImageRelation = TextImageRelation.ImageAboveText;
            this.radioButtonKeep4.UseVisualStyleBackColor = true;
            this.radioButtonKeep4.Click += new EventHandler(this.OnKeepClicked);
            this.radioButtonKeep4.MouseEnter += new EventHandler(this.OnMouseEntersRadioButton);
            this.radioButtonKeep4.MouseLeave += new EventHandler(this.OnMouseLeavesRadioButton);
            this.radioButtonKeep5.Appearance = Appearance.Button;
            this.radioButtonKeep5.Image = (Image)resources.GetObject("radioButtonKeep5.Image");
            this.radioButtonKeep5.Location = new Point(0x12e, 2);
            this.radioButtonKeep5.Name = "radioButtonKeep5";
            this.radioButtonKeep5.Size = new Size(0x48, 0x55);
            this.radioButtonKeep5.TabIndex = 5;
            this.radioButtonKeep5.TabStop = true;
            this.radioButtonKeep5.Tag = "5";
            this.radioButtonKeep5.Text = "Keep 5";
            this.radioButtonKeep5.TextAlign = ContentAlignment.MiddleCenter;
            this.radioButtonKeep5.TextImageRelation = TextImageRelation.ImageAboveText;
            this.radioButtonKeep5.UseVisualStyleBackColor = true;
            this.radioButtonKeep5.Click += new EventHandler(this.OnKeepClicked);
            this.radioButtonKeep5.MouseEnter += new EventHandler(this.OnMouseEntersRadioButton);
            this.radioButtonKeep5.MouseLeave += new EventHandler(this.OnMouseLeavesRadioButton);
            this.radioButtonKeep6.Appearance = Appearance.Button;
            this.radioButtonKeep6.Image = (Image)resources.GetObject("radioButtonKeep6.Image");
            this.radioButtonKeep6.Location = new Point(2, 90);
            this.radioButtonKeep6.Name = "radioButtonKeep6";
            this.radioButtonKeep6.Size = new Size(0x48, 0x55);
            this.radioButtonKeep6.TabIndex = 3;
            this.radioButtonKeep6.TabStop = true;
            this.radioButtonKeep6.Tag = "6";
            this.radioButtonKeep6.Text = "Keep 6";
            this.radioButtonKeep6.TextAlign = ContentAlignment.MiddleCenter;
            this.radioButtonKeep6.TextImageRelation = TextImageRelation.ImageAboveText;
            this.radioButtonKeep6.UseVisualStyleBackColor = true;
            this.radioButtonKeep6.Click += new EventHandler(this.OnKeepClicked);
            this.radioButtonKeep6.MouseEnter += new EventHandler(this.OnMouseEntersRadioButton);
            this.radioButtonKeep6.MouseLeave += new EventHandler(this.OnMouseLeavesRadioButton);
            this.radioButtonKeep7.Appearance = Appearance.Button;
            this.radioButtonKeep7.Image = (Image)resources.GetObject("radioButtonKeep7.Image");
            this.radioButtonKeep7.Location = new Point(0x4d, 90);
            this.radioButtonKeep7.Name = "radioButtonKeep7";
            this.radioButtonKeep7.Size = new Size(0x48, 0x55);
            this.radioButtonKeep7.TabIndex = 2;
            this.radioButtonKeep7.TabStop = true;
            this.radioButtonKeep7.Tag = "7";
            this.radioButtonKeep7.Text = "Keep 7";
            this.radioButtonKeep7.TextAlign = ContentAlignment.MiddleCenter;
            this.radioButtonKeep7.TextImageRelation = TextImageRelation.ImageAboveText;
            this.radioButtonKeep7.UseVisualStyleBackColor = true;
            this.radioButtonKeep7.Click += new EventHandler(this.OnKeepClicked);
            this.radioButtonKeep7.MouseEnter += new EventHandler(this.OnMouseEntersRadioButton);
            this.radioButtonKeep7.MouseLeave += new EventHandler(this.OnMouseLeavesRadioButton);
            this.radioButtonKeep2.Appearance = Appearance.Button;
            this.radioButtonKeep2.Image = (Image)resources.GetObject("radioButtonKeep2.Image");
            this.radioButtonKeep2.Location = new Point(0x4d, 2);
            this.radioButtonKeep2.Name = "radioButtonKeep2";
            this.radioButtonKeep2.Size = new Size(0x48, 0x55);
            this.radioButtonKeep2.TabIndex = 1;
            this.radioButtonKeep2.TabStop = true;
            this.radioButtonKeep2.Tag = "2";
            this.radioButtonKeep2.Text = "Keep 2";
            this.radioButtonKeep2.TextAlign = ContentAlignment.MiddleCenter;
            this.radioButtonKeep2.TextImageRelation = TextImageRelation.ImageAboveText;
            this.radioButtonKeep2.UseVisualStyleBackColor = true;
            this.radioButtonKeep2.Click += new EventHandler(this.OnKeepClicked);
            this.radioButtonKeep2.MouseEnter += new EventHandler(this.OnMouseEntersRadioButton);
            this.radioButtonKeep2.MouseLeave += new EventHandler(this.OnMouseLeavesRadioButton);
            this.radioButtonKeep1.Appearance = Appearance.Button;
            this.radioButtonKeep1.Image = (Image)resources.GetObject("radioButtonKeep1.Image");
            this.radioButtonKeep1.ImageAlign = ContentAlignment.TopCenter;
            this.radioButtonKeep1.Location = new Point(2, 2);
            this.radioButtonKeep1.Name = "radioButtonKeep1";
            this.radioButtonKeep1.Size = new Size(0x48, 0x55);
            this.radioButtonKeep1.TabIndex = 0;
            this.radioButtonKeep1.TabStop = true;
            this.radioButtonKeep1.Tag = "1";
            this.radioButtonKeep1.Text = "Keep 1";
            this.radioButtonKeep1.TextAlign = ContentAlignment.MiddleCenter;
            this.radioButtonKeep1.TextImageRelation = TextImageRelation.ImageAboveText;
            this.radioButtonKeep1.UseVisualStyleBackColor = true;
            this.radioButtonKeep1.Click += new EventHandler(this.OnKeepClicked);
            this.radioButtonKeep1.MouseEnter += new EventHandler(this.OnMouseEntersRadioButton);
            this.radioButtonKeep1.MouseLeave += new EventHandler(this.OnMouseLeavesRadioButton);
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.BackColor = Color.White;
            base.ClientSize = new Size(0x17a, 0xb3);
            base.ControlBox = false;
            base.Controls.Add(this.panelIcons);
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.FormBorderStyle = FormBorderStyle.None;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.Name = "KeepRankPickerDialog";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Rank of Keep";
            base.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
            base.Shown += new EventHandler(this.OnFormShown);
            this.panelIcons.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Clearing the flag stops hover and click handlers from acting while the form is closing.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            this.m_bIsActive = false;
        }

        private void OnFormShown(object sender, EventArgs e)
        {
            this.m_bIsActive = true;
            // On first show, ranks up to the stored one appear in colour and higher ones greyed;
            // with the default rank 0, every button is greyed.
            this.SetGreyScaleOnwardsFromRank(this.m_iSelectedKeepRank);
        }

        /// <summary>
        /// The caller reads SelectedKeepRank after the form has closed.
        /// </summary>
        private void OnKeepClicked(object sender, EventArgs e)
        {
            if (this.m_bIsActive)
            {
                RadioButton button = (RadioButton) sender;
                // The stored rank comes from the button's Tag, not its Text or name.
                this.m_iSelectedKeepRank = int.Parse((string) button.Tag);
                base.Close();
            }
        }

        private void OnMouseEntersRadioButton(object sender, EventArgs e)
        {
            if (this.m_bIsActive)
            {
                // Previews the hovered rank without storing it. Hovering rank 7 colours buttons 1
                // to 7 and greys 8 to 10.
                int iRank = int.Parse((string) ((RadioButton) sender).Tag);
                this.SetGreyScaleOnwardsFromRank(iRank);
            }
        }

        private void OnMouseLeavesRadioButton(object sender, EventArgs e)
        {
            // Leaving a button restores the view for the stored rank, so hovering never changes
            // what is kept.
            this.SetGreyScaleOnwardsFromRank(this.m_iSelectedKeepRank);
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
            // The finally block runs the base disposal even if freeing the components throws.
            try
            {
                if (bDisposing)
                {
                    this.DisposeComponents();
                }
            }
            finally
            {
                base.Dispose(bDisposing);
            }
        }

        private void SetGreyScaleOnwardsFromRank(int iRank)
        {
            // Walks every control in the panel, which holds all ten buttons.
            IEnumerator enumerator = this.panelIcons.Controls.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    RadioButton button;
                    Image imageForRank;
                    Control pControl = (Control) enumerator.Current;
                    // Exact type test, so a control derived from RadioButton would be skipped and
                    // never recoloured.
                    if (pControl.GetType() != typeof(RadioButton))
                    {
                        continue;
                    }
                    button = (RadioButton) pControl;
                    // Every RadioButton in the panel needs a Tag holding a whole-number string, or
                    // int.Parse throws here.
                    int iButtonRank = int.Parse((string) button.Tag);
                    // Strictly greater ranks are greyed: hovering rank 4 colours buttons 1 to 4
                    // and greys 5 to 10.
                    if (iButtonRank > iRank)
                    {
                        imageForRank = this.GetImageForRank(iButtonRank, false);
                    }
                    else
                    {
                        imageForRank = this.GetImageForRank(iButtonRank, true);
                    }
                    button.Image = imageForRank;
                }
            }
            finally
            {
                // Disposes the enumerator when it supports it, as a foreach loop would.
                IDisposable disposable = enumerator as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
            }
        }
    }

    public partial class KeepRankPickerDialog
    {
        private Image[] m_pColourImages;
        private Image[] m_pGreyImages;

        /// <summary>
        /// The dialog starts on the given rank, so closing it without a pick keeps that rank.
        /// </summary>
        public KeepRankPickerDialog(int iKeepRank)
        {
            // The flag stays false until Shown, so no event can act before the buttons are painted
            // for this rank.
            this.m_iSelectedKeepRank = iKeepRank;
            this.m_bIsActive = false;
            this.InitializeComponent();
        }

        /// <summary>
        /// The keep picture of a rank (1 to 10) in colour, or greyed. Both sets are made once from
        /// the buttons' resource images.
        /// </summary>
        private Image GetImageForRank(int iRank, bool bInColour)
        {
            // Both arrays are filled in the same pass, so testing one is enough.
            if (this.m_pColourImages == null)
            {
                ComponentResourceManager resources = new ComponentResourceManager(typeof(KeepRankPickerDialog));
                // Each output red, green and blue becomes 0.3R + 0.59G + 0.11B, and alpha is kept.
                // Pure red (255,0,0) becomes about (76,76,76).
                ColorMatrix xGreyMatrix = new ColorMatrix(new float[][] {
                    new float[] { 0.3f, 0.3f, 0.3f, 0f, 0f },
                    new float[] { 0.59f, 0.59f, 0.59f, 0f, 0f },
                    new float[] { 0.11f, 0.11f, 0.11f, 0f, 0f },
                    new float[] { 0f, 0f, 0f, 1f, 0f },
                    new float[] { 0f, 0f, 0f, 0f, 1f } });
                ImageAttributes xGreyAttributes = new ImageAttributes();
                xGreyAttributes.SetColorMatrix(xGreyMatrix);

                this.m_pColourImages = new Image[10];
                this.m_pGreyImages = new Image[10];
                for (int i = 0; i < 10; ++i)
                {
                    // The key is built from the index, so i = 0 reads "radioButtonKeep1.Image",
                    // matching the button resource names.
                    Image pImage = (Image)resources.GetObject("radioButtonKeep" + (i + 1) + ".Image");
                    Bitmap pGrey = new Bitmap(pImage.Width, pImage.Height);
                    using (Graphics g = Graphics.FromImage(pGrey))
                    {
                        // Draws the picture through the grey matrix onto a blank bitmap of the
                        // same size.
                        g.DrawImage(pImage, new Rectangle(0, 0, pImage.Width, pImage.Height), 0, 0, pImage.Width, pImage.Height, GraphicsUnit.Pixel, xGreyAttributes);
                    }
                    this.m_pColourImages[i] = pImage;
                    this.m_pGreyImages[i] = pGrey;
                }
            }

            // Rank 1 maps to index 0. A rank outside 1 to 10 throws an index error, but
            // SetGreyScaleOnwardsFromRank passes only button ranks, which fall within 1 to 10.
            return bInColour ? this.m_pColourImages[iRank - 1] : this.m_pGreyImages[iRank - 1];
        }
    }
}

/*
 * Drop-down picker that lets the user choose one of five trebuchet weapon types through
 * button-style radio buttons. The constructor stores the editor service, builds the buttons, then
 * sets the initial type through SelectedWeaponType, which records the value and checks the
 * matching button. When the control is visible and a button becomes checked, the handler records
 * that button's type and asks the editor service to close the drop-down, so one click both picks
 * and commits.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MapEditor
{
    public class TrebuchetWeaponPickerControl : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.RadioButton radioButtonRock;
        private System.Windows.Forms.RadioButton radioButtonCow;
        private System.Windows.Forms.RadioButton radioButtonBadger;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Current choice, written both by the property setter and by the radio-button handler.
        /// </summary>
        private MapEditor.ETrebuchetWeaponType m_eSelectedWeaponType;
        private System.Windows.Forms.RadioButton radioButtonPig;
        private System.Windows.Forms.RadioButton radioButtonSheep;
        /// <summary>
        /// Editor service hosting the drop-down; it may be null, in which case a pick is recorded
        /// but nothing is closed.
        /// </summary>
        private System.Windows.Forms.Design.IWindowsFormsEditorService m_pParent;

        public TrebuchetWeaponPickerControl(ETrebuchetWeaponType eWeaponType, System.Windows.Forms.Design.IWindowsFormsEditorService pService)
        {
            this.m_pParent = pService;

            try
            {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
                // Must follow InitializeComponent, since the setter checks radio buttons that
                // exist only after it runs.
                this.SelectedWeaponType = eWeaponType;
            }
            catch (Exception)
            {
                // The partly built control is disposed before the exception is rethrown.
                base.Dispose(true);
                throw;
            }
        }

        public MapEditor.ETrebuchetWeaponType SelectedWeaponType
        {
            get
            {
                return m_eSelectedWeaponType;
            }

            set
            {
                m_eSelectedWeaponType = value;
                // A value outside the five cases is stored but leaves the buttons unchanged.
                // Checking a button raises CheckedChanged, whose handler acts only while the
                // control is visible.
                switch (value)
                {
                    case ETrebuchetWeaponType.ROCK:
                        this.radioButtonRock.Checked = true;
                        break;

                    case ETrebuchetWeaponType.COW:
                        this.radioButtonCow.Checked = true;
                        break;

                    case ETrebuchetWeaponType.BADGER:
                        this.radioButtonBadger.Checked = true;
                        break;

                    case ETrebuchetWeaponType.PIG:
                        this.radioButtonPig.Checked = true;
                        break;

                    case ETrebuchetWeaponType.SHEEP:
                        this.radioButtonSheep.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( Boolean b )
        {
            // When disposing, designer components are released first, and the base is disposed in
            // a finally so it runs even if that throws; otherwise only the base is called.
            if (b) {
                try {
                    
                if (components != null) {
                    components.Dispose();
                }
                
                } finally {
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrebuchetWeaponPickerControl));
            this.radioButtonRock = new System.Windows.Forms.RadioButton();
            this.radioButtonCow = new System.Windows.Forms.RadioButton();
            this.radioButtonBadger = new System.Windows.Forms.RadioButton();
            this.radioButtonPig = new System.Windows.Forms.RadioButton();
            this.radioButtonSheep = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // radioButtonRock
            // 
            this.radioButtonRock.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonRock.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonRock.Image")));
            this.radioButtonRock.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.radioButtonRock.Location = new System.Drawing.Point(1, 1);
            this.radioButtonRock.Name = "radioButtonRock";
            this.radioButtonRock.Size = new System.Drawing.Size(72, 85);
            this.radioButtonRock.TabIndex = 1;
            this.radioButtonRock.TabStop = true;
            this.radioButtonRock.Tag = "1";
            this.radioButtonRock.Text = "(The) Rock";
            this.radioButtonRock.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.radioButtonRock.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.radioButtonRock.UseVisualStyleBackColor = true;
            this.radioButtonRock.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // radioButtonCow
            // 
            this.radioButtonCow.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonCow.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonCow.Image")));
            this.radioButtonCow.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.radioButtonCow.Location = new System.Drawing.Point(74, 1);
            this.radioButtonCow.Name = "radioButtonCow";
            this.radioButtonCow.Size = new System.Drawing.Size(72, 85);
            this.radioButtonCow.TabIndex = 2;
            this.radioButtonCow.TabStop = true;
            this.radioButtonCow.Tag = "1";
            this.radioButtonCow.Text = "Cow";
            this.radioButtonCow.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.radioButtonCow.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.radioButtonCow.UseVisualStyleBackColor = true;
            this.radioButtonCow.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // radioButtonBadger
            // 
            this.radioButtonBadger.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonBadger.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonBadger.Image")));
            this.radioButtonBadger.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.radioButtonBadger.Location = new System.Drawing.Point(147, 1);
            this.radioButtonBadger.Name = "radioButtonBadger";
            this.radioButtonBadger.Size = new System.Drawing.Size(72, 85);
            this.radioButtonBadger.TabIndex = 3;
            this.radioButtonBadger.TabStop = true;
            this.radioButtonBadger.Tag = "1";
            this.radioButtonBadger.Text = "Badger";
            this.radioButtonBadger.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.radioButtonBadger.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.radioButtonBadger.UseVisualStyleBackColor = true;
            this.radioButtonBadger.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // radioButtonPig
            // 
            this.radioButtonPig.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonPig.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonPig.Image")));
            this.radioButtonPig.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.radioButtonPig.Location = new System.Drawing.Point(220, 1);
            this.radioButtonPig.Name = "radioButtonPig";
            this.radioButtonPig.Size = new System.Drawing.Size(72, 85);
            this.radioButtonPig.TabIndex = 4;
            this.radioButtonPig.TabStop = true;
            this.radioButtonPig.Tag = "1";
            this.radioButtonPig.Text = "Pig";
            this.radioButtonPig.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.radioButtonPig.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.radioButtonPig.UseVisualStyleBackColor = true;
            this.radioButtonPig.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // radioButtonSheep
            // 
            this.radioButtonSheep.Appearance = System.Windows.Forms.Appearance.Button;
            this.radioButtonSheep.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonSheep.Image")));
            this.radioButtonSheep.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.radioButtonSheep.Location = new System.Drawing.Point(293, 1);
            this.radioButtonSheep.Name = "radioButtonSheep";
            this.radioButtonSheep.Size = new System.Drawing.Size(72, 85);
            this.radioButtonSheep.TabIndex = 5;
            this.radioButtonSheep.TabStop = true;
            this.radioButtonSheep.Tag = "1";
            this.radioButtonSheep.Text = "Sheep";
            this.radioButtonSheep.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.radioButtonSheep.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.radioButtonSheep.UseVisualStyleBackColor = true;
            this.radioButtonSheep.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // TrebuchetWeaponPickerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.radioButtonSheep);
            this.Controls.Add(this.radioButtonPig);
            this.Controls.Add(this.radioButtonBadger);
            this.Controls.Add(this.radioButtonCow);
            this.Controls.Add(this.radioButtonRock);
            this.Name = "TrebuchetWeaponPickerControl";
            this.Size = new System.Drawing.Size(366, 88);
            this.ResumeLayout(false);
        }
        #endregion

        private void OnRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            // Acts only while visible, so checks made while hidden change the buttons but not the
            // stored type.
            if (this.Visible)
            {
                RadioButton rb = (RadioButton) sender;
                // Unchecking the previously selected button also fires this event; only the newly
                // checked button is handled.
                if (rb.Checked)
                {
                    if (rb == radioButtonRock)
                    {
                        this.m_eSelectedWeaponType = ETrebuchetWeaponType.ROCK;
                    }
                    else if (rb == radioButtonCow)
                    {
                        this.m_eSelectedWeaponType = ETrebuchetWeaponType.COW;
                    }
                    else if (rb == radioButtonBadger)
                    {
                        this.m_eSelectedWeaponType = ETrebuchetWeaponType.BADGER;
                    }
                    else if (rb == radioButtonPig)
                    {
                        this.m_eSelectedWeaponType = ETrebuchetWeaponType.PIG;
                    }
                    else if (rb == radioButtonSheep)
                    {
                        this.m_eSelectedWeaponType = ETrebuchetWeaponType.SHEEP;
                    }
                    
                    // Closing the drop-down right after a pick makes a single click commit the
                    // choice.
                    if (this.m_pParent != null)
                    {
                        this.m_pParent.CloseDropDown();
                    }
                }
            }
        }
    }
}

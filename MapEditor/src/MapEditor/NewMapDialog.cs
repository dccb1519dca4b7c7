/*
 * A fixed dialog that offers every map size in a drop-down list and turns the chosen one into
 * construction parameters. OK and Cancel only set the dialog result. The caller reads
 * ConstructionParams after the dialog closes.
 */
using System;
using System.Windows.Forms;

namespace MapEditor
{
    /// <summary>
    /// Asks for the settings a new map is built from: its size.
    /// </summary>
    public class NewMapDialog : Form
    {
        private System.Windows.Forms.Label labelMapSize;
        private System.Windows.Forms.ComboBox comboBoxMapSize;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        public NewMapDialog()
        {
            InitializeComponent();

            // Enum.GetValues lists the sizes in order of their underlying values.
            foreach (SceneConstructionParams.EMapSize eMapSize in Enum.GetValues(typeof(SceneConstructionParams.EMapSize)))
            {
                comboBoxMapSize.Items.Add(eMapSize);
            }
            // Starts on the size a map gets by default.
            comboBoxMapSize.SelectedItem = new SceneConstructionParams().m_eMapSize;
        }

        public SceneConstructionParams ConstructionParams
        {
            get
            {
                // A new object is built on every read, so every field except the size keeps its
                // default.
                SceneConstructionParams pParams = new SceneConstructionParams();
                pParams.m_eMapSize = (SceneConstructionParams.EMapSize)comboBoxMapSize.SelectedItem;
                return pParams;
            }
        }

        private void InitializeComponent()
        {
            this.labelMapSize = new System.Windows.Forms.Label();
            this.comboBoxMapSize = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMapSize
            // 
            this.labelMapSize.AutoSize = true;
            this.labelMapSize.Location = new System.Drawing.Point(12, 15);
            this.labelMapSize.Name = "labelMapSize";
            this.labelMapSize.Size = new System.Drawing.Size(51, 13);
            this.labelMapSize.TabIndex = 0;
            this.labelMapSize.Text = "Map size:";
            // 
            // comboBoxMapSize
            // 
            this.comboBoxMapSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMapSize.Location = new System.Drawing.Point(80, 12);
            this.comboBoxMapSize.Name = "comboBoxMapSize";
            this.comboBoxMapSize.Size = new System.Drawing.Size(140, 21);
            this.comboBoxMapSize.TabIndex = 1;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(64, 50);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(145, 50);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // NewMapDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(232, 85);
            this.Controls.Add(this.labelMapSize);
            this.Controls.Add(this.comboBoxMapSize);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewMapDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New Map";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Lets the user pick a resource definition to place and clear all deposits of one. The list is
 * refilled from ResourceShapeManager each time the panel becomes visible. Clicking a name replaces
 * MainForm's placing shape with a new shape of that resource. The remove button asks for
 * confirmation before deleting every deposit of the selected name.
 */
using System;
using System.Windows.Forms;
using EditorBase;

namespace MapEditor
{
    /// <summary>
    /// The 'ResourcesPanel' lists the resource definitions of the ResourceShapeManager. Clicking one
    /// starts placing deposits of it; each placed deposit starts the next one
    /// (MainForm.PlaceDownPlacingShape).
    /// </summary>
    public partial class ResourcesPanel : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ResourcesPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Update all text tags to which the localisation manager has an entry.
        /// </summary>
        public void UpdateLocalisationTags()
        {
            // The button's Tag holds its localisation key. Without a valid language the designer
            // text stays.
            LocalisationManager pLocalisationManager = LocalisationManager.Instance();
            if (pLocalisationManager.HasValidLanguage())
            {
                buttonRemoveAll.Text = pLocalisationManager.GetString((string)buttonRemoveAll.Tag);
            }
        }

        /// <summary>
        /// The list is rebuilt on every showing, so it follows the definitions the manager holds;
        /// the chosen resource stays chosen.
        /// </summary>
        private void OnVisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                // Clearing the items drops the selection, so the selection is taken first and then
                // put back by name once the list is rebuilt.
                object pSelectedResource = listBoxResources.SelectedItem;
                listBoxResources.Items.Clear();
                foreach (string strResourceName in ResourceShapeManager.Instance().GetResourceNames())
                {
                    listBoxResources.Items.Add(strResourceName);
                }
                listBoxResources.SelectedItem = pSelectedResource;
            }
        }

        private void OnResourceListClicked(object sender, EventArgs e)
        {
            // A click can land where there is no item, which leaves SelectedItem null, so nothing
            // happens.
            string strResourceName = (string)listBoxResources.SelectedItem;
            if (strResourceName != null)
            {
                // The shape being placed is taken out of the scene first, even when no new shape
                // comes back, so the old one is never left behind.
                MainForm.Instance().RemovePlacingShapeFromScene();

                // No shape is made when the resource has no model to choose from.
                Shape pShape = ResourceShapeManager.Instance().CreateShape(strResourceName);
                if (pShape != null)
                {
                    MainForm.Instance().SetPlacingShape(pShape);
                }
            }
        }

        /// <summary>
        /// Removes every deposit of the selected resource; the one being placed is kept.
        /// </summary>
        private void OnRemoveAllClicked(object sender, EventArgs e)
        {
            string strResourceName = (string)listBoxResources.SelectedItem;
            if (strResourceName != null)
            {
                string pQuestion = LocalisationManager.Instance().GetString("PANEL_RESOURCES_CONFIRM_REMOVE_ALL");
                string pCaption = LocalisationManager.Instance().GetString("GENERIC_CONFIRM_REMOVAL");
                // With YesNo buttons only Yes or No can come back, so any answer but No goes on to
                // remove.
                if (MessageBox.Show(pQuestion, pCaption, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }

                ResourceShapeManager.Instance().RemoveShapesByName(strResourceName);
            }
        }

        private void InitializeComponent()
        {
            this.listBoxResources = new System.Windows.Forms.ListBox();
            this.buttonRemoveAll = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBoxResources
            // 
            this.listBoxResources.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxResources.FormattingEnabled = true;
            this.listBoxResources.Location = new System.Drawing.Point(3, 3);
            this.listBoxResources.Name = "listBoxResources";
            this.listBoxResources.Size = new System.Drawing.Size(269, 199);
            this.listBoxResources.TabIndex = 0;
            this.listBoxResources.Click += new System.EventHandler(this.OnResourceListClicked);
            // 
            // buttonRemoveAll
            // 
            this.buttonRemoveAll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveAll.Location = new System.Drawing.Point(3, 208);
            this.buttonRemoveAll.Name = "buttonRemoveAll";
            this.buttonRemoveAll.Size = new System.Drawing.Size(269, 50);
            this.buttonRemoveAll.TabIndex = 1;
            this.buttonRemoveAll.Tag = "PANEL_RESOURCES_REMOVE_ALL";
            this.buttonRemoveAll.Text = "Remove All Of This Resource";
            this.buttonRemoveAll.UseVisualStyleBackColor = true;
            this.buttonRemoveAll.Click += new System.EventHandler(this.OnRemoveAllClicked);
            // 
            // ResourcesPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonRemoveAll);
            this.Controls.Add(this.listBoxResources);
            this.Name = "ResourcesPanel";
            this.Size = new System.Drawing.Size(275, 500);
            this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListBox listBoxResources;
        private System.Windows.Forms.Button buttonRemoveAll;
    }
}

/*
 * Keeps a list view of estates and an owner drop-down in step with EstateManager and
 * PlayerManager. Each list item's Tag holds its Estate, and selecting an item makes that estate
 * the working one. Every change made through the panel rebuilds the list with RefreshEstateList,
 * which also refills the owners. m_bUpdatingSettingsControls marks changes the panel makes to the
 * drop-down so they are not taken as user edits. The host calls the scene and tab-selection
 * methods to keep the list current.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MapEditor
{
    /// <summary>
    /// The estates tab of the factions panel: lists the estates, creates and removes them and sets
    /// their owners. The selected estate is the working estate that new buildings go to.
    /// </summary>
    public class EstatesPanel : UserControl
    {
        public EstatesPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clearing the list here also disposes the icon image list, which the designer container
        /// does not own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    ClearEstateList();

                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// The list is rebuilt from the managers; the scene argument is not read.
        /// </summary>
        public void OnSceneLoaded(Scene pScene)
        {
            RefreshEstateList();
        }

        /// <summary>
        /// Both lists are emptied so the panel keeps no estates or players from the scene being
        /// unloaded.
        /// </summary>
        public void OnSceneUnloading()
        {
            ClearEstateList();
            comboBoxOwner.Items.Clear();
        }

        public void OnSelected()
        {
            // Players and estates may have changed on the other tabs.
            RefreshEstateList();
        }

        public void OnDeSelected()
        {
            // Leaving for the players or teams tab drops the working estate, so new buildings go
            // to the default estate again.
            EstateManager.Instance().SetWorkingEstate(null);
        }

        /// <summary>
        /// Each control's Tag holds its localisation key. Text is replaced only when a valid
        /// language is set; otherwise the designer text stays.
        /// </summary>
        public void UpdateLocalisationTags()
        {
            LocalisationManager pLM = LocalisationManager.Instance();
            if (pLM.HasValidLanguage())
            {
                buttonCreateEstate.Text = pLM.GetString((string)buttonCreateEstate.Tag);
                buttonRemoveEstate.Text = pLM.GetString((string)buttonRemoveEstate.Tag);
                labelOwner.Text = pLM.GetString((string)labelOwner.Tag);
            }
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            this.buttonCreateEstate = new System.Windows.Forms.Button();
            this.buttonRemoveEstate = new System.Windows.Forms.Button();
            this.listViewEstates = new System.Windows.Forms.ListView();
            this.labelOwner = new System.Windows.Forms.Label();
            this.comboBoxOwner = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // buttonCreateEstate
            // 
            this.buttonCreateEstate.Location = new System.Drawing.Point(3, 3);
            this.buttonCreateEstate.Name = "buttonCreateEstate";
            this.buttonCreateEstate.Size = new System.Drawing.Size(127, 37);
            this.buttonCreateEstate.TabIndex = 0;
            this.buttonCreateEstate.Tag = "PANEL_ESTATES_CREATE_ESTATE";
            this.buttonCreateEstate.Text = "Create New Estate";
            this.buttonCreateEstate.UseVisualStyleBackColor = true;
            this.buttonCreateEstate.Click += new System.EventHandler(this.OnCreateEstate);
            // 
            // buttonRemoveEstate
            // 
            this.buttonRemoveEstate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveEstate.Location = new System.Drawing.Point(139, 3);
            this.buttonRemoveEstate.Name = "buttonRemoveEstate";
            this.buttonRemoveEstate.Size = new System.Drawing.Size(127, 37);
            this.buttonRemoveEstate.TabIndex = 1;
            this.buttonRemoveEstate.Tag = "PANEL_ESTATES_REMOVE_ESTATE";
            this.buttonRemoveEstate.Text = "Remove Estate";
            this.buttonRemoveEstate.UseVisualStyleBackColor = true;
            this.buttonRemoveEstate.Click += new System.EventHandler(this.OnRemoveEstate);
            // 
            // listViewEstates
            // 
            this.listViewEstates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewEstates.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listViewEstates.HideSelection = false;
            this.listViewEstates.Location = new System.Drawing.Point(3, 43);
            this.listViewEstates.MultiSelect = false;
            this.listViewEstates.Name = "listViewEstates";
            this.listViewEstates.Size = new System.Drawing.Size(263, 300);
            this.listViewEstates.TabIndex = 2;
            this.listViewEstates.UseCompatibleStateImageBehavior = false;
            this.listViewEstates.SelectedIndexChanged += new System.EventHandler(this.OnSelectedEstateChanged);
            // 
            // labelOwner
            // 
            this.labelOwner.AutoSize = true;
            this.labelOwner.Location = new System.Drawing.Point(3, 352);
            this.labelOwner.Name = "labelOwner";
            this.labelOwner.Size = new System.Drawing.Size(38, 13);
            this.labelOwner.TabIndex = 3;
            this.labelOwner.Tag = "PANEL_ESTATES_OWNER";
            this.labelOwner.Text = "Owner";
            // 
            // comboBoxOwner
            // 
            this.comboBoxOwner.DisplayMember = "Name";
            this.comboBoxOwner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOwner.FormattingEnabled = true;
            this.comboBoxOwner.Location = new System.Drawing.Point(3, 368);
            this.comboBoxOwner.Name = "comboBoxOwner";
            this.comboBoxOwner.Size = new System.Drawing.Size(127, 21);
            this.comboBoxOwner.TabIndex = 4;
            this.comboBoxOwner.SelectedIndexChanged += new System.EventHandler(this.OnOwnerSelectionChanged);
            // 
            // EstatesPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBoxOwner);
            this.Controls.Add(this.labelOwner);
            this.Controls.Add(this.listViewEstates);
            this.Controls.Add(this.buttonRemoveEstate);
            this.Controls.Add(this.buttonCreateEstate);
            this.Name = "EstatesPanel";
            this.Size = new System.Drawing.Size(269, 548);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Callbacks

        private void OnCreateEstate(object sender, EventArgs e)
        {
            // The new estate goes to the player shown as owner, and becomes the working estate.
            Estate pEstate = EstateManager.Instance().CreateNewEstate((Player)comboBoxOwner.SelectedItem);
            // A null result means no estate was made, and the list is left as it is.
            if (pEstate != null)
            {
                EstateManager.Instance().SetWorkingEstate(pEstate);
                RefreshEstateList();
            }
        }

        private void OnRemoveEstate(object sender, EventArgs e)
        {
            Estate pEstate = GetSelectedEstate();
            // Nothing happens with no selection; UpdateSettingsControls also disables the button
            // in that case.
            if (pEstate != null)
            {
                // The owner lets go of the estate and the estate manager destroys it.
                pEstate.OwningPlayer.RemoveEstate(pEstate, true);
                RefreshEstateList();
            }
        }

        /// <summary>
        /// An empty selection sets the working estate to null.
        /// </summary>
        private void OnSelectedEstateChanged(object sender, EventArgs e)
        {
            EstateManager.Instance().SetWorkingEstate(GetSelectedEstate());
            UpdateSettingsControls();
        }

        private void OnOwnerSelectionChanged(object sender, EventArgs e)
        {
            // Only a change made by the user moves the selected estate; with no estate selected
            // the owner is the one the next created estate gets.
            Estate pEstate = GetSelectedEstate();
            // During RefreshEstateList, for example, refilling the owners changes the drop-down
            // while the flag is set, so no estate is reassigned.
            if (!m_bUpdatingSettingsControls && pEstate != null && !pEstate.IsPrimaryEstate())
            {
                pEstate.OwningPlayer = (Player)comboBoxOwner.SelectedItem;
                RefreshEstateList();
            }
        }

        #endregion

        #region Helper functions

        private Estate GetSelectedEstate()
        {
            if (listViewEstates.SelectedItems.Count > 0)
            {
                // The Tag set in RefreshEstateList holds the estate; with MultiSelect off there is
                // at most one selected item.
                return (Estate)listViewEstates.SelectedItems[0].Tag;
            }
            return null;
        }

        /// <summary>
        /// Empties the estate list and frees its icons.
        /// </summary>
        private void ClearEstateList()
        {
            listViewEstates.Items.Clear();

            // The image list is detached before it is disposed so the view never refers to a
            // disposed list.
            ImageList pImageList = listViewEstates.LargeImageList;
            if (pImageList != null)
            {
                listViewEstates.LargeImageList = null;
                pImageList.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds the estate list, each estate shown in its owner's colour, and the list of
        /// possible owners. The working estate stays selected.
        /// </summary>
        private void RefreshEstateList()
        {
            // Clearing the list deselects, which clears the working estate, so it is kept first.
            Estate pWorkingEstate = EstateManager.Instance().GetWorkingEstate();
            ClearEstateList();

            // 32-bit colour keeps the icons' alpha. The list is attached before items are added so
            // the image indices resolve against it.
            ImageList pImageList = new ImageList();
            pImageList.ColorDepth = ColorDepth.Depth32Bit;
            pImageList.ImageSize = new Size(32, 32);
            listViewEstates.LargeImageList = pImageList;

            foreach (Estate pEstate in EstateManager.Instance().GetEstateArray())
            {
                // The icon is null when its silhouette image is missing; the item then has none.
                Bitmap pIcon = pEstate.GenerateColouredBitmap();
                // Index -1 gives the item no image.
                int iImageIndex = -1;
                if (pIcon != null)
                {
                    pImageList.Images.Add(pIcon);
                    iImageIndex = pImageList.Images.Count - 1;
                }
                ListViewItem pItem = listViewEstates.Items.Add(pEstate.ToString(), iImageIndex);
                pItem.Tag = pEstate;
                // Selecting the item can raise OnSelectedEstateChanged, which sets the same
                // working estate again.
                pItem.Selected = (pEstate == pWorkingEstate);
            }

            // The flag stays set while the drop-down is refilled and its first entry selected, so
            // OnOwnerSelectionChanged ignores those changes.
            m_bUpdatingSettingsControls = true;
            comboBoxOwner.Items.Clear();
            List<Player>.Enumerator itPlayer = (List<Player>.Enumerator)PlayerManager.Instance().GetPlayerList();
            while (itPlayer.MoveNext())
            {
                comboBoxOwner.Items.Add(itPlayer.Current);
            }
            // The neutral and hostile players own estates too.
            Player[] pSpecialPlayers = { PlayerManager.Instance().GetNeutralPlayer(), PlayerManager.Instance().GetHostilePlayer() };
            foreach (Player pPlayer in pSpecialPlayers)
            {
                // Skips null and anything already listed, so a special player that is also in the
                // player list appears only once.
                if (pPlayer != null && !comboBoxOwner.Items.Contains(pPlayer))
                {
                    comboBoxOwner.Items.Add(pPlayer);
                }
            }
            // The first owner is selected so a new estate has an owner even when no estate is
            // selected.
            if (comboBoxOwner.Items.Count > 0)
            {
                comboBoxOwner.SelectedIndex = 0;
            }
            m_bUpdatingSettingsControls = false;

            // This then sets the drop-down to the selected estate's owner, replacing the
            // first-entry choice.
            UpdateSettingsControls();
        }

        /// <summary>
        /// Shows the selected estate's owner. A primary estate stays with its player for good, so
        /// only other estates can be removed or given to another owner.
        /// </summary>
        private void UpdateSettingsControls()
        {
            m_bUpdatingSettingsControls = true;

            Estate pEstate = GetSelectedEstate();
            if (pEstate != null)
            {
                comboBoxOwner.SelectedItem = pEstate.OwningPlayer;
            }

            // With no selection the drop-down stays enabled so an owner can be picked for the next
            // new estate, while removal is disabled.
            bool bIsPrimary = (pEstate != null && pEstate.IsPrimaryEstate());
            buttonRemoveEstate.Enabled = (pEstate != null && !bIsPrimary);
            comboBoxOwner.Enabled = !bIsPrimary;

            m_bUpdatingSettingsControls = false;
        }

        #endregion

        #region Member variables

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonCreateEstate;
        private System.Windows.Forms.Button buttonRemoveEstate;
        private System.Windows.Forms.ListView listViewEstates;
        private System.Windows.Forms.Label labelOwner;
        private System.Windows.Forms.ComboBox comboBoxOwner;

        /// <summary>
        /// True while the panel itself is changing the drop-down.
        /// </summary>
        private bool m_bUpdatingSettingsControls;

        #endregion
    }
}

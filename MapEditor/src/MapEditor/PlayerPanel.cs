/*
 * A Windows Forms panel that lists the scene's players and edits the colour, control type and lord
 * of the selected one. The constructor fills the colour and type combos and loads two lord lists,
 * one for human players and one for AI players, from an XML resource. PopulatePlayerList builds
 * one row per Player from PlayerManager and keeps the Player in the row's Tag. Changing the row
 * selection runs UpdateSettingsControls, which copies that Player's values into the combos while
 * m_bUpdatingSettingsControls is set. The combo handlers write edits back to the Player and redraw
 * its row, and the control-type handler swaps which lord list the lord combo shows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;


namespace MapEditor
{
    public partial class PlayerPanel : UserControl
    {
        private System.Windows.Forms.Label labelColor;
        private System.Windows.Forms.ComboBox comboBoxControl;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.ComboBox comboBoxColor;
        private System.Windows.Forms.ListView listViewPlayers;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Label labelLord;
        private System.Windows.Forms.ComboBox comboBoxLord;
        private System.Windows.Forms.GroupBox groupBoxPlayerSettings;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Bound to comboBoxControl, so an entry's index doubles as a PlayerControl_e value in both
        /// directions; the human entry must stay at index 0 and the computer entry after it, in the
        /// enum's order.
        /// </summary>
        private System.ComponentModel.BindingList<LocalisationUnit> m_pPlayerTypesLocalisedText;
        /// <summary>
        /// Lords read from the XML's player_type elements whose type is "Human"; comboBoxLord shows
        /// this list or m_pAILordData, depending on the selected player's control type.
        /// </summary>
        private System.ComponentModel.BindingList<LordData> m_pHumanLordData;
        private System.ComponentModel.BindingList<LordData> m_pAILordData;
        /// <summary>
        /// True only while UpdateSettingsControls pushes a Player's values into the combos;
        /// OnLordSelectionChanged checks it so that picking a lord on screen during a refresh isn't
        /// stored back on the Player.
        /// </summary>
        private bool m_bUpdatingSettingsControls;

        public PlayerPanel()
        {
            m_bUpdatingSettingsControls = false;

            // If anything before the end of the try throws, this stays false and the finally block
            // releases the control.
            bool bConstructed = false;
            try
            {
                InitializeComponent();

                PopulateColourList();

                m_pPlayerTypesLocalisedText = new BindingList<LocalisationUnit>();
                m_pPlayerTypesLocalisedText.Add(new LocalisationUnit("PANEL_PLAYER_TYPE_HUMAN"));
                m_pPlayerTypesLocalisedText.Add(new LocalisationUnit("PANEL_PLAYER_TYPE_COMPUTER"));

                comboBoxControl.DataSource = m_pPlayerTypesLocalisedText;

                // Load the lord database.
                string strLordXMLPath = Util.GetDataFilePath("editor_data/lords.xml");
                // A failed load has already shown a message box; the panel is still treated as
                // constructed, but the lord combo is left unbound.
                if (!ReadLordDataFromXMLFile(strLordXMLPath))
                {
                    bConstructed = true;
                    return;
                }

                // The human list is the default, matching the first entry of the type combo.
                comboBoxLord.DataSource = m_pHumanLordData;

                bConstructed = true;
            }
            finally
            {
                if (!bConstructed)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// PopulatePlayerList restores the old selected index, which is then replaced by slot 0.
        /// The explicit settings refresh also covers an empty list, where no selection event fires
        /// and the controls must still be disabled.
        /// </summary>
        public void OnSceneLoaded()
        {
            PopulatePlayerList();
            SelectPlayerSlot(0);
            UpdateSettingsControls();
        }

        /// <summary>
        /// Removes the rows, and with them the Tag references to the unloaded scene's Player
        /// objects.
        /// </summary>
        public void OnSceneUnloading()
        {
            ClearPlayerList();
        }

        public void OnSelected()
        {
            PopulatePlayerList();
        }

        /// <summary>
        /// Each control's Tag holds its localisation key. ResetItem makes the bound combos redraw
        /// each entry after its text has been re-read. Nothing changes unless a valid language is
        /// set.
        /// </summary>
        public void UpdateLocalisationTags()
        {
            LocalisationManager pLocalisationManager = LocalisationManager.Instance();
            if (pLocalisationManager.HasValidLanguage())
            {
                columnHeader1.Text = pLocalisationManager.GetString((string)columnHeader1.Tag);
                columnHeader2.Text = pLocalisationManager.GetString((string)columnHeader2.Tag);
                columnHeader3.Text = pLocalisationManager.GetString((string)columnHeader3.Tag);

                groupBoxPlayerSettings.Text = pLocalisationManager.GetString((string)groupBoxPlayerSettings.Tag);
                labelColor.Text = pLocalisationManager.GetString((string)labelColor.Tag);
                labelType.Text = pLocalisationManager.GetString((string)labelType.Tag);
                labelLord.Text = pLocalisationManager.GetString((string)labelLord.Tag);

                for (int i = 0; i < m_pPlayerTypesLocalisedText.Count; i++)
                {
                    m_pPlayerTypesLocalisedText[i].UpdateLocalisationTag();
                    m_pPlayerTypesLocalisedText.ResetItem(i);
                }

                for (int i = 0; i < m_pHumanLordData.Count; i++)
                {
                    m_pHumanLordData[i].UpdateLocalisationTag();
                    m_pHumanLordData.ResetItem(i);
                }

                for (int i = 0; i < m_pAILordData.Count; i++)
                {
                    m_pAILordData[i].UpdateLocalisationTag();
                    m_pAILordData.ResetItem(i);
                }
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Designer layout. The Tag strings set here are the localisation keys that
        /// UpdateLocalisationTags reads, and the event hooks here connect the combos and the list
        /// to the handlers below.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelColor = new System.Windows.Forms.Label();
            this.comboBoxControl = new System.Windows.Forms.ComboBox();
            this.labelType = new System.Windows.Forms.Label();
            this.comboBoxColor = new System.Windows.Forms.ComboBox();
            this.listViewPlayers = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.labelLord = new System.Windows.Forms.Label();
            this.comboBoxLord = new System.Windows.Forms.ComboBox();
            this.groupBoxPlayerSettings = new System.Windows.Forms.GroupBox();
            this.groupBoxPlayerSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelColor
            // 
            this.labelColor.AutoSize = true;
            this.labelColor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelColor.Location = new System.Drawing.Point(17, 24);
            this.labelColor.Name = "labelColor";
            this.labelColor.Size = new System.Drawing.Size(37, 13);
            this.labelColor.TabIndex = 2;
            this.labelColor.Tag = "PANEL_PLAYER_COLOUR";
            this.labelColor.Text = "Colour";
            // 
            // comboBoxControl
            // 
            this.comboBoxControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxControl.FormattingEnabled = true;
            this.comboBoxControl.Location = new System.Drawing.Point(20, 82);
            this.comboBoxControl.Name = "comboBoxControl";
            this.comboBoxControl.Size = new System.Drawing.Size(101, 21);
            this.comboBoxControl.TabIndex = 5;
            this.comboBoxControl.SelectedIndexChanged += new System.EventHandler(this.OnControlSelectionChanged);
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelType.Location = new System.Drawing.Point(17, 66);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(31, 13);
            this.labelType.TabIndex = 6;
            this.labelType.Tag = "PANEL_PLAYER_TYPE";
            this.labelType.Text = "Type";
            // 
            // comboBoxColor
            // 
            this.comboBoxColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxColor.FormattingEnabled = true;
            this.comboBoxColor.Location = new System.Drawing.Point(20, 40);
            this.comboBoxColor.Name = "comboBoxColor";
            this.comboBoxColor.Size = new System.Drawing.Size(101, 21);
            this.comboBoxColor.TabIndex = 7;
            this.comboBoxColor.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.OnColorDrawItem);
            this.comboBoxColor.SelectedIndexChanged += new System.EventHandler(this.OnColorSelectionChanged);
            // 
            // listViewPlayers
            // 
            this.listViewPlayers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewPlayers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listViewPlayers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listViewPlayers.FullRowSelect = true;
            this.listViewPlayers.GridLines = true;
            this.listViewPlayers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewPlayers.HideSelection = false;
            this.listViewPlayers.Location = new System.Drawing.Point(3, 6);
            this.listViewPlayers.MultiSelect = false;
            this.listViewPlayers.Name = "listViewPlayers";
            this.listViewPlayers.Scrollable = false;
            this.listViewPlayers.Size = new System.Drawing.Size(288, 162);
            this.listViewPlayers.TabIndex = 8;
            this.listViewPlayers.UseCompatibleStateImageBehavior = false;
            this.listViewPlayers.View = System.Windows.Forms.View.Details;
            this.listViewPlayers.SelectedIndexChanged += new System.EventHandler(this.OnPlayerSelectionChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Tag = "PANEL_PLAYER_NAME";
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 99;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Tag = "PANEL_PLAYER_COLOUR";
            this.columnHeader2.Text = "Color";
            this.columnHeader2.Width = 90;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Tag = "PANEL_PLAYER_PRIMARY_ESTATE";
            this.columnHeader3.Text = "Primary Estate";
            this.columnHeader3.Width = 156;
            // 
            // labelLord
            // 
            this.labelLord.AutoSize = true;
            this.labelLord.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLord.Location = new System.Drawing.Point(131, 65);
            this.labelLord.Name = "labelLord";
            this.labelLord.Size = new System.Drawing.Size(28, 13);
            this.labelLord.TabIndex = 16;
            this.labelLord.Tag = "PANEL_PLAYER_LORD";
            this.labelLord.Text = "Lord";
            // 
            // comboBoxLord
            // 
            this.comboBoxLord.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLord.FormattingEnabled = true;
            this.comboBoxLord.Location = new System.Drawing.Point(134, 82);
            this.comboBoxLord.Name = "comboBoxLord";
            this.comboBoxLord.Size = new System.Drawing.Size(101, 21);
            this.comboBoxLord.TabIndex = 15;
            this.comboBoxLord.SelectedIndexChanged += new System.EventHandler(this.OnLordSelectionChanged);

            // 
            // groupBoxPlayerSettings
            // 
            this.groupBoxPlayerSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxPlayerSettings.Controls.Add(this.labelColor);
            this.groupBoxPlayerSettings.Controls.Add(this.labelLord);
            this.groupBoxPlayerSettings.Controls.Add(this.comboBoxControl);
            this.groupBoxPlayerSettings.Controls.Add(this.comboBoxLord);
            this.groupBoxPlayerSettings.Controls.Add(this.labelType);
            this.groupBoxPlayerSettings.Controls.Add(this.comboBoxColor);
            this.groupBoxPlayerSettings.Location = new System.Drawing.Point(3, 174);
            this.groupBoxPlayerSettings.Name = "groupBoxPlayerSettings";
            this.groupBoxPlayerSettings.Size = new System.Drawing.Size(288, 125);
            this.groupBoxPlayerSettings.TabIndex = 19;
            this.groupBoxPlayerSettings.TabStop = false;
            this.groupBoxPlayerSettings.Tag = "PANEL_PLAYER_PLAYER_SETTINGS";
            this.groupBoxPlayerSettings.Text = "Player Settings";
            // 
            // PlayerPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxPlayerSettings);
            this.Controls.Add(this.listViewPlayers);
            this.Name = "PlayerPanel";
            this.Size = new System.Drawing.Size(294, 454);
            this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
            this.groupBoxPlayerSettings.ResumeLayout(false);
            this.groupBoxPlayerSettings.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion


            // Selects another slot in the player list.
        private void OnPlayerSelectionChanged(object sender, EventArgs e)
        {
            // A ListView also raises this event while the old row is deselected, with nothing
            // selected; the refresh then disables the settings until the new row is selected.
            UpdateSettingsControls();
        }

        // Used for changing the color of the currently selected player slot.
        private void OnColorSelectionChanged(object sender, EventArgs e)
        {
            // With no player selected, the colour is not stored, but the row refresh below still
            // runs and does nothing without a selection.
            Player pPlayer = GetCurrentlySelectedPlayer();
            if (pPlayer != null)
            {
                // PopulateColourList adds Color values; any other item is turned into a colour
                // from its text with Color.FromName.
                if (comboBoxColor.SelectedItem.GetType() == typeof(System.Drawing.Color))
                {
                    pPlayer.Color = (System.Drawing.Color)comboBoxColor.SelectedItem;
                }
                else
                {
                    Color pColor = Color.FromName(comboBoxColor.SelectedItem.ToString());
                    pPlayer.Color = pColor;
                }
            }

            // Redraws the row so its colour cell shows the new colour.
            UpdateCurrentlySelectedPlayerSlot();
        }

        // Used for changing the control type of the currently selected player slot.
        private void OnControlSelectionChanged(object sender, EventArgs e)
        {
            Player pPlayer = GetCurrentlySelectedPlayer();
            if (pPlayer != null)
            {
                // The cast relies on the type combo's order matching PlayerControl_e (see
                // m_pPlayerTypesLocalisedText).
                pPlayer.Control = (StrongholdBase.PlayerControl_e)comboBoxControl.SelectedIndex;
                if (pPlayer.Control == StrongholdBase.PlayerControl_e.Player)
                {
                    // Rebinding moves the lord combo's selection; outside a settings refresh,
                    // OnLordSelectionChanged then stores the newly selected lord on the player.
                    comboBoxLord.DataSource = m_pHumanLordData;
                }
                else
                {
                    comboBoxLord.DataSource = m_pAILordData;
                }
            }
        }

        // Used for changing what lord definition the player will have on initialisation.
        private void OnLordSelectionChanged(object sender, EventArgs e)
        {
            if (!m_bUpdatingSettingsControls)
            {
                // SelectedItem is null when the bound list is empty, and nothing is stored then.
                LordData pLordData = (LordData)comboBoxLord.SelectedItem;
                if (pLordData != null)
                {
                    Player pPlayer = GetCurrentlySelectedPlayer();
                    if (pPlayer != null)
                    {
                        pPlayer.LordDefinition = pLordData.EntityDefinition;
                    }
                }
            }
        }

        private void OnVisibleChanged(object sender, EventArgs e)
        {
            // Selecting slot 0 replaces any other selection, because MultiSelect is off; it does
            // nothing when the list is empty.
            if (Visible)
            {
                SelectPlayerSlot(0);
            }
        }

        // Deletes all Colour structures in the combo box.
        private void ClearColourList()
        {
            comboBoxColor.Items.Clear();
        }

        // Deletes all slots in the players list.
        private void ClearPlayerList()
        {
            listViewPlayers.Items.Clear();
        }

        // Fills the colour combo box with the colours a player can take.
        private void PopulateColourList()
        {
            ClearColourList();
            // GetColorList must return a boxed List<Color>.Enumerator, or this cast throws
            // InvalidCastException and the constructor's finally block releases the panel.
            List<Color>.Enumerator itColor = (List<Color>.Enumerator)PlayerManager.Instance().GetColorList();
            while (itColor.MoveNext())
            {
                comboBoxColor.Items.Add(itColor.Current);
            }
        }

        // Rebuilds the players list with one slot per player, each tracking its Player in the Tag.
        // The selected slot stays selected.
        private void PopulatePlayerList()
        {
            // Remembers the first selected index, or 0 if none. For example, if slot 3 was
            // selected and the scene now has two players, SelectPlayerSlot ignores 3 and no row
            // stays selected.
            int iSelectedSlot = (listViewPlayers.SelectedIndices.Count > 0) ? listViewPlayers.SelectedIndices[0] : 0;
            ClearPlayerList();

            List<Player>.Enumerator itPlayer = (List<Player>.Enumerator)PlayerManager.Instance().GetPlayerList();
            while (itPlayer.MoveNext())
            {
                // The text starts empty and is filled in by UpdatePlayerSlot from the Player
                // stored in Tag.
                ListViewItem item = listViewPlayers.Items.Add("");
                item.Tag = itPlayer.Current;
            }

            UpdateAllPlayerSlots();
            SelectPlayerSlot(iSelectedSlot);
        }

        // Draws a colour entry as a swatch followed by the colour's name.
        private void OnColorDrawItem(object sender, DrawItemEventArgs e)
        {
            // The combo is OwnerDrawFixed, so this handler draws every entry. DrawBackground and
            // DrawFocusRectangle handle the highlight and focus states, and Index is -1 when there
            // is no item to draw.
            e.DrawBackground();
            if (e.Index >= 0)
            {
                // Entries are Colors or colour names, as in OnColorSelectionChanged.
                object pItem = comboBoxColor.Items[e.Index];
                Color cColor = (pItem is Color) ? (Color)pItem : Color.FromName(pItem.ToString());

                // For bounds at left 0, top 0 and height 15, the swatch is 20 wide and 10 high at
                // (2, 2), and the name text starts at x = 22 + 4 = 26.
                Rectangle rSwatch = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 20, e.Bounds.Height - 5);
                using (SolidBrush pSwatchBrush = new SolidBrush(cColor))
                {
                    e.Graphics.FillRectangle(pSwatchBrush, rSwatch);
                }
                e.Graphics.DrawRectangle(Pens.Black, rSwatch);

                using (SolidBrush pTextBrush = new SolidBrush(e.ForeColor))
                {
                    e.Graphics.DrawString(cColor.Name, e.Font, pTextBrush, rSwatch.Right + 4, e.Bounds.Top + 1);
                }
            }
            e.DrawFocusRectangle();
        }

        // Forces the selection of a specific player slot.
        private void SelectPlayerSlot(int iSlot)
        {
            // An index out of range is ignored, which leaves the current selection as it is.
            if (iSlot >= 0 &&
                iSlot < listViewPlayers.Items.Count)
            {
                listViewPlayers.Items[iSlot].Selected = true;
            }
        }

        // Forces all of the players list slots to refresh against their assigned tracked structures.
        private void UpdateAllPlayerSlots()
        {
            int iItemCount = listViewPlayers.Items.Count;
            for (int iIndex = 0; iIndex < iItemCount; iIndex++)
            {
                UpdatePlayerSlot(iIndex);
            }
        }

        // Forces the specified player slot to refresh against the assigned Player structure.
        // The row is one colour if the player has an estate, otherwise it's a shadow colour.
        private void UpdatePlayerSlot(int iIndex)
        {
            ListViewItem item = listViewPlayers.Items[iIndex];
            if (item != null)
            {
                Player pPlayer = (Player)item.Tag;
                if (pPlayer != null)
                {
                    // Cleared first so that each refresh rebuilds the colour and estate cells
                    // instead of adding more columns.
                    item.SubItems.Clear();

                    Estate pPrimaryEstate = pPlayer.PrimaryEstate;
                    // The name and estate text are grey when the player has no primary estate; the
                    // colour cell gets its own colours below.
                    Color cRowColor = Color.FromKnownColor(System.Drawing.KnownColor.WindowText);
                    if (pPrimaryEstate == null)
                    {
                        cRowColor = Color.FromKnownColor(System.Drawing.KnownColor.GrayText);
                    }

                    item.Text = pPlayer.Name;
                    item.ForeColor = cRowColor;

                    Color cColor = pPlayer.Color;
                    ListViewItem.ListViewSubItem pSubItem = item.SubItems.Add(cColor.Name);
                    // A colour with zero alpha, such as Color.Empty, keeps the default cell
                    // colours and shows only its name. Otherwise the background and text are both
                    // set to the colour, so the cell looks like a solid swatch.
                    if (cColor.A != 0)
                    {
                        pSubItem.BackColor = cColor;
                        pSubItem.ForeColor = cColor;
                    }

                    string strEstateText;
                    if (pPrimaryEstate != null)
                    {
                        strEstateText = pPrimaryEstate.ToString();
                    }
                    else
                    {
                        strEstateText = "";
                    }
                    item.SubItems.Add(strEstateText).ForeColor = cRowColor;
                }
            }
        }

        // Forces the currently selected player slot to refresh against the tracked Player structure.
        private void UpdateCurrentlySelectedPlayerSlot()
        {
            // Does nothing when no row is selected.
            if (listViewPlayers.SelectedIndices.Count > 0)
            {
                int iIndex = listViewPlayers.SelectedIndices[0];
                if (iIndex >= 0)
                {
                    UpdatePlayerSlot(iIndex);
                }
            }
        }

        // Forces the settings controls to update itself against the currently selected player slot.
        private void UpdateSettingsControls()
        {
            // Set before any combo is changed, so the lord handler ignores the changes this method
            // makes.
            m_bUpdatingSettingsControls = true;

            bool bEnabled = false;

            // Get the Player associated with the currently selected slot.
            Player pPlayer = GetCurrentlySelectedPlayer();
            if (pPlayer != null)
            {
                Color cColor = pPlayer.Color;
                // Colours with zero alpha are looked up by name rather than by value.
                if (cColor.A != 0)
                {
                    comboBoxColor.SelectedItem = cColor;
                }
                else
                {
                    comboBoxColor.SelectedItem = cColor.Name;
                }
                // Set before the lord search, because a change of control type makes
                // OnControlSelectionChanged rebind the lord combo to the matching human or AI
                // list, and that list is the one searched below.
                comboBoxControl.SelectedIndex = (int)pPlayer.Control;

                bool b_selected = false;
                // The first lord whose EntityDefinition equals the player's LordDefinition is
                // selected. If none matches, for example when the player has no lord set, the
                // first lord is shown.
                for (int i = 0; i < comboBoxLord.Items.Count; i++)
                {
                    if (b_selected) break;
                    LordData item = (LordData)comboBoxLord.Items[i];
                    if (pPlayer.LordDefinition == item.EntityDefinition)
                    {
                        comboBoxLord.SelectedIndex = i;
                        b_selected = true;
                    }
                }
                if (!b_selected)
                {
                    comboBoxLord.SelectedIndex = 0;
                }

                bEnabled = true;
            }
            else
            {
                // With no player selected, the first colour is shown and the disabled controls
                // show no player's data.
                if (comboBoxColor.Items.Count > 0)
                {
                    comboBoxColor.SelectedIndex = 0;
                }
            }

            // Enable / Disable settings controls.
            EnableSettingsControls(bEnabled);

            m_bUpdatingSettingsControls = false;
        }

        // Enables or disables the settings controls.
        private void EnableSettingsControls([MarshalAs(UnmanagedType.U1)] bool bEnabled)
        {
            comboBoxColor.Enabled = bEnabled;
            comboBoxControl.Enabled = bEnabled;
            comboBoxLord.Enabled = bEnabled;
        }

        // Returns the currently selected player slot's player structure.
        private Player GetCurrentlySelectedPlayer()
        {
            // MultiSelect is off, so at most one row is selected, and its Tag is the Player stored
            // by PopulatePlayerList.
            if (listViewPlayers.SelectedItems.Count > 0)
            {
                ListViewItem item = listViewPlayers.SelectedItems[0];
                if (item != null)
                {
                    return (Player)item.Tag;
                }
            }
            return null;
        }

        /// <summary>
        /// Unbinds the combo before emptying the lists so that it doesn't keep displaying their
        /// entries; the fields still point at the emptied lists until ReadLordDataFromXMLFile
        /// replaces them.
        /// </summary>
        private void ClearLordData()
        {
            comboBoxLord.DataSource = null;

            if (m_pHumanLordData != null)
            {
                m_pHumanLordData.Clear();
                IDisposable pHumanList = m_pHumanLordData as IDisposable;
                if (pHumanList != null)
                {
                    pHumanList.Dispose();
                }
            }

            if (m_pAILordData != null)
            {
                m_pAILordData.Clear();
                IDisposable pAIList = m_pAILordData as IDisposable;
                if (pAIList != null)
                {
                    pAIList.Dispose();
                }
            }
        }

        // Loads lord settings from a specified XML file.
        [return: MarshalAsAttribute(UnmanagedType.U1)]
        private bool ReadLordDataFromXMLFile(string pFileName)
        {
            // Declared outside the loops, so a lord element that lacks one of the attributes
            // reuses the value from the previous lord. For example, if a lord has no
            // localisationTag, it takes the tag of the lord read before it.
            string definition = null, localTag = null;
            try
            {
                ClearLordData();

                // New empty lists are created before parsing, so after a failed load the fields
                // hold empty or partly filled lists and never null ones.
                m_pHumanLordData = new BindingList<LordData>();
                m_pAILordData = new BindingList<LordData>();

                XmlDocument xmldoc = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched while the document
                // loads.
                xmldoc.XmlResolver = null;
                MemoryStream ms = Util.GEtEmbdededResource(pFileName);
                xmldoc.Load(ms);

                XmlElement root = xmldoc.DocumentElement;
                if (root != null)
                {
                    // Expected shape: a root containing player_type elements with a type
                    // attribute, each holding lord elements with entityDefinition and
                    // localisationTag. Other nodes are skipped, and lords under a type other than
                    // "Human" or "AI" are dropped.
                    foreach (XmlNode node1 in root.ChildNodes)
                    {
                        if (node1.NodeType == XmlNodeType.Element && node1.Name == "player_type")
                        {
                            XmlElement player_type = (XmlElement)node1;
                            foreach (XmlNode node2 in node1.ChildNodes)
                            {
                                if (node2.NodeType == XmlNodeType.Element && node2.Name == "lord")
                                {
                                    XmlAttribute entityDefinition = ((XmlElement)node2).Attributes["entityDefinition"];
                                    if (entityDefinition != null)
                                    {
                                        definition = entityDefinition.Value;
                                    }

                                    XmlAttribute localisationTag = ((XmlElement)node2).Attributes["localisationTag"];
                                    if (localisationTag != null)
                                    {
                                        localTag = localisationTag.Value;
                                    }

                                    XmlAttribute playerType = player_type.Attributes["type"];
                                    // If a player_type has no type attribute, this throws a
                                    // NullReferenceException, which the catch below turns into a
                                    // false result.
                                    if (playerType.Value == "Human")
                                    {
                                        m_pHumanLordData.Add(new LordData(definition, localTag));
                                    }
                                    else if (playerType.Value == "AI")
                                    {
                                        m_pAILordData.Add(new LordData(definition, localTag));
                                    }
                                }
                            }
                        }
                    }
                    return true;
                }
                else
                {
                    MessageBox.Show("Cannot open lords XML file. Aborting.");
                    return false;
                }
            }
            catch (Exception e)
            {
                // A missing resource, malformed XML or a missing attribute all end here; the lords
                // read before the error stay in the lists.
                MessageBox.Show(e.Message, "Error loading the lords XML file");
                return false;
            }
        }


        #region Component Designer generated code

        /// <summary>
        /// With disposing set, the lord lists and designer components are released, and the finally
        /// block still runs the base disposal if that cleanup throws.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ClearLordData();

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
        #endregion
    }

    // Class to wrap around lord database entries.
    class LordData
    {
        // Constructor
        public LordData(string strDefinition, string strLocalisationTag)
        {
            // The display name is looked up once here and stays fixed until UpdateLocalisationTag
            // runs after a language change.
            m_strEntityDefinition = strDefinition;
            m_strLocalisationTag = strLocalisationTag;
            m_strName = LocalisationManager.Instance().GetString(m_strLocalisationTag);
        }

        // Forces this object to update itself against the localisation manager.
        public void UpdateLocalisationTag()
        {
            m_strName = LocalisationManager.Instance().GetString(m_strLocalisationTag);
        }

        // Called for UI convenience.
        public override string ToString()
        {
            // The combo uses this text to show the lord's localised name.
            return m_strName;
        }

        #region Class Properites
        // Provides the public interface.
        public string EntityDefinition
        {
            get
            {
                return m_strEntityDefinition;
            }
        }

        // Provides the public interface.
        public string Name
        {
            get
            {
                return m_strName;
            }
        }
        #endregion

        #region Class Member Variables
        /// <summary>
        /// Compared with Player.LordDefinition to find the lord shown for a player, and copied into
        /// it when a lord is chosen.
        /// </summary>
        string m_strEntityDefinition;
        string m_strLocalisationTag;
        string m_strName;
        #endregion
    }
}

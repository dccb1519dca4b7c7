/*
 * Lets the user create and remove teams and choose which players belong to the selected team. The
 * team list view is rebuilt from TeamManager, and each item's Tag holds its Team. One button per
 * player from PlayerManager carries its Player in its Tag. The buttons are moved between the
 * Excluded and Included group boxes to match the selected team's membership. Clicking a player
 * button toggles that membership and re-sorts the buttons, as does changing the selection. Buttons
 * are built only in OnSelected, so before that call both groups stay empty.
 */
#region === Using ===
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MapEditor.Scenario;
#endregion

namespace MapEditor
{
    /// <summary>
    /// This provides all the GUI for managing the teams in the
    /// current scenario.
    /// </summary>
    /// <remarks>
    /// Each team has an associated set of attributes, not
    /// visible in this dialog. Attributes are set via a
    /// property dialog for the team available by
    /// double-clicking the team entry in the team list.
    /// </remarks>
    public partial class TeamPanel : System.Windows.Forms.UserControl
    {
        #region === Constructor ===
        public TeamPanel()
        {
            // The readonly list exists before any handler can run, so the button methods never
            // find it null.
            m_lstPlayerButtons = new List<Button>();

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Additions to the Designer generated code: We need to
            // specify a Tag for the group boxes, but the designer won't don't that.
            m_pGroupBoxExcludedPlayers = new FlickerFreeGroupBox();
            // These group boxes are built here rather than in the designer, and each fills its
            // placeholder panel.
            panelExcludedPlayers.Controls.Add(this.m_pGroupBoxExcludedPlayers);
            m_pGroupBoxExcludedPlayers.Location = new System.Drawing.Point(0, 0);
            m_pGroupBoxExcludedPlayers.Dock = DockStyle.Fill;
            m_pGroupBoxExcludedPlayers.Text = "Excluded Players";
            // The Tag is the key UpdateLocalisationTags passes to GetString to replace the English
            // text below.
            m_pGroupBoxExcludedPlayers.Tag = "PANEL_TEAM_EXCLUDED_PLAYERS";

            m_pGroupBoxIncludedPlayers = new FlickerFreeGroupBox();
            panelIncludedPlayers.Controls.Add(this.m_pGroupBoxIncludedPlayers);
            m_pGroupBoxIncludedPlayers.Location = new System.Drawing.Point(0, 0);
            m_pGroupBoxIncludedPlayers.Dock = DockStyle.Fill;
            m_pGroupBoxIncludedPlayers.Text = "Included Players";
            m_pGroupBoxIncludedPlayers.Tag = "PANEL_TEAM_INCLUDED_PLAYERS";
        }
        #endregion

        #region === Clean-up ===
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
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
        #endregion

        #region === Event Handlers ===
        public void OnSceneLoaded(Scene pScene)
        {
            // Index 0 selects the first team if there is one. On an empty list, the range check in
            // RefreshTeamList selects nothing.
            RefreshTeamList(0);
        }

        public void OnSceneUnloading()
        {
        }

        public void OnSelected()
        {
            // Rebuilding on each selection picks up player names and colours as they are now.
            // RemovePlayerButtons disposes the previous buttons first.
            CreatePlayerButtons();
        }
        #endregion

        public void UpdateLocalisationTags()
        {
            LocalisationManager pLM = LocalisationManager.Instance();

            // Without a valid language, the designer and constructor texts stay.
            if (pLM.HasValidLanguage())
            {
                // Each control's Tag holds its string key, set in the designer or the constructor.
                buttonCreateTeam.Text = pLM.GetString((string)buttonCreateTeam.Tag);
                buttonRemoveTeam.Text = pLM.GetString((string)buttonRemoveTeam.Tag);

                m_pGroupBoxExcludedPlayers.Text = pLM.GetString((string)m_pGroupBoxExcludedPlayers.Tag);
                m_pGroupBoxIncludedPlayers.Text = pLM.GetString((string)m_pGroupBoxIncludedPlayers.Tag);
            }
        }

        #region === Windows Form Designer generated code ===
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TeamPanel));
            this.listViewTeams = new System.Windows.Forms.ListView();
            this.imageKnightIcons = new System.Windows.Forms.ImageList(this.components);
            this.buttonCreateTeam = new System.Windows.Forms.Button();
            this.buttonRemoveTeam = new System.Windows.Forms.Button();
            this.panelExcludedPlayers = new System.Windows.Forms.Panel();
            this.panelIncludedPlayers = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // listViewTeams
            // 
            this.listViewTeams.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewTeams.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listViewTeams.GridLines = true;
            this.listViewTeams.HideSelection = false;
            this.listViewTeams.LargeImageList = this.imageKnightIcons;
            this.listViewTeams.Location = new System.Drawing.Point(3, 42);
            this.listViewTeams.Margin = new System.Windows.Forms.Padding(0);
            this.listViewTeams.MultiSelect = false;
            this.listViewTeams.Name = "listViewTeams";
            this.listViewTeams.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.listViewTeams.Size = new System.Drawing.Size(263, 129);
            this.listViewTeams.SmallImageList = this.imageKnightIcons;
            this.listViewTeams.TabIndex = 1;
            this.listViewTeams.UseCompatibleStateImageBehavior = false;
            this.listViewTeams.SelectedIndexChanged += new System.EventHandler(this.OnSelectedTeamChanged);
            //
            // imageKnightIcons
            // 
            this.imageKnightIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageKnightIcons.ImageStream")));
            this.imageKnightIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageKnightIcons.Images.SetKeyName(0, "3Knights.png");
            // 
            // buttonCreateTeam
            // 
            this.buttonCreateTeam.Location = new System.Drawing.Point(3, 3);
            this.buttonCreateTeam.Name = "buttonCreateTeam";
            this.buttonCreateTeam.Size = new System.Drawing.Size(127, 37);
            this.buttonCreateTeam.TabIndex = 4;
            this.buttonCreateTeam.Tag = "PANEL_TEAM_CREATE_TEAM";
            this.buttonCreateTeam.Text = "Create New Team";
            this.buttonCreateTeam.UseVisualStyleBackColor = true;
            this.buttonCreateTeam.Click += new System.EventHandler(this.OnCreateTeam);
            // 
            // buttonRemoveTeam
            // 
            this.buttonRemoveTeam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRemoveTeam.Location = new System.Drawing.Point(139, 3);
            this.buttonRemoveTeam.Name = "buttonRemoveTeam";
            this.buttonRemoveTeam.Size = new System.Drawing.Size(127, 37);
            this.buttonRemoveTeam.TabIndex = 5;
            this.buttonRemoveTeam.Tag = "PANEL_TEAM_REMOVE_TEAM";
            this.buttonRemoveTeam.Text = "Remove Team";
            this.buttonRemoveTeam.UseVisualStyleBackColor = true;
            this.buttonRemoveTeam.Click += new System.EventHandler(this.OnRemoveTeam);
            // 
            // panelExcludedPlayers
            // 
            this.panelExcludedPlayers.Location = new System.Drawing.Point(3, 174);
            this.panelExcludedPlayers.Name = "panelExcludedPlayers";
            this.panelExcludedPlayers.Size = new System.Drawing.Size(125, 362);
            this.panelExcludedPlayers.TabIndex = 8;
            // 
            // panelIncludedPlayers
            // 
            this.panelIncludedPlayers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelIncludedPlayers.Location = new System.Drawing.Point(141, 174);
            this.panelIncludedPlayers.Name = "panelIncludedPlayers";
            this.panelIncludedPlayers.Size = new System.Drawing.Size(125, 362);
            this.panelIncludedPlayers.TabIndex = 9;
            // 
            // TeamPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelIncludedPlayers);
            this.Controls.Add(this.panelExcludedPlayers);
            this.Controls.Add(this.buttonRemoveTeam);
            this.Controls.Add(this.buttonCreateTeam);
            this.Controls.Add(this.listViewTeams);
            this.Name = "TeamPanel";
            this.Size = new System.Drawing.Size(269, 548);
            this.ResumeLayout(false);
        }
        #endregion

        #region === Callbacks ===
        private void OnCreateTeam(object sender, System.EventArgs e)
        {
            // Create a new team
            TeamManager.Instance().CreateTeam("");

            // Refresh the team list
            int iNewTeamIndex = TeamManager.Instance().GetTeamCount() - 1;
            // Selects the last entry of the rebuilt list. With two teams before, GetTeamCount
            // returns 3 and index 2 is selected.
            RefreshTeamList(iNewTeamIndex);
        }

        private void OnRemoveTeam(object sender, System.EventArgs e)
        {
            // With nothing selected, no team is removed.
            if (listViewTeams.SelectedIndices.Count > 0)
            {
                // Get a pointer to the selected team
                int iIndex = listViewTeams.SelectedIndices[0];

                // The Tag holds the Team that RefreshTeamList attached to this item.
                Team pTeam = (Team)listViewTeams.Items[iIndex].Tag;

                // Destroy the team
                TeamManager.Instance().DestroyTeam(pTeam);

                // Refresh the team list, selecting the same index if there
                // is still some team at that index.
                RefreshTeamList(iIndex);
            }

            // Removing the last item leaves nothing selected. For example, removing index 2 of 3
            // leaves two items, and index 2 is out of range. The explicit rearrange then moves all
            // buttons back to the excluded group and disables both groups.
            if (listViewTeams.SelectedIndices.Count == 0)
            {
                RearrangePlayerButtons();
            }
        }

        private void OnSelectedTeamChanged(object sender, System.EventArgs e)
        {
            RearrangePlayerButtons();
        }

        /// <summary>
        /// The selection is read again at click time, so the toggle applies to whichever team is
        /// selected now.
        /// </summary>
        private void OnPlayerButtonPressed(object sender, System.EventArgs e)
        {
            // Checking the selected team again
            Team pTeam = GetSelectedTeam();

            if (pTeam != null)
            {
                Button pButton = (Button)sender;

                if (pButton != null)
                {
                    // Finding the player from the button
                    Player pPlayer = (Player)pButton.Tag;

                    if (pPlayer != null)
                    {
                        // Determining if the player is now a member
                        // of the team and making the necessary
                        // changes
                        if (pTeam.IsMember(pPlayer))
                        {
                            pTeam.RemoveMember(pPlayer);
                        }
                        else
                        {
                            pTeam.AddMember(pPlayer);
                        }

                        // Re-sorting moves the pressed button into the other group.
                        RearrangePlayerButtons();
                    }
                }
            }
        }
        #endregion

        #region === Non-Event Handler Internal Methods ===
        private Team GetSelectedTeam()
        {
            // MultiSelect is false on the list view, so only the first selected index matters.
            // Returns null when nothing is selected.
            if (listViewTeams.SelectedIndices.Count > 0)
            {
                // Determine the index for the selected team
                int iIndex = listViewTeams.SelectedIndices[0];
                return (Team)listViewTeams.Items[iIndex].Tag;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Rebuilds both groups from the master button list. Clearing only detaches the buttons
        /// from the groups; m_lstPlayerButtons still holds them. They keep the Location set in
        /// CreatePlayerButtons.
        /// </summary>
        private void RearrangePlayerButtons()
        {
            // The Begin/EndUpdating pair brackets the clear and re-add, so both groups are
            // refilled as one update.
            m_pGroupBoxExcludedPlayers.BeginUpdating();
            m_pGroupBoxIncludedPlayers.BeginUpdating();

            m_pGroupBoxExcludedPlayers.Controls.Clear();
            m_pGroupBoxIncludedPlayers.Controls.Clear();

            Team pTeam = GetSelectedTeam();

            if (pTeam != null)
            {
                foreach (Button pButton in m_lstPlayerButtons)
                {
                    Player pPlayer = (Player)pButton.Tag;

                    if (pTeam.IsMember(pPlayer))
                    {
                        // Add to the included group
                        m_pGroupBoxIncludedPlayers.Controls.Add(pButton);
                    }
                    else
                    {
                        // Add to the excluded group
                        m_pGroupBoxExcludedPlayers.Controls.Add(pButton);
                    }
                }
                m_pGroupBoxExcludedPlayers.Enabled = true;
                m_pGroupBoxIncludedPlayers.Enabled = true;
            }
            else
            {
                // Show all player buttons in the excluded list
                foreach (Button pButton in m_lstPlayerButtons)
                {
                    m_pGroupBoxExcludedPlayers.Controls.Add(pButton);
                }
                // With no team selected, every button sits in the excluded group, and both groups
                // are disabled, so no toggle can run.
                m_pGroupBoxExcludedPlayers.Enabled = false;
                m_pGroupBoxIncludedPlayers.Enabled = false;
            }

            m_pGroupBoxExcludedPlayers.EndUpdating();
            m_pGroupBoxIncludedPlayers.EndUpdating();
        }

        private void RemovePlayerButtons()
        {
            // Removing all the old buttons
            foreach (Button pButton in m_lstPlayerButtons)
            {
                // If the button has an image, we need to get rid of it explicitly.
                if (pButton.Image != null)
                {
                    // The image is disposed and detached before its button, so the button does not
                    // keep a disposed bitmap.
                    IDisposable pImage = pButton.Image as IDisposable;
                    if (pImage != null)
                    {
                        pImage.Dispose();
                    }

                    pButton.Image = null;
                }

                if (pButton != null)
                {
                    pButton.Dispose();
                }
            }

            // Emptying the list lets CreatePlayerButtons start fresh and keeps
            // RearrangePlayerButtons from re-adding disposed buttons.
            m_lstPlayerButtons.Clear();
        }

        /// <summary>
        /// Rebuilds the team list and selects the team at iSelectedIndex, if there is one.
        /// </summary>
        private void RefreshTeamList(int iSelectedIndex)
        {
            // BeginUpdate and EndUpdate suppress redraws while every item is cleared and re-added.
            listViewTeams.BeginUpdate();
            listViewTeams.Items.Clear();

            int iIndex = 0;
            List<Team>.Enumerator itTeam = (List<Team>.Enumerator)TeamManager.Instance().GetTeamEnumerator();
            while (itTeam.MoveNext())
            {
                Team pTeam = itTeam.Current;
                // Teams are created without a name; those are shown by their number.
                string strText = string.IsNullOrEmpty(pTeam.Name) ? (iIndex + 1).ToString() : pTeam.Name;
                // Image index 0 is the only icon in the image list, and the Tag is what
                // GetSelectedTeam and OnRemoveTeam read back.
                listViewTeams.Items.Add(strText, 0).Tag = pTeam;
                iIndex++;
            }

            listViewTeams.EndUpdate();

            // A negative or too-large index, or an empty list, selects nothing. Otherwise
            // selecting raises SelectedIndexChanged and so re-sorts the player buttons.
            if (iSelectedIndex >= 0 && iSelectedIndex < listViewTeams.Items.Count)
            {
                listViewTeams.Items[iSelectedIndex].Selected = true;
            }
        }

        /// <summary>
        /// Makes one button per player, then sorts them into the two groups. Each player has its
        /// own row, so a button keeps its height when it moves from one group to the other.
        /// </summary>
        private void CreatePlayerButtons()
        {
            RemovePlayerButtons();

            int iRow = 0;
            List<Player>.Enumerator itPlayer = (List<Player>.Enumerator)PlayerManager.Instance().GetPlayerList();
            while (itPlayer.MoveNext())
            {
                Player pPlayer = itPlayer.Current;

                Button pButton = new Button();
                // Rows are 42 pixels apart for 38-pixel buttons, leaving a 4-pixel gap. Row 0 sits
                // at y=19, row 1 at 61 and row 2 at 103.
                pButton.Location = new Point(6, 19 + iRow * 42);
                pButton.Size = new Size(113, 38);
                pButton.Text = pPlayer.Name;
                // The bitmap belongs to this button and is disposed in RemovePlayerButtons.
                pButton.Image = Player.GenerateColouredProfileBitmap(pPlayer.Color);
                pButton.ImageAlign = ContentAlignment.MiddleLeft;
                pButton.UseVisualStyleBackColor = true;
                // The Player in the Tag is how the click handler and RearrangePlayerButtons find
                // the player for a button.
                pButton.Tag = pPlayer;
                pButton.Click += new System.EventHandler(OnPlayerButtonPressed);

                m_lstPlayerButtons.Add(pButton);
                iRow++;
            }

            // Sorts the fresh buttons into the groups for the team selected now.
            RearrangePlayerButtons();
        }
        #endregion

        #region === Instance Variables ===
        private IContainer components;
        /// <summary>
        /// Owns the player buttons. The group boxes only host them, and the buttons are disposed
        /// through this list.
        /// </summary>
        private readonly List<Button> m_lstPlayerButtons;

        private FlickerFreeGroupBox m_pGroupBoxExcludedPlayers;
        private FlickerFreeGroupBox m_pGroupBoxIncludedPlayers;
        private System.Windows.Forms.ListView listViewTeams;
        private System.Windows.Forms.Button buttonCreateTeam;
        private System.Windows.Forms.Button buttonRemoveTeam;
        private System.Windows.Forms.ImageList imageKnightIcons;
        private System.Windows.Forms.Panel panelExcludedPlayers;
        private System.Windows.Forms.Panel panelIncludedPlayers;
        #endregion
    }
}

/*
 * A user control that shows three tabs, for estates, players and teams, and fills each tab with a
 * child panel built in the constructor. Scene load, scene unload and localisation calls from the
 * host are passed on to all three child panels. When the selected tab changes or the tab control's
 * visibility changes, UpdatePanels tells the panel on the current tab that it is selected. The
 * estates panel is also told it is deselected whenever either of the other tabs is showing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace MapEditor
{
    public class FactionsPanel : UserControl
    {
        public FactionsPanel()
        {
            // This must run first, because it creates the tab pages that the child panels are
            // added to below.
            InitializeComponent();

            // Add child panels to tabs :
            m_pPlayerPanel = new PlayerPanel();
            tabPagePlayers.Controls.Add(m_pPlayerPanel);
            m_pPlayerPanel.Dock = DockStyle.Fill;

            m_pEstatesPanel = new EstatesPanel();
            tabPageEstates.Controls.Add(m_pEstatesPanel);
            m_pEstatesPanel.Dock = DockStyle.Fill;

            m_pTeamPanel = new TeamPanel();
            tabPageTeams.Controls.Add(m_pTeamPanel);
            m_pTeamPanel.Dock = DockStyle.Fill;

        }

        /// <summary>
        /// The base disposal sits in finally, so it still runs if disposing the component container
        /// throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null) components.Dispose();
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

        public void OnSceneLoaded(Scene pBaseScene)
        {
            // The estates and team panels are given the scene, but the player panel's handler
            // takes no argument.
            m_pEstatesPanel.OnSceneLoaded(pBaseScene);
            m_pPlayerPanel.OnSceneLoaded();
           
            m_pTeamPanel.OnSceneLoaded(pBaseScene);
        }

        public void OnSceneUnloading()
        {
            m_pEstatesPanel.OnSceneUnloading();
            m_pTeamPanel.OnSceneUnloading();
            m_pPlayerPanel.OnSceneUnloading();
        }
        
        public void UpdateLocalisationTags()
        {
            LocalisationManager localisation = LocalisationManager.Instance();
            // Tab captions change only when a valid language is set, looked up by the key stored
            // in each page's Tag; otherwise the designer text stays. The child panels are updated
            // in either case.
            if (localisation.HasValidLanguage())
            {
                tabPageEstates.Text = localisation.GetString((string)tabPageEstates.Tag);
                tabPagePlayers.Text = localisation.GetString((string)tabPagePlayers.Tag);
                tabPageTeams.Text = localisation.GetString((string)tabPageTeams.Tag);
            }

            m_pEstatesPanel.UpdateLocalisationTags();
            m_pPlayerPanel.UpdateLocalisationTags();
            m_pTeamPanel.UpdateLocalisationTags();
        }

        #region Designer generated code

        private void InitializeComponent()
        {
            this.tabControlFactions = new System.Windows.Forms.TabControl();
            this.tabPageEstates = new System.Windows.Forms.TabPage();
            this.tabPagePlayers = new System.Windows.Forms.TabPage();
            this.tabPageTeams = new System.Windows.Forms.TabPage();
            this.tabControlFactions.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlFactions
            // 
            this.tabControlFactions.Controls.Add(this.tabPageEstates);
            this.tabControlFactions.Controls.Add(this.tabPagePlayers);
            this.tabControlFactions.Controls.Add(this.tabPageTeams);
            this.tabControlFactions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlFactions.Location = new System.Drawing.Point(0, 0);
            this.tabControlFactions.Name = "tabControlFactions";
            this.tabControlFactions.SelectedIndex = 0;
            this.tabControlFactions.Size = new System.Drawing.Size(298, 479);
            this.tabControlFactions.TabIndex = 0;
            this.tabControlFactions.Selected += new System.Windows.Forms.TabControlEventHandler(this.OnSelectedTabPageChanged);
            this.tabControlFactions.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
            // 
            // tabPageEstates
            // 
            this.tabPageEstates.Location = new System.Drawing.Point(4, 22);
            this.tabPageEstates.Name = "tabPageEstates";
            this.tabPageEstates.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEstates.Size = new System.Drawing.Size(290, 453);
            this.tabPageEstates.TabIndex = 0;
            this.tabPageEstates.Tag = "PANEL_FACTIONS_ESTATES_TAB";
            this.tabPageEstates.Text = "Estates";
            this.tabPageEstates.UseVisualStyleBackColor = true;
            // 
            // tabPagePlayers
            // 
            this.tabPagePlayers.Location = new System.Drawing.Point(4, 22);
            this.tabPagePlayers.Name = "tabPagePlayers";
            this.tabPagePlayers.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePlayers.Size = new System.Drawing.Size(290, 453);
            this.tabPagePlayers.TabIndex = 1;
            this.tabPagePlayers.Tag = "PANEL_FACTIONS_PLAYERS_TAB";
            this.tabPagePlayers.Text = "Players";
            this.tabPagePlayers.UseVisualStyleBackColor = true;
            // 
            // tabPageTeams
            // 
            this.tabPageTeams.Location = new System.Drawing.Point(4, 22);
            this.tabPageTeams.Name = "tabPageTeams";
            this.tabPageTeams.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTeams.Size = new System.Drawing.Size(290, 453);
            this.tabPageTeams.TabIndex = 2;
            this.tabPageTeams.Tag = "PANEL_FACTIONS_TEAMS_TAB";
            this.tabPageTeams.Text = "Teams";
            this.tabPageTeams.UseVisualStyleBackColor = true;
            // 
            // FactionsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlFactions);
            this.Name = "FactionsPanel";
            this.Size = new System.Drawing.Size(298, 479);
            this.tabControlFactions.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Event handling
        
        private void OnSelectedTabPageChanged(object sender, TabControlEventArgs e)
        {
            UpdatePanels();
        }

        private void OnVisibleChanged(object sender, EventArgs e)
        {
            UpdatePanels();
        }

        #endregion

        #region Helper functions
        
        /// <summary>
        /// Does nothing while hidden. Only the estates panel is ever deselected here: switching
        /// from Players to Teams calls OnDeSelected on estates and OnSelected on teams, and the
        /// player panel receives no call.
        /// </summary>
        private void UpdatePanels()
        {
            if(Visible)
            {
                if(tabControlFactions.SelectedTab == tabPageEstates)
                {
                    m_pEstatesPanel.OnSelected();
                }
                else if(tabControlFactions.SelectedTab == tabPagePlayers)
                {
                    m_pEstatesPanel.OnDeSelected();
                    m_pPlayerPanel.OnSelected();                        
                }
                else if(tabControlFactions.SelectedTab == tabPageTeams)
                {
                    m_pEstatesPanel.OnDeSelected();
                    m_pTeamPanel.OnSelected();
                }
            }
        }

        #endregion

        #region Member variables

        private System.Windows.Forms.TabControl tabControlFactions;
        private System.Windows.Forms.TabPage tabPagePlayers;
        private System.Windows.Forms.TabPage tabPageEstates;
        private System.Windows.Forms.TabPage tabPageTeams;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// These are created in the constructor and become children of their tab pages.
        /// </summary>
        private EstatesPanel m_pEstatesPanel;
        private PlayerPanel m_pPlayerPanel;
        private TeamPanel m_pTeamPanel;
        
        #endregion

    }
}

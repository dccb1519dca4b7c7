using System;
using System.Collections.Generic;
using System.Windows.Forms;

using static MapEditor.BuildTreeView;

namespace MapEditor
{
    /// <summary>
    /// The 'UnitPanel' is a form that's embedded into the controls list in the main form.
    /// </summary>
    public partial class UnitPanel : UserControl, IEstatePicker
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UnitPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialise the unit panel.
        /// </summary>
        public void Init()
        {
            // Init can be called more than once; the old tree views are disposed first so each tab
            // only ever holds one of them.
            DeInit();

            // Create units tree view from XML file.
            m_pUnitsTreeView = new BuildTreeView(this);
            panelActorFrame.Controls.Add(m_pUnitsTreeView);
            m_pUnitsTreeView.Init(App.getLocalAssetPath("editor_data/tree_view_units.xml"));
            m_pUnitsTreeView.Dock = DockStyle.Fill;

            // Create animals tree view from XML file.
            m_pAnimalsTreeView = new BuildTreeView(null);
            tabPageAnimals.Controls.Add(m_pAnimalsTreeView);
            m_pAnimalsTreeView.Init(App.getLocalAssetPath("editor_data/tree_view_animals.xml"));
            m_pAnimalsTreeView.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// De-Initialise the subsystem.
        /// </summary>
        public void DeInit()
        {
            BuildTreeView pUnitsTreeView = m_pUnitsTreeView;
            if (pUnitsTreeView != null)
            {
                // The field keeps pointing at the disposed view until Init replaces it, so
                // UpdateLocalisationTags and OnSelectedPlayerChanged can still reach it after
                // DeInit.
                pUnitsTreeView.Dispose();
            }

            BuildTreeView pAnimalsTreeView = m_pAnimalsTreeView;
            if (pAnimalsTreeView != null)
            {
                pAnimalsTreeView.Dispose();
            }
        }

        /// <summary>
        /// A scene has been loaded.
        /// </summary>
        public void OnSceneLoaded()
        {
            PopulatePlayerList();
        }

        /// <summary>
        /// Inform the panel that the scene is being unloaded.
        /// </summary>
        public void OnSceneUnloading()
        {
            ClearPlayerList();
        }

        /// <summary>
        /// Update all text tags to which the localisation manager has an entry.
        /// </summary>
        public void UpdateLocalisationTags()
        {
            LocalisationManager pLocalisationManager = LocalisationManager.Instance();
            if (pLocalisationManager.HasValidLanguage() == true)
            {
                tabPageActors.Text = pLocalisationManager.GetString((string)tabPageActors.Tag);
                tabPageAnimals.Text = pLocalisationManager.GetString((string)tabPageAnimals.Tag);
            }

            BuildTreeView pUnitsTreeView = m_pUnitsTreeView;
            if (pUnitsTreeView != null)
            {
                pUnitsTreeView.UpdateLocalisationTags();
            }

            BuildTreeView pAnimalsTreeView = m_pAnimalsTreeView;
            if (pAnimalsTreeView != null)
            {
                pAnimalsTreeView.UpdateLocalisationTags();
            }
        }

        /// <summary>
        /// Pick an estate for a new entity.
        /// </summary>
        /// <param name="pEntityTagObject"></param>
        /// <returns></returns>
        public virtual Estate PickEstate(TagObject pEntityTagObject)
        {
            Player pSelectedPlayer = GetSelectedPlayer();
            if (pSelectedPlayer != null)
            {
                // The entity is placed in the player's primary estate; with no player selected
                // this returns null.
                return pSelectedPlayer.PrimaryEstate;
            }

            return null;
        }

        /// <summary>
        /// Change the selected player.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">Any event arguments.</param>
        private void OnSelectedPlayerChanged(object sender, EventArgs e)
        {
            BuildTreeView pUnitsTreeView = m_pUnitsTreeView;
            if (pUnitsTreeView != null)
            {
                // The units tree has to learn that the estate returned by PickEstate now belongs
                // to a different player.
                pUnitsTreeView.OnEstateChanged();
            }
        }

        /// <summary>
        /// The form has been made visible (or invisible).
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">Any event arguments.</param>
        private void OnVisibleChanged(object sender, EventArgs e)
        {
            const bool TRUE = true;
            if (this.Visible == TRUE)
            {
                // In case anything has been clicked to the player list creation definitions, refresh the
                // list if the control is being made visible.
                PopulatePlayerList();

                // Select the first entry if it exists.
                if (listViewPlayers.Items.Count > 0)
                {
                    // Selecting the first item raises SelectedIndexChanged, so the units tree is
                    // told about the estate change as well.
                    listViewPlayers.Items[0].Selected = true;
                }
            }
        }

        /// <summary>
        /// Clear the player list.
        /// </summary>
        private void ClearPlayerList()
        {
            listViewPlayers.Items.Clear();

            // Free the icons in the list.
            ImageList pImageList = listViewPlayers.LargeImageList;
            if (pImageList != null)
            {
                // The list is detached from the image list before it is disposed, so it never
                // holds a disposed image list.
                listViewPlayers.LargeImageList = null;
                pImageList.Dispose();
            }
        }

        /// <summary>
        /// Get the currently selected player.
        /// </summary>
        /// <returns></returns>
        private Player GetSelectedPlayer()
        {
            if (listViewPlayers.SelectedItems.Count > 0)
            {
                ListViewItem pListViewItem = listViewPlayers.SelectedItems[0];
                if (pListViewItem != null)
                {
                    // Every item's Tag is expected to hold a Player; any other value makes this
                    // cast throw.
                    return (Player)pListViewItem.Tag;
                }
            }
            return null;
        }

        /// <summary>
        /// Fill the player list: one item per player, shown with the player's coloured profile.
        /// </summary>
        private void PopulatePlayerList()
        {
            ClearPlayerList();

            ImageList pImageList = new ImageList();
            pImageList.ColorDepth = ColorDepth.Depth32Bit;
            pImageList.ImageSize = new System.Drawing.Size(32, 32);
            listViewPlayers.LargeImageList = pImageList;

            List<Player>.Enumerator pEnumerator = (List<Player>.Enumerator)PlayerManager.Instance().GetPlayerList();
            while (pEnumerator.MoveNext())
            {
                Player pPlayer = pEnumerator.Current;
                // The profile is null when its silhouette image is missing; the item then has no
                // icon.
                System.Drawing.Bitmap pProfile = Player.GenerateColouredProfileBitmap(pPlayer.Color);
                int iImageIndex = -1;
                if (pProfile != null)
                {
                    pImageList.Images.Add(pProfile);
                    iImageIndex = pImageList.Images.Count - 1;
                }
                ListViewItem pListViewItem = listViewPlayers.Items.Add(pPlayer.Name, iImageIndex);
                pListViewItem.Tag = pPlayer;
            }
        }

        private BuildTreeView m_pUnitsTreeView;
        private BuildTreeView m_pAnimalsTreeView;
    }
}

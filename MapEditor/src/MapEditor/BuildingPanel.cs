using System;
using System.Windows.Forms;

namespace MapEditor
{
    /// <summary>
    /// The 'BuildingPanel' lists the buildable entities in a tree read from XML. Clicking one starts
    /// placing it in the 3D view.
    /// </summary>
    public partial class BuildingPanel : UserControl, BuildTreeView.IEstatePicker
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BuildingPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialise the building panel.
        /// </summary>
        public void Init()
        {
            // The old tree view is disposed first, so the panel only ever holds one.
            DeInit();

            // Create buildings tree view from XML file.
            m_pBuildingsTreeView = new BuildTreeView(this);
            Controls.Add(m_pBuildingsTreeView);
            m_pBuildingsTreeView.Init(App.getLocalAssetPath("editor_data/tree_view_buildings.xml"));
            m_pBuildingsTreeView.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// De-Initialise the subsystem.
        /// </summary>
        public void DeInit()
        {
            BuildTreeView pBuildingsTreeView = m_pBuildingsTreeView;
            if (pBuildingsTreeView != null)
            {
                pBuildingsTreeView.Dispose();
                m_pBuildingsTreeView = null;
            }
        }

        /// <summary>
        /// Update all text tags to which the localisation manager has an entry.
        /// </summary>
        public void UpdateLocalisationTags()
        {
            BuildTreeView pBuildingsTreeView = m_pBuildingsTreeView;
            if (pBuildingsTreeView != null)
            {
                pBuildingsTreeView.UpdateLocalisationTags();
            }
        }

        /// <summary>
        /// Pick an estate for a new building: neutral and hostile entries keep their fixed owners,
        /// any other building goes to the working estate, or to the default estate when none is set.
        /// </summary>
        public virtual Estate PickEstate(BuildTreeView.TagObject pEntityTagObject)
        {
            if (pEntityTagObject.m_eEstateAssignment != BuildTreeView.EEstateAssignment.CUSTOM)
            {
                return m_pDefaultEstatePicker.PickEstate(pEntityTagObject);
            }

            Estate pWorkingEstate = EstateManager.Instance().GetWorkingEstate();
            if (pWorkingEstate != null)
            {
                return pWorkingEstate;
            }

            return EstateManager.Instance().GetDefaultEstate();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BuildingPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BuildingPanel";
            this.Size = new System.Drawing.Size(275, 500);
            this.ResumeLayout(false);
        }

        private BuildTreeView m_pBuildingsTreeView;
        private BuildTreeView.IEstatePicker m_pDefaultEstatePicker = new DefaultEstatePickerObject();
    }
}

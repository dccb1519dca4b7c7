using System;
using System.Windows.Forms;

namespace MapEditor
{
    public partial class LayerViewPanel : UserControl
    {
        public LayerViewPanel()
        {
            InitializeComponent();
        }

        public void OnSceneLoaded()
        {
        }

        public void OnSceneUnloading()
        {
        }

        public void UpdateLocalisationTags()
        {
        }

        private void OnVisibilityChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// Every layer button shares this handler. Switching buttons raises CheckedChanged on both
        /// the old and the new one, so UpdateView runs twice per switch.
        /// </summary>
        private void OnLayerCheckStateChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        /// <summary>
        /// While the panel is visible the checked layer is drawn over the terrain, otherwise none
        /// is. A layer is named by its button's TabIndex; -1 means none.
        /// </summary>
        private void UpdateView()
        {
            int iLayer = -1;
            if (Visible)
            {
                foreach (RadioButton pButton in groupBoxLayers.Controls)
                {
                    if (pButton.Checked)
                    {
                        iLayer = pButton.TabIndex;
                    }
                }
            }

            NativeBridge.ShowLogicLayer(iLayer);
        }
    }
}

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
    }
}

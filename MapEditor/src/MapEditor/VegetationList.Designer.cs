using System.ComponentModel;
using System.Windows.Forms;

namespace MapEditor
{
	public partial class VegetationList : UserControl
	{
		private FlowLayoutPanel flowLayoutPanelButtons;

		bool m_bIsInitialising = false;

		private RadioButton m_pSelectedRadioButton = null;
		private IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
				if (components != null)
				{
					components.Dispose();
				}
			}
			finally
					{
			base.Dispose(true);
				}
			return;
		}

			base.Dispose(false);
		}
	}
}

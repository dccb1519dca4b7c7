/*
 * Releases the scenario dialog's own resources before the base Form disposal, which runs on both
 * branches.
 */
using System.Windows.Forms;
using EditorBase;
using Config = System.Configuration.ConfigurationManager;

namespace MapEditor
{
	public partial class ScenarioDialog : System.Windows.Forms.Form
	{
		protected override void Dispose( bool disposing )
		{
			if( disposing ) try
			{
				ReleaseResources();
			}
			finally
			{
				// This runs even if ReleaseResources throws, so the Form is still disposed.
				base.Dispose( disposing );
			}
			else base.Dispose( disposing );
		}
	}
}

/*
 * Edits an int property through a modal KeepRankPickerDialog that starts from the current value.
 * The dialog's SelectedKeepRank is returned whatever ShowDialog returns. With no editor service,
 * the value comes back unchanged.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace MapEditor
{
    public class KeepRankUIEditor : UITypeEditor
    {
	    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext pContext)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override Object EditValue(ITypeDescriptorContext pContext, IServiceProvider pProvider, Object pValue)
		{
			IWindowsFormsEditorService pService = (IWindowsFormsEditorService)pProvider.GetService(typeof(IWindowsFormsEditorService));
			int iValue = (int)pValue;
			
			if(pService != null)
			{
				KeepRankPickerDialog pInputDialog = new KeepRankPickerDialog(iValue);
				pService.ShowDialog(pInputDialog);
				iValue = pInputDialog.SelectedKeepRank;
			}

			return iValue;
		}
	}
}

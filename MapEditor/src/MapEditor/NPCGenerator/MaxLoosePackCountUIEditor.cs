/*
 * Edits an int property in a drop-down GenericTrackBarControl built with 1, 50, the current value
 * and 1, and returns the control's value. With no editor service, the value comes back unchanged.
 * pValue must be a boxed int.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace MapEditor.NPCGenerator
{
    public class MaxLoosePackCountUIEditor : UITypeEditor
    {
	    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext pContext)
		{
			return UITypeEditorEditStyle.DropDown;
		}

	    public override Object EditValue(ITypeDescriptorContext pContext, IServiceProvider pProvider, Object pValue)
		{
			IWindowsFormsEditorService pService = (IWindowsFormsEditorService)pProvider.GetService(typeof(IWindowsFormsEditorService));
			int iValue = (int)pValue;
			
			if(pService != null)
			{
				GenericTrackBarControl pInputDialog = new GenericTrackBarControl(1, 50, iValue, 1);
				pService.DropDownControl(pInputDialog);
				iValue = pInputDialog.Value;
			}

			return iValue;
		}
	}	
}

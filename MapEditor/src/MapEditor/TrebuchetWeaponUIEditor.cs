/*
 * Edits an int property that stores an ETrebuchetWeaponType. The int is cast to the enum for a
 * drop-down TrebuchetWeaponPickerControl, which also receives the editor service, and the picked
 * SelectedWeaponType is cast back to int. With no editor service, the value comes back unchanged.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;

namespace MapEditor
{
    public class TrebuchetWeaponUIEditor : UITypeEditor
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
				TrebuchetWeaponPickerControl pInputDialog = new TrebuchetWeaponPickerControl((ETrebuchetWeaponType)iValue, pService);
				pService.DropDownControl(pInputDialog);
				iValue = (int)pInputDialog.SelectedWeaponType;
			}

			return iValue;
		}
	}
}

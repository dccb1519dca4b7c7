/*
 * Handles an int marker index in the property grid, where the index equals colour * 8 + number.
 * PaintValue fills the preview box with the colour for the index, and EditValue splits the index
 * into the dialog's Colour and Number fields and joins them again on OK.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace MapEditor
{
    public class MapMarkerPickerUIEditor : UITypeEditor
    {
	    public override bool GetPaintValueSupported(ITypeDescriptorContext pContext)
			{return true;}


    	public override void PaintValue(PaintValueEventArgs e)
        {
			int iMarkerIndex = 0;
			if(e.Value != null)
			{
				int iValue = (int)e.Value;
				if(iValue > 31)
					iValue = 31;
				if(iValue < 0)
					iValue = 0;

				// Clamped to 0..31, so the colour is always 0..3, which the cases below handle; e.g. 19
				// gives colour 2 (red).
				iMarkerIndex = iValue/8;
			}
			
			// A null value leaves the index at 0, which paints blue.
			SolidBrush pBrush = null;
			switch(iMarkerIndex)
			{
				case 0:
					pBrush = new SolidBrush(Color.Blue);
					break;
				case 1:
					pBrush = new SolidBrush(Color.Green);
					break;
				case 2:
					pBrush = new SolidBrush(Color.Red);
					break;
				case 3:
					pBrush = new SolidBrush(Color.Yellow);
					break;
			}

			Region pRegion = new Region(e.Bounds);

			e.Graphics.FillRegion(pBrush, pRegion);
        }

	    public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext pContext)
		{
			return UITypeEditorEditStyle.Modal;
		}

	    public override Object EditValue(ITypeDescriptorContext pContext, IServiceProvider pProvider, Object pValue)
		{
			IWindowsFormsEditorService pService = (IWindowsFormsEditorService)pProvider.GetService(typeof(IWindowsFormsEditorService));
			// Stays 0 when pValue is null and the dialog is cancelled.
			int iResult = 0;

			if(pService != null)
			{
				MapMarkerPickerDialog pDialog = new MapMarkerPickerDialog();
				if(pValue != null)
				{
					int iValue = (int)pValue;
					iResult = iValue;
					if(iValue > 32)
						iValue = 32;
					if(iValue < 0)
						iValue = 0;

					// For example, 13 gives Colour 1 and, below, Number 5.
					pDialog.Colour = iValue/8;

					iValue = (int)pValue;
					if(iValue > 32)
						iValue = 32;
					if(iValue < 0)
						iValue = 0;
					
					pDialog.Number = (iValue % 8);
				}
				
				// On cancel, the original value (or 0) is returned.
				if(pService.ShowDialog(pDialog) == DialogResult.OK)
				{
					// For example, Colour 2 and Number 3 give 19.
					int iMarkerIndex = (pDialog.Colour*8) + pDialog.Number;
					iResult = iMarkerIndex;
				}
			}

			return iResult;
		}
	}
}

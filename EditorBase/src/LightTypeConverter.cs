using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace EditorBase
{
    #region LightTypeConverter
    /// <summary>
    /// Restricts the light type to three fixed names chosen from a closed drop-down. Typed values
    /// that are not in the list are not accepted.
    /// </summary>
    public class LightTypeConverter : StringConverter
	{
		//this method will indicate if combo box will be drop-down or not
		// a value of true indicates to provide a list of possible values
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		//this method will indicate if combo box will allow free form entry or not
		//a value of true indicates a closed list and only items selected from the list are permissible
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		//this method returns a collection of standard values
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
	
			ArrayList aryValues = new ArrayList();
			aryValues.Add("Point");
			aryValues.Add("Directional");
			aryValues.Add("Spot");

			return new TypeConverter.StandardValuesCollection(aryValues);
		}
	}
	#endregion
}

/*
 * Shows the property as a drop-down that is limited to the two strings "Outlaw" and "Archer",
 * because the standard values are also marked exclusive.
 */
using System.ComponentModel;

namespace MapEditor.NPCGenerator
{
	public class BanditTypeConverter : TypeConverter
	{

	public override bool GetStandardValuesSupported(ITypeDescriptorContext pContext)
	{return true;}

    public override bool GetStandardValuesExclusive(ITypeDescriptorContext pContext)
	{return true;}

    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext pContext)
	{		
		return new StandardValuesCollection(new string[]{"Outlaw", "Archer"});
	}
	}	
}

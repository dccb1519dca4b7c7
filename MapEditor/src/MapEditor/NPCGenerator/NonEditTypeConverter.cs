/*
 * Marks any standard values as exclusive, so that free text entry is refused.
 */
using System.ComponentModel;

namespace MapEditor.NPCGenerator
{
	public class NonEditTypeConverter : TypeConverter
	{
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext pContext)
		{
			return true;
		}
	}	
}

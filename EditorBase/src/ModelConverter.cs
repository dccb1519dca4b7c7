/*
 * A string converter whose property offers standard values and accepts only those;
 * GetStandardValues keeps the base behaviour.
 */
using System.ComponentModel;

namespace EditorBase
{
    public class ModelConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}

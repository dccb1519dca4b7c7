/*
 * String type converter reporting that standard values exist and that only they are accepted.
 */
using System.ComponentModel;

namespace EditorBase
{
    public class PhysicsConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Returning true rules out free text outside the standard values.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}

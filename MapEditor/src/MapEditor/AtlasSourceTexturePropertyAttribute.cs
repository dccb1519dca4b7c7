/*
 * Marks a property with a field name that is passed to the constructor and kept in a public field;
 * only properties may carry it.
 */
using System;
using System.Windows.Forms;

namespace MapEditor
{
    /// <summary>
    /// Atlas Source Texture Marker
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class AtlasSourceTexturePropertyAttribute : System.Attribute
    {
        public AtlasSourceTexturePropertyAttribute(String fieldName)
        {
            FieldName = fieldName;
        }

        public string FieldName;
    };
}

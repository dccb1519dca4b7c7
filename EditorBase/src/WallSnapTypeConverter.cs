/*
 * Restricts a string property to three wall snapping modes: Disabled, Center or Bounding Box.
 */
using System.Collections;
using System.ComponentModel;

public class WallSnapTypeConverter : StringConverter
{
    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
        return true;
    }

    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
        return true;
    }

    public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
        // The list is rebuilt on every call and shown in this order. Because the values are
        // exclusive, the property grid offers no free text.
        ArrayList arrayList = new ArrayList();
        arrayList.Add("Disabled");
        arrayList.Add("Center");
        arrayList.Add("Bounding Box");
        return new TypeConverter.StandardValuesCollection(arrayList);
    }
}

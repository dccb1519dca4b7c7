/*
 * Restricts a string property to a drop-down of four connection choices: None, Up, Down, or Up and
 * Down.
 */
using System.Collections;
using System.ComponentModel;

public class WallSnapConnectionPointTypeConverter : StringConverter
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
        // A new list is built on every call, and its order is the order shown. Because the values
        // are exclusive, only these exact strings can be chosen.
        ArrayList arrayList = new ArrayList();
        arrayList.Add("None");
        arrayList.Add("Up");
        arrayList.Add("Down");
        arrayList.Add("Up and Down");
        return new TypeConverter.StandardValuesCollection(arrayList);
    }
}

/*
 * Lets a property grid edit an estate through a closed dropdown. Typed or picked names are looked
 * up as estate objects in the EstateManager singleton, and that manager's estate array supplies
 * the list entries.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Globalization;

namespace MapEditor{
/// <summary>
/// type converter for estates to show a dropdown with all pre-defined estate types in the UI
/// </summary>
public class EstateTypeConverter : TypeConverter
{
  /// 
  /// CanConvertFrom
  /// 
  public override bool CanConvertFrom(ITypeDescriptorContext pContext, System.Type pSourceType)
  {
    if (pSourceType == typeof(string))
      return true;
    return base.CanConvertFrom(pContext,pSourceType);
  }
  /// 
  /// ConvertFrom
  /// 
  public override object ConvertFrom(ITypeDescriptorContext pContext, System.Globalization.CultureInfo pCulture, object pValue)
  {
    // A null value gives a null type here, so it skips the lookup and goes to the base converter.
    if (((pValue!=null) ? pValue.GetType() : null)==typeof(string))
    {
      string pName = (string)pValue;
      return EstateManager.Instance().GetEstateFromName(pName);
    }
    return base.ConvertFrom(pContext,pCulture,pValue);
  }

  /// 
  /// GetStandardValuesSupported
  /// 
  public override bool GetStandardValuesSupported(ITypeDescriptorContext pContext)
  {
    return true;
  }

  /// 
  /// GetStandardValuesExclusive
  /// 
  public override bool GetStandardValuesExclusive(ITypeDescriptorContext pContext)
  {
    // Returning true limits input to the listed estates, so the grid offers no free text.
    return true;
  }
  /// 
  /// GetStandardValues
  /// 
  public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext pContext)
  {
    return new StandardValuesCollection(EstateManager.Instance().GetEstateArray());
  }
}

}

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace EditorBase
{
    #region Converters

    #region PreviewEntityConverter
    /// <summary>
    /// Offers only the decorations already chosen on the point's styles as preview choices.
    /// context.Instance is expected to be a DecorationPointShape.
    /// </summary>
    public class PreviewEntityConverter : StringConverter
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
			DecorationPointShape instance = (DecorationPointShape)context.Instance;

			ArrayList aryValues = new ArrayList();
			// Styles left at "None" are left out. Two styles with the same decoration produce
			// duplicate entries.
			foreach(StyleType s in instance.Styles)
				if (s.SelectedDecoration != "None")
				aryValues.Add(s.SelectedDecoration);

			return new TypeConverter.StandardValuesCollection(aryValues);
		}
	}
	#endregion

	#region DecorationEntityConverter
	/// <summary>
	/// The drop-down lists a style's DecorationEntities. It works only when the context's property
	/// descriptor is a StyleTypeDescriptor.
	/// </summary>
	public class DecorationEntitySelector : TypeConverter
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

			return new TypeConverter.StandardValuesCollection(((StyleTypeDescriptor)context.PropertyDescriptor)._dataObject.DecorationEntities.ToArray());
		}
	
	}
	#endregion
    
    #region StyleListConverter

    public class StyleListConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Shows an empty summary for the collapsed style list in the grid, while the expanded rows
		/// show each style.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
		{
			if (destType == typeof(string))
			{
				return "";
			}
			return base.ConvertTo(context, culture, value, destType);
		}

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		/// <summary>
		/// Gives each style its own grid row, named after the style's ToString.
		/// </summary>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
            List<PropertyDescriptor> pdArray = new List<PropertyDescriptor>();
			foreach (StyleType f in (List<StyleType>)value)
			{
				StyleTypeDescriptor pd = new StyleTypeDescriptor(f.ToString(), f);
				pdArray.Add(pd);
			}
			return new PropertyDescriptorCollection(pdArray.ToArray());
		}
    }

    #endregion

    #region StyleTypeDescriptor

    /// <summary>
    /// Exposes one StyleType as a grid row whose value is its selected decoration string.
    /// </summary>
    internal class StyleTypeDescriptor : PropertyDescriptor
    {
        public StyleType _dataObject;

        public StyleTypeDescriptor(string name, StyleType dataObject) : base(name, null)
        {
            _dataObject = dataObject;
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get { return typeof(IList); }
        }

        public override object GetValue(object component)
        {
            return _dataObject.SelectedDecoration;
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override Type PropertyType
        {
            get { return _dataObject.GetType(); }
        }

        public override void ResetValue(object component)
        {
        }

        /// <summary>
        /// Writes straight to the StyleType, so the change is shared with the shape's style list.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            _dataObject.SelectedDecoration = (string)value;
        }

        /// <summary>
        /// Returning false marks the value as not changed from its default in the grid.
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }
    }

    #endregion
    
    #endregion
}

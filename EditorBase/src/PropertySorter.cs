using System;
using System.ComponentModel;

namespace EditorBase
{
	/// <summary>
	/// Position of a property in the grid for types converted with PropertySorter.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class PropertyOrderAttribute : Attribute
	{
		private int m_iOrder;

		public PropertyOrderAttribute(int iOrder)
		{
			m_iOrder = iOrder;
		}

		public int Order
		{
			get { return m_iOrder; }
		}
	}

	/// <summary>
	/// Expands an object in the property grid and lists its properties by PropertyOrder, then by
	/// name; properties without the attribute come last.
	/// </summary>
	public class PropertySorter : ExpandableObjectConverter
	{
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection pProperties = TypeDescriptor.GetProperties(value, attributes);
			PropertyDescriptor[] pSorted = new PropertyDescriptor[pProperties.Count];
			pProperties.CopyTo(pSorted, 0);
			Array.Sort(pSorted, delegate (PropertyDescriptor a, PropertyDescriptor b)
			{
				int iOrder = GetOrder(a).CompareTo(GetOrder(b));
				return iOrder != 0 ? iOrder : string.Compare(a.Name, b.Name, StringComparison.Ordinal);
			});
			return new PropertyDescriptorCollection(pSorted);
		}

		private static int GetOrder(PropertyDescriptor pProperty)
		{
			PropertyOrderAttribute pOrder = (PropertyOrderAttribute)pProperty.Attributes[typeof(PropertyOrderAttribute)];
			return pOrder != null ? pOrder.Order : int.MaxValue;
		}
	}
}

/*
 * Describes one editable entity property. EntityPropertyTemplate keeps its name, type tag and
 * display data in public fields, checks that the name and tag are set, and maps the tag to a CLR
 * type. It can also produce an EntityDynamicPropertyTemplate, a read-only pair of name and tag.
 */
namespace MapEditor
{
	public class EntityDynamicPropertyTemplate
	{
		private string m_pDynamicPropertyName;

		private EPropertyType m_eDynamicPropertyType;

		public string DynamicPropertyName
		{
			get
			{
				return this.m_pDynamicPropertyName;
			}
		}

		public EPropertyType DynamicPropertyType
		{
			get
			{
				return this.m_eDynamicPropertyType;
			}
		}

		public EntityDynamicPropertyTemplate(string pName, EPropertyType eDynamicPropertyType)
		{
			this.m_pDynamicPropertyName = pName;
			this.m_eDynamicPropertyType = eDynamicPropertyType;
		}
	}
	public class EntityPropertyTemplate
	{
		public string m_pDynamicPropertyName;

		public EPropertyType m_eDynamicPropertyType;

		public string m_pDisplayItemName;

		public string m_pDisplayItemDescription;

		public object m_pDisplayItemDefaultValue;

		public System.Type m_pDisplayItemUIEditorAttributeType;

		public System.Type m_pDisplayItemTypeConverterAttributeType;

		public bool IsValid()
		{
			return !string.IsNullOrEmpty(this.m_pDynamicPropertyName) && this.m_eDynamicPropertyType != EPropertyType.INVALID;
		}

		/// <summary>
		/// The new modifier hides object.GetType, so only calls made through an
		/// EntityPropertyTemplate reference reach this mapping; called through object, they return
		/// the runtime type. Tags not listed here, INVALID among them, give null.
		/// </summary>
		public new System.Type GetType()
		{
			switch (this.m_eDynamicPropertyType)
			{
			case EPropertyType.BOOLEAN:
				return typeof(bool);
			case EPropertyType.INTEGER:
				return typeof(int);
			case EPropertyType.FLOAT:
				return typeof(float);
			case EPropertyType.STRING:
				return typeof(string);
			default:
				return null;
			}
		}

		public EntityDynamicPropertyTemplate GetDynamicPropertyTemplate()
		{
			return new EntityDynamicPropertyTemplate(this.m_pDynamicPropertyName, this.m_eDynamicPropertyType);
		}
	}
}

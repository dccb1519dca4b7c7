/*
 * Lets a property grid edit a set of properties defined at run time. AddProperty records a spec
 * with its starting value and tag, and GetProperties wraps each spec in a descriptor. Each
 * descriptor then reads and writes its value through the table's indexer by property name. Values
 * and tags are keyed by name, while the spec list keeps insertion order.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace EditorBase
{
  /// <summary>
  /// Signature of SetValue handlers; the sender passed is the table.
  /// </summary>
  public delegate void PropertySpecEventHandler(object sender, PropertySpecEventArgs e);

  /// <summary>
  /// A bag of properties described by PropertySpecs, each holding a value (starting at the spec's
  /// default) and a tag object the owner attaches. The property grid shows the specs as ordinary
  /// properties; an edit stores the value and raises SetValue.
  /// </summary>
  public class PropertyTable : ICustomTypeDescriptor
  {
    public event PropertySpecEventHandler SetValue;

    public PropertyTable()
    {
      m_pProperties = new ArrayList();
      m_pValues = new Hashtable();
      m_pTags = new Hashtable();
    }

    /// <summary>
    /// Read-only replaces the spec's whole attribute array with just ReadOnlyAttribute.Yes,
    /// dropping any attributes it had. Adding a second spec with the same name lists it twice, but
    /// both entries share one value and the later tag.
    /// </summary>
    public void AddProperty(PropertySpec pProperty, object pTag, bool bReadOnly)
    {
      if (bReadOnly)
        pProperty.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
      m_pProperties.Add(pProperty);
      m_pValues[pProperty.Name] = pProperty.DefaultValue;
      m_pTags[pProperty.Name] = pTag;
    }

    /// <summary>
    /// The specs in the order they were added.
    /// </summary>
    public ArrayList Properties
    {
      get { return m_pProperties; }
    }

    /// <summary>
    /// Looks up by name; a name never added gives null, since Hashtable returns null for a missing
    /// key.
    /// </summary>
    public object GetTag(PropertySpec pProperty)
    {
      return m_pTags[pProperty.Name];
    }

    /// <summary>
    /// Raw value access by name; setting a value here does not raise SetValue.
    /// </summary>
    public object this[string strName]
    {
      get { return m_pValues[strName]; }
      set { m_pValues[strName] = value; }
    }

    #region ICustomTypeDescriptor

    /// <summary>
    /// Builds fresh descriptors on every call and ignores the attribute filter, so every spec is
    /// always returned.
    /// </summary>
    public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
    {
      PropertyDescriptor[] pDescriptors = new PropertyDescriptor[m_pProperties.Count];
      for (int i = 0; i < m_pProperties.Count; i++)
        pDescriptors[i] = new PropertySpecDescriptor((PropertySpec)m_pProperties[i], this);
      return new PropertyDescriptorCollection(pDescriptors);
    }

    public PropertyDescriptorCollection GetProperties()
    {
      return GetProperties(new Attribute[0]);
    }

    public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
    public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
    public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
    public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
    public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
    public PropertyDescriptor GetDefaultProperty() { return null; }
    public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
    public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
    public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
    /// <summary>
    /// Values live in the table itself, so the table is the component behind every descriptor.
    /// </summary>
    public object GetPropertyOwner(PropertyDescriptor pd) { return this; }

    #endregion

    /// <summary>
    /// Shows one spec in the grid: its type, category, description, editor and converter.
    /// </summary>
    private class PropertySpecDescriptor : PropertyDescriptor
    {
      private PropertySpec m_pProperty;
      private PropertyTable m_pTable;

      public PropertySpecDescriptor(PropertySpec pProperty, PropertyTable pTable)
        : base(pProperty.Name, pProperty.Attributes)
      {
        m_pProperty = pProperty;
        m_pTable = pTable;
      }

      public override Type ComponentType { get { return typeof(PropertyTable); } }
      /// <summary>
      /// True when the spec was added read-only, since AddProperty put ReadOnlyAttribute.Yes into
      /// the attributes handed to the base constructor.
      /// </summary>
      public override bool IsReadOnly { get { return Attributes.Contains(ReadOnlyAttribute.Yes); } }
      public override Type PropertyType { get { return m_pProperty.MainType; } }
      public override string Category { get { return m_pProperty.Category; } }
      public override string Description { get { return m_pProperty.Description; } }

      /// <summary>
      /// A converter type on the spec is instantiated anew on each access; otherwise the base
      /// chooses one from PropertyType.
      /// </summary>
      public override TypeConverter Converter
      {
        get
        {
          if (m_pProperty.ConverterType != null)
            return (TypeConverter)Activator.CreateInstance(m_pProperty.ConverterType);
          return base.Converter;
        }
      }

      public override object GetEditor(Type editorBaseType)
      {
        if (m_pProperty.EditorType != null)
          return Activator.CreateInstance(m_pProperty.EditorType);
        return base.GetEditor(editorBaseType);
      }

      /// <summary>
      /// Reset and default-value serialization are switched off, so the grid never offers a reset.
      /// </summary>
      public override bool CanResetValue(object component)
      {
        return false;
      }

      public override void ResetValue(object component)
      {
      }

      public override bool ShouldSerializeValue(object component)
      {
        return false;
      }

      public override object GetValue(object component)
      {
        return m_pTable[m_pProperty.Name];
      }

      /// <summary>
      /// The value is stored before the event fires, so handlers reading the table see the new
      /// value. The handler is copied to a local first so that an unsubscribe cannot null it
      /// between the test and the call.
      /// </summary>
      public override void SetValue(object component, object value)
      {
        m_pTable[m_pProperty.Name] = value;
        PropertySpecEventHandler pHandler = m_pTable.SetValue;
        if (pHandler != null)
          pHandler(m_pTable, new PropertySpecEventArgs(m_pProperty, value));
      }
    }

    private ArrayList m_pProperties;
    private Hashtable m_pValues;
    private Hashtable m_pTags;
  }
}

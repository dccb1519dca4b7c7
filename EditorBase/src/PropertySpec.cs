/*
 * Describes one editable property: its name, type, category, description, default value, editor
 * type, converter type and attributes. The constructors and the Init overloads fill these fields,
 * with the shorter overloads taking fewer values. The constructors leave the editor and converter
 * at their null defaults when those arguments are missing. The shorter Init overloads do not touch
 * the editor and converter, so values from an earlier full call survive a reinit. Every
 * constructor and Init resets Attributes to null. PropertySpecEventArgs pairs a spec with a
 * writable value, so an event handler can replace the value and the raiser can read it afterwards.
 */
using System;
using System.ComponentModel;

namespace EditorBase 
{   
  public class PropertySpec 
  {
    /// <summary>
    /// Only this constructor and the seven-argument Init set the editor and converter types.
    /// </summary>
    public PropertySpec(string name, Type type, string  category, string description, object defaultValue, Type editor, Type typeConverter)
    {
      m_sPropertyName  = name;
      m_tProperyType   = type;
      m_sCategory      = category; 
      m_sDescription   = description;            
      m_oDefaultValue  = defaultValue;
      m_pAttributes    = null;
      m_pEditor        = editor;
      m_tTypeConverter = typeConverter;
    }

    /// <summary>
    /// The editor and converter keep their null field defaults here.
    /// </summary>
    public PropertySpec(string name, Type type, string  category, string description, object defaultValue)
    {
      m_sPropertyName  = name;
      m_tProperyType   = type;
      m_sCategory      = category; 
      m_sDescription   = description;            
      m_oDefaultValue  = defaultValue;
      m_pAttributes    = null;
    }

    public PropertySpec(string name, Type type, string  category, string description)
    {
      m_sPropertyName  = name;
      m_tProperyType   = type;
      m_sCategory      = category; 
      m_sDescription   = description;            
      m_oDefaultValue  = null;
      m_pAttributes    = null;
    }

    /// <summary>
    /// Description and default value are null, so consumers must accept a spec with only a name,
    /// type and category.
    /// </summary>
    public PropertySpec(string name, Type type, string category)
    {
      m_sPropertyName  = name;
      m_tProperyType   = type;
      m_sCategory      = category; 
      m_sDescription   = null;            
      m_oDefaultValue  = null;
      m_pAttributes    = null;
    }

    public PropertySpec(string name, Type type)
    {
      m_sPropertyName  = name;
      m_tProperyType   = type;
      m_sCategory      = null; 
      m_sDescription   = null;            
      m_oDefaultValue  = null;
      m_pAttributes    = null;
    }

    /// <summary>
    /// Init reuses an existing instance instead of allocating a new spec.
    /// </summary>
    public void Init(string name, Type type, string  category, string description, object defaultValue, Type editor, Type typeConverter)
    {
      m_sPropertyName  = name;
      m_tProperyType   = type;
      m_sCategory      = category; 
      m_sDescription   = description;            
      m_oDefaultValue  = defaultValue;
      m_pAttributes    = null;
      m_pEditor        = editor;
      m_tTypeConverter = typeConverter;
    }

    /// <summary>
    /// m_pEditor and m_tTypeConverter are left as they were; a spec first given editor E keeps E
    /// after this call.
    /// </summary>
    public void Init(string name, Type type, string  category, string description, object defaultValue)
    {
      m_sPropertyName  = name;
      m_tProperyType   = type;
      m_sCategory      = category; 
      m_sDescription   = description;            
      m_oDefaultValue  = defaultValue;
      m_pAttributes    = null;
    }

    public void Init(string name, Type type, string  category, string description)
    {
      m_sPropertyName  = name;
      m_tProperyType   = type;
      m_sCategory      = category; 
      m_sDescription   = description;            
      m_oDefaultValue  = null;
      m_pAttributes    = null;
    }

    public void Init(string name, Type type, string category)
    {
      m_sPropertyName  = name;
      m_tProperyType   = type;
      m_sCategory      = category; 
      m_sDescription   = null;            
      m_oDefaultValue  = null;
      m_pAttributes    = null;
    }

    /// <summary>
    /// Category, description and default become null, while any earlier editor and converter
    /// remain.
    /// </summary>
    public void Init(string name, Type type)
    {
      m_sPropertyName  = name;
      m_tProperyType   = type;
      m_sCategory      = null; 
      m_sDescription   = null;            
      m_oDefaultValue  = null;
      m_pAttributes    = null;
    }

    /// <summary>
    /// This is null after any constructor or Init, so attributes must be assigned after the last
    /// Init.
    /// </summary>
    public Attribute[] Attributes 
    {
      get { return m_pAttributes;}
      set { m_pAttributes = value; }
    }

    public string Category 
    {
      get { return m_sCategory;}
      set { m_sCategory = value; }
    }

    /// <summary>
    /// This holds a converter Type, not an instance; the same holds for EditorType.
    /// </summary>
    public Type ConverterType 
    {
      get { return m_tTypeConverter;}
      set { m_tTypeConverter = value; }
    }
    public object DefaultValue 
    {
      get { return m_oDefaultValue;}
      set { m_oDefaultValue = value; }
    }

    public string Description 
    {
      get { return m_sDescription; }
      set { m_sDescription = value; }
    }

    public Type EditorType 
    {
      get { return m_pEditor;}
      set { m_pEditor = value; }
    }

    public string Name 
    {
      get { return m_sPropertyName; }
      set { m_sPropertyName = value; }
    }

    public Type MainType 
    {
      get { return m_tProperyType; }
      set { m_tProperyType = value; }
    }

    private Attribute  [] m_pAttributes; 
    private string         m_sCategory; 
    private Type         m_tTypeConverter;
    private object        m_oDefaultValue;
    private string         m_sDescription;
    private Type                 m_pEditor; 
    private string       m_sPropertyName;
    private Type      m_tProperyType;
  }
  
  public class PropertySpecEventArgs : EventArgs 
  {
    public PropertySpecEventArgs(PropertySpec pProperty, object val)
    {
      m_pProperty = pProperty;
      // This goes through the Value setter, so the initial value and any handler's replacement
      // share one field.
      Value = val;
    }
    public PropertySpec Property 
    {
      get { return m_pProperty; }
    }
    public object Value 
    {
      get { return m_pPropValue; }
      set { m_pPropValue = value; }
    }
    private PropertySpec m_pProperty;
    private object m_pPropValue;
  }



}

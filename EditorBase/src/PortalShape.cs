using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing.Design;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;

using EditorManaged;

namespace EditorBase
{
  /// <summary>
  /// Target node name type converter
  /// </summary>
  public class TargetNodeNameConverter : StringConverter
  {
    /// <summary>
    /// The property grid offers a fixed list of names instead of plain free text.
    /// </summary>
    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    /// <summary>
    /// Only the listed names are accepted, so the user cannot type a node that does not exist.
    /// </summary>
    public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
    {
      return true;
    }
    
    public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
      // Return an object list
      ArrayList list = new ArrayList();

      // Collect the names of all node shapes
      IEnumerator etr = ShapeManager.Instance().Shapes;
      // Scans every shape the manager holds each time the list is opened.
      while (etr.MoveNext())
      {
        Shape item = (Shape)etr.Current;
        // Compares the exact type, so classes derived from NodeShape are not listed.
        if (item.GetType() == typeof(NodeShape))
          list.Add(item.ShapeName);
      }

      // Return the list
      return new TypeConverter.StandardValuesCollection(list);
    }
  }
  /// <summary>
  /// Portal Shape
  /// </summary>
  [Serializable]
  public class PortalShape : PlaneShape
  {
    /// <summary>
    /// Serialized data ctor
    /// </summary>
    public PortalShape(SerializationInfo info, StreamingContext ctxt) : base(info,ctxt)
    {
      // A portal's target is stored as an object reference, not by its name.
      try
      {
        // Get version info
        short iVersion = info.GetInt16("PortalShape_Version");
        // Versions below 1 have no target and leave it null.
        if (iVersion < 1)
          return;

        // Restore  member-variables of version 1
        m_pTargetNode  = (NodeShape)info.GetValue("TargetNode", typeof(NodeShape));
      }
      catch
      {
        // reinit
        base.Dispose(true);
        // Releases base resources before rethrowing the load failure.
        throw;
      }
    }

    /// <summary>
    /// Default constructor
    /// </summary>
    public PortalShape()
    {
      m_pTargetNode = null;
    }

    /// <summary>
    /// Cleanup
    /// </summary>
    private void CleanUp()
    {
      
    }

    /// <summary>
    /// Init function
    /// </summary>
    public override void Init()
    {
      base.Init();
    }
    
    /// <summary>
    /// DeInit function
    /// </summary>
    public override void DeInit()
    {
      base.DeInit();
    }


    /// <summary>
    /// Serialized data to target stream
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      // Set the base class data
      base.GetObjectData(info, ctxt);

      // Set version (Mark 1)
      info.AddValue("PortalShape_Version", (short)1); 
      // Serializes the referenced node object, which may be null when no target is set.
      info.AddValue("TargetNode", m_pTargetNode);
    }

    /// <summary>
    /// Post deserialisation event
    /// </summary>
    override public void OnDeserialization(Object sender)
    {
      // Set the base class data
      base.OnDeserialization(sender);
    }

    /// <summary>
    /// Export shape to xml
    /// </summary>
    public override XmlElement Export(XmlDocument pDocument, XmlElement pParent)
    { 
      // Get Base
      XmlElement pNewParent = base.Export(pDocument, pParent);

      // Write target
      if (m_pTargetNode != null)
      {
        // Only the target node's position is exported, not its name.
        XmlElement pPoint = pDocument.CreateElement("target");
        m_pTargetNode.Position.Export(pDocument, pPoint);
        pNewParent.AppendChild(pPoint);
      }

      return pNewParent;
    }


    //
    // Adjust properties
    //

    /// <summary>
    /// Get type of shape
    /// </summary>
    override public string TypeName
    {
      get { return "Portal"; }
    }

    /// <summary>
    /// Gets or sets the target node of a portal.
    /// </summary>
    [Category("Target"),
     DisplayName("Target Node"),
     Description("Set the node which entities that enter this portal will end up at."),
     TypeConverter(typeof(TargetNodeNameConverter))]
    public string TargetNode
    {
      get
      {
        // "No Target" is only a display string; assigning it looks up a shape by that name.
        if (m_pTargetNode == null) return "No Target";
        return m_pTargetNode.m_strShapeName;
      }

      set
      {
        // Search node in target
        m_pTargetNode = ShapeManager.Instance().SearchShapeByName(value) as NodeShape;
      }
    }

    /// <summary>
    /// Cleans up the portal shape.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    override protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          CleanUp();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
        base.Dispose(false);
    }

    private NodeShape m_pTargetNode;
  }
}

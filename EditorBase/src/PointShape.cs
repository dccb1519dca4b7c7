using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;

using EditorManaged;
using static EditorBase.Module1;

namespace EditorBase
{
  /// <summary>
  /// Class for Point Shape
  /// </summary>
  [Serializable]
  public class PointShape : Shape
  {
    /// <summary>
    /// Restores a point shape; it holds no data of its own beyond its version number.
    /// </summary>
    unsafe public PointShape(SerializationInfo info, StreamingContext ctxt) : base(info,ctxt)
    {
      // Set the pointer to NULL
      m_pSelectionBoundingBox = null;

      // The version is read but never checked, so a missing key still throws and reaches the
      // cleanup below.
      try
      {
       // Get version info
       short iVersion = info.GetInt16("PointShape_Version");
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
    unsafe public PointShape()
    {
      m_pSelectionBoundingBox = null;
      m_bInsideObstacle = false;
    }

    /// <summary>
    /// Cleanup
    /// </summary>
    unsafe private void CleanUp()
    {
      // Releases the box when the shape is disposed; DeInit frees it separately and sets the field
      // to null.
      VBaseDealloc_rel(m_pSelectionBoundingBox);
    }

    /// <summary>
    /// Init function
    /// </summary>
    unsafe public override void Init()
    {
      // Allocates 32 bytes of native memory; the min and max start inverted so the box is empty.
      VisBoundingBox_cl* pBoundingBox = (VisBoundingBox_cl*)VBaseAlloc_rel(32);
      try
      {
        if (pBoundingBox != null)
        {
          pBoundingBox->m_vMin.x = float.MaxValue;
          pBoundingBox->m_vMin.y = float.MaxValue;
          pBoundingBox->m_vMin.z = float.MaxValue;
          pBoundingBox->m_vMin.w = 1.0f;

          VisVector_cl* pMax = &pBoundingBox->m_vMax;
          pMax->x = float.MinValue;
          pMax->y = float.MinValue;
          pMax->z = float.MinValue;
          pMax->w = 1.0f;
        }
      }
      catch
      {
        // Frees the allocation if setup throws, before the pointer is stored.
        VBaseDealloc_rel(pBoundingBox);
        throw;
      }

      // Set the bounding box
      m_pSelectionBoundingBox = pBoundingBox;
    }

    /// <summary>
    /// Deinitializes the shape.
    /// </summary>
    unsafe public override void DeInit()
    {
      // Setting the field to null afterwards keeps a later Dispose from reaching a box that was
      // already freed.
      if (m_pSelectionBoundingBox != null)
      {
        VBaseDealloc_rel(m_pSelectionBoundingBox);
        m_pSelectionBoundingBox = null;
      }

      // Runs after the shape's own native memory is released.
      base.DeInit();
    }

    /// <summary>
    /// Serialize data
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      // Must come first so that it matches the read order of the base serialization constructor.
      base.GetObjectData(info, ctxt);  // most important!!!

      // Set version (only one version up to now)
      info.AddValue("PointShape_Version", (short)1); 
    }

    /// <summary>
    /// Post deserialization event
    /// </summary>
    unsafe public override void OnDeserialization(Object sender)
    {
      base.OnDeserialization(sender);

      // Rebuilds the box that the serialization constructor left null.
      VisBoundingBox_cl* pBoundingBox = (VisBoundingBox_cl*)VBaseAlloc_rel(32);
      try
      {
        if (pBoundingBox != null)
        {
          pBoundingBox->m_vMin.x = float.MaxValue;
          pBoundingBox->m_vMin.y = float.MaxValue;
          pBoundingBox->m_vMin.z = float.MaxValue;
          pBoundingBox->m_vMin.w = 1.0f;

          VisVector_cl* pMax = &pBoundingBox->m_vMax;
          pMax->x = float.MinValue;
          pMax->y = float.MinValue;
          pMax->z = float.MinValue;
          pMax->w = 1.0f;
        }
      }
      catch
      {
        VBaseDealloc_rel(pBoundingBox);
        throw;
      }

      // Set the bounding box
      m_pSelectionBoundingBox = pBoundingBox;
    }
    
    /// <summary>
    /// Export shape to xml
    /// </summary>
    public override XmlElement Export(XmlDocument pDocument, XmlElement pParent)
    {
      return base.Export(pDocument, pParent);
    }


    //
    // Adjust properties
    //

    /// <summary>
    /// Get type of shape
    /// </summary>
    public override string TypeName
    {
      get { return "Point"; }
    }

    /// <summary>
    /// Set the visibility
    /// </summary>
    [Browsable(false)]
    public override bool Visible { set { base.Visible = value; } }

    /// <summary>
    /// Set the scale value
    /// </summary>
    [Browsable(false)]
    public override Vector3f Scale { set { base.Scale = value; } }

    /// <summary>
    /// Set rotation
    /// </summary>
    public override Matrix3x3 Rotation { set { base.Rotation = value; } }

    /// <summary>
    /// Get the selection bounding box.
    /// </summary>
    [Browsable(false)]
    unsafe public override VisBoundingBox_cl* SelectionBoundingBox
    {
      get
      {
        if (m_pSelectionBoundingBox == null)
          return null;

        // Refreshed on every call from the current position; the earlier contents are thrown away.
        m_pSelectionBoundingBox->m_vMax.x  =  0.0f;
        m_pSelectionBoundingBox->m_vMax.y  =  0.0f;
        m_pSelectionBoundingBox->m_vMax.z  =  0.0f; 

        m_pSelectionBoundingBox->m_vMin.x =  0.0f;
        m_pSelectionBoundingBox->m_vMin.y =  0.0f;
        m_pSelectionBoundingBox->m_vMin.z =  0.0f;  

        VisVector_cl* pPosition = Position.NativeInstance;

        // Get Bounding Box
        m_pSelectionBoundingBox->m_vMin.AddToThis(pPosition);
        m_pSelectionBoundingBox->m_vMax.AddToThis(pPosition);

        // add a security boundary
        m_pSelectionBoundingBox->ExpandBy(25.0f);

        return m_pSelectionBoundingBox;
      }
    }


    //
    // Clean-Up
    //

    /// <summary>
    /// Cleans up the point shape.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    override protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        // The base Dispose runs even if CleanUp throws.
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


    unsafe private VisBoundingBox_cl* m_pSelectionBoundingBox;
    private bool m_bInsideObstacle;
  }
}

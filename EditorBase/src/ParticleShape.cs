using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml;

using EditorManaged;
using static EditorBase.Module1;

namespace EditorBase
{
  /// <summary>
  /// Class for Particle Shape 
  /// </summary>
  [Serializable]
  public class ParticleShape : Shape
  {
    /// <summary>
    /// Restores a particle shape from a stream; the native effect instance is not recreated here
    /// and starts out null.
    /// </summary>
    unsafe public ParticleShape(SerializationInfo info, StreamingContext ctxt) : base(info,ctxt)
    {
      // Set the pointer to the actual instance to NULL
      m_pInstance    = null;

      // The selection box is allocated later in OnDeserialization, so it must be null until then.
      m_pSelectionBoundingBox = null;

      try
      {
        // Get the version info
        short iVersion = info.GetInt16("ParticleShape_Version");
        // Only version 1 carries a filename; any other version leaves m_strFilename null and stops
        // reading.
        if (iVersion != 1)
          return;

        // Restore remaining member-variables
        m_strFilename = info.GetString("Filename");
      }
      catch
      {
        // reinit
        base.Dispose(true);
        // Base resources are released before rethrowing, so a half-built shape holds nothing after
        // a failed load.
        throw;
      }
    }

    /// <summary>
    /// Default contructor
    /// </summary>
    unsafe public ParticleShape()
    {
      m_pInstance    = null;
      m_pSelectionBoundingBox = null;
    }

    /// <summary>
    /// Initialize after instantiation
    /// </summary>
    unsafe public override void Init()
    {
      // If the user cancels the dialog, Filename stays unset and the shape is still created.
      OpenFileDialog ofd = new OpenFileDialog();

      ofd.DefaultExt = "xml";
      ofd.Filter     = "Particle Files(*.xml)|*.xml";
      ofd.Title      = "Open";

      if (ofd.ShowDialog() == DialogResult.OK)
        Filename = ofd.FileName;

      // Allocates 32 bytes of native memory for the box; the caller owns it from here on.
      VisBoundingBox_cl* pBoundingBox = (VisBoundingBox_cl*)VBaseAlloc_rel(32);
      try
      {
        if (pBoundingBox != null)
        {
          // Min starts at float.MaxValue and max at float.MinValue, an inverted box that holds no
          // points yet.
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
        // Frees the native allocation if setup throws, so it cannot leak before being stored in
        // the field.
        VBaseDealloc_rel(pBoundingBox);
        throw;
      }

      // Set the bounding box
      m_pSelectionBoundingBox = pBoundingBox;
    }

    /// <summary>
    /// Serialized data to target stream
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      // Base data must be written first because the serialization constructor reads it first
      // through base(info, ctxt).
      base.GetObjectData(info, ctxt);  // most important!!!

      // Set version (Mark 1)
      info.AddValue("ParticleShape_Version", (short)1); 
      info.AddValue("Filename",          m_strFilename);
    }

    /// <summary>
    /// Post deserialization event
    /// </summary>
    unsafe public override void OnDeserialization(Object sender)
    {
      // Base state such as Position must be restored before the box is rebuilt and the file
      // reloaded.
      base.OnDeserialization(sender);

      // Same box setup as Init, since the serialization constructor leaves the box null.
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

      // Load the file
      Filename = m_strFilename;
    }

    /// <summary>
    /// Export shape to xml
    /// </summary>
    public override XmlElement Export(XmlDocument pDocument, XmlElement pParent)
    {
      pParent = base.Export(pDocument, pParent);
      pParent.SetAttribute("path", m_strFilename);
      // Only the Z component is exported, which matches the uniform scaling passed to SetScaling.
      pParent.SetAttribute("scale", Convert.ToString(Scale.Z));
      return pParent;
    }


    //
    // Adjust properties
    //

    /// <summary>
    /// Get type of shape
    /// </summary>
    public override string TypeName
    {
      get { return "Particle"; }
    }

    /// <summary>
    /// Set the visibility of the particle effect
    /// </summary>
    [Browsable(false)]
    unsafe public override bool Visible
    {
      set
      {
        base.Visible = value;
        // Setting the base value always happens, but the native effect is updated only once it
        // exists.
        if (m_pInstance != null)
          m_pInstance->SetVisibleBitmask(value ? 0xFFFFFFFFu : 0u);
      }
    }

    /// <summary>
    /// Get or set the position.
    /// </summary>
    unsafe public override Vector3f Position
    {
      set
      {
        base.Position = value;
        if (m_pInstance != null)
          m_pInstance->SetPosition(value.NativeInstance);
      }
    }
    
    /// <summary>
    /// Set the scale value of the particle effect
    /// </summary>
    unsafe public override Vector3f Scale
    {
      set
      {
        base.Scale = value;
        if (m_pInstance != null)
          m_pInstance->SetScaling(value.Z);
      }
    }

    /// <summary>
    /// Get the selection bounding box.
    /// </summary>
    [Browsable(false)]
    unsafe public override VisBoundingBox_cl* SelectionBoundingBox
    {
      get
      {
        // Returns null when neither Init nor OnDeserialization has allocated the box yet.
        if (m_pSelectionBoundingBox == null)
          return null;

        // Resets to zero on every call, so earlier results never build up.
        m_pSelectionBoundingBox->m_vMax.x  =  0.0f;
        m_pSelectionBoundingBox->m_vMax.y  =  0.0f;
        m_pSelectionBoundingBox->m_vMax.z  =  0.0f; 

        m_pSelectionBoundingBox->m_vMin.x =  0.0f;
        m_pSelectionBoundingBox->m_vMin.y =  0.0f;
        m_pSelectionBoundingBox->m_vMin.z =  0.0f;  

        VisVector_cl* pPosition = Position.NativeInstance;

        // Get Bounding Box
        m_pSelectionBoundingBox->m_vMin.AddToThis(pPosition);
        // Adding the position to the zeroed corners moves the box onto the shape's position before it is
        // padded.
        m_pSelectionBoundingBox->m_vMax.AddToThis(pPosition);

        // add a security boundary
        m_pSelectionBoundingBox->ExpandBy(25.0f);

        return m_pSelectionBoundingBox;
      }
    }


    /// <summary>
    /// Gets or sets the path to the particle file.
    /// </summary>
    [Category ("Particle")]
    [Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
    [Description("Sets the particle file to load.")]
    [DisplayName("Filename")]
    public string Filename
    {
      get { return m_strFilename; }
      set { m_strFilename = value; }
    }

    /// <summary>
    /// Cleans up the particle shape.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    override protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // The try block is empty; the finally block still makes sure the base cleanup runs.
      if (disposing)
      {
        try
        {
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
        base.Dispose(false);
    }


    // members
private unsafe VisParticleEffect_cl* m_pInstance;
/// <summary>
/// Allocated in Init or OnDeserialization.
/// </summary>
private unsafe VisBoundingBox_cl* m_pSelectionBoundingBox;
private string m_strFilename;
}
}

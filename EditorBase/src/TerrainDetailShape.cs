/*
 * Keeps a managed oriented bounding box in step with the shape's position, rotation and scale, and
 * holds three native textures loaded from stored file names. A new shape gets an empty box in its
 * constructor, then Init gives it default extents and texture paths. A loaded shape reads its box
 * and names in the deserialization constructor, then OnDeserialization pushes the box back through
 * the BoundingBox setter. UpdateDetail reloads all three textures after Init, deserialization, a
 * finished drag or a box assignment. Scale and box extents differ by a factor of 100 on every
 * axis.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;

using EditorManaged;

namespace EditorBase
{
  /// <summary>
  /// Class for ground detail shape class.
  /// </summary>
  [Serializable]
  public partial class TerrainDetailShape : Shape
  {
    /// <summary>
    /// Texture pointers start null so that the first UpdateDetail has nothing to release. Only
    /// version 1 or later streams restore the box and the diffuse and normals names. A stream older
    /// than version 2 gets the same alpha mask path that Init uses. If any read fails, the base is
    /// disposed and the exception is rethrown.
    /// </summary>
    unsafe public TerrainDetailShape(SerializationInfo info, StreamingContext ctxt) : base(info,ctxt)
    {
      m_pDiffuseTexture  = null;
      m_pNormalsTexture = null;
      m_pAlphaMask = null;
      try
      {
        // Get version info
        short iVersion = info.GetInt16("TerrainDetailShape_Version");

        // Get individual member variables
        if (iVersion >= 1)
        {
          m_pBoundingBox = (OrientedBoundingBox)info.GetValue("BoundingBox", typeof(OrientedBoundingBox));
          DiffuseTextureFilename  = info.GetString   ("DiffuseTextureFilename");
          NormalsTextureFilename  = info.GetString   ("NormalsTextureFilename");
        }
        if (iVersion >= 2)
        {
          AlphaMaskFilename = info.GetString("AlphaMaskFilename");
        }
        else
        {
          AlphaMaskFilename = "textures/buildings/generic/fadeoutsquare.dds";
        }
      }
      catch
      {
        // reinit
        base.Dispose(true);
        throw;
      }
    }
    
    /// <summary>
    /// Only the box is created here; its extents and the texture names are left for Init to fill
    /// in.
    /// </summary>
    unsafe public TerrainDetailShape()
    {
      m_pDiffuseTexture  = null;
      m_pNormalsTexture = null;
      m_pAlphaMask = null;
      try
      {
        m_pBoundingBox = new OrientedBoundingBox();
      }
      catch
      {
        // reinit
        base.Dispose(true);
        throw;
      }
    }

    /// <summary>
    /// Cleanup
    /// </summary>
    void CleanUp()
    {
    }
    
    /// <summary>
    /// Init function
    /// </summary>
    unsafe public override void Init()
    {
      // Extents of 100 per axis correspond to a Scale of 1 under the factor of 100 used by the
      // Scale setter.
      m_pBoundingBox.Extents = new Vector3f(100, 100, 100);
      DiffuseTextureFilename = @"editor_data/textures/ground_detail.colour.dds";
      NormalsTextureFilename = @"editor_data/textures/ground_detail.normals.dds";
      AlphaMaskFilename = @"textures/buildings/generic/fadeoutsquare.dds";
      UpdateDetail();
    }
    
    /// <summary>
    /// Serialized data to target stream
    /// </summary>
    public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      // The base data goes first, then version 2 with the keys the deserialization constructor
      // reads back.
      base.GetObjectData(info, ctxt);

      // Set version.
      info.AddValue("TerrainDetailShape_Version", (short)2);

      // Write bounding box.
      info.AddValue("BoundingBox", m_pBoundingBox);

      // Write texture names.
      info.AddValue("DiffuseTextureFilename", DiffuseTextureFilename);
      info.AddValue("NormalsTextureFilename", NormalsTextureFilename);
      info.AddValue("AlphaMaskFilename",      AlphaMaskFilename);
    }

    /// <summary>
    /// Post deserialization event
    /// </summary>
    override public void OnDeserialization(Object sender)
    {
      base.OnDeserialization(sender);

      // Assigning the box to itself runs the setter, which feeds the restored position, rotation
      // and extents into the base shape's properties and reloads the textures.
      BoundingBox = m_pBoundingBox;
      UpdateDetail();   
    }

    /// <summary>
    /// Export shape to xml
    /// </summary>
    public override XmlElement Export(XmlDocument pDocument, XmlElement pParent)
    { 
      // Clear old information
      pParent = base.Export(pDocument, pParent);
      
      // Every child the base export added is removed, so the element ends up holding only the
      // textures and bounding_box children. Attributes the base set on the element are kept.
      if(pParent.HasChildNodes)
      {
        do
        {
          pParent.RemoveChild(pParent.FirstChild);
        }
        while (pParent.HasChildNodes);
      }

      // Create custom property node
      XmlElement pData = pDocument.CreateElement("textures");
      pData.SetAttribute("diffuse",       DiffuseTextureFilename);
      pData.SetAttribute("normals",      NormalsTextureFilename);
      pData.SetAttribute("alphamask",     AlphaMaskFilename);

      // Append property node
      pParent.AppendChild(pData);
      XmlElement pBoundingBox = pDocument.CreateElement("bounding_box");
      m_pBoundingBox.Export(pDocument, pBoundingBox);
      pParent.AppendChild(pBoundingBox);

      // Get
      return pParent;
    }
    

    /// <summary>
    /// Called by the editor when a property- or gizmo-drag has been completed.
    /// </summary>
    override public void OnDragEnd()
    {
      // Textures are reloaded only once the drag has ended, not on each intermediate change.
      base.OnDragEnd();

      // Update Detail.
      UpdateDetail();
    }

    //
    // Adjust properties
    //

    /// <summary>
    /// Get type of shape
    /// </summary>
    override public string TypeName
    {
      get { return "TerrainDetail"; }
    }

    /// <summary>
    /// Gets the Bounding box.
    /// </summary>
    [Browsable(false)]
    public OrientedBoundingBox BoundingBox
    {
      get { return m_pBoundingBox; }
      // Each part is stored in the box and then passed through the overridden property, which
      // writes the same value into the box again. The scale is derived from the extents: extents
      // (200, 50, 100) give scale (2, 0.5, 1), and the Scale setter multiplies these back to the
      // same extents.
      set
      {
        // Set Position
        m_pBoundingBox.Position = value.Position;
        Position = value.Position;

        // Set Rotation.
        m_pBoundingBox.RotationMatrix = value.RotationMatrix;
        Rotation = value.RotationMatrix;

        // Set Scale
        m_pBoundingBox.Extents = value.Extents;
        Vector3f v = m_pBoundingBox.Extents;
        Scale = new Vector3f((v.X / 100), (v.Y / 100), (v.Z / 100));

        // Update Detail.
        UpdateDetail();
      }
    }

    /// <summary>
    /// Set the position
    /// </summary>
    public override Vector3f Position
    {
      set 
      {
        base.Position = value;
        m_pBoundingBox.Position = value; 
      }
    }

    /// <summary>
    /// Sets the rotation.
    /// </summary>
    public override Matrix3x3 Rotation
    {
      set 
      {   
        base.Rotation = value;
        m_pBoundingBox.RotationMatrix = value; 
      }
    }

    /// <summary>
    /// Set the scale value.
    /// </summary>
    public override Vector3f Scale
    {
      set 
      { 
        base.Scale = value;
        m_pBoundingBox.Extents = new Vector3f(value.X * 100, value.Y * 100, value.Z * 100);      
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
        // The result is the hull of the native box without any padding, or null when the box or
        // its native object is missing.
        if (m_pBoundingBox == null || m_pBoundingBox.GetNativeObject() == null)
          return null;

        return m_pBoundingBox.GetNativeObject()->GetEntityHull();
      }
    }

    /// <summary>
    /// Cleans up the terrain detail shape.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    override protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // In the managed path CleanUp runs first, and the finally block makes sure the base dispose
      // still runs if it throws.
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

    // members
    OrientedBoundingBox m_pBoundingBox;
    uint m_uiDetailSpriteGroupID;
    /// <summary>
    /// Each texture pointer belongs to this shape and is replaced only through ReplaceTexture,
    /// which releases the previous texture first.
    /// </summary>
    unsafe private VTextureObject* m_pDiffuseTexture;
    unsafe private VTextureObject* m_pNormalsTexture;
    unsafe private VTextureObject* m_pAlphaMask;
  }

  public partial class TerrainDetailShape
  {
    /// <summary>
    /// These setters only store the name; the texture is not loaded until UpdateDetail next runs.
    /// </summary>
    [Category("Textures"), DisplayName("Diffuse Texture")]
    [Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string DiffuseTextureFilename
    {
      get { return m_strDiffuseTextureFilename; }
      set { m_strDiffuseTextureFilename = value; }
    }

    [Category("Textures"), DisplayName("Normals Texture")]
    [Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string NormalsTextureFilename
    {
      get { return m_strNormalsTextureFilename; }
      set { m_strNormalsTextureFilename = value; }
    }

    [Category("Textures"), DisplayName("Alpha Mask")]
    [Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public string AlphaMaskFilename
    {
      get { return m_strAlphaMaskFilename; }
      set { m_strAlphaMaskFilename = value; }
    }

    /// <summary>
    /// Hands the detail its textures again, loaded from the current file names.
    /// </summary>
    unsafe void UpdateDetail()
    {
      ReplaceTexture(ref m_pDiffuseTexture, m_strDiffuseTextureFilename);
      ReplaceTexture(ref m_pNormalsTexture, m_strNormalsTextureFilename);
      ReplaceTexture(ref m_pAlphaMask, m_strAlphaMaskFilename);
    }

    /// <summary>
    /// The pointer is passed by reference, so the field itself receives the new texture once the
    /// old one has been released.
    /// </summary>
    static unsafe void ReplaceTexture(ref VTextureObject* pTexture, string strFilename)
    {
      if (pTexture != null)
        pTexture->Release();
      pTexture = VTextureObject.Load2DTexture(strFilename);
    }

    string m_strDiffuseTextureFilename;
    string m_strNormalsTextureFilename;
    string m_strAlphaMaskFilename;
  }
}

using System;
using System.Runtime.Serialization;

namespace MapEditor
{

/// 
/// PaintableMap
/// 
[Serializable]
public unsafe partial class PaintableMap : ISerializable, IDisposable
{
  /// 
  /// Virtual Overrides:
  /// 
  public virtual VisVector_cl* GetPaintColor(VisVector_cl* vResult, float fIntensity)
  {
    // The default fills the caller's buffer with opaque black, ignoring the intensity, and returns
    // that same buffer.
    vResult->x = 0f;
    vResult->y = 0f;
    vResult->z = 0f;
    vResult->w = 1f;
    return vResult;
  }
  public virtual bool AddDrawingPoint(VisVector_cl* vPoint)
  {
    // The default accepts every point.
    return true;
  }
  public virtual void EndPainting()
  {
  }

  /// 
  /// method to return the EditableTexture used as a draw callback
  /// 
  public RalvoBex.EditableTexture* GetTexture()
  {
    // Reads the first pointer stored in m_spEditableTexture, so it must be non-null.
    return *(RalvoBex.EditableTexture**)m_spEditableTexture;
  }

  public TerrainShape TerrainObject
  {
    get{return m_pobTerrainShape;}
    set{m_pobTerrainShape=value;}
  }

  // dm holds a RalvoBex.EditableTexture
  protected dm* m_spEditableTexture;

  /// 
  /// used to define resolution of the filter matrix (for very low resolutions we really need filtering for good results)
  /// 
  protected int m_iResolution;

  /// 
  /// pointer to the callback handler of this object
  /// 
  protected PaintableMapCallbackHandler* m_pCallbackHandler;

  protected virtual void Dispose(bool b)
  {
    // Cleanup runs only for true, which Dispose() always passes.
    if(b) AssumeDisposed();
  }

  public void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// 
  /// the terrain the map is painted onto
  /// 
  protected TerrainShape m_pobTerrainShape;

  public PaintableMap()
  {
    m_spEditableTexture = (dm*)Module1.VBaseAlloc_rel(sizeof(dm));
  }

  /// 
  /// reads the texture written by GetObjectData back into a new editable texture
  /// 
  public PaintableMap(SerializationInfo info, StreamingContext ctxt)
  {
    m_spEditableTexture = (dm*)Module1.VBaseAlloc_rel(sizeof(dm));
    info.GetInt16("PaintableMap_Version");
    CreateEditableTexture(info.GetInt32("Width"), info.GetInt32("Height"), 0u);
    byte[] abPixels = (byte[])info.GetValue("Pixels", typeof(byte[]));
    Buffer.BlockCopy(abPixels, 0, RalvoBex.EditableTexture.GetPixels(GetTexture()), 0, abPixels.Length);
  }

  public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
  {
    RalvoBex.EditableTexture* pTexture = GetTexture();
    uint[] auPixels = RalvoBex.EditableTexture.GetPixels(pTexture);
    byte[] abPixels = new byte[auPixels.Length * 4];
    Buffer.BlockCopy(auPixels, 0, abPixels, 0, abPixels.Length);
    info.AddValue("PaintableMap_Version", (Int16)1);
    info.AddValue("Width", pTexture->m_iWidth);
    info.AddValue("Height", pTexture->m_iHeight);
    info.AddValue("Pixels", abPixels);
  }

  /// 
  /// gives the map a new editable texture of the given size, filled with uColour (0xAABBGGRR)
  /// 
  public void CreateEditableTexture(int iWidth, int iHeight, uint uColour)
  {
    RalvoBex.EditableTexture* pTexture = RalvoBex.EditableTexture.Create(iWidth, iHeight, uColour);
    // The smart pointer takes its own reference, so the creation reference is dropped.
    StrongholdEngine.Module1.TexturePtr_Assign((ci*)m_spEditableTexture, (VTextureObject*)pTexture);
    ((VTextureObject*)pTexture)->Release();
    m_iResolution = iWidth;
  }

  /// 
  /// releases the editable texture and its smart pointer; the map is unusable afterwards
  /// 
  public void AssumeDisposed()
  {
    if (m_spEditableTexture != null)
    {
      StrongholdEngine.Module1.TexturePtr_Destroy((ci*)m_spEditableTexture);
      Module1.VBaseDealloc_rel(m_spEditableTexture);
      m_spEditableTexture = null;
    }
  }
}

}

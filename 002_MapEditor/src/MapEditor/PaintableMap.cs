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
}

}

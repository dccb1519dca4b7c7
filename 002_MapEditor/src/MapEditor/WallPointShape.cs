using System;
using EditorBase;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace MapEditor
{
  [Serializable]
  public partial class WallPointShape : EditorBase.Shape
  {
    public unsafe WallPointShape()
    {
      m_pBoundingBox = null;
      try
      {
        m_strShapeName = "WallPointShape";
        this.m_bHasConnectionPoint = true;
        // The smart pointer cell starts out null, so NativeInstance returns null until a wall
        // point is assigned.
        WallPointSmartPtr* pInstance = (WallPointSmartPtr*)NativeBridge.VBaseAlloc_rel(4u);
        if (pInstance != null)
        {
          *(StrongholdBase.RenderableWallPoint**)pInstance = null;
        }
        m_spNativeInstance = pInstance;
        return;
      }
      catch
      {
        base.Dispose(true);
        throw;
      }
    }

    public override void Init()
    {
    }

    [Browsable(false)]
    public bool CanExport { get; set; }

    [Browsable(false)]
    public string ShapeName { get; set; }

    [Browsable(false)]
    public unsafe StrongholdBase.RenderableWallPoint* NativeInstance
    {
      get
      {
        return *(StrongholdBase.RenderableWallPoint**)m_spNativeInstance;
      }
    }

    public unsafe Estate EstatePtr
    {
      get
      {
        return m_pEstate;
      }
      set
      {
        this.m_pEstate = value;
        // value must not be null, because its native instance is read right away.
        NativeBridge.SetWallPointEstate(NativeInstance, value.NativeInstance);
        return;
      }
    }

    [Browsable(false)]
    public override bool CanSelect
    {
      set
      {
        base.CanSelect = value;
      }
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)]  bool b)
    {
      if (b)
      {
        try
        {
          UnsafeDispose();
          return;
        }
        finally
        {
          base.Dispose(true);
        }
      }
      base.Dispose(false);
    }
  }

  public partial class WallPointShape
  {
    private unsafe WallPointSmartPtr* m_spNativeInstance;
    private unsafe VisBoundingBox_cl* m_pBoundingBox;
    private Estate m_pEstate;
    private bool m_bHasConnectionPoint;

    /// <summary>
    /// Frees the pointer cell and the bounding box; both fields are nulled so a second dispose
    /// frees nothing twice.
    /// </summary>
    private unsafe void UnsafeDispose()
    {
      if (m_spNativeInstance != null)
      {
        Module1.VBaseDealloc_rel(m_spNativeInstance);
        m_spNativeInstance = null;
      }
      if (m_pBoundingBox != null)
      {
        Module1.VBaseDealloc_rel(m_pBoundingBox);
        m_pBoundingBox = null;
      }
    }
  }
}

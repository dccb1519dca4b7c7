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
    /// Reads what GetObjectData writes; the wall builder makes the point again where it stands, with
    /// its ID.
    /// </summary>
    public unsafe WallPointShape(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
      : base(info, ctxt)
    {
      this.m_bHasConnectionPoint = true;
      info.GetInt16("WallPointShape_Version");
      m_spNativeInstance = (WallPointSmartPtr*)NativeBridge.VBaseAlloc_rel(4u);
      m_spNativeInstance->m_pPoint = NativeBridge.BuildWallPoint(Position.NativeInstance, info.GetInt64("ID"));
      this.m_pEstate = (Estate)info.GetValue("Estate", typeof(Estate));
    }

    /// <summary>
    /// Adds the point's ID, by which the wall lines name their connecting points, and its estate.
    /// </summary>
    public override unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
    {
      base.GetObjectData(info, ctxt);
      info.AddValue("WallPointShape_Version", (short)0);
      // The point still following the cursor has no native wall point yet, so no ID.
      info.AddValue("ID", (NativeInstance != null) ? *(long*)((byte*)NativeInstance + 32) : 0L);
      info.AddValue("Estate", m_pEstate);
    }

    /// <summary>
    /// The wall builder hands the shape its native wall point, built for the estate.
    /// </summary>
    internal unsafe void SetNativeInstance(StrongholdBase.RenderableWallPoint* pPoint, Estate pEstate)
    {
      m_spNativeInstance->m_pPoint = pPoint;
      EstatePtr = pEstate;
    }

    [Browsable(false)]
    public override bool DisplayInTreeView
    {
      get
      {
        return true;
      }
    }

    [Browsable(false)]
    public override string TreeViewCategory
    {
      get
      {
        return "Walls";
      }
    }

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

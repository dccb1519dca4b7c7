/*
 * Wraps a native wall line for the editor. The shape owns a small native cell that holds the line
 * pointer and a separately allocated bounding box, and it reads the line's data through raw byte
 * offsets. One constructor takes an existing native line and its estate, the default one leaves
 * the cell empty, and a deserializing constructor rebuilds the line from the values GetObjectData
 * writes. OnDeserialization then either recycles the shape or swaps its estate for the manager's
 * instance. Dispose releases the line and both native blocks before the base shape is disposed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using EditorBase;
using std;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace MapEditor
{
  [Serializable]
  internal partial class WallLineShape : Shape
  {
    /// <summary>
    /// Takes an existing native line and its estate; unlike the default constructor it leaves
    /// m_bFinalized false.
    /// </summary>
    public unsafe WallLineShape(StrongholdBase.RenderableWallLine* pLine, Estate pEstate)
    {
      try
      {
        m_strShapeName = "WallLineShape";
        // The four-byte cell is cleared to null before AssignWallLine, so the assignment starts
        // from an empty cell rather than leftover memory.
        WallLineSmartPtr* pInstance = (WallLineSmartPtr*)NativeBridge.VBaseAlloc_rel(4u);
        if (pInstance != null)
        {
          *(StrongholdBase.RenderableWallLine**)pInstance = null;
        }
        m_spNativeInstance = pInstance;
        NativeBridge.AssignWallLine(m_spNativeInstance, pLine);
        VisBoundingBox_cl* pBox = (VisBoundingBox_cl*)NativeBridge.VBaseAlloc_rel(32u);
        if (pBox != null)
        {
          // The box is eight floats: the first three start at float.MaxValue and the next three at
          // float.MinValue, each group followed by 1, so any real coordinate lies below the first
          // corner and above the second.
          float* pCorners = (float*)pBox;
          pCorners[0] = float.MaxValue;
          pCorners[1] = float.MaxValue;
          pCorners[2] = float.MaxValue;
          pCorners[3] = 1f;
          pCorners[4] = float.MinValue;
          pCorners[5] = float.MinValue;
          pCorners[6] = float.MinValue;
          pCorners[7] = 1f;
        }
        m_pBoundingBox = pBox;
        this.m_pEstate = pEstate;
        return;
      }
      catch
      {
        // If construction throws, the base shape is disposed before the exception is rethrown.
        base.Dispose(true);
        throw;
      }
    }

    public unsafe WallLineShape()
    {
      try
      {
        this.m_bFinalized = true;
        m_strShapeName = "WallLineShape";
        VisBoundingBox_cl* pBox = (VisBoundingBox_cl*)NativeBridge.VBaseAlloc_rel(32u);
        if (pBox != null)
        {
          float* pCorners = (float*)pBox;
          pCorners[0] = float.MaxValue;
          pCorners[1] = float.MaxValue;
          pCorners[2] = float.MaxValue;
          pCorners[3] = 1f;
          pCorners[4] = float.MinValue;
          pCorners[5] = float.MinValue;
          pCorners[6] = float.MinValue;
          pCorners[7] = 1f;
        }
        m_pBoundingBox = pBox;
        // The cell starts null and stays null until a line is assigned, so NativeInstance returns
        // null for a shape built here.
        WallLineSmartPtr* pInstance = (WallLineSmartPtr*)NativeBridge.VBaseAlloc_rel(4u);
        if (pInstance != null)
        {
          *(StrongholdBase.RenderableWallLine**)pInstance = null;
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

    public override unsafe void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      base.GetObjectData(info, ctxt);
      info.AddValue("WallLineShape_Version", (short)5);
      // The line's ID is read as a long at byte 32 of its data; each connecting point's ID is read
      // at byte 32 of that point, and the deserializing constructor passes both to BuildWallPoint.
      info.AddValue("ID", *(long*)((byte*)NativeBridge.GetWallLineData(NativeInstance) + 32));
      info.AddValue("ConnectingPointID1", *(long*)((byte*)NativeBridge.GetConnectingPoint(NativeBridge.GetWallLineData(NativeInstance), 0) + 32));
      info.AddValue("ConnectingPointID2", *(long*)((byte*)NativeBridge.GetConnectingPoint(NativeBridge.GetWallLineData(NativeInstance), 1) + 32));
      std.NativeString* pDefinitionName = (std.NativeString*)((byte*)NativeBridge.GetWallLineDefinition(NativeInstance) + 24);
      sbyte* pNameChars;
      // When the value at byte 20 of the name is 16 or more, the characters are reached through
      // the pointer stored at its start; otherwise they sit inline in the string itself.
      if (16u <= *(uint*)((byte*)pDefinitionName + 20))
      {
        pNameChars = *(sbyte**)pDefinitionName;
      }
      else
      {
        pNameChars = (sbyte*)pDefinitionName;
      }
      info.AddValue("DefinitionName", new string(pNameChars));
      info.AddValue("ClampedToHeight", NativeBridge.IsClampedToHeight(NativeBridge.GetWallLineData(NativeInstance)));
      info.AddValue("Estate", m_pEstate);
      info.AddValue("Finalized", NativeBridge.IsFinalized(NativeBridge.GetWallLineData(NativeInstance)));
      StrongholdBase.WallLineData* pData = NativeBridge.GetWallLineData(NativeInstance);
      // Byte 58 is the same flag that CanSelect returns, so a line saved as AutoDelete comes back
      // selectable.
      info.AddValue("AutoDelete", *((byte*)pData + 58) != 0);
    }

    public unsafe override void OnDeserialization(object sender)
    {
      base.OnDeserialization(sender);
      // A shape marked for deletion is recycled into limbo, and its estate is left as it was
      // deserialized.
      if (this.m_bDeleteAfterSerialization)
      {
        EditorBase.ShapeManager.Instance().Remove(this, ShapeRemovalMethod_e.RecycleIntoLimbo);
        return;
      }
      Estate pManagerEstate;
      if (this.m_pEstate != null)
      {
        // The estate read from the stream is replaced by the manager's estate with the same
        // EstateID, so the line shares the managed object the rest of the editor uses.
        pManagerEstate = EstateManager.Instance().GetEstateFromID(this.m_pEstate.EstateID);
        this.m_pEstate = pManagerEstate;
        pManagerEstate.TEMP_FIX_ResetNativeInstance();
        return;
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
    public unsafe StrongholdBase.RenderableWallLine* NativeInstance
    {
      get
      {
        // Dereferences the cell, so it returns null whenever no line has been assigned.
        return *(StrongholdBase.RenderableWallLine**)m_spNativeInstance;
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
        // Keeps the managed estate and the native line's estate in step.
        NativeBridge.SetWallLineEstate(NativeInstance, value.NativeInstance);
        return;
      }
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
    public virtual bool DeleteAfterSerialization
    {
      get
      {
        return m_bDeleteAfterSerialization;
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

    [Browsable(false)]
    public override unsafe bool CanSelect
    {
      get
      {
        StrongholdBase.RenderableWallLine* pNativeLine = NativeInstance;
        // Returns false when there is no native line or it has no data; otherwise it returns flag
        // byte 58.
        if (pNativeLine != null && NativeBridge.GetWallLineData(pNativeLine) != null)
        {
          return *((byte*)NativeBridge.GetWallLineData(NativeInstance) + 58) != 0;
        }
        return false;
      }
      set
      {
        base.CanSelect = value;
      }
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
    {
      if (b)
      {
        try
        {
          UnsafeDispose();
          // The finally block still runs after this return, so base.Dispose(false) below is
          // reached only when b is false.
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

  internal partial class WallLineShape
  {
    /// <summary>
    /// The cell holding the native line pointer; NativeInstance reads through it.
    /// </summary>
    private unsafe WallLineSmartPtr* m_spNativeInstance;
    /// <summary>
    /// Eight floats, filled by the first two constructors.
    /// </summary>
    private unsafe VisBoundingBox_cl* m_pBoundingBox;
    /// <summary>
    /// Saved with the line, and replaced after deserialization by the manager's instance.
    /// </summary>
    private Estate m_pEstate;
    private bool m_bDeleteAfterSerialization;
    private bool m_bFinalized;

    /// <summary>
    /// Reads what GetObjectData writes: the wall builder makes the line again with its ID, its two
    /// points' IDs and its definition, and the line takes back its flags and its estate.
    /// </summary>
    public unsafe WallLineShape(SerializationInfo info, StreamingContext ctxt)
      : base(info, ctxt)
    {
      // The version is read but does not change how the rest is read.
      info.GetInt16("WallLineShape_Version");
      // The points are known by their IDs only; they are made where the line stands.
      StrongholdBase.RenderableWallPoint* pPoint0 = NativeBridge.BuildWallPoint(Position.NativeInstance, info.GetInt64("ConnectingPointID1"));
      StrongholdBase.RenderableWallPoint* pPoint1 = NativeBridge.BuildWallPoint(Position.NativeInstance, info.GetInt64("ConnectingPointID2"));
      m_spNativeInstance = (WallLineSmartPtr*)NativeBridge.VBaseAlloc_rel(4u);
      NativeBridge.AssignWallLine(m_spNativeInstance, NativeBridge.BuildWallLine(pPoint0, pPoint1, info.GetString("DefinitionName"), info.GetInt64("ID")));
      // The flags sit at bytes 56 to 58 of the wall line data, as GetObjectData and CanSelect read them.
      byte* pData = (byte*)NativeBridge.GetWallLineData(NativeInstance);
      // ClampedToHeight and Finalized come back to bytes 56 and 57, while GetObjectData reads them
      // through IsClampedToHeight and IsFinalized.
      pData[56] = (byte)(info.GetBoolean("ClampedToHeight") ? 1 : 0);
      pData[57] = (byte)(info.GetBoolean("Finalized") ? 1 : 0);
      pData[58] = (byte)(info.GetBoolean("AutoDelete") ? 1 : 0);
      this.m_pEstate = (Estate)info.GetValue("Estate", typeof(Estate));
    }

    /// <summary>
    /// Lets go of the native wall line and frees the pointer cell and the bounding box; both
    /// fields are nulled so a second dispose frees nothing twice.
    /// </summary>
    private unsafe void UnsafeDispose()
    {
      if (m_spNativeInstance != null)
      {
        // The line is released by assigning null before the cell itself is freed.
        NativeBridge.AssignWallLine(m_spNativeInstance, null);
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

// Stand-in for the engine's scene objects (the native 3D engine is absent): VisObject3D_cl and the types
// the code treats as one (VisBaseEntity_cl, VisParticleEffect_cl, VolumetricCone_cl), VTextureObject and
// VArchive. Nothing is rendered; the objects keep what is set on them. Every scene object starts with the
// same header: type tag at 0, editor tag flags at 4, visible bitmask at 8, position at 16, rotation at 32.
using System;
using System.IO;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 96)]
public unsafe partial struct VisObject3D_cl
{
    /// <summary>Values of m_iObjectType: what the block behind a VisObject3D_cl* really is.</summary>
    public const int OBJECT_PLAIN = 0, OBJECT_ENTITY = 1;

    [FieldOffset(0)] public int m_iObjectType;
    [FieldOffset(4)] public uint m_uiEditorTagFlags;
    [FieldOffset(8)] public uint m_uiVisibleBitmask;
    [FieldOffset(16)] public VisVector_cl m_vPosition;
    [FieldOffset(32)] public VisMatrix3x3_cl m_mRotation;

    public void SetPosition(VisVector_cl* pPos)
    {
        m_vPosition = *pPos;
        if (m_iObjectType == OBJECT_ENTITY)
        {
            fixed (VisObject3D_cl* pThis = &this)
                ((VisBaseEntity_cl*)pThis)->UpdateBoundingBox();
        }
    }
}

[StructLayout(LayoutKind.Explicit, Size = 176)]
public unsafe partial struct VisBaseEntity_cl
{
    [FieldOffset(0)] public int m_iObjectType;
    [FieldOffset(8)] public uint m_uiVisibleBitmask;
    [FieldOffset(16)] public VisVector_cl m_vPosition;
    [FieldOffset(96)] public VisVector_cl m_vScaling;
    /// <summary>World-space box: the local box scaled and moved to the position.</summary>
    [FieldOffset(112)] public VisBoundingBox_cl m_vBoundingBox;
    /// <summary>Model-space box before scaling and translation.</summary>
    [FieldOffset(144)] public VisBoundingBox_cl m_vLocalBox;

    public void SetScaling(VisVector_cl* pScale)
    {
        m_vScaling = *pScale;
        UpdateBoundingBox();
    }

    public void UpdateBoundingBox()
    {
        m_vBoundingBox.SetInvalid();
        for (int i = 0; i < 8; i++)
        {
            float fX = ((i & 1) != 0 ? m_vLocalBox.m_vMax.x : m_vLocalBox.m_vMin.x) * m_vScaling.x;
            float fY = ((i & 2) != 0 ? m_vLocalBox.m_vMax.y : m_vLocalBox.m_vMin.y) * m_vScaling.y;
            float fZ = ((i & 4) != 0 ? m_vLocalBox.m_vMax.z : m_vLocalBox.m_vMin.z) * m_vScaling.z;
            m_vBoundingBox.Inflate(m_vPosition.x + fX, m_vPosition.y + fY, m_vPosition.z + fZ);
        }
    }
}

[StructLayout(LayoutKind.Explicit, Size = 128)]
public unsafe partial struct VisParticleEffect_cl
{
    [FieldOffset(8)] public uint m_uiVisibleBitmask;
    [FieldOffset(16)] public VisVector_cl m_vPosition;
    [FieldOffset(0x60)] public int m_iRefCount;
    [FieldOffset(100)] public float m_fScaling;

    public void SetPosition(VisVector_cl* pPos)
    {
        m_vPosition = *pPos;
    }

    public void SetScaling(float fScale)
    {
        m_fScaling = fScale;
    }

    public void SetVisibleBitmask(uint uiMask)
    {
        m_uiVisibleBitmask = uiMask;
    }
}

[StructLayout(LayoutKind.Explicit, Size = 160)]
public unsafe partial struct VolumetricCone_cl
{
    [FieldOffset(4)] public uint m_uiEditorTagFlags;
    [FieldOffset(16)] public VisVector_cl m_vPosition;
    [FieldOffset(32)] public VisMatrix3x3_cl m_mRotation;
    [FieldOffset(96)] public float m_fConeAngleX;
    [FieldOffset(100)] public float m_fConeAngleY;
    /// <summary>Twice the tangent of half the X opening angle: the cone's width per unit of length.</summary>
    [FieldOffset(104)] public float m_fHalfAngle;
    [FieldOffset(108)] public float m_fConeLength;
    [FieldOffset(112)] public float m_fDensity;
    [FieldOffset(116)] public float m_fStartSize;
    [FieldOffset(120)] public float m_fStartDist;
    [FieldOffset(124)] public bool m_bDirtyCone;
    [FieldOffset(128)] public VisBoundingBox_cl m_BoundingBox;

    /// <summary>
    /// The box around the cone: it starts m_fStartDist from the position with radius m_fStartSize and runs
    /// m_fConeLength along the object's X axis, widening by m_fHalfAngle per unit.
    /// </summary>
    public VisBoundingBox_cl* GetBoundingBox()
    {
        float fDirX = 1f, fDirY = 0f, fDirZ = 0f;
        fixed (VisMatrix3x3_cl* pRot = &m_mRotation)
        {
            if (pRot->m[0] != 0f || pRot->m[3] != 0f || pRot->m[6] != 0f)
            {
                fDirX = pRot->m[0];
                fDirY = pRot->m[3];
                fDirZ = pRot->m[6];
            }
        }
        float fStart = m_fStartDist;
        float fEnd = m_fStartDist + m_fConeLength;
        float fEndRadius = m_fStartSize + m_fConeLength * m_fHalfAngle * 0.5f;
        float fRadius = Math.Max(m_fStartSize, fEndRadius);
        m_BoundingBox.SetInvalid();
        m_BoundingBox.Inflate(m_vPosition.x + fDirX * fStart, m_vPosition.y + fDirY * fStart, m_vPosition.z + fDirZ * fStart);
        m_BoundingBox.Inflate(m_vPosition.x + fDirX * fEnd, m_vPosition.y + fDirY * fEnd, m_vPosition.z + fDirZ * fEnd);
        m_BoundingBox.ExpandBy(fRadius);
        fixed (VisBoundingBox_cl* pBox = &m_BoundingBox)
            return pBox;
    }
}

/// <summary>A texture: name handle at 0, reference count at +4 (freed when the last reference goes).</summary>
[StructLayout(LayoutKind.Explicit, Size = 32)]
public unsafe partial struct VTextureObject
{
    [FieldOffset(0)] public int m_iNameHandle;
    [FieldOffset(4)] public int m_iRefCount;

    public void AddRef()
    {
        m_iRefCount++;
    }

    public void Release()
    {
        if (--m_iRefCount <= 0)
        {
            NativeTable.Remove(m_iNameHandle);
            fixed (VTextureObject* pThis = &this)
                NativeHeap.Free(pThis);
        }
    }
}

/// <summary>A binary archive written to a stream (handle of its BinaryWriter at 0).</summary>
[StructLayout(LayoutKind.Explicit, Size = 16)]
public unsafe partial struct VArchive
{
    [FieldOffset(0)] public int m_iWriterHandle;

    public static VArchive* Create(Stream stream)
    {
        VArchive* pArchive = (VArchive*)NativeHeap.Alloc(sizeof(VArchive));
        pArchive->m_iWriterHandle = NativeTable.Add(new BinaryWriter(stream));
        return pArchive;
    }

    /// <summary>Flushes the archive and frees it; the stream stays open.</summary>
    public static void Close(VArchive* pArchive)
    {
        ((BinaryWriter)NativeTable.Get(pArchive->m_iWriterHandle)).Flush();
        NativeTable.Remove(pArchive->m_iWriterHandle);
        NativeHeap.Free(pArchive);
    }

    private BinaryWriter Writer
    {
        get { return (BinaryWriter)NativeTable.Get(m_iWriterHandle); }
    }

    public void Do(int iValue)
    {
        Writer.Write(iValue);
    }

    public void DoVersion(int iVersion)
    {
        Writer.Write(iVersion);
    }
}

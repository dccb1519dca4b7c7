// Stand-in for the engine's light sources with their animations and for its paths (the native 3D engine
// is absent): VisLightSource_cl keeps its intensity animation at +372 and colour animation at +376
// (4-byte pointers); VisPath_cl (360 bytes) keeps its node count at +304 and a node array; VisPathNode_cl
// keeps position and tangent types. Nothing is rendered or animated; the values set are kept.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 384)]
public unsafe partial struct VisLightSource_cl
{
    [FieldOffset(8)] public uint m_uiVisibleBitmask;
    [FieldOffset(16)] public VisVector_cl m_vPosition;
    [FieldOffset(372)] public int m_pIntensityAnim;
    [FieldOffset(376)] public int m_pColorAnim;
}

[StructLayout(LayoutKind.Explicit, Size = 32)]
public partial struct VisLightSrc_AnimIntensity_cl
{
    /// <summary>Values of m_iMode.</summary>
    public const int ANIM_NONE = 0, ANIM_FLICKER = 1, ANIM_PULSATE = 2, ANIM_CANDLE = 3;

    [FieldOffset(0)] public int m_iLight;
    [FieldOffset(4)] public int m_iMode;
    /// <summary>Flicker or candle minimum / pulsate start intensity (0..16384).</summary>
    [FieldOffset(8)] public int m_iIntensity1;
    /// <summary>Flicker or candle maximum / pulsate end intensity (0..16384).</summary>
    [FieldOffset(12)] public int m_iIntensity2;
    [FieldOffset(16)] public float m_fLoopTime;
    /// <summary>Pulsate: seconds until the animation stops, -1 for ever.</summary>
    [FieldOffset(20)] public float m_fDuration;

    public void Flicker(int iMinIntensity, int iMaxIntensity, float fLoopTime)
    {
        m_iMode = ANIM_FLICKER;
        m_iIntensity1 = iMinIntensity;
        m_iIntensity2 = iMaxIntensity;
        m_fLoopTime = fLoopTime;
        m_fDuration = -1f;
    }

    public void Pulsate(int iStartIntensity, int iEndIntensity, float fLoopTime, float fDuration)
    {
        m_iMode = ANIM_PULSATE;
        m_iIntensity1 = iStartIntensity;
        m_iIntensity2 = iEndIntensity;
        m_fLoopTime = fLoopTime;
        m_fDuration = fDuration;
    }

    public void Candle(int iMinIntensity, int iMaxIntensity, float fLoopTime)
    {
        Flicker(iMinIntensity, iMaxIntensity, fLoopTime);
        m_iMode = ANIM_CANDLE;
    }
}

[StructLayout(LayoutKind.Explicit, Size = 32)]
public partial struct VisLightSrc_AnimColor_cl
{
    [FieldOffset(0)] public int m_iLight;
}

[StructLayout(LayoutKind.Explicit, Size = 64)]
public unsafe partial struct VisPathNode_cl
{
    public enum PathNodeType_e
    {
        Linear = 0,
        Smooth = 1,
        Bezier = 2,
    }

    [FieldOffset(0)] public VisVector_cl m_vPosition;
    [FieldOffset(16)] public VisVector_cl m_vControlVertexIn;
    [FieldOffset(32)] public VisVector_cl m_vControlVertexOut;
    [FieldOffset(48)] public PathNodeType_e m_eInType;
    [FieldOffset(52)] public PathNodeType_e m_eOutType;
    /// <summary>The path holding this node (4-byte pointer), 0 while unattached.</summary>
    [FieldOffset(56)] public int m_pParentPath;

    /// <summary>Moves the node; its tangent control vertices move with it.</summary>
    public void SetPosition(VisVector_cl* pPos)
    {
        float fDX = pPos->x - m_vPosition.x, fDY = pPos->y - m_vPosition.y, fDZ = pPos->z - m_vPosition.z;
        m_vPosition = *pPos;
        m_vControlVertexIn.x += fDX; m_vControlVertexIn.y += fDY; m_vControlVertexIn.z += fDZ;
        m_vControlVertexOut.x += fDX; m_vControlVertexOut.y += fDY; m_vControlVertexOut.z += fDZ;
    }

    public void SetInType(PathNodeType_e eType)
    {
        m_eInType = eType;
    }

    public void SetOutType(PathNodeType_e eType)
    {
        m_eOutType = eType;
    }
}

[StructLayout(LayoutKind.Explicit, Size = 360)]
public unsafe partial struct VisPath_cl
{
    [FieldOffset(16)] public VisVector_cl m_vPosition;
    [FieldOffset(304)] public int m_iNumPathNodes;
    /// <summary>4-byte pointer to an array of 4-byte VisPathNode_cl pointers.</summary>
    [FieldOffset(308)] public int m_pPathNodes;
    [FieldOffset(312)] public int m_iCapacity;
    [FieldOffset(316)] public int m_bClosed;

    public void Construct(int iInitialCapacity, bool bClosed)
    {
        m_iCapacity = iInitialCapacity > 0 ? iInitialCapacity : 1;
        m_pPathNodes = (int)NativeHeap.Alloc(m_iCapacity * 4L);
        m_iNumPathNodes = 0;
        m_bClosed = bClosed ? 1 : 0;
    }

    public void AddPathNode(VisPathNode_cl* pNode)
    {
        if (m_iNumPathNodes == m_iCapacity)
        {
            int* pGrown = (int*)NativeHeap.Alloc(m_iCapacity * 8L);
            for (int i = 0; i < m_iNumPathNodes; i++)
                pGrown[i] = ((int*)m_pPathNodes)[i];
            NativeHeap.Free((void*)m_pPathNodes);
            m_pPathNodes = (int)pGrown;
            m_iCapacity *= 2;
        }
        ((int*)m_pPathNodes)[m_iNumPathNodes++] = (int)pNode;
        fixed (VisPath_cl* pThis = &this)
            pNode->m_pParentPath = (int)pThis;
    }

    public void RemovePathNode(VisPathNode_cl* pNode)
    {
        int* pNodes = (int*)m_pPathNodes;
        for (int i = 0; i < m_iNumPathNodes; i++)
        {
            if (pNodes[i] == (int)pNode)
            {
                for (int j = i + 1; j < m_iNumPathNodes; j++)
                    pNodes[j - 1] = pNodes[j];
                m_iNumPathNodes--;
                pNode->m_pParentPath = 0;
                return;
            }
        }
    }

    /// <summary>Releases the node array (the nodes belong to their shapes).</summary>
    public void Destruct()
    {
        NativeHeap.Free((void*)m_pPathNodes);
        m_pPathNodes = 0;
        m_iNumPathNodes = 0;
        m_iCapacity = 0;
    }
}

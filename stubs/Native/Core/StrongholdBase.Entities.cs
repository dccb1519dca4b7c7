// Stand-in for the game library's StrongholdBase::GameEntity, ConvexHull2D and MapSoundEmitter (the native
// libraries are absent). A GameEntity is a VisBaseEntity_cl (same header and box offsets) plus its GUID;
// without models every entity has a 100-unit box around its position, times its scaling.
// Its visibility flags sit at +0x1C0, where the map-marker code writes a pin entity's visibility.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace StrongholdBase
{
    [StructLayout(LayoutKind.Explicit, Size = 0x1D0)]
    public unsafe partial struct GameEntity
    {
        [FieldOffset(0)] public int m_iObjectType;
        [FieldOffset(16)] public VisVector_cl m_vPosition;
        [FieldOffset(96)] public VisVector_cl m_vScaling;
        [FieldOffset(112)] public VisBoundingBox_cl m_vBoundingBox;
        [FieldOffset(144)] public VisBoundingBox_cl m_vLocalBox;
        [FieldOffset(176)] public long m_nGUID;
        [FieldOffset(0x1C0)] public uint m_VisFlags;

        private static long s_nLastGUID;

        /// <summary>A visible entity of the named definition at the origin, scale 1, with a GUID of its own.</summary>
        public static GameEntity* Create(string strDefinition)
        {
            GameEntity* pEntity = (GameEntity*)NativeHeap.Alloc(sizeof(GameEntity));
            pEntity->m_nGUID = ++s_nLastGUID;
            pEntity->m_iObjectType = VisObject3D_cl.OBJECT_ENTITY;
            pEntity->m_VisFlags = 0xFFFFFFFFu;
            pEntity->m_vPosition.w = 1f;
            pEntity->m_vScaling = new VisVector_cl { x = 1f, y = 1f, z = 1f, w = 1f };
            pEntity->m_vLocalBox = new VisBoundingBox_cl(-50f, -50f, -50f, 1f, 50f, 50f, 50f, 1f);
            ((VisBaseEntity_cl*)pEntity)->UpdateBoundingBox();
            return pEntity;
        }

        public static void Destroy(GameEntity* pEntity)
        {
            NativeHeap.Free(pEntity);
        }

        public long GetUniqueID()
        {
            return m_nGUID;
        }

        /// <summary>Later entities get GUIDs above every one set here, so a loaded map keeps them unique.</summary>
        public void SetUniqueID(long nGUID)
        {
            m_nGUID = nGUID;
            if (nGUID > s_nLastGUID)
                s_nLastGUID = nGUID;
        }

        public void SetVisibleFlags(uint uiFlags)
        {
            m_VisFlags = uiFlags;
        }

        public void SetPosition(float fX, float fY, float fZ)
        {
            m_vPosition.x = fX;
            m_vPosition.y = fY;
            m_vPosition.z = fZ;
            fixed (GameEntity* pThis = &this)
                ((VisBaseEntity_cl*)pThis)->UpdateBoundingBox();
        }
    }

    /// <summary>
    /// A convex polygon in the ground plane (x, y): 4-byte pointer to its x,y float pairs at 0, point count
    /// at +4, capacity at +8.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 48)]
    public unsafe partial struct ConvexHull2D
    {
        [FieldOffset(0)] public int m_pPoints;
        [FieldOffset(4)] public int m_iNumPoints;
        [FieldOffset(8)] public int m_iCapacity;

        /// <summary>Releases the point buffer; the hull is empty afterwards.</summary>
        public void Destruct()
        {
            NativeHeap.Free((void*)m_pPoints);
            m_pPoints = 0;
            m_iNumPoints = 0;
            m_iCapacity = 0;
        }

        /// <summary>Makes this the convex hull (counter-clockwise) of the points' x and y.</summary>
        public void Build(VisVector_cl* pPoints, int iCount)
        {
            List<VisVector_cl> sorted = new List<VisVector_cl>();
            for (int i = 0; i < iCount; i++)
                sorted.Add(pPoints[i]);
            sorted.Sort((a, b) => a.x != b.x ? a.x.CompareTo(b.x) : a.y.CompareTo(b.y));
            VisVector_cl[] hull = new VisVector_cl[2 * sorted.Count + 1];
            int k = 0;
            for (int i = 0; i < sorted.Count; i++)
            {
                while (k >= 2 && Cross(hull[k - 2], hull[k - 1], sorted[i]) <= 0f)
                    k--;
                hull[k++] = sorted[i];
            }
            for (int i = sorted.Count - 2, iLower = k + 1; i >= 0; i--)
            {
                while (k >= iLower && Cross(hull[k - 2], hull[k - 1], sorted[i]) <= 0f)
                    k--;
                hull[k++] = sorted[i];
            }
            int iHullCount = sorted.Count < 3 ? sorted.Count : k - 1;
            if (iHullCount > m_iCapacity)
            {
                NativeHeap.Free((void*)m_pPoints);
                m_pPoints = (int)NativeHeap.Alloc(iHullCount * 8L);
                m_iCapacity = iHullCount;
            }
            float* pXY = (float*)m_pPoints;
            for (int i = 0; i < iHullCount; i++)
            {
                pXY[i * 2] = hull[i].x;
                pXY[i * 2 + 1] = hull[i].y;
            }
            m_iNumPoints = iHullCount;
        }

        public int GetNumPoints()
        {
            return m_iNumPoints;
        }

        private static float Cross(VisVector_cl o, VisVector_cl a, VisVector_cl b)
        {
            return (a.x - o.x) * (b.y - o.y) - (a.y - o.y) * (b.x - o.x);
        }
    }

    /// <summary>
    /// A sound emitter: the scene-object header (position at 16) and, when it emits from a region, a 4-byte
    /// pointer to its oriented box at +96 (0 for a point emitter).
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 112)]
    public unsafe partial struct MapSoundEmitter
    {
        [FieldOffset(16)] public VisVector_cl m_vPosition;
        [FieldOffset(96)] public int m_pOrientedBoundingBox;

        public RalvoBex.OrientedBoundingBox* GetOrientedBoundingBox()
        {
            return (RalvoBex.OrientedBoundingBox*)m_pOrientedBoundingBox;
        }

        public void SetPosition(VisVector_cl* pPos)
        {
            m_vPosition = *pPos;
        }

        /// <summary>Takes the position from the oriented box.</summary>
        public void SetPosition()
        {
            m_vPosition = GetOrientedBoundingBox()->m_vPosition;
        }
    }
}

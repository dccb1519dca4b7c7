// Stand-in for the game library's RalvoBex::OrientedBoundingBox (the native libraries are absent): 116 bytes
// holding centre, extents (full edge lengths), rotation and the axis-aligned hull around the rotated box
// (hull min at +68, max at +84).
using System.Runtime.InteropServices;

namespace RalvoBex
{
    [StructLayout(LayoutKind.Explicit, Size = 116)]
    public unsafe partial struct OrientedBoundingBox
    {
        [FieldOffset(0)] public VisVector_cl m_vPosition;
        [FieldOffset(16)] public VisVector_cl m_vExtents;
        [FieldOffset(32)] public VisMatrix3x3_cl m_mRotation;
        [FieldOffset(68)] public VisBoundingBox_cl m_EntityHull;
        /// <summary>Colour the box was last asked to be drawn in.</summary>
        [FieldOffset(100)] public VColorRef m_DebugColor;

        /// <summary>An empty box at the origin, not rotated.</summary>
        public void Construct()
        {
            m_vPosition = new VisVector_cl { w = 1f };
            m_vExtents = new VisVector_cl { w = 1f };
            fixed (VisMatrix3x3_cl* pRot = &m_mRotation)
                pRot->SetIdentity();
            UpdateHull();
        }

        public VisBoundingBox_cl* GetEntityHull()
        {
            fixed (VisBoundingBox_cl* pHull = &m_EntityHull)
                return pHull;
        }

        public void SetPosition(VisVector_cl* pPos)
        {
            m_vPosition = *pPos;
            UpdateHull();
        }

        public void SetExtents(VisVector_cl* pExtents)
        {
            m_vExtents = *pExtents;
            UpdateHull();
        }

        public void SetExtent(int iAxis, float fLength)
        {
            fixed (VisVector_cl* pExtents = &m_vExtents)
                ((float*)pExtents)[iAxis] = fLength;
            UpdateHull();
        }

        public void SetRotation(VisMatrix3x3_cl* pRotation)
        {
            m_mRotation = *pRotation;
            UpdateHull();
        }

        /// <summary>Centre and extents from the box, rotation from the matrix.</summary>
        public void SetFromAABBox(VisBoundingBox_cl* pBox, VisMatrix3x3_cl* pRotation)
        {
            m_vPosition.x = (pBox->m_vMin.x + pBox->m_vMax.x) * 0.5f;
            m_vPosition.y = (pBox->m_vMin.y + pBox->m_vMax.y) * 0.5f;
            m_vPosition.z = (pBox->m_vMin.z + pBox->m_vMax.z) * 0.5f;
            m_vExtents.x = pBox->m_vMax.x - pBox->m_vMin.x;
            m_vExtents.y = pBox->m_vMax.y - pBox->m_vMin.y;
            m_vExtents.z = pBox->m_vMax.z - pBox->m_vMin.z;
            m_mRotation = *pRotation;
            UpdateHull();
        }

        /// <summary>Rebuilds the axis-aligned hull from the eight rotated corners.</summary>
        private void UpdateHull()
        {
            m_EntityHull.SetInvalid();
            fixed (VisMatrix3x3_cl* pRot = &m_mRotation)
            {
                for (int i = 0; i < 8; i++)
                {
                    float fX = ((i & 1) != 0 ? 0.5f : -0.5f) * m_vExtents.x;
                    float fY = ((i & 2) != 0 ? 0.5f : -0.5f) * m_vExtents.y;
                    float fZ = ((i & 4) != 0 ? 0.5f : -0.5f) * m_vExtents.z;
                    float fRX, fRY, fRZ;
                    pRot->Transform(fX, fY, fZ, out fRX, out fRY, out fRZ);
                    m_EntityHull.Inflate(m_vPosition.x + fRX, m_vPosition.y + fRY, m_vPosition.z + fRZ);
                }
            }
        }
    }
}

// Stand-in for the engine's math types (the native 3D engine is absent): VisVector_cl (x,y,z,w, 16 bytes),
// VisBoundingBox_cl (min at 0, max at 0x10), VisMatrix3x3_cl (9 floats, row-major), VisMatrix4x4_cl
// (16 floats, row-major, translation in [3],[7],[11]), VVertex3f (3 floats) and VColorRef (r,g,b,a bytes).
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Explicit, Size = 16)]
public unsafe partial struct VisVector_cl
{
    [FieldOffset(0)] public float x;
    [FieldOffset(4)] public float y;
    [FieldOffset(8)] public float z;
    [FieldOffset(12)] public float w;
    /// <summary>The fourth component when the vector holds a colour.</summary>
    [FieldOffset(12)] public float a;

    public void AddToThis(VisVector_cl* pOther)
    {
        x += pOther->x;
        y += pOther->y;
        z += pOther->z;
    }

    /// <summary>Component-wise minimum of this and the other vector.</summary>
    public void SetMin(VisVector_cl* pOther)
    {
        x = Math.Min(x, pOther->x);
        y = Math.Min(y, pOther->y);
        z = Math.Min(z, pOther->z);
    }

    /// <summary>Component-wise maximum of this and the other vector.</summary>
    public void SetMax(VisVector_cl* pOther)
    {
        x = Math.Max(x, pOther->x);
        y = Math.Max(y, pOther->y);
        z = Math.Max(z, pOther->z);
    }
}

[StructLayout(LayoutKind.Explicit, Size = 12)]
public partial struct VVertex3f
{
    [FieldOffset(0)] public float x;
    [FieldOffset(4)] public float y;
    [FieldOffset(8)] public float z;
}

[StructLayout(LayoutKind.Explicit, Size = 4)]
public partial struct VColorRef
{
    [FieldOffset(0)] public byte r;
    [FieldOffset(1)] public byte g;
    [FieldOffset(2)] public byte b;
    [FieldOffset(3)] public byte a;
}

[StructLayout(LayoutKind.Explicit, Size = 32)]
public unsafe partial struct VisBoundingBox_cl
{
    [FieldOffset(0)] public VisVector_cl m_vMin;
    [FieldOffset(16)] public VisVector_cl m_vMax;

    public VisBoundingBox_cl(float fMinX, float fMinY, float fMinZ, float fMinW, float fMaxX, float fMaxY, float fMaxZ, float fMaxW)
    {
        m_vMin = new VisVector_cl { x = fMinX, y = fMinY, z = fMinZ, w = fMinW };
        m_vMax = new VisVector_cl { x = fMaxX, y = fMaxY, z = fMaxZ, w = fMaxW };
    }

    /// <summary>Grows the box by fDistance on every side.</summary>
    public void ExpandBy(float fDistance)
    {
        m_vMin.x -= fDistance;
        m_vMin.y -= fDistance;
        m_vMin.z -= fDistance;
        m_vMax.x += fDistance;
        m_vMax.y += fDistance;
        m_vMax.z += fDistance;
    }

    /// <summary>Resets the box to hold nothing (min above max).</summary>
    public void SetInvalid()
    {
        m_vMin.x = m_vMin.y = m_vMin.z = float.MaxValue;
        m_vMax.x = m_vMax.y = m_vMax.z = float.MinValue;
        m_vMin.w = m_vMax.w = 1f;
    }

    /// <summary>Grows the box so it holds the point.</summary>
    public void Inflate(float fX, float fY, float fZ)
    {
        m_vMin.x = Math.Min(m_vMin.x, fX);
        m_vMin.y = Math.Min(m_vMin.y, fY);
        m_vMin.z = Math.Min(m_vMin.z, fZ);
        m_vMax.x = Math.Max(m_vMax.x, fX);
        m_vMax.y = Math.Max(m_vMax.y, fY);
        m_vMax.z = Math.Max(m_vMax.z, fZ);
    }
}

[StructLayout(LayoutKind.Explicit, Size = 36)]
public unsafe partial struct VisMatrix3x3_cl
{
    [FieldOffset(0)] public fixed float m[9];

    public void SetIdentity()
    {
        for (int i = 0; i < 9; i++)
            m[i] = (i % 4 == 0) ? 1f : 0f;
    }

    /// <summary>this = this × other (row-major).</summary>
    public void Multiply(VisMatrix3x3_cl* pOther)
    {
        float* r = stackalloc float[9];
        for (int row = 0; row < 3; row++)
            for (int col = 0; col < 3; col++)
                r[row * 3 + col] = m[row * 3] * pOther->m[col] + m[row * 3 + 1] * pOther->m[3 + col] + m[row * 3 + 2] * pOther->m[6 + col];
        for (int i = 0; i < 9; i++)
            m[i] = r[i];
    }

    /// <summary>The vector transformed by this matrix (matrix × column vector).</summary>
    public void Transform(float fX, float fY, float fZ, out float fOutX, out float fOutY, out float fOutZ)
    {
        fOutX = m[0] * fX + m[1] * fY + m[2] * fZ;
        fOutY = m[3] * fX + m[4] * fY + m[5] * fZ;
        fOutZ = m[6] * fX + m[7] * fY + m[8] * fZ;
    }

    /// <summary>Makes the columns orthonormal (Gram-Schmidt), keeping the first column's direction.</summary>
    public void Normalize()
    {
        float* c = stackalloc float[9];
        for (int col = 0; col < 3; col++)
            for (int row = 0; row < 3; row++)
                c[col * 3 + row] = m[row * 3 + col];
        for (int col = 0; col < 3; col++)
        {
            for (int prev = 0; prev < col; prev++)
            {
                float fDot = c[col * 3] * c[prev * 3] + c[col * 3 + 1] * c[prev * 3 + 1] + c[col * 3 + 2] * c[prev * 3 + 2];
                for (int k = 0; k < 3; k++)
                    c[col * 3 + k] -= fDot * c[prev * 3 + k];
            }
            float fLen = (float)Math.Sqrt(c[col * 3] * c[col * 3] + c[col * 3 + 1] * c[col * 3 + 1] + c[col * 3 + 2] * c[col * 3 + 2]);
            if (fLen > 0f)
                for (int k = 0; k < 3; k++)
                    c[col * 3 + k] /= fLen;
        }
        for (int col = 0; col < 3; col++)
            for (int row = 0; row < 3; row++)
                m[row * 3 + col] = c[col * 3 + row];
    }

    /// <summary>1 when all nine entries are equal, else 0.</summary>
    public int EqualsMatrix(VisMatrix3x3_cl* pOther)
    {
        for (int i = 0; i < 9; i++)
            if (m[i] != pOther->m[i])
                return 0;
        return 1;
    }
}

[StructLayout(LayoutKind.Explicit, Size = 64)]
public unsafe partial struct VisMatrix4x4_cl
{
    [FieldOffset(0)] public fixed float m[16];

    public void SetIdentity()
    {
        for (int i = 0; i < 16; i++)
            m[i] = (i % 5 == 0) ? 1f : 0f;
    }

    /// <summary>1 when all sixteen entries are equal, else 0.</summary>
    public int EqualsMatrix(VisMatrix4x4_cl* pOther)
    {
        for (int i = 0; i < 16; i++)
            if (m[i] != pOther->m[i])
                return 0;
        return 1;
    }
}

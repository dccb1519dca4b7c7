// Stand-in for the game library's wall types (the native libraries are absent): wall points and lines as
// the editor reads them (IDs as 64-bit values at +32; a line's data flags at +56..+58; the definition name
// as a std::string at +24 of the definition), wall connection rails with their points, and the C++
// std::string the definition name is kept in.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace std
{
    /// <summary>MSVC std::string, 28 bytes: text inline (capacity below 16) or behind a pointer at 0, size +16, capacity +20.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 28)]
    public unsafe partial struct NativeString
    {
        [FieldOffset(0)] public fixed byte m_aBuffer[16];
        [FieldOffset(0)] public byte* m_pText;
        [FieldOffset(16)] public uint m_uSize;
        [FieldOffset(20)] public uint m_uCapacity;

        /// <summary>Takes the text (UTF-8): inline below 16 bytes, else in a block of its own.</summary>
        public void Assign(string strText)
        {
            byte[] aBytes = Encoding.UTF8.GetBytes(strText);
            byte* pTarget;
            if (aBytes.Length < 16)
            {
                m_uCapacity = 15;
                fixed (byte* pBuffer = m_aBuffer)
                    pTarget = pBuffer;
            }
            else
            {
                m_uCapacity = (uint)aBytes.Length;
                m_pText = (byte*)NativeHeap.Alloc(aBytes.Length + 1);
                pTarget = m_pText;
            }
            for (int i = 0; i < aBytes.Length; i++)
                pTarget[i] = aBytes[i];
            pTarget[aBytes.Length] = 0;
            m_uSize = (uint)aBytes.Length;
        }
    }
}

namespace StrongholdBase
{
    /// <summary>A wall point: position at 0, its estate (4-byte pointer) at +16, ID at +32.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 48)]
    public unsafe partial struct RenderableWallPoint
    {
        [FieldOffset(0)] public VisVector_cl m_vPosition;
        [FieldOffset(16)] public int m_pEstate;
        [FieldOffset(32)] public long m_nID;
    }

    /// <summary>A wall line's data: its two connecting points at 0 and +4, ID at +32, flags at +56..+58.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 64)]
    public unsafe partial struct WallLineData
    {
        [FieldOffset(0)] public int m_pConnectingPoint0;
        [FieldOffset(4)] public int m_pConnectingPoint1;
        [FieldOffset(32)] public long m_nID;
        [FieldOffset(56)] public byte m_bClampedToHeight;
        [FieldOffset(57)] public byte m_bFinalized;
        [FieldOffset(58)] public byte m_bAutoDelete;
    }

    /// <summary>A wall type; its name is a std::string at +24.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 56)]
    public partial struct WallLineDefinition
    {
        [FieldOffset(24)] public std.NativeString m_strName;
    }

    /// <summary>
    /// A wall line between two wall points: its data at 0, definition at +4 (4-byte pointers), reference
    /// count at +8 (held by the smart pointers of the shapes), estate at +12.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 16)]
    public unsafe partial struct RenderableWallLine
    {
        [FieldOffset(0)] public int m_pData;
        [FieldOffset(4)] public int m_pDefinition;
        [FieldOffset(8)] public int m_iRefCount;
        [FieldOffset(12)] public int m_pEstate;

        public void AddRef()
        {
            m_iRefCount++;
        }

        /// <summary>Drops a reference; the last one frees the line with its data and definition.</summary>
        public void Release()
        {
            if (--m_iRefCount > 0)
                return;
            WallLineDefinition* pDefinition = (WallLineDefinition*)m_pDefinition;
            if (pDefinition->m_strName.m_uCapacity >= 16)
                NativeHeap.Free(pDefinition->m_strName.m_pText);
            NativeHeap.Free(pDefinition);
            NativeHeap.Free((void*)m_pData);
            fixed (RenderableWallLine* pThis = &this)
                NativeHeap.Free(pThis);
        }
    }

    /// <summary>A point of a wall connection rail: its position at 0.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 32)]
    public partial struct WallConnectionRailPoint
    {
        [FieldOffset(0)] public VisVector_cl m_vPosition;
    }

    /// <summary>A rail: handle of its point list at 0, closed flag at +4, embed distance at +8.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 16)]
    public unsafe partial struct WallConnectionRail
    {
        [FieldOffset(0)] public int m_iPointsHandle;
        [FieldOffset(4)] public int m_bClosedShape;
        [FieldOffset(8)] public float m_fEmbedDistance;

        public List<int> Points
        {
            get { return (List<int>)NativeTable.Get(m_iPointsHandle); }
        }
    }

    /// <summary>A place on a building where walls connect: position at 0, owning entity (4-byte pointer) at +16.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 32)]
    public partial struct WallConnection
    {
        [FieldOffset(0)] public VisVector_cl m_vPosition;
        [FieldOffset(16)] public int m_pOwnerEntity;
    }
}

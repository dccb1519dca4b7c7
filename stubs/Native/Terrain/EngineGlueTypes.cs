// Stand-in for the native types the engine glue in MapEditor/src/StrongholdEngine handles (the native
// engine, the game libraries and the C++ runtime are absent): MSVC std::string (28 bytes, SSO 16) and the
// vectors of the glue, msclr's gcroot wrappers, the game's resource package and property, VString, and the
// short-named template instances (smart pointers, gcroot slots, channel and pointer arrays).
using System.Runtime.InteropServices;

public enum PropertyTypes_e
{
    PropertyUndefined,
    PropertyBool,
    PropertyInt,
    PropertyFloat,
    PropertyRGB,
    PropertyString
}

/// <summary>An engine string: one char* at 0.</summary>
[StructLayout(LayoutKind.Explicit, Size = 4)]
public partial struct VString
{
    [FieldOffset(0)] public int m_pString;
}

/// <summary>VSmartPtr&lt;VTextureObject&gt;: the texture at 0.</summary>
[StructLayout(LayoutKind.Explicit, Size = 4)]
public partial struct ci
{
    [FieldOffset(0)] public int m_pPtr;
}

/// <summary>gcroot&lt;LayerChangeInterface^&gt;: a GCHandle at 0.</summary>
[StructLayout(LayoutKind.Explicit, Size = 4)]
public partial struct cs
{
    [FieldOffset(0)] public int m_hHandle;
}

/// <summary>gcroot&lt;TerrainChangeInterface^&gt;: a GCHandle at 0.</summary>
[StructLayout(LayoutKind.Explicit, Size = 4)]
public partial struct ct
{
    [FieldOffset(0)] public int m_hHandle;
}

/// <summary>Weightmap channel entries: count at 0, capacity at +4, pointer array at +8.</summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
public partial struct de
{
    [FieldOffset(0)] public int m_iCount;
    [FieldOffset(4)] public int m_iCapacity;
    [FieldOffset(8)] public int m_pData;
}

/// <summary>The "IMAP" container: entry count at 0, capacity at +4, buffer of entry pointers at +8.</summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
public partial struct df
{
    [FieldOffset(0)] public int m_iCount;
    [FieldOffset(4)] public int m_iCapacity;
    [FieldOffset(8)] public int m_pData;
}

/// <summary>The smart pointer that holds a paintable map's editable texture (at 0).</summary>
[StructLayout(LayoutKind.Explicit, Size = 4)]
public unsafe partial struct dm
{
    [FieldOffset(0)] public int m_pEditableTexture;

    public VTextureObject* GetEditableTexture()
    {
        return (VTextureObject*)m_pEditableTexture;
    }
}

/// <summary>VSmartPtr&lt;VManagedResource&gt;: the resource at 0.</summary>
[StructLayout(LayoutKind.Explicit, Size = 4)]
public partial struct ed
{
    [FieldOffset(0)] public int m_pPtr;
}

/// <summary>The gcroot holder a billboard vegetation model keeps at +184: a GCHandle at 0.</summary>
[StructLayout(LayoutKind.Explicit, Size = 4)]
public partial struct fa
{
    [FieldOffset(0)] public int m_hHandle;
}

/// <summary>A pointer array of particle effects: count at 0, capacity at +4, array at +8.</summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
public partial struct fs
{
    [FieldOffset(0)] public int m_iCount;
    [FieldOffset(4)] public int m_iCapacity;
    [FieldOffset(8)] public int m_pData;
}

namespace RalvoBex
{
    /// <summary>A typed array property: type at +68, element size +72, count +76, data +80.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 84)]
    public partial struct Property
    {
        [FieldOffset(68)] public PropertyTypes_e m_eType;
        [FieldOffset(72)] public int m_iElementSize;
        [FieldOffset(76)] public int m_iCount;
        [FieldOffset(80)] public int m_pData;
    }

    /// <summary>A resource package; its name is a VString at +72.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 76)]
    public partial struct ResourcePackage
    {
        [FieldOffset(72)] public VString m_sName;
    }
}

namespace msclr
{
    /// <summary>msclr's safe-bool idiom: a non-null string stands for true.</summary>
    public static class _detail_class
    {
        public static readonly string _safe_true = "true";
        public static readonly string _safe_false = null;
    }

    /// <summary>auto_gcroot&lt;LayerChangeInterface^&gt;: a GCHandle at 0.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    public partial struct cq
    {
        [FieldOffset(0)] public int m_hHandle;
    }

    /// <summary>auto_gcroot&lt;TerrainChangeInterface^&gt;: a GCHandle at 0.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    public partial struct cr
    {
        [FieldOffset(0)] public int m_hHandle;
    }
}

namespace std
{
    /// <summary>MSVC std::string: inline buffer (or heap pointer) at 0, size at +16, capacity at +20.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 28)]
    public partial struct bm
    {
        [FieldOffset(0)] public int m_pHeap;
        [FieldOffset(16)] public int m_iSize;
        [FieldOffset(20)] public int m_iCapacity;
    }

    /// <summary>std::vector&lt;StrongholdBase::Area&gt; (40-byte elements): begin, end, end of capacity.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 12)]
    public partial struct cg
    {
        [FieldOffset(0)] public int m_pBegin;
        [FieldOffset(4)] public int m_pEnd;
        [FieldOffset(8)] public int m_pCapacityEnd;
    }

    /// <summary>std::vector&lt;__int64&gt;: begin, end, end of capacity.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 12)]
    public partial struct dg
    {
        [FieldOffset(0)] public int m_pBegin;
        [FieldOffset(4)] public int m_pEnd;
        [FieldOffset(8)] public int m_pCapacityEnd;
    }

    /// <summary>The "HMAP" vector: begin, end, end of capacity.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 12)]
    public partial struct dv
    {
        [FieldOffset(0)] public int m_pBegin;
        [FieldOffset(4)] public int m_pEnd;
        [FieldOffset(8)] public int m_pCapacityEnd;
    }

    /// <summary>std::vector&lt;std::string&gt;: begin, end, end of capacity, then its allocator at +12.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 16)]
    public partial struct ef
    {
        [FieldOffset(0)] public int m_pBegin;
        [FieldOffset(4)] public int m_pEnd;
        [FieldOffset(8)] public int m_pCapacityEnd;
    }

    /// <summary>std::allocator&lt;std::string&gt; (stateless).</summary>
    [StructLayout(LayoutKind.Explicit, Size = 4)]
    public partial struct eg
    {
    }

    /// <summary>Iterator tag selecting the element-wise copy.</summary>
    public partial struct _Nonscalar_ptr_iterator_tag
    {
    }
}

// Stand-in for the engine's surfaces and the game's layer types around the terrain (the native engine and
// game libraries are absent): lightmap surfaces, the paintable (editable) texture, the sea's displacement
// water, the logic layer with its changed areas, the terrain-changed callback data and the byte vector that
// holds a copy of a layer. Layouts follow the offsets the editor reads.
using System;
using System.Runtime.InteropServices;

/// <summary>The data handed to a callback handler: sender at +4, payload from +8.</summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
public unsafe partial struct IVisCallbackDataObject_cl
{
    [FieldOffset(4)] public int m_pSender;
    [FieldOffset(8)] public int m_pData;
}

/// <summary>A lightmap surface: its size, the convert-layer flag and the custom texture drawn on it.</summary>
[StructLayout(LayoutKind.Explicit, Size = 16)]
public unsafe partial struct VisSurface_cl
{
    [FieldOffset(0)] public int m_iLightmapSize;
    [FieldOffset(4)] public int m_bConvertLightmapLayer;
    [FieldOffset(8)] public int m_pCustomTexture;

    /// <summary>A new lightmap surface of the given size (the caller owns it).</summary>
    public static VisSurface_cl* tmpStaticShared(int iLightmapSize)
    {
        VisSurface_cl* pSurface = (VisSurface_cl*)NativeHeap.Alloc(sizeof(VisSurface_cl));
        pSurface->m_iLightmapSize = iLightmapSize;
        pSurface->m_bConvertLightmapLayer = 1;
        return pSurface;
    }

    /// <summary>Releases the custom texture and frees the surface.</summary>
    public static void Destroy(VisSurface_cl* pSurface)
    {
        if (pSurface == null)
            return;
        if (pSurface->m_pCustomTexture != 0)
            ((VTextureObject*)pSurface->m_pCustomTexture)->Release();
        NativeHeap.Free(pSurface);
    }

    public void SetConvertLightmapLayerEnabled(bool bEnabled)
    {
        m_bConvertLightmapLayer = bEnabled ? 1 : 0;
    }

    public VTextureObject* get_customTextureObject()
    {
        return (VTextureObject*)m_pCustomTexture;
    }

    public void set_customTextureObject(VTextureObject* pTexture)
    {
        m_pCustomTexture = (int)pTexture;
    }
}

/// <summary>The planar mirror the displacement water reflects with.</summary>
[StructLayout(LayoutKind.Explicit, Size = 4)]
public partial struct VisMirror_cl
{
}

/// <summary>The sea: its height, whether it reaches the horizon, and its shader constants and colours.</summary>
[StructLayout(LayoutKind.Explicit, Size = 112)]
public unsafe partial struct DisplacementWater_cl
{
    public const int SHADER_CONSTANT_COUNT = 16;

    [FieldOffset(0)] public float m_fHeight;
    [FieldOffset(4)] public int m_bExtendsToInfinity;
    [FieldOffset(8)] public fixed float m_afShaderConstants[SHADER_CONSTANT_COUNT];
    [FieldOffset(8 + 4 * SHADER_CONSTANT_COUNT)] public fixed uint m_auColours[3];

    public static DisplacementWater_cl* Create()
    {
        return (DisplacementWater_cl*)NativeHeap.Alloc(sizeof(DisplacementWater_cl));
    }
}

namespace RalvoBex
{
    /// <summary>
    /// A texture that can be painted into: a VTextureObject (reference count at +4) whose RGBA pixels are kept
    /// under the handle at 0, with its size at +8/+12.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 32)]
    public unsafe partial struct EditableTexture
    {
        [FieldOffset(0)] public int m_iPixelsHandle;
        [FieldOffset(4)] public int m_iRefCount;
        [FieldOffset(8)] public int m_iWidth;
        [FieldOffset(12)] public int m_iHeight;

        /// <summary>A texture of the given size filled with uColour, holding one reference.</summary>
        public static EditableTexture* Create(int iWidth, int iHeight, uint uColour)
        {
            EditableTexture* pTexture = (EditableTexture*)NativeHeap.Alloc(sizeof(EditableTexture));
            uint[] auPixels = new uint[iWidth * iHeight];
            for (int i = 0; i < auPixels.Length; i++)
                auPixels[i] = uColour;
            pTexture->m_iPixelsHandle = NativeTable.Add(auPixels);
            pTexture->m_iRefCount = 1;
            pTexture->m_iWidth = iWidth;
            pTexture->m_iHeight = iHeight;
            return pTexture;
        }

        /// <summary>The pixels, row by row, as 0xAABBGGRR.</summary>
        public static uint[] GetPixels(EditableTexture* pTexture)
        {
            return (uint[])NativeTable.Get(pTexture->m_iPixelsHandle);
        }

        public static uint Pack(float fR, float fG, float fB, float fA)
        {
            return ToByte(fR) | (ToByte(fG) << 8) | (ToByte(fB) << 16) | (ToByte(fA) << 24);
        }

        /// <summary>Each channel moves from uFrom towards uTo by fT (0..1).</summary>
        public static uint Blend(uint uFrom, uint uTo, float fT)
        {
            uint uResult = 0;
            for (int iShift = 0; iShift < 32; iShift += 8)
            {
                float fFrom = (uFrom >> iShift) & 0xFF, fTo = (uTo >> iShift) & 0xFF;
                uResult |= (uint)(fFrom + (fTo - fFrom) * fT + 0.5f) << iShift;
            }
            return uResult;
        }

        public static uint Average(params uint[] auColours)
        {
            uint uResult = 0;
            for (int iShift = 0; iShift < 32; iShift += 8)
            {
                uint uSum = 0;
                foreach (uint u in auColours)
                    uSum += (u >> iShift) & 0xFF;
                uResult |= (uint)((uSum + auColours.Length / 2) / auColours.Length) << iShift;
            }
            return uResult;
        }

        private static uint ToByte(float f)
        {
            return (uint)(Math.Max(0f, Math.Min(1f, f)) * 255f + 0.5f);
        }
    }
}

namespace StrongholdBase
{
    /// <summary>The logic layer: one byte of flags per tile (pitch 8, river 16, moat 128, ...).</summary>
    [StructLayout(LayoutKind.Explicit, Size = 12)]
    public unsafe partial struct Layer
    {
        [FieldOffset(0)] public int m_iWidth;
        [FieldOffset(4)] public int m_iHeight;
        [FieldOffset(8)] public int m_pDataAddress;

        public byte* m_pData
        {
            get { return (byte*)m_pDataAddress; }
        }

        public static Layer* Create(int iWidth, int iHeight)
        {
            Layer* pLayer = (Layer*)NativeHeap.Alloc(sizeof(Layer));
            pLayer->m_iWidth = iWidth;
            pLayer->m_iHeight = iHeight;
            pLayer->m_pDataAddress = (int)NativeHeap.Alloc(iWidth * iHeight);
            return pLayer;
        }

        public static void Destroy(Layer* pLayer)
        {
            NativeHeap.Free(pLayer->m_pData);
            NativeHeap.Free(pLayer);
        }

        public static byte GetTile(Layer* pLayer, int iX, int iY)
        {
            return pLayer->m_pData[iY * pLayer->m_iWidth + iX];
        }

        /// <summary>Sets (or clears) the bits on one tile; returns whether the tile changed.</summary>
        public static bool SetTileBits(Layer* pLayer, int iX, int iY, byte uBits, bool bSet)
        {
            byte* pTile = pLayer->m_pData + iY * pLayer->m_iWidth + iX;
            byte uOld = *pTile;
            *pTile = bSet ? (byte)(uOld | uBits) : (byte)(uOld & ~uBits);
            return *pTile != uOld;
        }

        /// <summary>Whether any of the (up to four) tiles that share the corner (iX, iY) carries one of the bits.</summary>
        public static bool CornerTouches(Layer* pLayer, int iX, int iY, byte uBits)
        {
            for (int iTY = iY - 1; iTY <= iY; iTY++)
            {
                for (int iTX = iX - 1; iTX <= iX; iTX++)
                {
                    if (iTX >= 0 && iTY >= 0 && iTX < pLayer->m_iWidth && iTY < pLayer->m_iHeight && (GetTile(pLayer, iTX, iTY) & uBits) != 0)
                        return true;
                }
            }
            return false;
        }
    }

    /// <summary>A rectangle of tiles (inclusive) of a layer whose bits changed (40 bytes).</summary>
    [StructLayout(LayoutKind.Explicit, Size = 40)]
    public unsafe partial struct Area
    {
        [FieldOffset(0)] public int m_pLayer;
        [FieldOffset(4)] public uint m_uLayerBits;
        [FieldOffset(8)] public short m_iMinX;
        [FieldOffset(10)] public short m_iMinY;
        [FieldOffset(12)] public short m_iMaxX;
        [FieldOffset(14)] public short m_iMaxY;
    }

    /// <summary>Callback data sent when terrain heights changed: sender at +4, the changed world rect from +8.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 24)]
    public unsafe partial struct TerrainModifiedDataObject
    {
        [FieldOffset(4)] public int m_pSender;
        [FieldOffset(8)] public float m_fMinX;
        [FieldOffset(12)] public float m_fMinY;
        [FieldOffset(16)] public float m_fMaxX;
        [FieldOffset(20)] public float m_fMaxY;
    }
}

namespace std
{
    /// <summary>A byte vector (begin, end, end of capacity) holding a copy of a layer's tiles.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 12)]
    public unsafe partial struct DataVector
    {
        [FieldOffset(0)] public int m_pBegin;
        [FieldOffset(4)] public int m_pEnd;
        [FieldOffset(8)] public int m_pCapacityEnd;

        public static DataVector* CopyOf(StrongholdBase.Layer* pLayer)
        {
            int iSize = pLayer->m_iWidth * pLayer->m_iHeight;
            DataVector* pVector = (DataVector*)NativeHeap.Alloc(sizeof(DataVector));
            byte* pData = (byte*)NativeHeap.Alloc(iSize);
            Buffer.MemoryCopy(pLayer->m_pData, pData, iSize, iSize);
            pVector->m_pBegin = (int)pData;
            pVector->m_pEnd = pVector->m_pCapacityEnd = (int)(pData + iSize);
            return pVector;
        }

        public static void CopyTo(DataVector* pVector, StrongholdBase.Layer* pLayer)
        {
            int iSize = pVector->m_pEnd - pVector->m_pBegin;
            Buffer.MemoryCopy((void*)pVector->m_pBegin, pLayer->m_pData, iSize, iSize);
        }
    }
}

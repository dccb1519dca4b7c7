// Stand-in for the engine's terrain resources (the native 3D engine is absent): the resource pool whose list
// (at +12) holds the loaded terrain, the terrain's detail-texture (weightmap) channels, its decoration models,
// the sculpt/paint brushes and the undoable sector actions. Layouts follow the offsets the editor reads.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>Pointer list: count at 0, capacity at +4, the array of pointers at +8.</summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
public unsafe partial struct VResourceList
{
    [FieldOffset(0)] public int m_iCount;
    [FieldOffset(4)] public int m_iCapacity;
    [FieldOffset(8)] public int m_pData;

    /// <summary>The list's pointer array from entry iFirst on.</summary>
    public static void* GetPointerList(VResourceList* pList, int iFirst)
    {
        return (void*)(pList->m_pData + 4 * iFirst);
    }
}

/// <summary>An entry of the resource list: the slot holding the terrain pointer.</summary>
[StructLayout(LayoutKind.Explicit, Size = 4)]
public unsafe partial struct VResourceListEntry
{
    [FieldOffset(0)] public VTerrain* NativeTerrain;
}

/// <summary>The terrain resource manager, the same block as VResourcePool.GetSingleton().</summary>
[StructLayout(LayoutKind.Explicit, Size = 24)]
public unsafe partial struct VTerrainResourceManager
{
    [FieldOffset(12)] public VResourceList m_tEntityCategories;
}

/// <summary>The pool of terrain resources; its one list slot (at +12) holds the loaded terrain or null.</summary>
[StructLayout(LayoutKind.Explicit, Size = 24)]
public unsafe partial struct VResourcePool
{
    [FieldOffset(12)] public VResourceList m_Resources;

    private static VResourcePool* s_pSingleton;

    public static VResourcePool* GetSingleton()
    {
        if (s_pSingleton == null)
        {
            s_pSingleton = (VResourcePool*)NativeHeap.Alloc(sizeof(VResourcePool));
            s_pSingleton->m_Resources.m_iCapacity = 1;
            s_pSingleton->m_Resources.m_pData = (int)NativeHeap.Alloc(4);
        }
        return s_pSingleton;
    }

    internal static void Register(VTerrain* pTerrain)
    {
        VResourcePool* pPool = GetSingleton();
        *(int*)pPool->m_Resources.m_pData = (int)pTerrain;
        pPool->m_Resources.m_iCount = 1;
    }

    internal static void Unregister(VTerrain* pTerrain)
    {
        VResourcePool* pPool = GetSingleton();
        if (*(int*)pPool->m_Resources.m_pData == (int)pTerrain)
        {
            *(int*)pPool->m_Resources.m_pData = 0;
            pPool->m_Resources.m_iCount = 0;
        }
    }
}

/// <summary>A resource with a reference count at +4 and its load flags at +8.</summary>
[StructLayout(LayoutKind.Explicit, Size = 16)]
public unsafe partial struct VManagedResource
{
    public const int RESOURCEFLAG_LOADED = 1;

    [FieldOffset(0)] public int m_iNameHandle;
    [FieldOffset(4)] public int m_iRefCount;
    [FieldOffset(8)] public int m_iResourceFlags;

    public static void EnsureUnloaded(VManagedResource* pResource)
    {
        pResource->m_iResourceFlags &= ~RESOURCEFLAG_LOADED;
    }
}

[StructLayout(LayoutKind.Explicit, Size = 4)]
public partial struct VResourceSnapshot
{
}

[StructLayout(LayoutKind.Explicit, Size = 4)]
public partial struct VTerrainVisibilityCollectorComponent
{
}

[StructLayout(LayoutKind.Explicit, Size = 4)]
public partial struct VLightmapSceneInfo
{
}

/// <summary>A billboard group; the object at +184 holds its texture at +248.</summary>
[StructLayout(LayoutKind.Explicit, Size = 188)]
public partial struct VBillboardGroupInstance
{
    [FieldOffset(184)] public int m_pGroupData;
}

/// <summary>One decoration instance: a 4x4 transform whose translation (x, y, z) sits at +12, +28, +44.</summary>
[StructLayout(LayoutKind.Explicit, Size = 64)]
public partial struct VTerrainDecorationInstance
{
    [FieldOffset(12)] public float m_fWorldX;
    [FieldOffset(28)] public float m_fWorldY;
    [FieldOffset(44)] public float m_fWorldZ;
}

/// <summary>A decoration (vegetation) model: file name under the handle at 0, load flags at +8, properties at +16.</summary>
[StructLayout(LayoutKind.Explicit, Size = 128)]
public unsafe partial struct IVTerrainDecorationModel
{
    public enum ModelType_e
    {
        MODEL_TYPE_MULTIPLE
    }

    [StructLayout(LayoutKind.Explicit, Size = 36)]
    public partial struct ModelProperties_t
    {
        [FieldOffset(0)] public int iID;
        [FieldOffset(4)] public float fFarClipDistance;
        [FieldOffset(8)] public float fAverageScale;
        [FieldOffset(12)] public float fSizeVariation;
        [FieldOffset(16)] public float fRelativeDensity;
        [FieldOffset(20)] public float fDistributionRandomness;
        [FieldOffset(24)] public float fApplyWind;
        [FieldOffset(28)] public float fApplyConstraint;
        [FieldOffset(32)] public int iModelFlags;
    }

    [FieldOffset(0)] public int m_iNameHandle;
    [FieldOffset(4)] public int m_iRefCount;
    [FieldOffset(8)] public int m_iResourceFlags;
    [FieldOffset(16)] public ModelProperties_t m_Properties;

    public static IVTerrainDecorationModel* Create(string strFilename, ModelProperties_t* pProps)
    {
        IVTerrainDecorationModel* pModel = (IVTerrainDecorationModel*)NativeHeap.Alloc(sizeof(IVTerrainDecorationModel));
        pModel->m_iNameHandle = NativeTable.Add(strFilename);
        pModel->m_iRefCount = 1;
        pModel->m_iResourceFlags = VManagedResource.RESOURCEFLAG_LOADED;
        pModel->m_Properties = *pProps;
        return pModel;
    }

    public static string GetFilename(IVTerrainDecorationModel* pModel)
    {
        return (string)NativeTable.Get(pModel->m_iNameHandle);
    }

    /// <summary>New properties and file name; the model is loaded again from the file.</summary>
    public static void SetProperties(IVTerrainDecorationModel* pModel, string strFilename, ModelProperties_t* pProps)
    {
        NativeTable.Set(&pModel->m_iNameHandle, strFilename);
        pModel->m_Properties = *pProps;
        pModel->m_iResourceFlags |= VManagedResource.RESOURCEFLAG_LOADED;
    }

    public static void Destroy(IVTerrainDecorationModel* pModel)
    {
        NativeTable.Remove(pModel->m_iNameHandle);
        NativeHeap.Free(pModel);
    }
}

/// <summary>
/// A detail texture's weightmap channel: texture ID at +8, tiling at +12/+16, offset at +20/+24, the three
/// texture paths (char*) at +0x30/+0x34/+0x38 and the sorting key at +60.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 64)]
public unsafe partial struct VTextureWeightmapChannelResource
{
    /// <summary>What a channel is made from; the texture ID comes first.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 36)]
    public partial struct DetailTextureProperties_t
    {
        [FieldOffset(0)] public int iTextureID;
        [FieldOffset(4)] public float fXTiling;
        [FieldOffset(8)] public float fYTiling;
        [FieldOffset(12)] public float fXOffset;
        [FieldOffset(16)] public float fYOffset;
        [FieldOffset(20)] public int iSortingKey;
        [FieldOffset(24)] public int pDiffuse;
        [FieldOffset(28)] public int pNormals;
        [FieldOffset(32)] public int pSpecular;

        /// <summary>Sets the three paths (native copies, freed by Release).</summary>
        public static void SetPaths(DetailTextureProperties_t* pProps, string strDiffuse, string strNormals, string strSpecular)
        {
            Release(pProps);
            pProps->pDiffuse = NativeStrings.Alloc(strDiffuse);
            pProps->pNormals = NativeStrings.Alloc(strNormals);
            pProps->pSpecular = NativeStrings.Alloc(strSpecular);
        }

        public static void Release(DetailTextureProperties_t* pProps)
        {
            NativeStrings.Free(ref pProps->pDiffuse);
            NativeStrings.Free(ref pProps->pNormals);
            NativeStrings.Free(ref pProps->pSpecular);
        }
    }

    [FieldOffset(0)] public int m_iNameHandle;
    [FieldOffset(4)] public int m_iRefCount;
    [FieldOffset(8)] public int m_iTextureID;
    [FieldOffset(12)] public float m_fXTiling;
    [FieldOffset(16)] public float m_fYTiling;
    [FieldOffset(20)] public float m_fXOffset;
    [FieldOffset(24)] public float m_fYOffset;
    [FieldOffset(0x30)] public int m_pDiffuse;
    [FieldOffset(0x34)] public int m_pNormals;
    [FieldOffset(0x38)] public int m_pSpecular;
    [FieldOffset(60)] public int m_iSortingKey;

    public static void Destroy(VTextureWeightmapChannelResource* pChannel)
    {
        NativeStrings.Free(ref pChannel->m_pDiffuse);
        NativeStrings.Free(ref pChannel->m_pNormals);
        NativeStrings.Free(ref pChannel->m_pSpecular);
        NativeHeap.Free(pChannel);
    }
}

/// <summary>The terrain's channels (embedded at +0x92c): count at 0, capacity at +4, pointer array at +8.</summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
public unsafe partial struct VTextureWeightmapChannelResourceCollection
{
    [FieldOffset(0)] public int m_iCount;
    [FieldOffset(4)] public int m_iCapacity;
    [FieldOffset(8)] public int m_pData;

    public static VTextureWeightmapChannelResource* GetAt(VTextureWeightmapChannelResourceCollection* pCollection, int iIndex)
    {
        return (VTextureWeightmapChannelResource*)((int*)pCollection->m_pData)[iIndex];
    }

    /// <summary>
    /// Sets the channel with the properties' texture ID from them, creating it (and its weights) when the
    /// terrain that embeds this collection has none yet; returns the channel.
    /// </summary>
    public static VTextureWeightmapChannelResource* CreateOrUpdate(VTextureWeightmapChannelResourceCollection* pCollection, VTextureWeightmapChannelResource.DetailTextureProperties_t* pProps)
    {
        VTextureWeightmapChannelResource* pChannel = null;
        for (int i = 0; i < pCollection->m_iCount && pChannel == null; i++)
        {
            if (GetAt(pCollection, i)->m_iTextureID == pProps->iTextureID)
                pChannel = GetAt(pCollection, i);
        }
        if (pChannel == null)
        {
            pChannel = (VTextureWeightmapChannelResource*)NativeHeap.Alloc(sizeof(VTextureWeightmapChannelResource));
            pChannel->m_iRefCount = 1;
            if (pCollection->m_iCount == pCollection->m_iCapacity)
            {
                int iCapacity = Math.Max(8, pCollection->m_iCapacity * 2);
                int* pData = (int*)NativeHeap.Alloc(iCapacity * 4);
                for (int i = 0; i < pCollection->m_iCount; i++)
                    pData[i] = ((int*)pCollection->m_pData)[i];
                NativeHeap.Free((void*)pCollection->m_pData);
                pCollection->m_pData = (int)pData;
                pCollection->m_iCapacity = iCapacity;
            }
            ((int*)pCollection->m_pData)[pCollection->m_iCount++] = (int)pChannel;
            VEditableTerrain.AddChannelWeights((VEditableTerrain*)((byte*)pCollection - 0x92c), pProps->iTextureID);
        }
        pChannel->m_iTextureID = pProps->iTextureID;
        pChannel->m_fXTiling = pProps->fXTiling;
        pChannel->m_fYTiling = pProps->fYTiling;
        pChannel->m_fXOffset = pProps->fXOffset;
        pChannel->m_fYOffset = pProps->fYOffset;
        pChannel->m_iSortingKey = pProps->iSortingKey;
        NativeStrings.Free(ref pChannel->m_pDiffuse);
        NativeStrings.Free(ref pChannel->m_pNormals);
        NativeStrings.Free(ref pChannel->m_pSpecular);
        pChannel->m_pDiffuse = NativeStrings.Copy(pProps->pDiffuse);
        pChannel->m_pNormals = NativeStrings.Copy(pProps->pNormals);
        pChannel->m_pSpecular = NativeStrings.Copy(pProps->pSpecular);
        return pChannel;
    }
}

/// <summary>A collection of weightmap channels with the same layout (count, capacity, pointer array at +8).</summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
public unsafe partial struct VTextureWeightmapChannelCollection
{
    [FieldOffset(0)] public int m_iCount;
    [FieldOffset(4)] public int m_iCapacity;
    [FieldOffset(8)] public int m_pData;
}

/// <summary>
/// A sculpt/paint brush (8 bytes): its outline (0 round, 1 square, 2 diamond) and how hard its edge is
/// (0 falls off from the centre, 1 is full strength up to the rim).
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 8)]
public unsafe partial struct TerrainBrush
{
    public const int BRUSH_COUNT = 9;

    [FieldOffset(0)] public int m_iShape;
    [FieldOffset(4)] public float m_fHardness;

    /// <summary>
    /// The editor's nine brushes in one array: round, square and diamond outlines, each soft, medium and
    /// hard (index = outline * 3 + hardness step). Free it with UnloadBrushList.
    /// </summary>
    public static TerrainBrush* LoadBrushList()
    {
        TerrainBrush* pBrushes = (TerrainBrush*)NativeHeap.Alloc(BRUSH_COUNT * sizeof(TerrainBrush));
        for (int i = 0; i < BRUSH_COUNT; i++)
        {
            pBrushes[i].m_iShape = i / 3;
            pBrushes[i].m_fHardness = (i % 3) * 0.4f;
        }
        return pBrushes;
    }

    public static void UnloadBrushList(TerrainBrush* pBrushes)
    {
        NativeHeap.Free(pBrushes);
    }

    /// <summary>Strength (0..1) at an offset from the centre given in brush radii; a null brush is round and soft.</summary>
    public static float GetWeight(TerrainBrush* pBrush, float fDX, float fDY)
    {
        int iShape = pBrush != null ? pBrush->m_iShape : 0;
        float fHardness = pBrush != null ? pBrush->m_fHardness : 0f;
        float fDistance = iShape == 1 ? Math.Max(Math.Abs(fDX), Math.Abs(fDY))
            : (iShape == 2 ? Math.Abs(fDX) + Math.Abs(fDY) : (float)Math.Sqrt(fDX * fDX + fDY * fDY));
        if (fDistance >= 1f)
            return 0f;
        if (fDistance <= fHardness)
            return 1f;
        float fT = (1f - fDistance) / (1f - fHardness);
        return fT * fT * (3f - 2f * fT);
    }
}

/// <summary>
/// The before- and after-images of the sectors one brush stroke changed (28 bytes): the images under the
/// handle at 0, the sector index range at +4..+16, their number at +20 and the terrain at +24.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 28)]
public unsafe partial struct VUndoableSectorActionCollection
{
    [FieldOffset(0)] public int m_iActionsHandle;
    [FieldOffset(4)] public int m_iMinSectorX;
    [FieldOffset(8)] public int m_iMinSectorY;
    [FieldOffset(12)] public int m_iMaxSectorX;
    [FieldOffset(16)] public int m_iMaxSectorY;
    [FieldOffset(20)] public int m_iCount;
    [FieldOffset(24)] public int m_pTerrain;

    private sealed class SectorAction
    {
        public int m_iSector;
        public TerrainData.SectorImage m_xBefore, m_xAfter;
    }

    public static VUndoableSectorActionCollection* Construct(VUndoableSectorActionCollection* pCollection)
    {
        pCollection->m_iActionsHandle = NativeTable.Add(new List<SectorAction>());
        pCollection->m_iMinSectorX = pCollection->m_iMinSectorY = int.MaxValue;
        pCollection->m_iMaxSectorX = pCollection->m_iMaxSectorY = -1;
        return pCollection;
    }

    /// <summary>Takes over the sectors the terrain's current stroke touched, with their images now and before.</summary>
    public static void PrepareTerrainSectors(VEditableTerrain* pTerrain, VUndoableSectorActionCollection* pCollection)
    {
        List<SectorAction> lstActions = (List<SectorAction>)NativeTable.Get(pCollection->m_iActionsHandle);
        pCollection->m_pTerrain = (int)pTerrain;
        foreach (KeyValuePair<int, TerrainData.SectorImage> kv in VEditableTerrain.TakeStrokeImages(pTerrain))
        {
            SectorAction xAction = new SectorAction();
            xAction.m_iSector = kv.Key;
            xAction.m_xBefore = kv.Value;
            xAction.m_xAfter = VEditableTerrain.CaptureSector(pTerrain, kv.Key);
            lstActions.Add(xAction);
            int iX = kv.Key % pTerrain->m_iSectorsPerSide, iY = kv.Key / pTerrain->m_iSectorsPerSide;
            pCollection->m_iMinSectorX = Math.Min(pCollection->m_iMinSectorX, iX);
            pCollection->m_iMinSectorY = Math.Min(pCollection->m_iMinSectorY, iY);
            pCollection->m_iMaxSectorX = Math.Max(pCollection->m_iMaxSectorX, iX);
            pCollection->m_iMaxSectorY = Math.Max(pCollection->m_iMaxSectorY, iY);
        }
        pCollection->m_iCount = lstActions.Count;
    }

    /// <summary>Puts the sectors back to how the stroke left them.</summary>
    public static void Do(VUndoableSectorActionCollection* pCollection)
    {
        foreach (SectorAction xAction in (List<SectorAction>)NativeTable.Get(pCollection->m_iActionsHandle))
            VEditableTerrain.RestoreSector((VEditableTerrain*)pCollection->m_pTerrain, xAction.m_iSector, xAction.m_xAfter);
    }

    /// <summary>Puts the sectors back to how they were before the stroke.</summary>
    public static void Undo(VUndoableSectorActionCollection* pCollection)
    {
        foreach (SectorAction xAction in (List<SectorAction>)NativeTable.Get(pCollection->m_iActionsHandle))
            VEditableTerrain.RestoreSector((VEditableTerrain*)pCollection->m_pTerrain, xAction.m_iSector, xAction.m_xBefore);
    }
}

/// <summary>Native (char*) copies of strings for the stand-in's structs, kept as 4-byte pointers.</summary>
internal static unsafe class NativeStrings
{
    public static int Alloc(string str)
    {
        if (str == null)
            return 0;
        byte[] abText = Encoding.UTF8.GetBytes(str);
        byte* p = (byte*)NativeHeap.Alloc(abText.Length + 1);
        Marshal.Copy(abText, 0, (IntPtr)p, abText.Length);
        return (int)p;
    }

    public static int Copy(int pText)
    {
        return pText == 0 ? 0 : Alloc(new string((sbyte*)pText));
    }

    public static void Free(ref int pText)
    {
        NativeHeap.Free((void*)pText);
        pText = 0;
    }
}

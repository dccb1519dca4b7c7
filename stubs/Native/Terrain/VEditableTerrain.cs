// Stand-in for the engine's editable terrain (VEditableTerrain / VTerrain and their config, sectors and
// positions; the native 3D engine is absent). The terrain keeps a height per tile corner, one weight per
// corner for each detail-texture channel, its lightmap (the tint texture, +0x910), its decorations and the
// map's logic layer, applies brushes to them and keeps before-images of the sectors a stroke touches for undo.
// World X and Y span the ground, Z is height; the map starts at the origin.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using StrongholdBase;

/// <summary>Sector size in world units at +28/+32 and its reciprocal at +192/+196.</summary>
[StructLayout(LayoutKind.Explicit, Size = 200)]
public unsafe partial struct VTerrainConfig
{
    [FieldOffset(28)] public float m_fSectorSizeX;
    [FieldOffset(32)] public float m_fSectorSizeY;
    [FieldOffset(192)] public float m_fInvSectorSizeX;
    [FieldOffset(196)] public float m_fInvSectorSizeY;
}

/// <summary>A position relative to a sector: x and y inside the sector at 0/4, sector indices at +12/+14.</summary>
[StructLayout(LayoutKind.Explicit, Size = 16)]
public unsafe partial struct VLargePosition
{
    [FieldOffset(0)] public float m_fRelX;
    [FieldOffset(4)] public float m_fRelY;
    [FieldOffset(12)] public short m_iSectorX;
    [FieldOffset(14)] public short m_iSectorY;
}

/// <summary>The terrain's sector manager, embedded at +404 of the terrain.</summary>
[StructLayout(LayoutKind.Explicit, Size = 8)]
public unsafe partial struct VTerrainSectorManager
{
    [FieldOffset(0)] public int m_iSectorCount;

    /// <summary>Number of decoration instances on the terrain that holds this manager.</summary>
    public static int GetTotalDecorationCount(VTerrainSectorManager* pManager)
    {
        return VEditableTerrain.GetData((VEditableTerrain*)((byte*)pManager - 404)).m_lstDecorations.Count;
    }
}

/// <summary>One square sector of the terrain with its lightmap surface.</summary>
[StructLayout(LayoutKind.Explicit, Size = 24)]
public unsafe partial struct VEditableTerrainSector
{
    [FieldOffset(0)] public int m_iSectorX;
    [FieldOffset(4)] public int m_iSectorY;
    [FieldOffset(8)] public int m_pLightmap;
    [FieldOffset(12)] public int m_iLightmapSize;

    public VisSurface_cl* get_lightmap()
    {
        return (VisSurface_cl*)m_pLightmap;
    }

    public void set_lightmap(VisSurface_cl* pLightmap)
    {
        m_pLightmap = (int)pLightmap;
    }
}

/// <summary>The terrain as the resource list sees it (same object as VEditableTerrain).</summary>
[StructLayout(LayoutKind.Explicit, Size = 0x940)]
public unsafe partial struct VTerrain
{
    [FieldOffset(0xE0)] public float m_fCurrentLODScaling;
    [FieldOffset(404)] public VTerrainSectorManager m_SectorManager;
}

[StructLayout(LayoutKind.Explicit, Size = 0x940)]
public unsafe partial struct VEditableTerrain
{
    public const int SECTOR_TILES = 32;
    /// <summary>Logic-layer bits the terrain itself sets; 8, 16 and 128 are the pitch, river and moat layers.</summary>
    public const byte LAYER_BLOCKED = 1, LAYER_WATER = 2, LAYER_BORDER = 4, LAYER_EXCAVATIONS = 8 | 16 | 128;

    [FieldOffset(0x000)] public int m_iDataHandle;
    [FieldOffset(0x004)] public int m_iTilesPerSide;
    [FieldOffset(0x008)] public float m_fTileSize;
    [FieldOffset(0x00C)] public int m_iSectorsPerSide;
    [FieldOffset(0x010)] public VTerrainConfig m_Config;
    [FieldOffset(0x0E0)] public float m_fCurrentLODScaling;
    [FieldOffset(0x0E4)] public int m_bEnablePaintMode;
    [FieldOffset(0x0E8)] public float m_fCursorX;
    [FieldOffset(0x0EC)] public float m_fCursorY;
    [FieldOffset(0x0F0)] public float m_fCursorRadius;
    [FieldOffset(0x0F4)] public int m_pLogicLayer;
    [FieldOffset(0x0F8)] public int m_pSectors;
    /// <summary>Set when heights changed since the last TakeModifiedRect; the rect is in world units.</summary>
    [FieldOffset(0x0FC)] public int m_bModified;
    [FieldOffset(0x100)] public float m_fModifiedMinX;
    [FieldOffset(0x104)] public float m_fModifiedMinY;
    [FieldOffset(0x108)] public float m_fModifiedMaxX;
    [FieldOffset(0x10C)] public float m_fModifiedMaxY;
    [FieldOffset(404)] public VTerrainSectorManager m_SectorManager;
    [FieldOffset(0x910)] public int m_pLightmapTexture;
    [FieldOffset(0x92C)] public VTextureWeightmapChannelResourceCollection m_DetailTextures;

    internal static TerrainData GetData(VEditableTerrain* pTerrain)
    {
        return (TerrainData)NativeTable.Get(pTerrain->m_iDataHandle);
    }

    /// <summary>A flat terrain of iTiles x iTiles tiles of fTileSize world units, with its sectors and logic layer.</summary>
    public static VEditableTerrain* Create(int iTiles, float fTileSize)
    {
        VEditableTerrain* pTerrain = (VEditableTerrain*)NativeHeap.Alloc(sizeof(VEditableTerrain));
        pTerrain->m_iTilesPerSide = iTiles;
        pTerrain->m_fTileSize = fTileSize;
        pTerrain->m_iSectorsPerSide = (iTiles + SECTOR_TILES - 1) / SECTOR_TILES;
        pTerrain->m_fCurrentLODScaling = 1f;
        pTerrain->m_Config.m_fSectorSizeX = pTerrain->m_Config.m_fSectorSizeY = SECTOR_TILES * fTileSize;
        pTerrain->m_Config.m_fInvSectorSizeX = pTerrain->m_Config.m_fInvSectorSizeY = 1f / (SECTOR_TILES * fTileSize);
        pTerrain->m_SectorManager.m_iSectorCount = pTerrain->m_iSectorsPerSide * pTerrain->m_iSectorsPerSide;
        pTerrain->m_iDataHandle = NativeTable.Add(new TerrainData(iTiles));
        pTerrain->m_pLogicLayer = (int)Layer.Create(iTiles, iTiles);

        int iSectors = pTerrain->m_SectorManager.m_iSectorCount;
        int* pSectors = (int*)NativeHeap.Alloc(iSectors * 4);
        for (int i = 0; i < iSectors; i++)
        {
            VEditableTerrainSector* pSector = (VEditableTerrainSector*)NativeHeap.Alloc(sizeof(VEditableTerrainSector));
            pSector->m_iSectorX = i % pTerrain->m_iSectorsPerSide;
            pSector->m_iSectorY = i / pTerrain->m_iSectorsPerSide;
            pSector->m_iLightmapSize = SECTOR_TILES;
            pSectors[i] = (int)pSector;
        }
        pTerrain->m_pSectors = (int)pSectors;
        VResourcePool.Register((VTerrain*)pTerrain);
        return pTerrain;
    }

    /// <summary>Frees the terrain, its sectors (and their lightmap surfaces) and its layer; the channels are released by the caller.</summary>
    public static void Destroy(VEditableTerrain* pTerrain)
    {
        VResourcePool.Unregister((VTerrain*)pTerrain);
        for (int i = 0; i < GetSectorCount(pTerrain); i++)
        {
            VEditableTerrainSector* pSector = GetSector(pTerrain, i);
            VisSurface_cl.Destroy(pSector->get_lightmap());
            NativeHeap.Free(pSector);
        }
        NativeHeap.Free((void*)pTerrain->m_pSectors);
        Layer.Destroy((Layer*)pTerrain->m_pLogicLayer);
        NativeTable.Remove(pTerrain->m_iDataHandle);
        NativeHeap.Free(pTerrain);
    }

    public static int GetSectorCount(VEditableTerrain* pTerrain)
    {
        return pTerrain->m_SectorManager.m_iSectorCount;
    }

    public static VEditableTerrainSector* GetSector(VEditableTerrain* pTerrain, int iIndex)
    {
        return (VEditableTerrainSector*)((int*)pTerrain->m_pSectors)[iIndex];
    }

    public static Layer* GetLogicLayer(VEditableTerrain* pTerrain)
    {
        return (Layer*)pTerrain->m_pLogicLayer;
    }

    /// <summary>Height of the terrain surface at a world position (bilinear between the tile corners).</summary>
    public static float GetHeightAt(VEditableTerrain* pTerrain, float fX, float fY)
    {
        TerrainData pData = GetData(pTerrain);
        float fU = Clamp(fX / pTerrain->m_fTileSize, 0f, pData.m_iTiles);
        float fV = Clamp(fY / pTerrain->m_fTileSize, 0f, pData.m_iTiles);
        int iX = Math.Min((int)fU, pData.m_iTiles - 1), iY = Math.Min((int)fV, pData.m_iTiles - 1);
        float fS = fU - iX, fT = fV - iY;
        int iV = pData.m_iTiles + 1;
        float[] afH = pData.m_afHeights;
        float fBottom = afH[iY * iV + iX] * (1 - fS) + afH[iY * iV + iX + 1] * fS;
        float fTop = afH[(iY + 1) * iV + iX] * (1 - fS) + afH[(iY + 1) * iV + iX + 1] * fS;
        return fBottom * (1 - fT) + fTop * fT;
    }

    /// <summary>Makes the model one of the terrain's decoration models (the caller keeps owning it).</summary>
    public static void AddDecorationModel(VEditableTerrain* pTerrain, IVTerrainDecorationModel* pModel)
    {
        GetData(pTerrain).m_lstModels.Add((IntPtr)pModel);
    }

    public static int GetDecorationModelCount(VEditableTerrain* pTerrain)
    {
        return GetData(pTerrain).m_lstModels.Count;
    }

    public static IVTerrainDecorationModel* GetDecorationModel(VEditableTerrain* pTerrain, int iIndex)
    {
        return (IVTerrainDecorationModel*)GetData(pTerrain).m_lstModels[iIndex];
    }

    /// <summary>Where the editor's brush cursor is (world units) and how big it is drawn.</summary>
    public static void SetCursor(VEditableTerrain* pTerrain, float fX, float fY, float fRadius)
    {
        pTerrain->m_fCursorX = fX;
        pTerrain->m_fCursorY = fY;
        pTerrain->m_fCursorRadius = fRadius;
    }

    /// <summary>
    /// Sculpts with the brush around (fX, fY): tool 0 raises by fAmount (lowers when bInvert), 1 pulls the
    /// heights towards fAbsoluteHeight, 2 smooths them towards their neighbours' average.
    /// </summary>
    public static void Sculpt(VEditableTerrain* pTerrain, TerrainBrush* pBrush, float fX, float fY, float fRadius, float fAmount, int iTool, bool bInvert, float fAbsoluteHeight)
    {
        TerrainData pData = GetData(pTerrain);
        float[] afH = pData.m_afHeights;
        float[] afOld = iTool == 2 ? (float[])afH.Clone() : null;
        int iV = pData.m_iTiles + 1;
        ForEachVertex(pTerrain, pBrush, fX, fY, fRadius, delegate (int iX, int iY, float fWeight)
        {
            int i = iY * iV + iX;
            if (iTool == 0)
            {
                afH[i] += (bInvert ? -20f : 20f) * fAmount * fWeight;
            }
            else if (iTool == 1)
            {
                afH[i] += (fAbsoluteHeight - afH[i]) * Math.Min(1f, fAmount * fWeight);
            }
            else if (iTool == 2)
            {
                float fAverage = (afOld[i] + afOld[Math.Max(iX - 1, 0) + iY * iV] + afOld[Math.Min(iX + 1, iV - 1) + iY * iV]
                    + afOld[iX + Math.Max(iY - 1, 0) * iV] + afOld[iX + Math.Min(iY + 1, iV - 1) * iV]) / 5f;
                afH[i] += (fAverage - afH[i]) * Math.Min(1f, fAmount * fWeight);
            }
        });
        DropDecorations(pTerrain, fX - fRadius, fY - fRadius, fX + fRadius, fY + fRadius);
        MarkModified(pTerrain, fX - fRadius, fY - fRadius, fX + fRadius, fY + fRadius);
    }

    /// <summary>
    /// Paints the weightmap channel of iTextureID (erases it towards the first channel when bErase). The
    /// weights of a corner always add up to 255.
    /// </summary>
    public static void PaintWeight(VEditableTerrain* pTerrain, TerrainBrush* pBrush, float fX, float fY, float fRadius, float fAmount, int iTextureID, bool bErase)
    {
        TerrainData pData = GetData(pTerrain);
        byte[] abPainted;
        if (!pData.m_mapWeights.TryGetValue(iTextureID, out abPainted))
            return;
        byte[] abBase = pData.m_mapWeights[pData.m_lstChannelOrder[0]];
        int iV = pData.m_iTiles + 1;
        ForEachVertex(pTerrain, pBrush, fX, fY, fRadius, delegate (int iX, int iY, float fWeight)
        {
            int i = iY * iV + iX;
            float fStep = Math.Min(1f, fAmount * fWeight);
            if (bErase)
            {
                if (abPainted == abBase)
                    return;
                int iTaken = (int)(abPainted[i] * fStep + 0.5f);
                abPainted[i] = (byte)(abPainted[i] - iTaken);
                abBase[i] = (byte)(abBase[i] + iTaken);
                return;
            }
            int iOld = abPainted[i];
            int iNew = iOld + (int)((255 - iOld) * fStep + 0.5f);
            // The other channels give up their share in proportion to what they hold.
            float fKeep = iOld == 255 ? 0f : (255f - iNew) / (255f - iOld);
            int iSum = iNew;
            foreach (byte[] abOther in pData.m_mapWeights.Values)
            {
                if (abOther == abPainted)
                    continue;
                abOther[i] = (byte)(abOther[i] * fKeep);
                iSum += abOther[i];
            }
            abPainted[i] = (byte)(iNew + 255 - iSum);
        });
    }

    /// <summary>Blends the lightmap (tint) towards pColor by its alpha, or smooths it when bSmooth.</summary>
    public static void PaintLightmap(VEditableTerrain* pTerrain, TerrainBrush* pBrush, float fX, float fY, float fRadius, VisVector_cl* pColor, bool bSmooth)
    {
        PaintTexture(pTerrain, (RalvoBex.EditableTexture*)pTerrain->m_pLightmapTexture, pBrush, fX, fY, fRadius, pColor, bSmooth);
    }

    /// <summary>Blends a texture laid over the terrain, a texel per tile corner, towards pColor by its alpha, or smooths it when bSmooth.</summary>
    public static void PaintTexture(VEditableTerrain* pTerrain, RalvoBex.EditableTexture* pTexture, TerrainBrush* pBrush, float fX, float fY, float fRadius, VisVector_cl* pColor, bool bSmooth)
    {
        if (pTexture == null)
            return;
        uint[] auPixels = RalvoBex.EditableTexture.GetPixels(pTexture);
        uint[] auOld = bSmooth ? (uint[])auPixels.Clone() : null;
        int iW = pTexture->m_iWidth, iH = pTexture->m_iHeight;
        float fAlpha = pColor->a;
        VisVector_cl vColor = *pColor;
        ForEachVertex(pTerrain, pBrush, fX, fY, fRadius, delegate (int iX, int iY, float fWeight)
        {
            if (iX >= iW || iY >= iH)
                return;
            int i = iY * iW + iX;
            float fStep = Math.Min(1f, fAlpha * fWeight);
            uint uTarget = bSmooth
                ? RalvoBex.EditableTexture.Average(auOld[i], auOld[Math.Max(iX - 1, 0) + iY * iW], auOld[Math.Min(iX + 1, iW - 1) + iY * iW],
                    auOld[iX + Math.Max(iY - 1, 0) * iW], auOld[iX + Math.Min(iY + 1, iH - 1) * iW])
                : RalvoBex.EditableTexture.Pack(vColor.x, vColor.y, vColor.z, 1f);
            auPixels[i] = RalvoBex.EditableTexture.Blend(auPixels[i], uTarget, fStep);
        });
    }

    /// <summary>
    /// Plants instances of the model under the brush up to the density its properties ask for, or removes
    /// them (bErase) with a chance of fAmount per instance.
    /// </summary>
    public static void PaintDecoration(VEditableTerrain* pTerrain, TerrainBrush* pBrush, float fX, float fY, float fRadius, float fAmount, IVTerrainDecorationModel* pModel, bool bErase)
    {
        TerrainData pData = GetData(pTerrain);
        IVTerrainDecorationModel.ModelProperties_t* pProps = &pModel->m_Properties;
        TouchSectors(pTerrain, fX - fRadius, fY - fRadius, fX + fRadius, fY + fRadius);
        List<TerrainData.Decoration> lstDecorations = pData.m_lstDecorations;
        int iInside = 0;
        for (int i = lstDecorations.Count - 1; i >= 0; i--)
        {
            TerrainData.Decoration xDeco = lstDecorations[i];
            if (xDeco.m_iModelID != pProps->iID || Sq(xDeco.m_fX - fX) + Sq(xDeco.m_fY - fY) > fRadius * fRadius)
                continue;
            if (bErase && pData.m_xRandom.NextDouble() < fAmount)
                lstDecorations.RemoveAt(i);
            else
                iInside++;
        }
        if (bErase)
            return;
        // One instance per two tiles at a relative density of 1.
        float fSpacing = 2f * pTerrain->m_fTileSize;
        int iWanted = (int)(Math.PI * fRadius * fRadius / (fSpacing * fSpacing) * pProps->fRelativeDensity);
        int iAdd = Math.Min(iWanted - iInside, (int)Math.Ceiling(iWanted * Math.Min(1f, fAmount)));
        float fExtent = pData.m_iTiles * pTerrain->m_fTileSize;
        for (int i = 0; i < iAdd; i++)
        {
            double dAngle = pData.m_xRandom.NextDouble() * 2 * Math.PI;
            double dDistance = fRadius * Math.Sqrt(pData.m_xRandom.NextDouble());
            TerrainData.Decoration xDeco;
            xDeco.m_iModelID = pProps->iID;
            xDeco.m_fX = Clamp((float)(fX + Math.Cos(dAngle) * dDistance), 0f, fExtent);
            xDeco.m_fY = Clamp((float)(fY + Math.Sin(dAngle) * dDistance), 0f, fExtent);
            if (TerrainBrush.GetWeight(pBrush, (xDeco.m_fX - fX) / fRadius, (xDeco.m_fY - fY) / fRadius) <= pData.m_xRandom.NextDouble() * pProps->fDistributionRandomness)
                continue;
            xDeco.m_fZ = GetHeightAt(pTerrain, xDeco.m_fX, xDeco.m_fY);
            xDeco.m_fScale = pProps->fAverageScale * (1f + pProps->fSizeVariation * (float)(pData.m_xRandom.NextDouble() * 2 - 1));
            lstDecorations.Add(xDeco);
        }
    }

    /// <summary>
    /// Digs the listed tile corners down to fDigHeight for the layer bit uLayer (their first dug height is
    /// kept), or, with bDig false, gives the bit up again: a corner whose tiles no longer carry the bit and
    /// that no other layer keeps dug gets its original height back.
    /// </summary>
    public static void ModifyTiles(VEditableTerrain* pTerrain, short* pVertices, int iCount, uint uLayer, float fDigHeight, bool bDig)
    {
        TerrainData pData = GetData(pTerrain);
        Layer* pLayer = GetLogicLayer(pTerrain);
        int iV = pData.m_iTiles + 1;
        for (int i = 0; i < iCount; i++)
        {
            int iX = pVertices[2 * i], iY = pVertices[2 * i + 1];
            int iIndex = iY * iV + iX;
            if (bDig)
            {
                if (pData.m_abDugLayers[iIndex] == 0)
                    pData.m_afDugFrom[iIndex] = pData.m_afHeights[iIndex];
                pData.m_abDugLayers[iIndex] |= (byte)uLayer;
                pData.m_afHeights[iIndex] = fDigHeight;
            }
            else if ((pData.m_abDugLayers[iIndex] & uLayer) != 0 && !Layer.CornerTouches(pLayer, iX, iY, (byte)uLayer))
            {
                pData.m_abDugLayers[iIndex] &= (byte)~uLayer;
                if (pData.m_abDugLayers[iIndex] == 0)
                    pData.m_afHeights[iIndex] = pData.m_afDugFrom[iIndex];
            }
            MarkModified(pTerrain, (iX - 1) * pTerrain->m_fTileSize, (iY - 1) * pTerrain->m_fTileSize, (iX + 1) * pTerrain->m_fTileSize, (iY + 1) * pTerrain->m_fTileSize);
        }
    }

    /// <summary>Returns and clears the world rect whose heights changed since the last call.</summary>
    public static bool TakeModifiedRect(VEditableTerrain* pTerrain, float* pRect)
    {
        if (pTerrain->m_bModified == 0)
            return false;
        pRect[0] = pTerrain->m_fModifiedMinX;
        pRect[1] = pTerrain->m_fModifiedMinY;
        pRect[2] = pTerrain->m_fModifiedMaxX;
        pRect[3] = pTerrain->m_fModifiedMaxY;
        pTerrain->m_bModified = 0;
        return true;
    }

    /// <summary>Marks the heights of the sectors in the given index range as changed.</summary>
    public static void MarkSectorRangeModified(VEditableTerrain* pTerrain, int iMinX, int iMinY, int iMaxX, int iMaxY)
    {
        float fSector = SECTOR_TILES * pTerrain->m_fTileSize;
        MarkModified(pTerrain, iMinX * fSector, iMinY * fSector, (iMaxX + 1) * fSector, (iMaxY + 1) * fSector);
    }

    /// <summary>Takes the before-images of the sectors the current stroke touched (the stroke is then over).</summary>
    internal static Dictionary<int, TerrainData.SectorImage> TakeStrokeImages(VEditableTerrain* pTerrain)
    {
        TerrainData pData = GetData(pTerrain);
        Dictionary<int, TerrainData.SectorImage> mapImages = pData.m_mapStrokeImages;
        pData.m_mapStrokeImages = new Dictionary<int, TerrainData.SectorImage>();
        return mapImages;
    }

    internal static TerrainData.SectorImage CaptureSector(VEditableTerrain* pTerrain, int iSector)
    {
        TerrainData pData = GetData(pTerrain);
        TerrainData.SectorImage xImage = new TerrainData.SectorImage();
        int iX0, iY0, iX1, iY1;
        GetSectorVertices(pTerrain, iSector, out iX0, out iY0, out iX1, out iY1);
        int iV = pData.m_iTiles + 1, iW = iX1 - iX0;
        RalvoBex.EditableTexture* pTexture = (RalvoBex.EditableTexture*)pTerrain->m_pLightmapTexture;
        uint[] auPixels = pTexture != null ? RalvoBex.EditableTexture.GetPixels(pTexture) : null;
        xImage.m_afHeights = new float[iW * (iY1 - iY0)];
        xImage.m_auTint = auPixels != null ? new uint[iW * (iY1 - iY0)] : null;
        foreach (KeyValuePair<int, byte[]> kv in pData.m_mapWeights)
            xImage.m_mapWeights[kv.Key] = new byte[iW * (iY1 - iY0)];
        for (int iY = iY0; iY < iY1; iY++)
        {
            Array.Copy(pData.m_afHeights, iY * iV + iX0, xImage.m_afHeights, (iY - iY0) * iW, iW);
            if (auPixels != null)
                Array.Copy(auPixels, iY * iV + iX0, xImage.m_auTint, (iY - iY0) * iW, iW);
            foreach (KeyValuePair<int, byte[]> kv in pData.m_mapWeights)
                Array.Copy(kv.Value, iY * iV + iX0, xImage.m_mapWeights[kv.Key], (iY - iY0) * iW, iW);
        }
        foreach (TerrainData.Decoration xDeco in pData.m_lstDecorations)
        {
            if (GetSectorIndex(pTerrain, xDeco.m_fX, xDeco.m_fY) == iSector)
                xImage.m_lstDecorations.Add(xDeco);
        }
        return xImage;
    }

    internal static void RestoreSector(VEditableTerrain* pTerrain, int iSector, TerrainData.SectorImage xImage)
    {
        TerrainData pData = GetData(pTerrain);
        int iX0, iY0, iX1, iY1;
        GetSectorVertices(pTerrain, iSector, out iX0, out iY0, out iX1, out iY1);
        int iV = pData.m_iTiles + 1, iW = iX1 - iX0;
        RalvoBex.EditableTexture* pTexture = (RalvoBex.EditableTexture*)pTerrain->m_pLightmapTexture;
        uint[] auPixels = pTexture != null ? RalvoBex.EditableTexture.GetPixels(pTexture) : null;
        for (int iY = iY0; iY < iY1; iY++)
        {
            Array.Copy(xImage.m_afHeights, (iY - iY0) * iW, pData.m_afHeights, iY * iV + iX0, iW);
            if (auPixels != null && xImage.m_auTint != null)
                Array.Copy(xImage.m_auTint, (iY - iY0) * iW, auPixels, iY * iV + iX0, iW);
            foreach (KeyValuePair<int, byte[]> kv in xImage.m_mapWeights)
            {
                byte[] abWeights;
                if (pData.m_mapWeights.TryGetValue(kv.Key, out abWeights))
                    Array.Copy(kv.Value, (iY - iY0) * iW, abWeights, iY * iV + iX0, iW);
            }
        }
        pData.m_lstDecorations.RemoveAll(delegate (TerrainData.Decoration xDeco) { return GetSectorIndex(pTerrain, xDeco.m_fX, xDeco.m_fY) == iSector; });
        pData.m_lstDecorations.AddRange(xImage.m_lstDecorations);
    }

    /// <summary>Texture ID of the channel with the most weight at the tile's centre (-1 without channels).</summary>
    public static int GetDominantTexture(VEditableTerrain* pTerrain, int iTileX, int iTileY)
    {
        TerrainData pData = GetData(pTerrain);
        int iV = pData.m_iTiles + 1, iBest = -1, iBestSum = -1;
        foreach (KeyValuePair<int, byte[]> kv in pData.m_mapWeights)
        {
            byte[] ab = kv.Value;
            int iSum = ab[iTileY * iV + iTileX] + ab[iTileY * iV + iTileX + 1] + ab[(iTileY + 1) * iV + iTileX] + ab[(iTileY + 1) * iV + iTileX + 1];
            if (iSum > iBestSum)
            {
                iBest = kv.Key;
                iBestSum = iSum;
            }
        }
        return iBest;
    }

    /// <summary>Adds the weights of a new channel: full weight if it is the terrain's first, none otherwise.</summary>
    internal static void AddChannelWeights(VEditableTerrain* pTerrain, int iTextureID)
    {
        TerrainData pData = GetData(pTerrain);
        if (pData.m_mapWeights.ContainsKey(iTextureID))
            return;
        byte[] abWeights = new byte[(pData.m_iTiles + 1) * (pData.m_iTiles + 1)];
        if (pData.m_lstChannelOrder.Count == 0)
        {
            for (int i = 0; i < abWeights.Length; i++)
                abWeights[i] = 255;
        }
        pData.m_mapWeights[iTextureID] = abWeights;
        pData.m_lstChannelOrder.Add(iTextureID);
    }

    /// <summary>Writes heights, dug heights, weights, logic layer and decorations to a file.</summary>
    public static void SaveToFile(VEditableTerrain* pTerrain, string strFile)
    {
        TerrainData pData = GetData(pTerrain);
        Layer* pLayer = GetLogicLayer(pTerrain);
        using (BinaryWriter xWriter = new BinaryWriter(File.Create(strFile)))
        {
            xWriter.Write(1);
            xWriter.Write(pData.m_iTiles);
            foreach (float f in pData.m_afHeights)
                xWriter.Write(f);
            foreach (float f in pData.m_afDugFrom)
                xWriter.Write(f);
            xWriter.Write(pData.m_abDugLayers);
            xWriter.Write(pData.m_lstChannelOrder.Count);
            foreach (int iTextureID in pData.m_lstChannelOrder)
            {
                xWriter.Write(iTextureID);
                xWriter.Write(pData.m_mapWeights[iTextureID]);
            }
            for (int i = 0; i < pLayer->m_iWidth * pLayer->m_iHeight; i++)
                xWriter.Write(pLayer->m_pData[i]);
            xWriter.Write(pData.m_lstDecorations.Count);
            foreach (TerrainData.Decoration xDeco in pData.m_lstDecorations)
            {
                xWriter.Write(xDeco.m_iModelID);
                xWriter.Write(xDeco.m_fX);
                xWriter.Write(xDeco.m_fY);
                xWriter.Write(xDeco.m_fZ);
                xWriter.Write(xDeco.m_fScale);
            }
        }
    }

    /// <summary>Creates a terrain from a file written by SaveToFile.</summary>
    public static VEditableTerrain* LoadFromFile(string strFile, float fTileSize)
    {
        using (BinaryReader xReader = new BinaryReader(File.OpenRead(strFile)))
        {
            xReader.ReadInt32();
            VEditableTerrain* pTerrain = Create(xReader.ReadInt32(), fTileSize);
            TerrainData pData = GetData(pTerrain);
            Layer* pLayer = GetLogicLayer(pTerrain);
            for (int i = 0; i < pData.m_afHeights.Length; i++)
                pData.m_afHeights[i] = xReader.ReadSingle();
            for (int i = 0; i < pData.m_afDugFrom.Length; i++)
                pData.m_afDugFrom[i] = xReader.ReadSingle();
            pData.m_abDugLayers = xReader.ReadBytes(pData.m_abDugLayers.Length);
            int iChannels = xReader.ReadInt32();
            for (int i = 0; i < iChannels; i++)
            {
                int iTextureID = xReader.ReadInt32();
                pData.m_mapWeights[iTextureID] = xReader.ReadBytes(pData.m_afHeights.Length);
                pData.m_lstChannelOrder.Add(iTextureID);
            }
            for (int i = 0; i < pLayer->m_iWidth * pLayer->m_iHeight; i++)
                pLayer->m_pData[i] = xReader.ReadByte();
            int iDecorations = xReader.ReadInt32();
            for (int i = 0; i < iDecorations; i++)
            {
                TerrainData.Decoration xDeco;
                xDeco.m_iModelID = xReader.ReadInt32();
                xDeco.m_fX = xReader.ReadSingle();
                xDeco.m_fY = xReader.ReadSingle();
                xDeco.m_fZ = xReader.ReadSingle();
                xDeco.m_fScale = xReader.ReadSingle();
                pData.m_lstDecorations.Add(xDeco);
            }
            return pTerrain;
        }
    }

    internal delegate void VertexVisitor(int iX, int iY, float fWeight);

    /// <summary>
    /// Calls the visitor for every tile corner under the brush with the brush's weight there, after taking
    /// the before-image of each sector the brush reaches.
    /// </summary>
    private static void ForEachVertex(VEditableTerrain* pTerrain, TerrainBrush* pBrush, float fX, float fY, float fRadius, VertexVisitor pVisitor)
    {
        TouchSectors(pTerrain, fX - fRadius, fY - fRadius, fX + fRadius, fY + fRadius);
        int iTiles = pTerrain->m_iTilesPerSide;
        float fTile = pTerrain->m_fTileSize;
        int iX0 = Math.Max(0, (int)Math.Floor((fX - fRadius) / fTile)), iX1 = Math.Min(iTiles, (int)Math.Ceiling((fX + fRadius) / fTile));
        int iY0 = Math.Max(0, (int)Math.Floor((fY - fRadius) / fTile)), iY1 = Math.Min(iTiles, (int)Math.Ceiling((fY + fRadius) / fTile));
        for (int iY = iY0; iY <= iY1; iY++)
        {
            for (int iX = iX0; iX <= iX1; iX++)
            {
                float fWeight = TerrainBrush.GetWeight(pBrush, (iX * fTile - fX) / fRadius, (iY * fTile - fY) / fRadius);
                if (fWeight > 0f)
                    pVisitor(iX, iY, fWeight);
            }
        }
    }

    /// <summary>Keeps a before-image of every sector in the rect that the current stroke has not touched yet.</summary>
    private static void TouchSectors(VEditableTerrain* pTerrain, float fMinX, float fMinY, float fMaxX, float fMaxY)
    {
        TerrainData pData = GetData(pTerrain);
        float fSector = SECTOR_TILES * pTerrain->m_fTileSize;
        int iLast = pTerrain->m_iSectorsPerSide - 1;
        int iX0 = Clamp((int)Math.Floor(fMinX / fSector), 0, iLast), iX1 = Clamp((int)Math.Floor(fMaxX / fSector), 0, iLast);
        int iY0 = Clamp((int)Math.Floor(fMinY / fSector), 0, iLast), iY1 = Clamp((int)Math.Floor(fMaxY / fSector), 0, iLast);
        for (int iY = iY0; iY <= iY1; iY++)
        {
            for (int iX = iX0; iX <= iX1; iX++)
            {
                int iSector = iY * pTerrain->m_iSectorsPerSide + iX;
                if (!pData.m_mapStrokeImages.ContainsKey(iSector))
                    pData.m_mapStrokeImages[iSector] = CaptureSector(pTerrain, iSector);
            }
        }
    }

    /// <summary>Sector corners [iX0, iX1) x [iY0, iY1); the last sector of a row or column also takes the far edge.</summary>
    private static void GetSectorVertices(VEditableTerrain* pTerrain, int iSector, out int iX0, out int iY0, out int iX1, out int iY1)
    {
        int iSectors = pTerrain->m_iSectorsPerSide, iVertices = pTerrain->m_iTilesPerSide + 1;
        int iSX = iSector % iSectors, iSY = iSector / iSectors;
        iX0 = iSX * SECTOR_TILES;
        iY0 = iSY * SECTOR_TILES;
        iX1 = iSX == iSectors - 1 ? iVertices : iX0 + SECTOR_TILES;
        iY1 = iSY == iSectors - 1 ? iVertices : iY0 + SECTOR_TILES;
    }

    private static int GetSectorIndex(VEditableTerrain* pTerrain, float fX, float fY)
    {
        float fSector = SECTOR_TILES * pTerrain->m_fTileSize;
        int iLast = pTerrain->m_iSectorsPerSide - 1;
        return Clamp((int)(fY / fSector), 0, iLast) * pTerrain->m_iSectorsPerSide + Clamp((int)(fX / fSector), 0, iLast);
    }

    /// <summary>Puts the decorations in the rect back onto the (changed) ground.</summary>
    private static void DropDecorations(VEditableTerrain* pTerrain, float fMinX, float fMinY, float fMaxX, float fMaxY)
    {
        List<TerrainData.Decoration> lstDecorations = GetData(pTerrain).m_lstDecorations;
        for (int i = 0; i < lstDecorations.Count; i++)
        {
            TerrainData.Decoration xDeco = lstDecorations[i];
            if (xDeco.m_fX >= fMinX && xDeco.m_fX <= fMaxX && xDeco.m_fY >= fMinY && xDeco.m_fY <= fMaxY)
            {
                xDeco.m_fZ = GetHeightAt(pTerrain, xDeco.m_fX, xDeco.m_fY);
                lstDecorations[i] = xDeco;
            }
        }
    }

    private static void MarkModified(VEditableTerrain* pTerrain, float fMinX, float fMinY, float fMaxX, float fMaxY)
    {
        if (pTerrain->m_bModified == 0)
        {
            pTerrain->m_fModifiedMinX = fMinX;
            pTerrain->m_fModifiedMinY = fMinY;
            pTerrain->m_fModifiedMaxX = fMaxX;
            pTerrain->m_fModifiedMaxY = fMaxY;
            pTerrain->m_bModified = 1;
            return;
        }
        pTerrain->m_fModifiedMinX = Math.Min(pTerrain->m_fModifiedMinX, fMinX);
        pTerrain->m_fModifiedMinY = Math.Min(pTerrain->m_fModifiedMinY, fMinY);
        pTerrain->m_fModifiedMaxX = Math.Max(pTerrain->m_fModifiedMaxX, fMaxX);
        pTerrain->m_fModifiedMaxY = Math.Max(pTerrain->m_fModifiedMaxY, fMaxY);
    }

    private static float Sq(float f)
    {
        return f * f;
    }

    internal static float Clamp(float f, float fMin, float fMax)
    {
        return f < fMin ? fMin : (f > fMax ? fMax : f);
    }

    internal static int Clamp(int i, int iMin, int iMax)
    {
        return i < iMin ? iMin : (i > iMax ? iMax : i);
    }
}

/// <summary>What the terrain keeps besides its native block (kept in NativeTable under m_iDataHandle).</summary>
internal sealed class TerrainData
{
    public struct Decoration
    {
        public int m_iModelID;
        public float m_fX, m_fY, m_fZ, m_fScale;
    }

    /// <summary>Heights, weights, tint and decorations of one sector.</summary>
    public sealed class SectorImage
    {
        public float[] m_afHeights;
        public uint[] m_auTint;
        public Dictionary<int, byte[]> m_mapWeights = new Dictionary<int, byte[]>();
        public List<Decoration> m_lstDecorations = new List<Decoration>();
    }

    public readonly int m_iTiles;
    public readonly float[] m_afHeights;
    /// <summary>Height a corner had before it was first dug, and the layer bits that keep it dug.</summary>
    public readonly float[] m_afDugFrom;
    public byte[] m_abDugLayers;
    public readonly Dictionary<int, byte[]> m_mapWeights = new Dictionary<int, byte[]>();
    public readonly List<int> m_lstChannelOrder = new List<int>();
    public readonly List<Decoration> m_lstDecorations = new List<Decoration>();
    public readonly List<IntPtr> m_lstModels = new List<IntPtr>();
    public Dictionary<int, SectorImage> m_mapStrokeImages = new Dictionary<int, SectorImage>();
    public readonly Random m_xRandom = new Random();

    public TerrainData(int iTiles)
    {
        m_iTiles = iTiles;
        m_afHeights = new float[(iTiles + 1) * (iTiles + 1)];
        m_afDugFrom = new float[m_afHeights.Length];
        m_abDugLayers = new byte[m_afHeights.Length];
    }
}

// Stand-in for the native functions around the terrain that the editor reaches through MapEditor.Module1,
// NativeBridge, SimInterface, EngineManaged, ConversionUtilities and SaveHelper.Reports (the native engine and
// the game's libraries are absent). Tiles are the map's logic tiles; one terrain corner (height sample) sits
// at each tile corner.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;
using EditorBase;
using MapEditor.LayerHelper;
using MapEditor.TerrainHelper;

namespace MapEditor
{
    static partial class Module1
    {
        /// <summary>The map's size in tiles (0 while no terrain is loaded).</summary>
        internal static unsafe int* sm_pMapSizeInTiles = (int*)NativeHeap.Alloc(4);

        internal static unsafe VTerrainResourceManager* GetTerrainResourceManager()
        {
            return (VTerrainResourceManager*)VResourcePool.GetSingleton();
        }

        internal static unsafe VResourceListEntry* GetResourceListEntry(VResourceList* pList, int iIndex)
        {
            return (VResourceListEntry*)VResourceList.GetPointerList(pList, iIndex);
        }

        internal static unsafe VTextureWeightmapChannelResource* VTextureWeightmapChannelResourceCollection_CreateOrUpdate(VTextureWeightmapChannelResourceCollection* pCollection, VTextureWeightmapChannelResource.DetailTextureProperties_t* pProps)
        {
            return VTextureWeightmapChannelResourceCollection.CreateOrUpdate(pCollection, pProps);
        }

        internal static unsafe void DetailTextureProperties_t_Release(VTextureWeightmapChannelResource.DetailTextureProperties_t* pProps)
        {
            VTextureWeightmapChannelResource.DetailTextureProperties_t.Release(pProps);
        }

        internal static unsafe TerrainCallbackHandler* TerrainCallbackHandler_TerrainCallbackHandler(TerrainCallbackHandler* pMem, WallConnectionRailShape pShape)
        {
            return TerrainCallbackHandler.Construct(pMem, pShape);
        }

        /// <summary>Nothing is rendered, so the terrain has no shaders to bring up to date.</summary>
        internal static unsafe void VTerrain_updateShaders(VEditableTerrain* pTerrain)
        {
        }

        internal static unsafe VUndoableSectorActionCollection* VUndoableSectorActionCollection_VUndoableSectorActionCollection(VUndoableSectorActionCollection* pCollection)
        {
            return VUndoableSectorActionCollection.Construct(pCollection);
        }

        internal static unsafe void VUndoableSectorActionCollection_prepareTerrainSectors(VEditableTerrain* pTerrain, VUndoableSectorActionCollection* pCollection)
        {
            VUndoableSectorActionCollection.PrepareTerrainSectors(pTerrain, pCollection);
        }

        internal static unsafe void VUndoableSectorActionCollection_Do(VUndoableSectorActionCollection* pCollection)
        {
            VUndoableSectorActionCollection.Do(pCollection);
        }

        internal static unsafe void VUndoableSectorActionCollection_Undo(VUndoableSectorActionCollection* pCollection)
        {
            VUndoableSectorActionCollection.Undo(pCollection);
        }
    }

    static unsafe partial class NativeBridge
    {
        /// <summary>A tiled water mesh (moat, pitch or river surface): GUID, its tiles, surface height and layer bit.</summary>
        [StructLayout(LayoutKind.Explicit, Size = 24)]
        private struct TiledMesh
        {
            [FieldOffset(0)] public long m_iGUID;
            [FieldOffset(8)] public int m_hTiles;
            [FieldOffset(12)] public float m_fHeight;
            [FieldOffset(16)] public uint m_uLayer;
        }

        private static long s_iNextMeshGUID = 1000;

        private static VEditableTerrain* CurrentTerrain()
        {
            return (VEditableTerrain*)SimInterface.getRoot();
        }

        /// <summary>The nodes grouped into lists of tiles that touch (diagonals count), in the order they are found.</summary>
        public static List<List<LocationNode>> SplitIntoConnectedNodeLists(List<LocationNode> lstNodes)
        {
            List<List<LocationNode>> lstLists = new List<List<LocationNode>>();
            List<LocationNode> lstLeft = new List<LocationNode>(lstNodes);
            while (lstLeft.Count > 0)
            {
                List<LocationNode> lstGroup = new List<LocationNode>();
                lstGroup.Add(lstLeft[lstLeft.Count - 1]);
                lstLeft.RemoveAt(lstLeft.Count - 1);
                for (int i = 0; i < lstGroup.Count; i++)
                {
                    for (int j = lstLeft.Count - 1; j >= 0; j--)
                    {
                        if (lstGroup[i].IsNeighbourTo(lstLeft[j]))
                        {
                            lstGroup.Add(lstLeft[j]);
                            lstLeft.RemoveAt(j);
                        }
                    }
                }
                lstLists.Add(lstGroup);
            }
            return lstLists;
        }

        /// <summary>
        /// The terrain corners of the tiles (iSamplesPerTile height samples per tile edge, 1 = the corners),
        /// each once, as a native list: count at 0, then x,y pairs of shorts. ModifyTerrainTiles frees it.
        /// </summary>
        public static IntPtr BuildTileVertexList(List<LocationNode> lstNodes, int iSamplesPerTile)
        {
            List<int> lstVertices = new List<int>();
            HashSet<int> setSeen = new HashSet<int>();
            foreach (LocationNode pNode in lstNodes)
            {
                for (int iDY = 0; iDY <= iSamplesPerTile; iDY++)
                {
                    for (int iDX = 0; iDX <= iSamplesPerTile; iDX++)
                    {
                        int iX = pNode.X * iSamplesPerTile + iDX, iY = pNode.Y * iSamplesPerTile + iDY;
                        if (setSeen.Add((iY << 16) | iX))
                            lstVertices.Add((iY << 16) | iX);
                    }
                }
            }
            int* pList = (int*)NativeHeap.Alloc(4 + 4 * lstVertices.Count);
            pList[0] = lstVertices.Count;
            short* pVertices = (short*)(pList + 1);
            for (int i = 0; i < lstVertices.Count; i++)
            {
                pVertices[2 * i] = (short)(lstVertices[i] & 0xFFFF);
                pVertices[2 * i + 1] = (short)(lstVertices[i] >> 16);
            }
            return (IntPtr)pList;
        }

        /// <summary>Mean terrain height at the centres of the tiles (0 without terrain or tiles).</summary>
        public static float CalculateAverageNodeHeight(List<LocationNode> lstNodes)
        {
            VEditableTerrain* pTerrain = CurrentTerrain();
            if (pTerrain == null || lstNodes.Count == 0)
                return 0f;
            float fSum = 0f;
            foreach (LocationNode pNode in lstNodes)
                fSum += VEditableTerrain.GetHeightAt(pTerrain, (pNode.X + 0.5f) * pTerrain->m_fTileSize, (pNode.Y + 0.5f) * pTerrain->m_fTileSize);
            return fSum / lstNodes.Count;
        }

        /// <summary>
        /// Digs the listed corners down to fDigHeight for the layer bit (bPreserveHeight), or gives them back
        /// their height where no tile of that layer needs them any more. Frees the list.
        /// </summary>
        public static void ModifyTerrainTiles(IntPtr pVertexList, uint uLayer, float fDigHeight, float fHeight, bool bPreserveHeight)
        {
            int* pList = (int*)pVertexList;
            VEditableTerrain* pTerrain = CurrentTerrain();
            if (pTerrain != null)
                VEditableTerrain.ModifyTiles(pTerrain, (short*)(pList + 1), pList[0], uLayer, fDigHeight, bPreserveHeight);
            NativeHeap.Free(pList);
        }

        /// <summary>A new, empty water mesh for the layer bit, with a GUID of its own.</summary>
        public static void* CreateTiledMesh(uint uLayer)
        {
            TiledMesh* pMesh = (TiledMesh*)NativeHeap.Alloc(sizeof(TiledMesh));
            pMesh->m_iGUID = s_iNextMeshGUID++;
            pMesh->m_hTiles = NativeTable.Add(new List<LocationNode>());
            pMesh->m_uLayer = uLayer;
            return pMesh;
        }

        public static void DestroyTiledMesh(void* pMesh)
        {
            NativeTable.Remove(((TiledMesh*)pMesh)->m_hTiles);
            NativeHeap.Free(pMesh);
        }

        public static long GetTiledMeshGUID(void* pMesh)
        {
            return ((TiledMesh*)pMesh)->m_iGUID;
        }

        public static void SetTiledMeshGUID(void* pMesh, long iGUID)
        {
            ((TiledMesh*)pMesh)->m_iGUID = iGUID;
        }

        /// <summary>Removes every tile of the mesh.</summary>
        public static void ResetTiledMesh(void* pMesh)
        {
            ((List<LocationNode>)NativeTable.Get(((TiledMesh*)pMesh)->m_hTiles)).Clear();
        }

        /// <summary>Covers the tiles with the mesh (in addition to those it has).</summary>
        public static void AddTiledMeshTiles(void* pMesh, List<LocationNode> lstNodes)
        {
            ((List<LocationNode>)NativeTable.Get(((TiledMesh*)pMesh)->m_hTiles)).AddRange(lstNodes);
        }

        /// <summary>The height the mesh's water surface is drawn at.</summary>
        public static void SetTiledMeshHeight(void* pMesh, float fHeight)
        {
            ((TiledMesh*)pMesh)->m_fHeight = fHeight;
        }
    }

    public static unsafe class SimInterface
    {
        /// <summary>The simulation's root: the loaded terrain (null without one).</summary>
        public static void* getRoot()
        {
            return Module1.GetResourceListEntry(&Module1.GetTerrainResourceManager()->m_tEntityCategories, 0)->NativeTerrain;
        }

        /// <summary>
        /// Height of the ground under the position, or of the sea where it lies higher; the position's own
        /// height without a terrain.
        /// </summary>
        public static float getTerrainHeightOrWater(void* pRoot, VisVector_cl* pPosition, int iFlags)
        {
            if (pRoot == null)
                return pPosition->z;
            VEditableTerrain* pTerrain = (VEditableTerrain*)pRoot;
            float fHeight = VEditableTerrain.GetHeightAt(pTerrain, pPosition->x, pPosition->y);
            float fExtent = pTerrain->m_iTilesPerSide * pTerrain->m_fTileSize;
            bool bOnMap = pPosition->x >= 0f && pPosition->y >= 0f && pPosition->x <= fExtent && pPosition->y <= fExtent;
            System.Collections.IEnumerator itShapes = ShapeManager.Instance().Shapes;
            while (itShapes.MoveNext())
            {
                SeaShape pSea = itShapes.Current as SeaShape;
                if (pSea != null && (bOnMap || pSea.ExtendsToInfinity))
                    fHeight = Math.Max(fHeight, pSea.GetHeight());
            }
            return fHeight;
        }
    }

    public static unsafe class EngineManaged
    {
        public static class Framework
        {
            public static class Globals
            {
                public static class VisionEngineApp
                {
                    public static class DataManager
                    {
                        /// <summary>Removes a native engine object created by the editor and frees it.</summary>
                        public static void DestroyNativeObject(void* pObject)
                        {
                            NativeHeap.Free(pObject);
                        }
                    }
                }
            }
        }
    }

    public static unsafe partial class ConversionUtilities
    {
        /// <summary>File the terrain's vegetation (decoration) models are defined in, relative to the data folder.</summary>
        public const string VEGETATION_FILE = "editor_data/terrain_vegetation.xml";

        /// <summary>A model file name as the engine keeps it: trimmed, forward slashes, relative to the data folder.</summary>
        public static string CanonicaliseFileName(string strFileName)
        {
            string strName = (strFileName ?? "").Trim().Replace('\\', '/');
            string strDataFolder = NativeGlobals.DataDirectory.Replace('\\', '/').TrimEnd('/') + "/";
            if (strName.StartsWith(strDataFolder, StringComparison.OrdinalIgnoreCase))
                strName = strName.Substring(strDataFolder.Length);
            return strName;
        }

        /// <summary>
        /// Writes the properties and file names of the terrain's decoration models into the vegetation file
        /// (each model's entry is found by its ID); a failure is shown when bShowErrors.
        /// </summary>
        public static void SaveVegetationResourceFile(VEditableTerrain* pTerrain, bool bShowErrors)
        {
            try
            {
                string strPath = NativeGlobals.ResolveDataPath(VEGETATION_FILE);
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(strPath);
                for (int i = 0; i < VEditableTerrain.GetDecorationModelCount(pTerrain); i++)
                {
                    IVTerrainDecorationModel* pModel = VEditableTerrain.GetDecorationModel(pTerrain, i);
                    IVTerrainDecorationModel.ModelProperties_t* pProps = &pModel->m_Properties;
                    XmlElement pEntry = (XmlElement)xmlDoc.DocumentElement.SelectSingleNode("*[@id='" + pProps->iID + "']");
                    if (pEntry == null)
                        continue;
                    pEntry.SetAttribute("filename", IVTerrainDecorationModel.GetFilename(pModel));
                    pEntry.SetAttribute("farClipDistance", pProps->fFarClipDistance.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    pEntry.SetAttribute("averageScale", pProps->fAverageScale.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    pEntry.SetAttribute("sizeVariation", pProps->fSizeVariation.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    pEntry.SetAttribute("relativeDensity", pProps->fRelativeDensity.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    pEntry.SetAttribute("distributionRandomness", pProps->fDistributionRandomness.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    pEntry.SetAttribute("applyWind", pProps->fApplyWind.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    pEntry.SetAttribute("applyConstraint", pProps->fApplyConstraint.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    pEntry.SetAttribute("modelFlags", pProps->iModelFlags.ToString());
                }
                xmlDoc.Save(strPath);
            }
            catch (Exception e)
            {
                if (bShowErrors)
                    System.Windows.Forms.MessageBox.Show(e.Message);
            }
        }
    }
}

namespace MapEditor.SaveHelper
{
    public partial class Reports
    {
        unsafe static void* VResourceList_GetPointerList(VResourceList* pList, int iFirst)
        {
            return VResourceList.GetPointerList(pList, iFirst);
        }

        unsafe static int VTerrainSectorManager_GetTotalDecorationCount(VTerrainSectorManager* pManager)
        {
            return VTerrainSectorManager.GetTotalDecorationCount(pManager);
        }
    }
}

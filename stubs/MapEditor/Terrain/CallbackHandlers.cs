// Stand-in for the native callback handlers and helper classes the editor's mixed-mode assembly declared in
// its own namespaces (absent with the native engine): the handlers that forward layer, terrain and
// terrain-model callbacks to managed listeners (their GCHandle at +4), the paintable-map handler, the billboard
// vegetation model and the planar bitmap info. The engine's callback lists are kept here and called the way the
// engine calls them, through the glue in StrongholdEngine.Module1.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using EditorBase;

namespace MapEditor.LayerHelper
{
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    public unsafe partial struct LayerCallbackHandler
    {
        [FieldOffset(4)] public int m_hListener;

        private static readonly List<IntPtr> s_lstHandlers = new List<IntPtr>();

        /// <summary>A handler that passes layer changes to pOwner until Destroy.</summary>
        public static LayerCallbackHandler* Create(ILayerChangeHandler pOwner)
        {
            LayerCallbackHandler* pHandler = (LayerCallbackHandler*)NativeHeap.Alloc(sizeof(LayerCallbackHandler));
            pHandler->m_hListener = (int)GCHandle.ToIntPtr(GCHandle.Alloc(new LayerChangeInterface(pOwner)));
            s_lstHandlers.Add((IntPtr)pHandler);
            return pHandler;
        }

        public static void Destroy(LayerCallbackHandler* pHandler)
        {
            s_lstHandlers.Remove((IntPtr)pHandler);
            StrongholdEngine.Module1.LayerGcRoot_Destroy((cs*)&pHandler->m_hListener);
            NativeHeap.Free(pHandler);
        }

        /// <summary>Tells every handler that the bits uBits changed on the tiles of the rect (inclusive).</summary>
        public static void NotifyAreaChanged(StrongholdBase.Layer* pLayer, uint uBits, int iMinX, int iMinY, int iMaxX, int iMaxY)
        {
            StrongholdBase.Area* pArea = (StrongholdBase.Area*)NativeHeap.Alloc(sizeof(StrongholdBase.Area));
            pArea->m_pLayer = (int)pLayer;
            pArea->m_uLayerBits = uBits;
            pArea->m_iMinX = (short)iMinX;
            pArea->m_iMinY = (short)iMinY;
            pArea->m_iMaxX = (short)iMaxX;
            pArea->m_iMaxY = (short)iMaxY;
            std.cg* pAreas = (std.cg*)NativeHeap.Alloc(sizeof(std.cg));
            pAreas->m_pBegin = (int)pArea;
            pAreas->m_pEnd = pAreas->m_pCapacityEnd = (int)(pArea + 1);
            IVisCallbackDataObject_cl* pData = (IVisCallbackDataObject_cl*)NativeHeap.Alloc(sizeof(IVisCallbackDataObject_cl));
            pData->m_pData = (int)pAreas;
            foreach (IntPtr pHandler in s_lstHandlers.ToArray())
                StrongholdEngine.Module1.LayerManagerCallbackHandlerFunction((LayerCallbackHandler*)pHandler, pData);
            NativeHeap.Free(pData);
            NativeHeap.Free(pAreas);
            NativeHeap.Free(pArea);
        }
    }
}

namespace MapEditor.TerrainHelper
{
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    public unsafe partial struct TerrainCallbackHandler
    {
        [FieldOffset(4)] public int m_hListener;

        private static readonly Dictionary<IntPtr, ITerrainChangeHandler> s_mapHandlers = new Dictionary<IntPtr, ITerrainChangeHandler>();

        /// <summary>Constructs a handler in the raw block that passes terrain changes to pOwner; returns the block.</summary>
        public static TerrainCallbackHandler* Construct(TerrainCallbackHandler* pMem, ITerrainChangeHandler pOwner)
        {
            pMem->m_hListener = (int)GCHandle.ToIntPtr(GCHandle.Alloc(new TerrainChangeInterface(pOwner)));
            s_mapHandlers[(IntPtr)pMem] = pOwner;
            return pMem;
        }

        public static void Destroy(TerrainCallbackHandler* pHandler)
        {
            s_mapHandlers.Remove((IntPtr)pHandler);
            StrongholdEngine.Module1.TerrainGcRoot_Destroy((ct*)&pHandler->m_hListener);
            NativeHeap.Free(pHandler);
        }

        /// <summary>
        /// If heights of the terrain changed since the last call, tells the handlers whose owner is still in
        /// the scene (the changed world rect is in the callback data).
        /// </summary>
        public static void DispatchTerrainChanges(VEditableTerrain* pTerrain)
        {
            StrongholdBase.TerrainModifiedDataObject xData = new StrongholdBase.TerrainModifiedDataObject();
            if (!VEditableTerrain.TakeModifiedRect(pTerrain, &xData.m_fMinX))
                return;
            xData.m_pSender = (int)pTerrain;
            HashSet<object> setShapes = new HashSet<object>();
            IEnumerator itShapes = ShapeManager.Instance().Shapes;
            while (itShapes.MoveNext())
                setShapes.Add(itShapes.Current);
            foreach (KeyValuePair<IntPtr, ITerrainChangeHandler> kv in new List<KeyValuePair<IntPtr, ITerrainChangeHandler>>(s_mapHandlers))
            {
                if (setShapes.Contains(kv.Value))
                    StrongholdEngine.Module1.TerrainCallbackHandlerFunction((TerrainCallbackHandler*)kv.Key, (IVisCallbackDataObject_cl*)&xData);
            }
        }
    }
}

namespace MapEditor
{
    /// <summary>Registered by the terrain shape on the terrain models' changed callback (pglo_ITerrainModel + 140).</summary>
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    public unsafe partial struct TerrainShapeCallbackHandler
    {
        [FieldOffset(4)] public int m_hOwner;

        private static readonly List<IntPtr> s_lstHandlers = new List<IntPtr>();

        public static TerrainShapeCallbackHandler* Create(TerrainShape pOwner)
        {
            TerrainShapeCallbackHandler* pHandler = (TerrainShapeCallbackHandler*)NativeHeap.Alloc(sizeof(TerrainShapeCallbackHandler));
            pHandler->m_hOwner = (int)GCHandle.ToIntPtr(GCHandle.Alloc(pOwner));
            s_lstHandlers.Add((IntPtr)pHandler);
            return pHandler;
        }

        public static void Destroy(TerrainShapeCallbackHandler* pHandler)
        {
            s_lstHandlers.Remove((IntPtr)pHandler);
            GCHandle.FromIntPtr((IntPtr)pHandler->m_hOwner).Free();
            NativeHeap.Free(pHandler);
        }

        /// <summary>The model's properties changed: raises the callback with the model in the data (+8).</summary>
        public static void NotifyModelChanged(IVTerrainDecorationModel* pModel)
        {
            IVisCallbackDataObject_cl xData = new IVisCallbackDataObject_cl();
            xData.m_pSender = (int)(StrongholdEngine.Module1.pglo_ITerrainModel() + 140);
            xData.m_pData = (int)pModel;
            foreach (IntPtr pHandler in s_lstHandlers.ToArray())
                StrongholdEngine.Module1.TerrainShapeCallbackHandlerFunction((TerrainShapeCallbackHandler*)pHandler, &xData);
        }
    }

    [StructLayout(LayoutKind.Explicit, Size = 8)]
    public partial struct PaintableMapCallbackHandler
    {
        [FieldOffset(4)] public int m_hOwner;
    }

    /// <summary>A billboard decoration model: flags at +128, its gcroot holder at +184, a property reference at +196.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 200)]
    public partial struct TerrainBillboardVegetation
    {
        [FieldOffset(128)] public int m_iFlags;
        [FieldOffset(184)] public int m_pGcRootHolder;
        [FieldOffset(196)] public int m_pProperty;
    }

    /// <summary>A bitmap stored as planes: width, height, row stride, then the planes (blue, green, red, alpha).</summary>
    [StructLayout(LayoutKind.Explicit, Size = 16)]
    public partial struct NonInterleavedBitmapInfo
    {
        [FieldOffset(0)] public int m_iWidth;
        [FieldOffset(4)] public int m_iHeight;
        [FieldOffset(8)] public int m_iStride;
        [FieldOffset(12)] public int m_pPlanes;
    }
}

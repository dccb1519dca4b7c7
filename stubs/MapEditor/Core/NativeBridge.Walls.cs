// Stand-in for the wall functions of the native bridge (the game libraries are absent): a wall line's
// data, definition and flags, its estate and its smart pointer, and the wall builder that makes the wall
// points and the wall lines between them.
using System;
using StrongholdBase;

namespace MapEditor
{
    static unsafe partial class NativeBridge
    {
        public static void* VBaseAlloc_rel(long lSize)
        {
            return NativeHeap.Alloc(lSize);
        }

        public static WallLineData* GetWallLineData(RenderableWallLine* pLine)
        {
            return (WallLineData*)pLine->m_pData;
        }

        public static bool IsClampedToHeight(WallLineData* pData)
        {
            return pData->m_bClampedToHeight != 0;
        }

        public static bool IsFinalized(WallLineData* pData)
        {
            return pData->m_bFinalized != 0;
        }

        /// <summary>The wall point at end iIndex (0 or 1) of the line.</summary>
        public static void* GetConnectingPoint(WallLineData* pData, int iIndex)
        {
            return (void*)(iIndex == 0 ? pData->m_pConnectingPoint0 : pData->m_pConnectingPoint1);
        }

        public static void* GetWallLineDefinition(RenderableWallLine* pLine)
        {
            return (void*)pLine->m_pDefinition;
        }

        /// <summary>Points the smart pointer at the line (or at nothing), taking a reference and dropping the old one.</summary>
        public static void AssignWallLine(WallLineSmartPtr* pSmartPtr, RenderableWallLine* pLine)
        {
            RenderableWallLine* pOld = pSmartPtr->m_pLine;
            if (pLine != null)
                pLine->AddRef();
            pSmartPtr->m_pLine = pLine;
            if (pOld != null)
                pOld->Release();
        }

        public static void SetWallLineEstate(RenderableWallLine* pLine, StrongholdBase.Estate* pEstate)
        {
            pLine->m_pEstate = (int)pEstate;
        }

        /// <summary>
        /// The wall builder's wall point at the position, with the ID given or, for 0, the next free one.
        /// </summary>
        public static RenderableWallPoint* BuildWallPoint(VisVector_cl* pPosition, long nID)
        {
            RenderableWallPoint* pPoint = (RenderableWallPoint*)NativeHeap.Alloc(sizeof(RenderableWallPoint));
            pPoint->m_vPosition = *pPosition;
            pPoint->m_nID = TakeWallID(nID);
            return pPoint;
        }

        /// <summary>
        /// The wall builder's wall line of the definition between two wall points, with the ID given or,
        /// for 0, the next free one; it is finished and can be selected (the flags at +57 and +58).
        /// </summary>
        public static RenderableWallLine* BuildWallLine(RenderableWallPoint* pPoint0, RenderableWallPoint* pPoint1, string strDefinition, long nID)
        {
            WallLineData* pData = (WallLineData*)NativeHeap.Alloc(sizeof(WallLineData));
            pData->m_pConnectingPoint0 = (int)pPoint0;
            pData->m_pConnectingPoint1 = (int)pPoint1;
            pData->m_nID = TakeWallID(nID);
            pData->m_bFinalized = 1;
            pData->m_bAutoDelete = 1;
            WallLineDefinition* pDefinition = (WallLineDefinition*)NativeHeap.Alloc(sizeof(WallLineDefinition));
            pDefinition->m_strName.Assign(strDefinition);
            RenderableWallLine* pLine = (RenderableWallLine*)NativeHeap.Alloc(sizeof(RenderableWallLine));
            pLine->m_pData = (int)pData;
            pLine->m_pDefinition = (int)pDefinition;
            return pLine;
        }

        /// <summary>A given ID is kept (and never handed out again); 0 takes the next free one.</summary>
        private static long TakeWallID(long nID)
        {
            s_nLastWallID = Math.Max(s_nLastWallID, nID);
            return (nID != 0) ? nID : ++s_nLastWallID;
        }

        private static long s_nLastWallID;

        public static void SetWallPointEstate(RenderableWallPoint* pPoint, StrongholdBase.Estate* pEstate)
        {
            pPoint->m_pEstate = (int)pEstate;
        }
    }
}

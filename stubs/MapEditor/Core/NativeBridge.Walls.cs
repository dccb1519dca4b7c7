// Stand-in for the wall functions of the native bridge (the game libraries are absent): a wall line's
// data, definition and flags, its estate and its smart pointer.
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

        public static void SetWallPointEstate(RenderableWallPoint* pPoint, StrongholdBase.Estate* pEstate)
        {
            pPoint->m_pEstate = (int)pEstate;
        }
    }
}

/*
 * Counts terrain decorations by following fixed byte offsets from the engine's resource pool
 * singleton to a resource list, taking the first pointer in that list as the terrain and asking
 * the terrain's sector manager for its total.
 */
namespace MapEditor.SaveHelper
{
    public partial class Reports
    {
        unsafe static public int GetTotalDecorationCount()
        {
            int iCount = 0;
            VResourcePool* pResourcePool = VResourcePool.GetSingleton();
            VResourceList* pResourceList = (VResourceList*)((byte*)pResourcePool + 12);
            VTerrain* pTerrain = *(VTerrain**)(VResourceList_GetPointerList(pResourceList, 0));
            // With no terrain in the first slot, the count stays 0.
            if (pTerrain != null)
            {
                VTerrainSectorManager* pSectorManager = (VTerrainSectorManager*)((byte*)pTerrain + 404);
                iCount = VTerrainSectorManager_GetTotalDecorationCount(pSectorManager);
            }
            return iCount;
        }
    }
}

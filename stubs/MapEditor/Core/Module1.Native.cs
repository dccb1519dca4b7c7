// Stand-in for the native functions the MapEditor namespace reaches through Module1 (the native engine and
// game libraries are absent): allocation, the C runtime's rand, data paths, a pin's position, std::vector
// destruction, the objective-icon file names and the wall connection rail. Obfuscated names carry a
// comment saying what they do.
using System.Collections.Generic;
using System.Runtime.InteropServices;
using StrongholdBase;

namespace MapEditor
{
    static unsafe partial class Module1
    {
        /// <summary>File (under the data folder) defining the objective icons.</summary>
        public static char* szOBJECTIVE_ICON_DEFINITIONS_FILE = (char*)Marshal.StringToHGlobalUni("editor_data/objective_icons.xml");

        /// <summary>Image (under the data folder) holding the objective icons side by side.</summary>
        public static char* szOBJECTIVE_ICON_IMAGE_FILE = (char*)Marshal.StringToHGlobalUni("editor_data/objective_icons.png");

        private static uint s_uRandSeed = 1;

        public static void* VBaseAlloc_rel(long lSize)
        {
            return NativeHeap.Alloc(lSize);
        }

        public static void VBaseDealloc_rel(void* pBlock)
        {
            NativeHeap.Free(pBlock);
        }

        public static void delete(void* pBlock)
        {
            NativeHeap.Free(pBlock);
        }

        /// <summary>The C runtime's rand(): 0..32767 from its linear congruential generator.</summary>
        public static int rand()
        {
            s_uRandSeed = s_uRandSeed * 214013u + 2531011u;
            return (int)((s_uRandSeed >> 16) & 0x7FFF);
        }

        /// <summary>std::vector destructor: its elements are gone (last = first) before the caller frees the buffer.</summary>
        public static void vector_Destroy(std._Container_base0* pVector)
        {
            int* pWords = (int*)pVector;
            pWords[1] = pWords[0];
        }

        /// <summary>WallConnectionRail constructor: an open rail with no points and no embedding.</summary>
        public static WallConnectionRail* WallConnectionRail_WallConnectionRail(WallConnectionRail* pRail)
        {
            pRail->m_iPointsHandle = NativeTable.Add(new List<int>());
            pRail->m_bClosedShape = 0;
            pRail->m_fEmbedDistance = 0f;
            return pRail;
        }

        /// <summary>Whether the rail is a closed loop.</summary>
        public static bool WallConnectionRail_IsClosedShape(WallConnectionRail* pRail)
        {
            return pRail->m_bClosedShape != 0;
        }

        public static void WallConnectionRail_SetClosedShape(WallConnectionRail* pRail, bool bClosed)
        {
            pRail->m_bClosedShape = bClosed ? 1 : 0;
        }

        /// <summary>How deep walls on the rail are embedded.</summary>
        public static float WallConnectionRail_GetEmbedDistance(WallConnectionRail* pRail)
        {
            return pRail->m_fEmbedDistance;
        }

        public static void WallConnectionRail_SetEmbedDistance(WallConnectionRail* pRail, float fDistance)
        {
            pRail->m_fEmbedDistance = fDistance;
        }

        /// <summary>Removes the point from the rail.</summary>
        public static void WallConnectionRail_RemovePoint(WallConnectionRail* pRail, WallConnectionRailPoint* pPoint)
        {
            pRail->Points.Remove((int)pPoint);
        }

        /// <summary>Appends the point to the rail.</summary>
        public static void WallConnectionRail_AddPoint(WallConnectionRail* pRail, WallConnectionRailPoint* pPoint)
        {
            pRail->Points.Add((int)pPoint);
        }
    }
}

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

        /// <summary>A data-relative path as a full path.</summary>
        public static string abh(string strPath)
        {
            return NativeGlobals.ResolveDataPath(strPath);
        }

        /// <summary>A file name as the path to open (data-relative names resolve against the data folder).</summary>
        public static string ahr(string strPath)
        {
            return NativeGlobals.ResolveDataPath(strPath);
        }

        /// <summary>VisObject3D_cl::SetPosition for a pin entity.</summary>
        public static void aox(VisObject3D_cl* pObject, VisVector_cl* pPos)
        {
            pObject->SetPosition(pPos);
        }

        /// <summary>std::vector destructor: its elements are gone (last = first) before the caller frees the buffer.</summary>
        public static void vector_Destroy(std._Container_base0* pVector)
        {
            int* pWords = (int*)pVector;
            pWords[1] = pWords[0];
        }

        /// <summary>WallConnectionRail constructor: an open rail with no points and no embedding.</summary>
        public static WallConnectionRail* azp(WallConnectionRail* pRail)
        {
            pRail->m_iPointsHandle = NativeTable.Add(new List<int>());
            pRail->m_bClosedShape = 0;
            pRail->m_fEmbedDistance = 0f;
            return pRail;
        }

        /// <summary>Whether the rail is a closed loop.</summary>
        public static bool azl(WallConnectionRail* pRail)
        {
            return pRail->m_bClosedShape != 0;
        }

        public static void azk(WallConnectionRail* pRail, bool bClosed)
        {
            pRail->m_bClosedShape = bClosed ? 1 : 0;
        }

        /// <summary>How deep walls on the rail are embedded.</summary>
        public static float azj(WallConnectionRail* pRail)
        {
            return pRail->m_fEmbedDistance;
        }

        public static void azi(WallConnectionRail* pRail, float fDistance)
        {
            pRail->m_fEmbedDistance = fDistance;
        }

        /// <summary>Removes the point from the rail.</summary>
        public static void azn(WallConnectionRail* pRail, WallConnectionRailPoint* pPoint)
        {
            pRail->Points.Remove((int)pPoint);
        }

        /// <summary>Appends the point to the rail.</summary>
        public static void azo(WallConnectionRail* pRail, WallConnectionRailPoint* pPoint)
        {
            pRail->Points.Add((int)pPoint);
        }
    }
}

// Stand-in for native helper classes of the editor (the native side is absent): the announcement callback
// handler (8 bytes, GCHandle of its IAnnouncementHandler at +4; the stand-in's announcements go to every
// constructed handler) and the smart pointers that hold a wall line or wall point for its shape.
using System.Collections.Generic;
using MapEditor.GenericHelper;
using System.Runtime.InteropServices;

namespace MapEditor
{
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    public unsafe partial struct AnnouncementCallbackHandler
    {
        [FieldOffset(4)] public int m_hHandler;

        /// <summary>Addresses of the constructed handlers with the GCHandle each was given.</summary>
        private static readonly List<KeyValuePair<int, int>> s_lstHandlers = new List<KeyValuePair<int, int>>();

        public void Construct(IAnnouncementHandler pHandler)
        {
            m_hHandler = (int)GCHandle.ToIntPtr(GCHandle.Alloc(pHandler));
            fixed (AnnouncementCallbackHandler* pThis = &this)
                s_lstHandlers.Add(new KeyValuePair<int, int>((int)pThis, m_hHandler));
        }

        /// <summary>Issues an announcement to every handler still in place.</summary>
        public static void Announce(int iAnnouncementID, string strText)
        {
            RalvoBex.AnnouncementCallbackData* pData = (RalvoBex.AnnouncementCallbackData*)NativeHeap.Alloc(sizeof(RalvoBex.AnnouncementCallbackData));
            pData->m_iAnnouncementID = iAnnouncementID;
            pData->m_iTextHandle = NativeTable.Add(strText);
            foreach (KeyValuePair<int, int> entry in s_lstHandlers.ToArray())
            {
                AnnouncementCallbackHandler* pHandler = (AnnouncementCallbackHandler*)entry.Key;
                if (pHandler->m_hHandler == entry.Value)
                    ((IAnnouncementHandler)GCHandle.FromIntPtr((System.IntPtr)entry.Value).Target).OnAnnouncementIssued(pData);
            }
            NativeTable.Remove(pData->m_iTextHandle);
            NativeHeap.Free(pData);
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe partial struct WallLineSmartPtr
    {
        public StrongholdBase.RenderableWallLine* m_pLine;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe partial struct WallPointSmartPtr
    {
        public StrongholdBase.RenderableWallPoint* m_pPoint;
    }
}

// Stand-in for native helper classes of the editor (the native side is absent): the announcement callback
// handler (8 bytes, GCHandle of its IAnnouncementHandler at +4) and the smart pointers that hold a wall line
// or wall point for its shape.
using MapEditor.GenericHelper;
using System.Runtime.InteropServices;

namespace MapEditor
{
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    public unsafe partial struct AnnouncementCallbackHandler
    {
        [FieldOffset(4)] public int m_hHandler;

        public void Construct(IAnnouncementHandler pHandler)
        {
            m_hHandler = (int)GCHandle.ToIntPtr(GCHandle.Alloc(pHandler));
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

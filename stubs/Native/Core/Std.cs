// Stand-in for the C++ standard library containers the editor handles through pointers (the native side is
// absent): a vector is three pointer-sized words (first, last, end of storage), as EditorBase reads them;
// entity vectors hold 4-byte entity pointers.
using System.Runtime.InteropServices;

namespace std
{
    /// <summary>Container base without iterator debugging: holds nothing of its own.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public partial struct _Container_base0
    {
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe partial struct VectorOfEntities
    {
        public void* _Myfirst;
        public void* _Mylast;
        public void* _Myend;
    }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe partial struct EntityVector
    {
        public void* _Myfirst;
        public void* _Mylast;
        public void* _Myend;

        public void clear()
        {
            _Mylast = _Myfirst;
        }

        public void push_back(StrongholdBase.GameEntity* pEntity)
        {
            if (_Mylast == _Myend)
            {
                long lCount = ((byte*)_Mylast - (byte*)_Myfirst) / 4;
                long lCapacity = lCount < 4 ? 8 : lCount * 2;
                byte* pGrown = (byte*)NativeHeap.Alloc(lCapacity * 4);
                for (long i = 0; i < lCount; i++)
                    ((int*)pGrown)[i] = ((int*)_Myfirst)[i];
                NativeHeap.Free(_Myfirst);
                _Myfirst = pGrown;
                _Mylast = pGrown + lCount * 4;
                _Myend = pGrown + lCapacity * 4;
            }
            *(int*)_Mylast = (int)pEntity;
            _Mylast = (byte*)_Mylast + 4;
        }
    }

    /// <summary>The attachments of a game entity: a vector of 4-byte entity pointers.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe partial struct AttachmentVector
    {
        public void* _Myfirst;
        public void* _Mylast;
        public void* _Myend;
    }
}

/*
 * Appends a particle effect to a pointer array after incrementing the counter at offset 0x60 of
 * the effect. The array is resized to the size VPointerArray_GetGrowSize picks for count + 1, the
 * element is stored at index count, and then the count is raised.
 */
using System;
using std;
using msclr;

namespace StrongholdEngine
{
    internal unsafe partial class Module1
    {
        internal static unsafe void AddParticleEffectRef(fs* _this, VisParticleEffect_cl* pElement)
        {
            InterlockedIncrement((int*)((nint)pElement + 0x60));
            int iCount = *(int*)_this;
            void** pArray;
            int iNewSize = VPointerArray_GetGrowSize(iCount, iCount + 1);
            pArray = VPointerArray_Resize(*(int*)((nint)_this + 8), (int*)((nint)_this + 4), iNewSize);
            *(int*)((nint)_this + 8) = (int)pArray;
            *(int*)(*(int*)_this * 4 + (nint)pArray) = (int)(nint)pElement;
            *(int*)_this += 1;
        }
    }
}

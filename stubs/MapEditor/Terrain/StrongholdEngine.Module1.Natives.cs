// Stand-in for the native helpers the engine glue in MapEditor/src/StrongholdEngine calls but does not
// hold (the engine's allocator and reference counting, the C++ runtime's std containers and memmove, the
// engine's pointer arrays and resources; all absent): the missing members of StrongholdEngine.Module1.
using System;
using System.Runtime.InteropServices;
using System.Threading;
using std;

namespace StrongholdEngine
{
    internal unsafe partial class Module1
    {
        /// <summary>Native slot holding the GCHandle of the UploadMapDialog while an upload runs (UploadMap).</summary>
        internal static void* s_pUploadMapDialog;

        /// <summary>The terrain-model globals; their model-changed callback sits at +140.</summary>
        private static void* s_pTerrainModelGlobals;

        internal static void* VBaseAlloc_rel(long lSize)
        {
            return NativeHeap.Alloc(lSize);
        }

        internal static void VBaseDealloc_rel(void* pMem)
        {
            NativeHeap.Free(pMem);
        }

        internal static void InterlockedIncrement(int* pValue)
        {
            Interlocked.Increment(ref *pValue);
        }

        /// <summary>
        /// Drops one reference of the object at the address. Every reference-counted object of the stand-in
        /// keeps its count at +4 and its managed data handle at 0, as VTextureObject does.
        /// </summary>
        internal static void VRefCounter_Release(uint uObject)
        {
            ((VTextureObject*)uObject)->Release();
        }

        internal static nint pglo_ITerrainModel()
        {
            if (s_pTerrainModelGlobals == null)
                s_pTerrainModelGlobals = NativeHeap.Alloc(144);
            return (nint)s_pTerrainModelGlobals;
        }

        /// <summary>
        /// A _Container_base0 keeps no list of iterators (the build has no iterator debugging), so there is
        /// nothing to orphan.
        /// </summary>
        internal static void Container_OrphanAll(_Container_base0* pContainer)
        {
        }

        /// <summary>Frees every entry of the IMAP and empties it; its buffer stays.</summary>
        internal static void ClearIMAPEntries(df* pIMAP)
        {
            int* pEntries = (int*)pIMAP->m_pData;
            for (int i = 0; i < pIMAP->m_iCount; i++)
                VBaseDealloc_rel((void*)pEntries[i]);
            pIMAP->m_iCount = 0;
        }

        /// <summary>Destroys every weightmap channel of the entry array and empties it; its buffer stays.</summary>
        internal static void DestroyWeightmapChannelEntries(de* pEntries)
        {
            int* pChannels = (int*)pEntries->m_pData;
            for (int i = 0; i < pEntries->m_iCount; i++)
                VTextureWeightmapChannelResource.Destroy((VTextureWeightmapChannelResource*)pChannels[i]);
            pEntries->m_iCount = 0;
        }

        internal static void VManagedResource_EnsureUnloaded(VManagedResource* pResource)
        {
            VManagedResource.EnsureUnloaded(pResource);
        }

        internal static void IVTerrainDecorationModel_UnloadResource(IVTerrainDecorationModel* pModel)
        {
            VManagedResource.EnsureUnloaded((VManagedResource*)pModel);
        }

        internal static void ResourcePackage_Destruct(RalvoBex.ResourcePackage* pPackage)
        {
            VString_Set(&pPackage->m_sName, null);
        }

        internal static void VString_Set(VString* pString, sbyte* szText)
        {
            VBaseDealloc_rel((void*)pString->m_pString);
            pString->m_pString = 0;
            if (szText != null)
            {
                int iLength = 0;
                while (szText[iLength] != 0)
                    iLength++;
                sbyte* pCopy = (sbyte*)VBaseAlloc_rel(iLength + 1);
                Buffer.MemoryCopy(szText, pCopy, iLength, iLength);
                pString->m_pString = (int)pCopy;
            }
        }

        /// <summary>The characters of a string: inline while the capacity is below 16, on the heap otherwise.</summary>
        private static sbyte* StringData(bm* pString)
        {
            return pString->m_iCapacity >= 16 ? (sbyte*)pString->m_pHeap : (sbyte*)pString;
        }

        internal static void std_string_assign(bm* pDest, bm* pSource)
        {
            std_string_assign(pDest, pSource, 0u, uint.MaxValue);
        }

        /// <summary>Assigns uCount characters (at most up to the end) of pSource from uPos on.</summary>
        internal static void std_string_assign(bm* pDest, bm* pSource, uint uPos, uint uCount)
        {
            int iCount = (int)Math.Min(uCount, (uint)pSource->m_iSize - uPos);
            byte[] abText = new byte[iCount];
            Marshal.Copy((IntPtr)(StringData(pSource) + uPos), abText, 0, iCount);
            if (iCount > pDest->m_iCapacity)
            {
                if (pDest->m_iCapacity >= 16)
                    VBaseDealloc_rel((void*)pDest->m_pHeap);
                pDest->m_pHeap = (int)VBaseAlloc_rel(iCount + 1);
                pDest->m_iCapacity = iCount;
            }
            sbyte* pData = StringData(pDest);
            Marshal.Copy(abText, 0, (IntPtr)pData, iCount);
            pData[iCount] = 0;
            pDest->m_iSize = iCount;
        }

        /// <summary>Makes room for at least uCount more strings, growing by half the size at least.</summary>
        internal static void std_string_vector_reserve(ef* pVector, uint uCount)
        {
            ReserveElements((int*)pVector, (int)uCount, sizeof(bm));
        }

        internal static void std_vector_reserve(dg* pVector, uint uCount)
        {
            ReserveElements((int*)pVector, (int)uCount, sizeof(long));
        }

        /// <summary>
        /// Vector (begin, end, end of capacity) growth: the elements move bitwise into the new buffer, which
        /// is valid for longs and for MSVC strings alike.
        /// </summary>
        private static void ReserveElements(int* pVector, int iCount, int iElementSize)
        {
            int iSize = (pVector[1] - pVector[0]) / iElementSize;
            int iCapacity = (pVector[2] - pVector[0]) / iElementSize;
            if (iCapacity - iSize >= iCount)
                return;
            int iNewCapacity = iSize + Math.Max(iSize / 2, iCount);
            byte* pNew = (byte*)VBaseAlloc_rel((long)iNewCapacity * iElementSize);
            Buffer.MemoryCopy((void*)pVector[0], pNew, (long)iNewCapacity * iElementSize, (long)iSize * iElementSize);
            VBaseDealloc_rel((void*)pVector[0]);
            pVector[0] = (int)pNew;
            pVector[1] = (int)(pNew + iSize * iElementSize);
            pVector[2] = (int)(pNew + iNewCapacity * iElementSize);
        }

        /// <summary>Copy-constructs the strings [pFirst, pLast) into the raw memory at pDest; returns its end.</summary>
        internal static bm* std_uninitialized_copy(bm* pFirst, bm* pLast, bm* pDest, eg* pAllocator, int iUnused, _Nonscalar_ptr_iterator_tag xTag)
        {
            for (bm* pSource = pFirst; pSource != pLast; pSource++, pDest++)
                std_string_allocator_construct(pAllocator, pDest, pSource);
            return pDest;
        }

        internal static void* memmove(long* pDest, long* pSource, uint uBytes)
        {
            Buffer.MemoryCopy(pSource, pDest, uBytes, uBytes);
            return pDest;
        }

        /// <summary>Size to grow a pointer array to so it holds iMinimum: 16, then the next power of two.</summary>
        internal static int VPointerArray_GetGrowSize(int iCurrent, int iMinimum)
        {
            int iSize = 16;
            while (iSize < iMinimum)
                iSize *= 2;
            return iSize;
        }

        /// <summary>Moves the array into a larger buffer when iNewSize exceeds its capacity; returns the array.</summary>
        internal static void** VPointerArray_Resize(int pArray, int* pCapacity, int iNewSize)
        {
            if (iNewSize <= *pCapacity)
                return (void**)pArray;
            int* pNew = (int*)VBaseAlloc_rel(iNewSize * 4);
            if (pArray != 0)
                Buffer.MemoryCopy((void*)pArray, pNew, iNewSize * 4, *pCapacity * 4);
            VBaseDealloc_rel((void*)pArray);
            *pCapacity = iNewSize;
            return (void**)pNew;
        }
    }
}

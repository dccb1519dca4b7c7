/*
 * Implements parts of vectors of 28-byte strings and of 8-byte values directly over raw memory,
 * with every free going through VBaseDealloc_rel. A vector is three ints at offsets 0, 4 and 8:
 * first, last and end of storage. Each string keeps its length at offset 16 and its capacity at
 * offset 20. A capacity of 16 or more means the first int points to a heap buffer that must be
 * freed. Every reset therefore writes capacity 15, length 0 and a leading zero byte.
 */
using System;
using std;
using msclr;

namespace StrongholdEngine
{
    internal unsafe partial class Module1
    {
        internal static unsafe void VBaseDelete(void* pMem)
        {
            VBaseDealloc_rel(pMem);
        }

        /// <summary>
        /// Does nothing; the construct steps here call it as the placement delete when building
        /// into pDest fails.
        /// </summary>
        internal static unsafe void delete(void* pMem, void* pPlace)
        {
        }

        internal static unsafe void std_string_vector_destroy(std.ef* vector)
        {
            std_string_vector_tidy(vector);
        }

        internal static unsafe void std_string_vector_push_back(std.ef* vector, std.bm* _Val)
        {
            uint uLast = (uint)*(int*)((nint)vector + 4);
            // Checks whether _Val points into the vector's own elements. If it does, its index is
            // kept and the address recomputed after any reserve, so the source is read from
            // wherever the elements sit after the reserve.
            bool isInside = (nuint)(nint)_Val < uLast && (uint)*(int*)vector <= (nuint)(nint)_Val;
            std.bm* pSource;

            if (isInside)
            {
                // The index is the byte distance divided by 28; for example, _Val at first + 56
                // gives index 2.
                int _Next = (int)(((nint)_Val - *(int*)vector) / 28);
                if ((int)uLast == *(int*)((nint)vector + 8))
                    std_string_vector_reserve(vector, 1u);

                pSource = (std.bm*)(_Next * 28 + *(int*)vector);
            }
            else
            {
                if ((int)uLast == *(int*)((nint)vector + 8))
                    std_string_vector_reserve(vector, 1u);

                pSource = _Val;
            }

            // The new string is built in place at last. It is reset to the empty small form and
            // then assigned the whole source, from position 0 with count uint.MaxValue.
            std.bm* pDest = (std.bm*)*(int*)((nint)vector + 4);
            bool isOk = false;
            try
            {
                if (pDest != null)
                {
                    *(int*)((nint)pDest + 20) = 15;
                    *(int*)((nint)pDest + 16) = 0;
                    *(sbyte*)pDest = 0;
                    std_string_assign(pDest, pSource, 0u, uint.MaxValue);
                }
                isOk = true;
            }
            finally
            {
                // If the assignment throws, the placement delete runs and the exception leaves
                // last unadvanced.
                if (!isOk)
                    delete(pDest, pDest);
            }

            *(int*)((nint)vector + 4) += 28;
        }

        internal static unsafe void std_string_vector_tidy(std.ef* vector)
        {
            // A null first means there is no storage; all three pointers are zeroed in either
            // case.
            if (*(int*)vector != 0)
            {
                Container_OrphanAll((std._Container_base0*)vector);
                std.bm* pEnd = (std.bm*)*(int*)((nint)vector + 4);
                for (std.bm* pStr = (std.bm*)*(int*)vector; pStr != pEnd; pStr = (std.bm*)((nint)pStr + 28))
                {
                    // Only strings with a capacity of 16 or more own a heap buffer to free.
                    if (16u <= (uint)*(int*)((nint)pStr + 20))
                        VBaseDealloc_rel((void*)*(int*)pStr);

                    *(int*)((nint)pStr + 20) = 15;
                    *(int*)((nint)pStr + 16) = 0;
                    *(sbyte*)pStr = 0;
                }
                VBaseDealloc_rel((void*)*(int*)vector);
            }
            *(int*)vector = 0;
            *(int*)((nint)vector + 4) = 0;
            *(int*)((nint)vector + 8) = 0;
        }

        /// <summary>
        /// Applies the same per-string reset as tidy, but over [_First, _Last), and does not free
        /// the vector's storage.
        /// </summary>
        internal static unsafe void std_string_vector_destroy_range(std.ef* vector, std.bm* _First, std.bm* _Last)
        {
            for (std.bm* pStr = _First; pStr != _Last; pStr = (std.bm*)((nint)pStr + 28))
            {
                if (16u <= (uint)*(int*)((nint)pStr + 20))
                    VBaseDealloc_rel((void*)*(int*)pStr);

                *(int*)((nint)pStr + 20) = 15;
                *(int*)((nint)pStr + 16) = 0;
                *(sbyte*)pStr = 0;
            }
        }

        internal static unsafe std.bm* std_string_vector_umove(std.ef* vector, std.bm* _First, std.bm* _Last, std.bm* _Ptr)
        {
            std._Nonscalar_ptr_iterator_tag tag = default(std._Nonscalar_ptr_iterator_tag);
            // Copies into raw memory at _Ptr, passing offset 12 of the vector as the std.eg*
            // argument.
            return std_uninitialized_copy(_First, _Last, _Ptr, (std.eg*)((nint)vector + 12), 0, tag);
        }

        internal static unsafe void std_string_allocator_destroy(std.eg* _Alval, std.bm* _Pdest)
        {
            // _Alval is not read; the string is freed if it owns a heap buffer and is left in the
            // empty small form.
            if (16u <= (uint)*(int*)((nint)_Pdest + 20))
                VBaseDealloc_rel((void*)*(int*)_Pdest);

            *(int*)((nint)_Pdest + 20) = 15;
            *(int*)((nint)_Pdest + 16) = 0;
            *(sbyte*)_Pdest = 0;
        }

        internal static unsafe void std_string_allocator_construct(std.eg* _Alval, std.bm* _Pdest, std.bm* _Src)
        {
            bool isOk = false;
            try
            {
                if (_Pdest != null)
                {
                    *(int*)((nint)_Pdest + 20) = 15;
                    *(int*)((nint)_Pdest + 16) = 0;
                    *(sbyte*)_Pdest = 0;
                    std_string_assign(_Pdest, _Src);
                }
                isOk = true;
            }
            finally
            {
                if (!isOk)
                    delete(_Pdest, _Pdest);
            }
        }

        internal static unsafe void std_vector_push_back(std.dg* vector, long* _Val)
        {
            uint uLast = (uint)*(int*)((nint)vector + 4);
            bool isInside = (nuint)(nint)_Val < uLast && (uint)*(int*)vector <= (nuint)(nint)_Val;
            long* pSource;

            if (isInside)
            {
                // Elements are 8 bytes, so the index is the byte distance shifted right by 3.
                int _Next = (int)(((nint)_Val - *(int*)vector) >> 3);
                if ((int)uLast == *(int*)((nint)vector + 8))
                    std_vector_reserve(vector, 1u);

                pSource = (long*)(_Next * sizeof(long) + *(int*)vector);
            }
            else
            {
                if ((int)uLast == *(int*)((nint)vector + 8))
                    std_vector_reserve(vector, 1u);

                pSource = _Val;
            }

            long* pDest = (long*)*(int*)((nint)vector + 4);
            bool isOk = false;
            try
            {
                if (pDest != null)
                    *pDest = *pSource;
                isOk = true;
            }
            finally
            {
                if (!isOk)
                    delete(pDest, pDest);
            }

            *(int*)((nint)vector + 4) += sizeof(long);
        }

        internal static unsafe long* std_deque_move(std.dg* _Unused, long* _First, long* _Last, long* _Ptr)
        {
            // The byte count is rounded down to whole 8-byte elements, so pointers 20 bytes apart
            // move 16 bytes. The return value points just past the moved block at _Ptr.
            int lenMove = (((((int)_Last) - (int)_First) >> 3) << 3);
            uint cbMove = (uint)lenMove;
            return (long*)(((int)memmove(_Ptr, _First, cbMove)) + lenMove);
        }
    }
}

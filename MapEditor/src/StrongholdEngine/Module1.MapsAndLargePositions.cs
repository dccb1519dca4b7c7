/*
 * Frees two container buffers and normalizes a large position so that whole chunks move between
 * its relative coordinates and its chunk indices. ReleaseHMAP orphans and deallocates the buffer,
 * then zeroes all three pointer words even when the buffer was already null. ReleaseIMAP clears
 * the entries first, then frees the buffer held in the third word. ClampRelativePosInfo adjusts
 * the float x and z offsets against the short indices at offsets 12 and 14, using scale values at
 * offsets 192 and 196 and chunk sizes at offsets 28 and 32 of the config.
 */
using System;
using WeifenLuo.WinFormsUI.Docking;

namespace StrongholdEngine
{
    using std;
    using msclr;

    internal unsafe partial class Module1
    {
        internal static unsafe void ReleaseHMAP(std.dv* pHMAP)
        {
            if (*(int*)pHMAP != 0)
            {
                Container_OrphanAll((std._Container_base0*)pHMAP);
                VBaseDealloc_rel((void*)*(int*)pHMAP);
            }
            *(int*)pHMAP = 0;
            *((int*)pHMAP + 1) = 0;
            *((int*)pHMAP + 2) = 0;
        }

        internal static unsafe void ReleaseIMAP(df* pIMAP)
        {
            ClearIMAPEntries(pIMAP);
            uint iBuffer = (uint)*((int*)pIMAP + 2);

            if (iBuffer != 0)
            {
                VBaseDealloc_rel((void*)iBuffer);
                *((int*)pIMAP + 2) = 0;
            }
        }

        internal static unsafe void VLargePosition_ClampRelativePosInfo(VLargePosition* pos, VTerrainConfig* config)
        {
            int chunkOffsetX, chunkOffsetZ, chunkDeltaX, chunkDeltaZ;

            float* pX = (float*)pos;
            float* pZ = (float*)((nint)pos + 4);
            short* pIndexX = (short*)((nint)pos + 12);
            short* pIndexZ = (short*)((nint)pos + 14);

            double fScaleX = *(float*)((nint)config + 192);
            double fScaleZ = *(float*)((nint)config + 196);
            double fChunkSizeX = *(float*)((nint)config + 28);
            double fChunkSizeZ = *(float*)((nint)config + 32);

            // Adjust Relative Position X
            if (*pX < 0.0f)
            {
                // For example, with scale 0.001, chunk size 1000 and x = -2500, the cast truncates
                // -2.5 to -2, so the offset is 3, the index drops by 3 and x becomes 500.
                chunkOffsetX = 1 - (int)(fScaleX * *pX);
                *pIndexX = (short)(*pIndexX - chunkOffsetX);
                *pX = (float)(fChunkSizeX * chunkOffsetX + *pX);
            }
            else if (*pX >= fScaleX)
            {
                // With scale 0.001, chunk size 1000 and x = 2500, the delta is 2, so the index
                // rises by 2 and x becomes 500.
                chunkDeltaX = (int)(fScaleX * *pX);
                *pIndexX = (short)(*pIndexX + chunkDeltaX);
                *pX = (float)(*pX - fChunkSizeX * chunkDeltaX);
            }

            // Adjust Relative Position Z
            if (*pZ < 0.0f)
            {
                // Z goes through the same two cases, using the scale at offset 196 and the chunk
                // size at offset 32.
                chunkOffsetZ = 1 - (int)(fScaleZ * *pZ);
                *pIndexZ = (short)(*pIndexZ - chunkOffsetZ);
                *pZ = (float)(fChunkSizeZ * chunkOffsetZ + *pZ);
            }
            else if (*pZ >= fScaleZ)
            {
                chunkDeltaZ = (int)(fScaleZ * *pZ);
                *pIndexZ = (short)(*pIndexZ + chunkDeltaZ);
                *pZ = (float)(*pZ - fChunkSizeZ * chunkDeltaZ);
            }
        }
    }
}

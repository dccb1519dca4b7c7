/*
 * Combines colors channel by channel and manages reference-counted texture pointers for terrain.
 * For each of red, green and blue, Layering takes the dst channel when the src channel is at most
 * 0.1 and the aux channel otherwise, and it always sets alpha to zero. The lightmap setter and
 * TexturePtr_Assign share one pattern on a changed pointer: increment the new object's counter at
 * offset 4, release the old one, then store the new one. The destroy helpers release without
 * clearing the slot.
 */
using System;
using WeifenLuo.WinFormsUI.Docking;

namespace StrongholdEngine
{
    using std;
    using msclr;

    internal unsafe partial class Module1
    {
        internal static unsafe VisVector_cl* Layering(
            VisVector_cl* _this,
            VisVector_cl* srcColor,
            VisVector_cl* dstColor,
            VisVector_cl* auxColor)
        {
            float fB, fG, fR;
            // For example, src (0.5, 0.05, 0.1) takes red from aux and green and blue from dst,
            // because exactly 0.1 still counts as off.
            if (*((float*)srcColor + 2) <= 0.1f) // Blue
                fB = *((float*)dstColor + 2);
            else
                fB = *((float*)auxColor + 2);

            if (*((float*)srcColor + 1) <= 0.1f) // Green
                fG = *((float*)dstColor + 1);
            else
                fG = *((float*)auxColor + 1);

            if (*((float*)srcColor + 0) <= 0.1f) // Red
                fR = *((float*)dstColor + 0);
            else
                fR = *((float*)auxColor + 0);

            *((float*)_this + 0) = fR;
            *((float*)_this + 1) = fG;
            *((float*)_this + 2) = fB;
            *((float*)_this + 3) = 0f;
            return _this;
        }

        internal static unsafe void VEditableTerrain_SetLightmapTexture(VEditableTerrain* _this, VTextureObject* pTex)
        {
            // The lightmap pointer is stored at offset 0x910 of the terrain.
            int* pLightmap = (int*)((nint)_this + 0x910);
            if (*pLightmap != (int)(nint)pTex)
            {
                if (pTex != null)
                    InterlockedIncrement((int*)((nint)pTex + 4));

                uint iOldTex = (uint)*pLightmap;

                if (iOldTex != 0)
                    VRefCounter_Release(iOldTex);

                *pLightmap = (int)(nint)pTex;
            }
        }

        internal static unsafe void ReleaseWeightmapChannels(VTextureWeightmapChannelCollection* pChannels)
        {
            // The entries are destroyed before the buffer at offset 8 is freed and nulled, so a
            // repeated call finds no buffer to free.
            DestroyWeightmapChannelEntries((de*)pChannels);
            int* pData = (int*)((nint)pChannels + 8);
            uint iBuffer = (uint)*pData;

            if (iBuffer != 0)
            {
                VBaseDealloc_rel((void*)iBuffer);
                *pData = 0;
            }
        }

        internal static unsafe void ResourcePtr_Destroy(ed* _this)
        {
            uint iResource = (uint)*(int*)_this;

            if (iResource != 0)
                VRefCounter_Release(iResource);
        }

        internal static unsafe ci* TexturePtr_Assign(ci* _this, VTextureObject* pPtr)
        {
            if (*(int*)_this != (int)(nint)pPtr)
            {
                if (pPtr != null)
                    InterlockedIncrement((int*)((nint)pPtr + 4));

                uint iOldTex = (uint)*(int*)_this;

                if (iOldTex != 0)
                    VRefCounter_Release(iOldTex);

                *(int*)_this = (int)(nint)pPtr;
            }

            return _this;
        }

        internal static unsafe void TexturePtr_Destroy(ci* _this)
        {
            uint iTex = (uint)*(int*)_this;

            if (iTex != 0)
                VRefCounter_Release(iTex);
        }
    }
}

/*
 * Implements members of a billboard vegetation terrain decoration model, plus one texture setter
 * for a billboard group, through raw offsets into native objects. Several hooks are empty or
 * return fixed values: the model type is always multiple, reload reports false, and the collision
 * plane distance is a constant 15000. FreeResource and UnloadResource take the native state apart.
 * The first frees a GC handle held in a block at offset 184 and releases the reference-counted
 * object at offset 196. The second runs the base decoration unload and then clears one flag bit.
 */
using System;
using System.Runtime.InteropServices;

namespace StrongholdEngine
{
    using std;
    using msclr;
    using WeifenLuo.WinFormsUI.Docking;



    internal unsafe partial class Module1
    {
        /// <summary>
        /// Adds no collision triangles, and info and pInst are never read.
        /// </summary>
        internal static unsafe void TerrainBillboardVegetation_OnAppendTriangleCollisionSkin(
            MapEditor.TerrainBillboardVegetation* _this,
             VLightmapSceneInfo* info,
             VTerrainDecorationInstance* pInst)
        {
            // Empty
        }

        internal static unsafe IVTerrainDecorationModel.ModelType_e TerrainBillboardVegetation_GetModelType(MapEditor.TerrainBillboardVegetation* _this)
        {
            return IVTerrainDecorationModel.ModelType_e.MODEL_TYPE_MULTIPLE;
        }

        internal static unsafe void TerrainBillboardVegetation_DynCreateResourceSnapshot(
            MapEditor.TerrainBillboardVegetation* _this,
            VResourceSnapshot* snapshot)
        {
            // Empty
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool TerrainBillboardVegetation_ReloadResource(MapEditor.TerrainBillboardVegetation* _this)
        {
            return false;
        }

        internal static unsafe float TerrainBillboardVegetation_GetCollisionPlaneDist(MapEditor.TerrainBillboardVegetation* _this)
        {
            // The distance is the same for every model, and _this is not read.
            return 15000.0f;
        }

        internal static unsafe void IVTerrainDecorationModel_EnsureUnloaded(IVTerrainDecorationModel* _this)
        {
            // The decoration model pointer is reinterpreted as a VManagedResource without any
            // address adjustment before the base unload runs.
            VManagedResource_EnsureUnloaded((VManagedResource*)_this);
        }

        internal static unsafe int TerrainBillboardVegetation_FreeResource(MapEditor.TerrainBillboardVegetation* _this)
        {
            // Release FF
            uint iFF = (uint)*(int*)((nint)_this + 184);
            // Offset 184 points to a block whose first int is a GC handle. The handle is freed and
            // zeroed before the block is deallocated, so the managed object is no longer rooted
            // once the native memory goes.
            if (iFF != 0)
            {
                fa* pFF = (fa*)iFF;
                GCHandle handleFF = (GCHandle)new IntPtr(*(int*)pFF);
                handleFF.Free();
                *(int*)pFF = 0;

                VBaseDealloc_rel(pFF);

                *(int*)((nint)_this + 184) = 0;
            }

            uint iFFProp = (uint)*(int*)((nint)_this + 196);
            // The slot is cleared after the release, so a second call finds both slots zero and
            // only returns 1.
            if (iFFProp != 0)
            {
                VRefCounter_Release(iFFProp);
                *(int*)((nint)_this + 196) = 0;
            }

            return 1;
        }

        internal static unsafe void TerrainBillboardVegetation_UnloadResource(MapEditor.TerrainBillboardVegetation* _this)
        {
            // After the base unload, bit 2 (value 4) of the flag word at offset 128 is cleared,
            // because -5 has every bit set except that one.
            IVTerrainDecorationModel_UnloadResource((IVTerrainDecorationModel*)_this);
            *(int*)((nint)_this + 128) &= -5;
        }

        internal static unsafe void TerrainBillboardVegetation_CollectVisibilityFunction(
            MapEditor.TerrainBillboardVegetation* _this,
            VTerrainVisibilityCollectorComponent* pInfoComp,
            VTerrainDecorationInstance** pInstList,
            int iCount)
        {
            // Empty
        }

        internal static unsafe void VBillboardGroupInstance_SetTexture(VBillboardGroupInstance* _this, VTextureObject* pTex)
        {
            // The texture slot is not in the instance itself; it sits 248 bytes into the object
            // pointed to from offset 184.
            int iTex = *((int*)((nint)_this + 184)) + 248;
            // Reference counts change only when the pointer differs. The new texture's counter at
            // offset 4 is incremented before the old one is released, and a null on either side
            // skips that side's step.
            if (*((int*)iTex) != (int)(nint)pTex)
            {
                if (pTex != null)
                    InterlockedIncrement((int*)((nint)pTex + 4));

                uint iOldTex = (uint)*((int*)iTex);

                if (iOldTex != 0)
                    VRefCounter_Release(iOldTex);

                *((int*)iTex) = (int)(nint)pTex;
            }
        }
    }
}

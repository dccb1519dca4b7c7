/*
 * Bridges native terrain callbacks to a managed TerrainChangeInterface through GC handles, in the
 * same way as the layer bridge. Destroy frees a root's handle and zeroes it. Assign swaps the
 * target and disposes the previous one if it is disposable. The handler forwards the callback data
 * to OnTerrainChanged when the handle at offset 4 of the handler has a live target.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace StrongholdEngine
{
    using std;
    using msclr;

    internal unsafe partial class Module1
    {
        [System.Security.SecurityCritical]
        [DebuggerStepThrough]
        internal static unsafe void TerrainGcRoot_Destroy(ct* root)
        {
            GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
            handle.Free();
            *(int*)root = 0;
        }

        internal static unsafe void TerrainAutoGcRoot_Assign(msclr.cr* root, MapEditor.TerrainHelper.TerrainChangeInterface _new_ptr)
        {
            GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
            if (handle.Target != _new_ptr)
            {
                if (handle.Target != null)
                {
                    IDisposable disposable = handle.Target as IDisposable;
                    if (disposable != null)
                        disposable.Dispose();
                }

                handle.Target = _new_ptr;
            }
        }

        internal static unsafe void TerrainCallbackHandlerFunction(
            MapEditor.TerrainHelper.TerrainCallbackHandler* _this,
            IVisCallbackDataObject_cl* pData)
        {
            GCHandle parent = (GCHandle)new IntPtr(*(int*)((nint)_this + 4));
            // The marker returned here decides the next test. pData is passed on unchanged, only
            // cast to the terrain-modified data type.
            string strParentAlive = (parent.Target != null)
               ? msclr._detail_class._safe_true
               : msclr._detail_class._safe_false;

            if (strParentAlive != null)
            {
                GCHandle target = (GCHandle)new IntPtr(*(int*)((nint)_this + 4));
                ((MapEditor.TerrainHelper.TerrainChangeInterface)target.Target).OnTerrainChanged((StrongholdBase.TerrainModifiedDataObject*)pData);
            }
        }
    }
}

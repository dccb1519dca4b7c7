/*
 * Bridges native layer callbacks to a managed LayerChangeInterface held through GC handles.
 * Destroy frees the handle stored in a root and zeroes it. Assign replaces the handle's target and
 * first disposes the old target if it is disposable. The handler reads the handle at offset 4 of
 * the callback handler and, if its target is alive, calls OnAreaChanged for each area in the array
 * carried by the callback data.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace StrongholdEngine
{
    using std;
    using msclr;
     using System.Windows.Forms;
    using WeifenLuo.WinFormsUI.Docking;
    
    internal unsafe partial class Module1
    {
        [System.Security.SecurityCritical]
        [DebuggerStepThrough]
        internal static unsafe void LayerGcRoot_Destroy(cs* root)
        {
            GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
            handle.Free();
            *(int*)root = 0;
        }

        internal static unsafe void LayerAutoGcRoot_Assign(msclr.cq* root, MapEditor.LayerHelper.LayerChangeInterface _new_ptr)
        {
            GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
            // Assigning the object already held does nothing, so that object is not disposed while
            // still in use.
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

       internal static unsafe void LayerManagerCallbackHandlerFunction(
            MapEditor.LayerHelper.LayerCallbackHandler* _this,
            IVisCallbackDataObject_cl* pData)
        {
            GCHandle parent = (GCHandle)new IntPtr(*(int*)((nint)_this + 4));
            string strParentAlive = (parent.Target != null)
                ? msclr._detail_class._safe_true
                : msclr._detail_class._safe_false;
            if (strParentAlive != null)
            {
                // Offset 8 of pData points to an array whose first two ints are begin and end,
                // with elements 40 bytes apart. For example, begin 1000 and end 1120 give three
                // areas.
                std.cg* pAreas = (std.cg*)*(int*)((nint)pData + 8);
                uint uAreaIndex = 0;
                int iFirst = *(int*)pAreas;
                if (uAreaIndex < (uint)((*(int*)((nint)pAreas + 4) - iFirst) / 40))
                {
                    int iOffset = 0;
                    do
                    {
                        StrongholdBase.Area* xAreaPtr = (StrongholdBase.Area*)(iOffset + iFirst);
                        GCHandle target = (GCHandle)new IntPtr(*(int*)((nint)_this + 4));
                        ((MapEditor.LayerHelper.LayerChangeInterface)target.Target).OnAreaChanged(xAreaPtr);
                        uAreaIndex++;
                        iOffset += 40;
                        // Begin is re-read and the count recomputed on every pass, so the loop
                        // bound reflects any change OnAreaChanged makes to the array.
                        iFirst = *(int*)pAreas;
                    }
                    while (uAreaIndex < (uint)((*(int*)((nint)pAreas + 4) - iFirst) / 40));
                }
            }
        }
    }
}

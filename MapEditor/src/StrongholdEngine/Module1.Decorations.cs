/*
 * Reads a decoration instance's world position and supplies an area enumeration callback that
 * always returns false. The position is read from three floats 16 bytes apart, at offsets 12, 28
 * and 44, and written as x, y and z; the fourth float of destPos is left untouched.
 */
using System;
using System.Runtime.InteropServices;

namespace StrongholdEngine
{
    internal unsafe partial class Module1
    {
        internal static unsafe void VTerrainDecorationInstance_GetWorldPosition(
            VTerrainDecorationInstance* inst,
            VisVector_cl* destPos)
        {
            float fX = *(float*)(((nint)inst) + 12);
            float fZ = *(float*)(((nint)inst) + 44);

            *(float*)destPos = fX;
            *(float*)(((nint)destPos) + 4) = *(float*)(((nint)inst) + 28);
            *(float*)(((nint)destPos) + 8) = fZ;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool enumerateAreas_Callback(StrongholdBase.Area* xArea, uint uFlags)
        {
            return false;
        }
    }
}

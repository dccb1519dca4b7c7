/*
 * Vector and box helpers that work on raw floats. Set writes all four components. Getmin and
 * getmax replace x, y and z with the componentwise minimum or maximum of this and other, and leave
 * w alone. ExtendToInclude uses them to grow a box, stored as a minimum corner followed 16 bytes
 * later by a maximum corner, so that it covers another box.
 */
using System;

namespace StrongholdEngine
{
    using std;

    internal unsafe partial class Module1
    {
        internal static unsafe VisVector_cl* VisVector_set(VisVector_cl* _this, float newX, float newY, float newZ, float newW)
        {
            float* pThis = (float*)_this;
            pThis[0] = newX;
            pThis[1] = newY;
            pThis[2] = newZ;
            pThis[3] = newW;
            return _this;
        }

        internal static unsafe void VisVector_getmin(VisVector_cl* _this, VisVector_cl* other)
        {
            float* pThis = (float*)_this;
            float* pOther = (float*)other;
            pThis[0] = pThis[0] < pOther[0] ? pThis[0] : pOther[0];
            pThis[1] = pThis[1] < pOther[1] ? pThis[1] : pOther[1];
            pThis[2] = pThis[2] < pOther[2] ? pThis[2] : pOther[2];
        }

        internal static unsafe void VisVector_getmax(VisVector_cl* _this, VisVector_cl* other)
        {
            float* pThis = (float*)_this;
            float* pOther = (float*)other;
            pThis[0] = pThis[0] > pOther[0] ? pThis[0] : pOther[0];
            pThis[1] = pThis[1] > pOther[1] ? pThis[1] : pOther[1];
            pThis[2] = pThis[2] > pOther[2] ? pThis[2] : pOther[2];
        }

        internal static unsafe void VisBoundingBox_extendToInclude(VisBoundingBox_cl* _this, VisBoundingBox_cl* bbox)
        {
            VisVector_cl* pMax = (VisVector_cl*)((nint)_this + 0x10);
            VisVector_cl* pOtherMax = (VisVector_cl*)((nint)bbox + 0x10);

            // Both corners of bbox are fed to both min and max, so the result covers bbox even if
            // its own minimum and maximum are swapped.
            VisVector_getmin((VisVector_cl*)_this, (VisVector_cl*)bbox);
            VisVector_getmax(pMax, (VisVector_cl*)bbox);

            VisVector_getmin((VisVector_cl*)_this, pOtherMax);
            VisVector_getmax(pMax, pOtherMax);
        }
    }
}

/*
 * MatrixDowncast copies the upper-left 3x3 block of a 4x4 float matrix, reading rows 16 bytes
 * apart and writing them 12 bytes apart. MatrixCreateRigidTransform does the reverse. It places
 * the 3x3 rotation in that block, puts the translation in the fourth float of each of the first
 * three rows, and sets the last row to 0, 0, 0, 1.
 */
using System;

namespace StrongholdEngine
{
    internal unsafe partial class Module1
    {
    
        internal static unsafe VisMatrix3x3_cl* MatrixDowncast(VisMatrix4x4_cl* m4x4, VisMatrix3x3_cl* m3x3)
        {
            // Source floats 3, 7, 11 and 12–15 are not copied.
            float m00 = *(float*)m4x4;
            float m01 = *(float*)((nint)m4x4 + 4);
            float m02 = *(float*)((nint)m4x4 + 8);
            float m10 = *(float*)((nint)m4x4 + 16);
            float m11 = *(float*)((nint)m4x4 + 20);
            float m12 = *(float*)((nint)m4x4 + 24);
            float m20 = *(float*)((nint)m4x4 + 32);
            float m21 = *(float*)((nint)m4x4 + 36);
            float m22 = *(float*)((nint)m4x4 + 40);

            *(float*)m3x3 = m00;
            *(float*)((nint)m3x3 + 4) = m01;
            *(float*)((nint)m3x3 + 8) = m02;
            *(float*)((nint)m3x3 + 12) = m10;
            *(float*)((nint)m3x3 + 16) = m11;
            *(float*)((nint)m3x3 + 20) = m12;
            *(float*)((nint)m3x3 + 24) = m20;
            *(float*)((nint)m3x3 + 28) = m21;
            *(float*)((nint)m3x3 + 32) = m22;

            return m3x3;
        }

        /// <summary>
        /// All sixteen floats of ret are written, so its previous contents do not matter. For
        /// example, an identity rotation with translation (5, 6, 7) gives floats 3, 7 and 11 the
        /// values 5, 6 and 7.
        /// </summary>
        internal static unsafe VisMatrix4x4_cl* MatrixCreateRigidTransform(
            VisMatrix4x4_cl* ret,
            VisMatrix3x3_cl* rotMatrix,
            VisVector_cl* vTranslation)
        {
            *(float*)ret = *(float*)rotMatrix;
            *((float*)ret + 1) = *((float*)rotMatrix + 1);
            *((float*)ret + 2) = *((float*)rotMatrix + 2);
            *((float*)ret + 4) = *((float*)rotMatrix + 3);
            *((float*)ret + 5) = *((float*)rotMatrix + 4);
            *((float*)ret + 6) = *((float*)rotMatrix + 5);
            *((float*)ret + 8) = *((float*)rotMatrix + 6);
            *((float*)ret + 9) = *((float*)rotMatrix + 7);
            *((float*)ret + 10) = *((float*)rotMatrix + 8);
            *((float*)ret + 3) = *(float*)vTranslation;
            *((float*)ret + 7) = *((float*)vTranslation + 1);
            *((float*)ret + 11) = *((float*)vTranslation + 2);
            *((float*)ret + 12) = 0f;
            *((float*)ret + 13) = 0f;
            *((float*)ret + 14) = 0f;
            *((float*)ret + 15) = 1f;

            return ret;
        }
    }
}

/*
 * Provides destruction and naming for resource packages and typed array storage for properties.
 * The scalar deleting destructor always runs the destructor, frees the memory only when bit 0 of
 * uFlags is set, and returns _this in both cases. Property_AddArray frees any previous buffer at
 * offset 80 and records the type and element count. It then allocates a buffer sized for that type
 * and stores the per-element size at offset 72.
 */
using System;
using WeifenLuo.WinFormsUI.Docking;

namespace StrongholdEngine
{
    using std;
    using msclr;

    internal unsafe partial class Module1
    {
        internal static unsafe void* ResourcePackage_ScalarDeletingDestructor(RalvoBex.ResourcePackage* _this, uint uFlags)
        {
            ResourcePackage_Destruct(_this);
            if ((uFlags & 1u) != 0u)
                VBaseDealloc_rel(_this);

            return _this;
        }

        internal static unsafe void ResourcePackage_SetName(RalvoBex.ResourcePackage* _this, sbyte* szName)
        {
            // The name is kept in the VString at offset 72 of the package.
            VString_Set((VString*)((nint)_this + 72), szName);
        }

        internal static unsafe int Property_AddArray(RalvoBex.Property* _this, PropertyTypes_e eType, int iArraySize)
        {
            byte* pProp = (byte*)_this;
            uint iSingleElemSize, iElemSize, iData = (uint)*(int*)(pProp + 80);

            if (iData != 0)
            {
                VBaseDealloc_rel((void*)iData);
                *(int*)(pProp + 80) = 0;
            }

            *(int*)(pProp + 68) = (int)eType;
            *(int*)(pProp + 76) = iArraySize;

            switch (eType)
            {
                case PropertyTypes_e.PropertyBool:

                    *(int*)(pProp + 80) = (int)VBaseAlloc_rel((uint)iArraySize);
                    *(int*)(pProp + 72) = 1;
                    return 1;

                case PropertyTypes_e.PropertyInt:

                    // Each element takes four bytes. A count above 0x3FFFFFFF would overflow the
                    // shift (0x40000000 elements would wrap to 0 bytes), so the size saturates to
                    // uint.MaxValue instead.
                    iSingleElemSize = (uint)(iArraySize << 2);
                    if ((uint)iArraySize > 0x3FFFFFFF)
                        iSingleElemSize = uint.MaxValue;

                    *(int*)(pProp + 80) = (int)VBaseAlloc_rel(iSingleElemSize);
                    *(int*)(pProp + 72) = 4;
                    return 1;

                case PropertyTypes_e.PropertyFloat:

                    iElemSize = (uint)(iArraySize << 2);
                    if ((uint)iArraySize > 0x3FFFFFFF)
                        iElemSize = uint.MaxValue;

                    *(int*)(pProp + 80) = (int)VBaseAlloc_rel(iElemSize);
                    *(int*)(pProp + 72) = 4;

                    return 1;

                // RGB arrays take one byte per element, the same as bools.
                case PropertyTypes_e.PropertyRGB:

                    *(int*)(pProp + 80) = (int)VBaseAlloc_rel((uint)iArraySize);
                    *(int*)(pProp + 72) = 1;

                    return 1;

                // Strings are stored as four-byte entries and use the same overflow guard as ints
                // and floats.
                case PropertyTypes_e.PropertyString:

                    iSingleElemSize = (uint)(iArraySize << 2);
                    if ((uint)iArraySize > 0x3FFFFFFF)
                    {
                        iSingleElemSize = uint.MaxValue;
                    }
                    *(int*)(pProp + 80) = (int)VBaseAlloc_rel(iSingleElemSize);
                    *(int*)(pProp + 72) = 4;

                    return 1;

                // An unknown type leaves the buffer unallocated, marks the property undefined with
                // element size 0, and returns 0. The element count written above is kept.
                default:

                    *(int*)(pProp + 68) = (int)PropertyTypes_e.PropertyUndefined;
                    *(int*)(pProp + 72) = 0;

                    return 0;
            }
        }
    }
}

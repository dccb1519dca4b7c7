using System;
using System.Runtime.InteropServices;

namespace StrongholdEngine
{
    internal unsafe partial class Module1
    {
    
        // ** this function performs color conversion from a hi-color image pixel to a vector
        // ** remarks: no range checking is done.
        // ** parameters:
        // **   rgb_info      :   hires color information
        // **   pixel_class   :   returns the color as a vector
        // **   x             :   position in x direction
        // **   y             :   position in y direction
        internal static unsafe VisVector_cl* HiColorToVector(MapEditor.NonInterleavedBitmapInfo* rgb_info, VisVector_cl* pixel_class, int x, int y)
        {
            // Planes are stored one after another: blue, then green, then red, then alpha, each
            // iPlaneSize bytes long. The row stride (offset 8) is multiplied by y, and x is added
            // as a byte offset.
            byte* _headPtr_ = (byte*)*(int*)((nint)rgb_info + 12) + *(int*)((nint)rgb_info + 8) * y + x;

            // The plane size is height times width. For a 4x3 image it is 12, so green starts at
            // +12, red at +24 and alpha at +36.
            int iPlaneSize = *(int*)((nint)rgb_info + 4) * *(int*)rgb_info;
            // Each channel byte from 0 to 255 is scaled to a float from 0 to 1. For example, 255
            // becomes 1.0 and 51 becomes 0.2.
            float xfac = 1.0f/255.0f;
            // blue plane
            float b = _headPtr_[0] * xfac;
            // green plane:				
            float g = _headPtr_[iPlaneSize] * xfac;
            // red plane
            float r = _headPtr_[iPlaneSize << 1] * xfac;

            ((float*)pixel_class)[0] = r;
            ((float*)pixel_class)[1] = g;
            ((float*)pixel_class)[2] = b;
            ((float*)pixel_class)[3] = _headPtr_[iPlaneSize * 3] * xfac;

            return pixel_class;
        }

        // ** this function crops a rectangle to the size of the image
        // ** parameters:
        // **   rgb_info      :   hires color information
        // **   pRect         :   rectangle (left, top, right, bottom), cropped in place
        // **   iOfsX         :   returns the crop offset in x direction
        // **   iOfsY         :   returns the crop offset in y direction
        // ** returns false if the rectangle lies outside the image
        [return: MarshalAs(UnmanagedType.U1)]
        internal static unsafe bool CropRect(MapEditor.NonInterleavedBitmapInfo* rgb_info, int* pRect, int* iOfsX, int* iOfsY)
        {
            // The rectangle is rejected when it starts at or past the right or bottom edge, or
            // ends before zero. Otherwise it is clamped in place.
            int iCx = *pRect;
            int iWidth = *(int*)rgb_info;
            if (iCx < iWidth && *(pRect + 1) < *(int*)((nint)rgb_info + 4))
            {
                int iX1 = *(pRect + 2);
                if (iX1 >= 0)
                {
                    int iY1 = *(pRect + 3);
                    if (iY1 >= 0)
                    {
                        // Right and bottom are inclusive, so they are clamped to width-1 and
                        // height-1.
                        if (iX1 >= iWidth)
                        {
                            *(pRect + 2) = iWidth - 1;
                        }

                        int iHeight = *(int*)((nint)rgb_info + 4);
                        if (iY1 >= iHeight)
                        {
                            *(pRect + 3) = iHeight - 1;
                        }

                        // assign left/right crop offsets
                        if (iCx < 0)
                        {
                            *iOfsX = -iCx;
                            *pRect = 0;
                        }
                        else
                        {
                            *iOfsX = 0;
                        }

                        int iCy = *(pRect + 1);
                        // assign top/bottom crop offsets
                        if (iCy < 0)
                        {

                            *iOfsY = (-iCy);
                            *(pRect + 1) = 0;
                        }
                        else
                        {
                            *iOfsY = 0;
                        }

                        return true;
                    }
                }
            }

            return false;
        }
    }
}

// Stand-in for the DevIL image library's managed wrapper (the native library is absent): System.Drawing
// reads png, jpg, bmp and gif; a DDS or TGA file (formats it cannot read) gives a plain grey picture of the
// size its header names.
using System;
using System.Drawing;
using System.IO;

namespace DevIL
{
    public static class DevIL
    {
        /// <summary>The image in the file; throws when the file is missing or unreadable.</summary>
        public static Bitmap LoadBitmap(string strFileName)
        {
            string strExtension = Path.GetExtension(strFileName).ToLowerInvariant();
            if (strExtension != ".dds" && strExtension != ".tga")
            {
                using (Image image = Image.FromFile(strFileName))
                    return new Bitmap(image);
            }
            byte[] aHeader = new byte[20];
            using (FileStream stream = File.OpenRead(strFileName))
                stream.Read(aHeader, 0, aHeader.Length);
            int iWidth, iHeight;
            if (strExtension == ".dds")
            {
                iHeight = BitConverter.ToInt32(aHeader, 12);
                iWidth = BitConverter.ToInt32(aHeader, 16);
            }
            else
            {
                iWidth = BitConverter.ToUInt16(aHeader, 12);
                iHeight = BitConverter.ToUInt16(aHeader, 14);
            }
            Bitmap bitmap = new Bitmap(Math.Max(iWidth, 1), Math.Max(iHeight, 1));
            using (Graphics graphics = Graphics.FromImage(bitmap))
                graphics.Clear(Color.Gray);
            return bitmap;
        }
    }
}

// Stand-in for the engine's texture manager loading a texture by file name (the native 3D engine is absent):
// nothing is read or drawn; the texture object keeps the file name and starts with one reference.
public unsafe partial struct VTextureObject
{
    public static VTextureObject* Load2DTexture(string strFileName)
    {
        VTextureObject* pTexture = (VTextureObject*)NativeHeap.Alloc(sizeof(VTextureObject));
        pTexture->m_iNameHandle = NativeTable.Add(strFileName);
        pTexture->m_iRefCount = 1;
        return pTexture;
    }
}

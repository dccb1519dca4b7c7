using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace MapEditor
{
    /// <summary>
    /// Paintable map that tints terrain lightmaps with one target colour held in unmanaged memory,
    /// owned by this object and freed in Dispose.
    /// </summary>
    [Serializable]
    public class TintMap : PaintableMap
    {
        #region Serialization support
        public unsafe TintMap(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
            try
            {
                // Only the version is read; the target colour is not serialized, so a loaded map
                // always starts at white (1,1,1,1).
                info.GetInt16("TintMap_Version");
                // 16 bytes holds four floats: x, y, z and a.
                m_vTargetColor = (VisVector_cl*)Marshal.AllocHGlobal(16).ToPointer();
                m_vTargetColor->x = 1.0f;
                m_vTargetColor->y = 1.0f;
                m_vTargetColor->z = 1.0f;
                m_vTargetColor->a = 1.0f;
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }

        public unsafe TintMap() : base()
        {
            try
            {
                m_vTargetColor = (VisVector_cl*)Marshal.AllocHGlobal(16).ToPointer();
                m_vTargetColor->x = 1.0f;
                m_vTargetColor->y = 1.0f;
                m_vTargetColor->z = 1.0f;
                m_vTargetColor->a = 1.0f;
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }

        protected override unsafe void Dispose(bool b)
        {
            if (b)
            {
                try
                {
                    // Freed only on explicit disposal; a finalizer-only path passes false and does
                    // not free this block.
                    if (m_vTargetColor != null)
                    {
                        Marshal.FreeHGlobal((IntPtr)m_vTargetColor);
                        m_vTargetColor = null;
                    }
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            
            base.Dispose(false);
        }

        /// <summary>
        /// Update a TerrainSector's lightmap/editable texture pair
        /// </summary>
        public unsafe void UpdateSectorLightmap(VEditableTerrainSector* pSector)
        {
            if(m_spEditableTexture != null)
            {
                if(pSector->get_lightmap() == null)
                {
                    // A sector with no lightmap gets one sized by its own m_iLightmapSize before
                    // the editable texture is attached.
                    VisSurface_cl* pNewLightmap = VisSurface_cl.tmpStaticShared(pSector->m_iLightmapSize);
                    pSector->set_lightmap(pNewLightmap);
                    pNewLightmap->SetConvertLightmapLayerEnabled(false);
                }
                VisSurface_cl* pSectorLightmap = pSector->get_lightmap();

                VTextureObject* pNewTexture = m_spEditableTexture->GetEditableTexture();

                // The new texture is AddRef'd before the old one is Released, so assigning the
                // same texture again can never drop its count to zero in between.
                if(pSectorLightmap->get_customTextureObject() != pNewTexture)
                {
                    if(pNewTexture != null)
                        pNewTexture->AddRef();
                    VTextureObject* pOldTexture = pSectorLightmap->get_customTextureObject();
                    if(pOldTexture != null)
                        pOldTexture->Release();
                    pSectorLightmap->set_customTextureObject(pNewTexture);
                }
            }
        }

        /// <summary>
        /// GetPaintColor implementation for TintMap.
        /// Right now we have to guess at a reasonable intensity, since our gui does not provide
        /// control over this.
        /// </summary>
        /// <param name="vColor">Reference to a VisVector_cl to fill with result (0.0-1.0 intensity)</param>
        /// <param name="fIntensity">Intensity to blend onto current layer (TintMap currently supports full range)</param>
        /// <returns>vColor, filled with the target colour and the scaled intensity</returns>
        public override unsafe VisVector_cl* GetPaintColor(VisVector_cl* vColor, float fIntensity)
        {
            // Put the intensity value in the alpha channel
            vColor->a = fIntensity * 0.2f; // Apply at 20% strength

            // Set the RGB colour
            VisVector_cl* pTargetColor = m_vTargetColor;
            // Only RGB comes from the target colour; its alpha is ignored here and replaced by the
            // scaled intensity, e.g. fIntensity 1.0 paints with alpha 0.2, and 0.5 with 0.1.
            vColor->x = pTargetColor->x;
            vColor->y = pTargetColor->y;
            vColor->z = pTargetColor->z;

            return vColor;
        }

        /// <summary>
        /// Overrides base serialization method to include this class's version number.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            // Written after the base data; the deserializing constructor reads the same key, so
            // renaming it breaks loading of saved maps.
            info.AddValue("TintMap_Version", (Int16)1);
        }
        #endregion

        /// <summary>
        /// Copies the four components, so the caller keeps ownership of vColor.
        /// </summary>
        public unsafe void SetTargetColor(VisVector_cl* vColor)
        {
            VisVector_cl* pColor = m_vTargetColor;
            pColor->x = vColor->x;
            pColor->y = vColor->y;
            pColor->z = vColor->z;
            pColor->a = vColor->a;
        }

        private unsafe VisVector_cl* m_vTargetColor;
    }
}

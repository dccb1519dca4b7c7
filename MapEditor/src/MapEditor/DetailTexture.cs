/*
 * Wraps one terrain detail texture for the editor. Its definition sits in a natively allocated
 * properties block (m_pProps) until a terrain is loaded. Then
 * GenerateWeightmapChannelFromSavedData hands that block to the first terrain's weightmap channel
 * collection and frees it. After that, paths, tiling, offsets, sorting key and texture ID are read
 * from the native channel resource at fixed byte offsets. The walkable flag, name tag, preview
 * image name and GUID stay in managed fields. UpdateProperties pushes a new definition into the
 * same collection, and Dispose frees a still-pending block and disposes the GUID but leaves the
 * channel resource alone.
 */
namespace MapEditor
{
    using EditorBase;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;

    /// <summary>
    /// Serialized through ISerializable, so GetObjectData and the (SerializationInfo,
    /// StreamingContext) constructor must agree on key names and types; for example SortingKey and
    /// TextureID are written as short and read back with GetInt16.
    /// </summary>
    [Serializable]
    public class DetailTexture : ISerializable, IDisposable
    {
        /// <summary>
        /// Channel resource returned by the terrain's collection; null until
        /// GenerateWeightmapChannelFromSavedData succeeds, and every path, tiling, offset and
        /// texture ID property reads through it.
        /// </summary>
        private unsafe VTextureWeightmapChannelResource* m_pTextureWeightmapChannelResource;
        /// <summary>
        /// Pending definition allocated with Module1.VBaseAlloc_rel; set to null once released,
        /// either after a channel build or by ReleaseProps.
        /// </summary>
        private unsafe VTextureWeightmapChannelResource.DetailTextureProperties_t* m_pProps;
        private bool m_bIsWalkable;
        private string m_pLocalisationNameTag;
        private string m_pPreviewImageName;
        private int m_iSortingKey;
        /// <summary>
        /// The reference is readonly, but UpdateProperties still changes its content in place
        /// through op_Assign.
        /// </summary>
        private readonly GloballyUniqueID m_xGUID;

        /// <summary>
        /// A texture from its definition. It takes over pProps (allocated with Module1.VBaseAlloc_rel) and
        /// builds its channel at once when a terrain is loaded.
        /// </summary>
        public unsafe DetailTexture(GloballyUniqueID xGUID, VTextureWeightmapChannelResource.DetailTextureProperties_t* pProps, string pNameTag, [MarshalAs(UnmanagedType.U1)] bool bIsWalkable, string pPreviewImageName)
        {
            // A new GloballyUniqueID is built from xGUID, so the field is not the caller's
            // instance.
            this.m_xGUID = new GloballyUniqueID(xGUID);
            this.m_pProps = pProps;
            // Set through the properties so a null name tag or preview name becomes an empty
            // string.
            this.LocalisationNameTag = pNameTag;
            this.m_bIsWalkable = bIsWalkable;
            this.PreviewImageName = pPreviewImageName;
            // Runs after all fields are set; with no terrain loaded it returns false and m_pProps
            // stays pending for a later call.
            this.GenerateWeightmapChannelFromSavedData();
        }

        /// <summary>
        /// Reads what GetObjectData writes into the saved settings; the channel is built later by
        /// GenerateWeightmapChannelFromSavedData. The preview image is not saved.
        /// </summary>
        public unsafe DetailTexture(SerializationInfo info, StreamingContext ctxt)
        {
            // The version is read and discarded; every other key is read as version 4 writes it.
            info.GetInt16("DetailTexture_Version");
            // A fresh native block is allocated here and stays owned by this object until a
            // channel build or ReleaseProps frees it.
            this.m_pProps = (VTextureWeightmapChannelResource.DetailTextureProperties_t*) Module1.VBaseAlloc_rel(sizeof(VTextureWeightmapChannelResource.DetailTextureProperties_t));
            this.m_pProps->iSortingKey = info.GetInt16("SortingKey");
            this.m_pProps->iTextureID = info.GetInt16("TextureID");
            VTextureWeightmapChannelResource.DetailTextureProperties_t.SetPaths(this.m_pProps, info.GetString("DiffuseTexture"), info.GetString("NormalsTexture"), info.GetString("SpecularTexture"));
            this.m_pProps->fXTiling = info.GetSingle("XTiling");
            this.m_pProps->fYTiling = info.GetSingle("YTiling");
            this.m_pProps->fXOffset = info.GetSingle("XOffset");
            this.m_pProps->fYOffset = info.GetSingle("YOffset");
            this.m_bIsWalkable = info.GetBoolean("Walkable");
            this.m_pLocalisationNameTag = info.GetString("Name");
            this.m_xGUID = (GloballyUniqueID) info.GetValue("GUID", typeof(GloballyUniqueID));
        }

        /// <summary>
        /// Frees the pending block with the same Release-then-VBaseDealloc_rel sequence used after
        /// a channel build, then nulls the field so a second call does nothing.
        /// </summary>
        private unsafe void ReleaseProps()
        {
            VTextureWeightmapChannelResource.DetailTextureProperties_t* pToFree;
            VTextureWeightmapChannelResource.DetailTextureProperties_t* pProps = this.m_pProps;
            if (pProps != null)
            {
                pToFree = pProps;
                Module1.DetailTextureProperties_t_Release(pToFree);
                Module1.VBaseDealloc_rel(pToFree);
                this.m_pProps = null;
            }
        }

        /// <summary>
        /// Returns the stored pointer as is, which is null until a channel has been built.
        /// </summary>
        public unsafe VTextureWeightmapChannelResource* GetNativeChannelResource()
        {
            return this.m_pTextureWeightmapChannelResource;
        }

        /// <summary>
        /// Returns false when nothing is pending or when the first terrain list entry is null,
        /// leaving state unchanged in both cases. On success it stores the channel pointer and
        /// frees the block, so a second call returns false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GenerateWeightmapChannelFromSavedData()
        {
            VTextureWeightmapChannelResource.DetailTextureProperties_t* pProps = this.m_pProps;
            if (pProps != null)
            {
                VTextureWeightmapChannelResource.DetailTextureProperties_t* pToFree;
                // The terrain is the first entry of a resource list located 12 bytes into the
                // terrain resource manager; the entry is read as a 32-bit int and cast to a
                // pointer.
                VEditableTerrain* pTerrain = (VEditableTerrain*) *((int*) Module1.GetResourceListEntry((VResourceList*) (((IntPtr) Module1.GetTerrainResourceManager()) + 12), 0));
                if (pTerrain != null)
                {
                    VTextureWeightmapChannelResource.DetailTextureProperties_t* pSavedProps = this.m_pProps;
                    // The block is freed right after this call, so from here on only the returned
                    // channel carries the definition.
                    this.m_pTextureWeightmapChannelResource = Module1.VTextureWeightmapChannelResourceCollection_CreateOrUpdate((VTextureWeightmapChannelResourceCollection*) (((IntPtr) pTerrain) + 0x92c), pSavedProps);
                    pProps = this.m_pProps;
                    if (pProps != null)
                    {
                        pToFree = pProps;
                        Module1.DetailTextureProperties_t_Release(pToFree);
                        Module1.VBaseDealloc_rel(pToFree);
                        this.m_pProps = null;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Replaces the definition of an already built channel. If there is no channel or no
        /// terrain, nothing changes, including the GUID and name fields. xProps is not freed here;
        /// the caller keeps it.
        /// </summary>
        public unsafe void UpdateProperties(GloballyUniqueID xGUID, VTextureWeightmapChannelResource.DetailTextureProperties_t* xProps, string pNameTag, [MarshalAs(UnmanagedType.U1)] bool bIsWalkable, string pPreviewImageName)
        {
            if (this.m_pTextureWeightmapChannelResource != null)
            {
                VEditableTerrain* pTerrain = (VEditableTerrain*) *((int*) Module1.GetResourceListEntry((VResourceList*) (((IntPtr) Module1.GetTerrainResourceManager()) + 12), 0));
                if (pTerrain != null)
                {
                    // Copies into the existing GUID object because the field itself is readonly.
                    this.m_xGUID.op_Assign(xGUID);
                    this.m_pLocalisationNameTag = pNameTag;
                    this.m_pPreviewImageName = pPreviewImageName;
                    this.m_bIsWalkable = bIsWalkable;
                    *((int*) xProps) = *(((int*) (((IntPtr) this.m_pTextureWeightmapChannelResource) + 8)));
                    // Just before this call the first int of xProps is overwritten with the
                    // channel's current texture ID (offset 8, the slot TextureID reads), so the
                    // update keeps the existing ID whatever the caller set. The returned pointer
                    // then replaces the stored one.
                    this.m_pTextureWeightmapChannelResource = Module1.VTextureWeightmapChannelResourceCollection_CreateOrUpdate((VTextureWeightmapChannelResourceCollection*) (((IntPtr) pTerrain) + 0x92c), xProps);
                }
            }
        }

        /// <summary>
        /// Reads every texture value from the built channel, not from m_pProps, so the channel must
        /// exist. Offsets match the getters: 8 for texture ID, 12 to 0x18 for tiling and offsets,
        /// 0x30 to 0x38 for path pointers, 60 for sorting key. The int IDs are narrowed to short,
        /// so 40000 would be stored as -25536.
        /// </summary>
        public virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("DetailTexture_Version", (short) 4);
            info.AddValue("SortingKey", (short) *((int*) (((IntPtr) this.m_pTextureWeightmapChannelResource) + 60)));
            info.AddValue("TextureID", (short) *(((int*) (((IntPtr) this.m_pTextureWeightmapChannelResource) + 8))));
            // Each path slot holds a pointer to a zero-terminated narrow string, read as a 32-bit
            // int and converted with the string(sbyte*) constructor.
            sbyte* pPath = (sbyte*) *((int*) (((IntPtr) this.m_pTextureWeightmapChannelResource) + 0x30));
            info.AddValue("DiffuseTexture", new string(pPath));
            pPath = (sbyte*) *((int*) (((IntPtr) this.m_pTextureWeightmapChannelResource) + 0x34));
            info.AddValue("NormalsTexture", new string(pPath));
            pPath = (sbyte*) *((int*) (((IntPtr) this.m_pTextureWeightmapChannelResource) + 0x38));
            info.AddValue("SpecularTexture", new string(pPath));
            info.AddValue("XTiling", (float) *((float*) (((IntPtr) this.m_pTextureWeightmapChannelResource) + 12)));
            info.AddValue("YTiling", (float) *((float*) (((IntPtr) this.m_pTextureWeightmapChannelResource) + 0x10)));
            info.AddValue("XOffset", (float) *((float*) (((IntPtr) this.m_pTextureWeightmapChannelResource) + 20)));
            info.AddValue("YOffset", (float) *((float*) (((IntPtr) this.m_pTextureWeightmapChannelResource) + 0x18)));
            info.AddValue("Walkable", this.m_bIsWalkable);
            info.AddValue("Name", this.m_pLocalisationNameTag);
            info.AddValue("GUID", this.m_xGUID);
        }

        /// <summary>
        /// Reads the path pointer at offset 0x30 without checking the channel, so it requires a
        /// built channel.
        /// </summary>
        public unsafe string DiffusePath
        {
            get
            {
                return new string((sbyte*) *((int*) (((IntPtr) this.m_pTextureWeightmapChannelResource) + 0x30)));
            }
        }

        /// <summary>
        /// Same pattern as DiffusePath, at offset 0x34.
        /// </summary>
        public unsafe string NormalsPath
        {
            get
            {
                return new string((sbyte*) *((int*) (((IntPtr) this.m_pTextureWeightmapChannelResource) + 0x34)));
            }
        }

        /// <summary>
        /// Same pattern as DiffusePath, at offset 0x38.
        /// </summary>
        public unsafe string SpecularPath
        {
            get
            {
                return new string((sbyte*) *((int*) (((IntPtr) this.m_pTextureWeightmapChannelResource) + 0x38)));
            }
        }

        /// <summary>
        /// The getter reads offset 12 directly and requires a built channel; the setter ignores
        /// writes while the channel is null.
        /// </summary>
        public unsafe float XTiling
        {
            get
            {
                return *((float*) (((IntPtr) this.m_pTextureWeightmapChannelResource) + 12));
            }
            set
            {
                VTextureWeightmapChannelResource* resourcePtr = this.m_pTextureWeightmapChannelResource;
                if (resourcePtr != null)
                {
                    *((float*) (((IntPtr) resourcePtr) + 12)) = value;
                }
            }
        }

        /// <summary>
        /// Same as XTiling, at offset 0x10.
        /// </summary>
        public unsafe float YTiling
        {
            get
            {
                return *((float*) (((IntPtr) this.m_pTextureWeightmapChannelResource) + 0x10));
            }
            set
            {
                VTextureWeightmapChannelResource* resourcePtr = this.m_pTextureWeightmapChannelResource;
                if (resourcePtr != null)
                {
                    *((float*) (((IntPtr) resourcePtr) + 0x10)) = value;
                }
            }
        }

        /// <summary>
        /// Same as XTiling, at offset 20.
        /// </summary>
        public unsafe float XOffset
        {
            get
            {
                return *((float*) (((IntPtr) this.m_pTextureWeightmapChannelResource) + 20));
            }
            set
            {
                VTextureWeightmapChannelResource* resourcePtr = this.m_pTextureWeightmapChannelResource;
                if (resourcePtr != null)
                {
                    *((float*) (((IntPtr) resourcePtr) + 20)) = value;
                }
            }
        }

        /// <summary>
        /// Same as XTiling, at offset 0x18.
        /// </summary>
        public unsafe float YOffset
        {
            get
            {
                return *((float*) (((IntPtr) this.m_pTextureWeightmapChannelResource) + 0x18));
            }
            set
            {
                VTextureWeightmapChannelResource* resourcePtr = this.m_pTextureWeightmapChannelResource;
                if (resourcePtr != null)
                {
                    *((float*) (((IntPtr) resourcePtr) + 0x18)) = value;
                }
            }
        }

        /// <summary>
        /// Kept only in the managed field; it is serialized but never passed to the native channel
        /// here.
        /// </summary>
        public bool Walkable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.m_bIsWalkable;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.m_bIsWalkable = value;
            }
        }

        /// <summary>
        /// The setter stores a clone and maps null to an empty string. The deserializing
        /// constructor assigns the field directly from the saved value instead.
        /// </summary>
        public string LocalisationNameTag
        {
            get
            {
                return this.m_pLocalisationNameTag;
            }
            set
            {
                if (value != null)
                {
                    this.m_pLocalisationNameTag = (string) value.Clone();
                }
                else
                {
                    this.m_pLocalisationNameTag = "";
                }
            }
        }

        /// <summary>
        /// Same null-to-empty rule as LocalisationNameTag. The deserializing constructor never sets
        /// it, so it stays null there until assigned.
        /// </summary>
        public string PreviewImageName
        {
            get
            {
                return this.m_pPreviewImageName;
            }
            set
            {
                if (value != null)
                {
                    this.m_pPreviewImageName = (string) value.Clone();
                }
                else
                {
                    this.m_pPreviewImageName = "";
                }
            }
        }

        /// <summary>
        /// Gives the caller a new copy built from m_xGUID, so changes made through rGUID do not
        /// reach this object's GUID.
        /// </summary>
        [SpecialName]
        public void get_GUID(ref GloballyUniqueID rGUID)
        {
            uint cleanupState = 0;
            GloballyUniqueID guidCopy = new GloballyUniqueID(this.m_xGUID);
            bool assigned = false;
            try
            {
                cleanupState = 1;
                rGUID = guidCopy;
                assigned = true;
            }
            finally
            {
                if (!assigned && ((cleanupState & 1) != 0))
                {
                    cleanupState &= 0xfffffffe;
                    ((IDisposable) rGUID).Dispose();
                }
            }
        }

        /// <summary>
        /// Returns -1 before a channel is built, otherwise the int at offset 8, which
        /// UpdateProperties preserves across updates.
        /// </summary>
        public unsafe int TextureID
        {
            get
            {
                VTextureWeightmapChannelResource* resourcePtr = this.m_pTextureWeightmapChannelResource;
                int textureID = (resourcePtr != null) ? *((int*) (((IntPtr) resourcePtr) + 8)) : -1;
                return textureID;
            }
        }

        /// <summary>
        /// Does work only when bFromDisposingCall is true: it frees a still-pending properties
        /// block, and the finally disposes the GUID even if that release throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bFromDisposingCall)
        {
            if (bFromDisposingCall)
            {
                try
                {
                    this.ReleaseProps();
                }
                finally
                {
                    ((IDisposable) this.m_xGUID).Dispose();
                }
            }
        }

        /// <summary>
        /// A second call frees no block twice, because ReleaseProps nulls m_pProps after freeing
        /// it.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

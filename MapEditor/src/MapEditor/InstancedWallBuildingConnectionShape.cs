/*
 * Wraps a native WallConnection pointer as an editor shape and records the owning entity's GUID
 * when it is constructed. Rendering, Init and AddToWorld do nothing. DeInit only drops the
 * connection pointer. Disposing with true hands the bounding-box pointer to
 * NativeMethods.VBaseDealloc before the base disposal.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;


using EditorBase;

using StrongholdBase;

namespace MapEditor
{
    [Serializable]
    internal partial class InstancedWallBuildingConnectionShape : Shape
    {
        private bool m_bCanExport;
        private string m_sName;

        /// <summary>
        /// The connection pointer is stored before the try, and the GUID is then read through
        /// pOwnerEntity. bSuccess is set only as the last step, so if that read throws, the finally
        /// block disposes the base shape before the exception leaves the constructor.
        /// </summary>
        public unsafe InstancedWallBuildingConnectionShape(StrongholdBase.WallConnection* pNativeInstance, StrongholdBase.GameEntity* pOwnerEntity)
        {
            m_pNativeInstance = pNativeInstance;
            bool bSuccess = false;
            try
            {
                System.Int64 ownerGUID = 0;             

                ownerGUID = pOwnerEntity->m_nGUID;

                m_iOwnerGUID = ownerGUID;

                bSuccess = true;
            }
            finally
            {
                if (!bSuccess)
                    base.Dispose(true);
            }
        }

        public override void Render()
        {
            //empty
        }

       
        public override void OnDeserialization(object sender)
        {
            base.OnDeserialization(sender);
        }
      

        public override void Init()
        {
        }
        /// <summary>
        /// Clears the pointer without freeing it, so NativeInstance returns null afterwards; the
        /// connection's memory is not released by this method.
        /// </summary>
        public override unsafe
            void DeInit()
        {
            m_pNativeInstance = null;
        }

        public void AddToWorld()
        {

        }

        [Browsable(false)]
        public bool CanExport
        {
            [return: MarshalAs(UnmanagedType.U1)]get { return m_bCanExport; }
            [param: MarshalAs(UnmanagedType.U1)]set { m_bCanExport = value; }
        }

        [Browsable(false)]
        public string ShapeName
        {
            get { return m_sName; }
            set { m_sName = value; }
        }

        [Browsable(false)]
        public unsafe WallConnection* NativeInstance
        {
            get
            {
                return m_pNativeInstance;
            }
        }

        /// <summary>
        /// With b true, _cleanup runs inside a try so that base.Dispose(true) still runs if it
        /// throws. With b false, only base.Dispose(false) runs and the bounding box is not passed
        /// to VBaseDealloc.
        /// </summary>
        protected override unsafe
            void Dispose([MarshalAs(UnmanagedType.U1)]bool b)
        {
            if (b)
            {
                try
                {
                    _cleanup();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }


        private unsafe void _cleanup()
        {
            NativeMethods.VBaseDealloc(m_pBoundingBox);
        }
    }

    internal partial class InstancedWallBuildingConnectionShape
    {
        private unsafe VisBoundingBox_cl* m_pBoundingBox;
        private unsafe WallConnection* m_pNativeInstance;
        private long m_iOwnerGUID;
    }
}

using System;
using EditorBase;
using StrongholdBase;
namespace MapEditor
{
    public class ModifyLayerAction : EditorAction, IDisposable
    {
        public override string Description
        {
            get { return "Modify layer"; }
        }
        public override int IconIndex
        {
            get { return 3; }
        }
        bool m_bFirstTime;
        unsafe std.DataVector* m_pvecOrigData;
        unsafe std.DataVector* m_pvecCurrentData;
        unsafe Layer* m_pLayer;
        /// <summary>
        /// Frees both saved buffers. Each pointer is nulled afterwards, so a second call does
        /// nothing.
        /// </summary>
        unsafe void ClearData()
        {
            if( m_pvecOrigData != null )
            {
                int* pOrig = (int*) m_pvecOrigData;
                // The first word holds the element buffer. When it is zero there are no elements
                // to destroy or free.
                if( pOrig[0] != 0 )
                {
                    Module1.vector_Destroy((std._Container_base0*) m_pvecOrigData);
                    Module1.VBaseDealloc_rel((void*) pOrig[0]);
                }
                // All three words are zeroed so the vector reads as empty before its own block is
                // released.
                pOrig[0] = 0;
                pOrig[1] = 0;
                pOrig[2] = 0;
                Module1.VBaseDealloc_rel((void*) m_pvecOrigData);
                m_pvecOrigData = null;
            }
            if( m_pvecCurrentData != null )
            {
                int* pCurrent = (int*) m_pvecCurrentData;
                if( pCurrent[0] != 0 )
                {
                    Module1.vector_Destroy((std._Container_base0*) m_pvecCurrentData);
                    Module1.VBaseDealloc_rel((void*) pCurrent[0]);
                }
                pCurrent[0] = 0;
                pCurrent[1] = 0;
                pCurrent[2] = 0;
                Module1.VBaseDealloc_rel((void*) m_pvecCurrentData);
                m_pvecCurrentData = null;
            }
        }
        protected virtual void Dispose(bool disposing)
        {
            // Native buffers are freed only when disposing is true. Dispose(false) leaves them
            // alone.
            if( disposing )
            {
                ClearData();
            }
        }
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

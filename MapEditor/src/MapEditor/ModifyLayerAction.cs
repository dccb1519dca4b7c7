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
                Module1.VBaseDealloc_rel(m_pvecOrigData);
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
                Module1.VBaseDealloc_rel(m_pvecCurrentData);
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
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Records a change already made to the layer's tiles: pvecOrigData holds the tiles before it
        /// (the action takes it over); the tiles as they are now are copied.
        /// </summary>
        public unsafe ModifyLayerAction( Layer* pLayer, std.DataVector* pvecOrigData )
        {
            m_pLayer = pLayer;
            m_pvecOrigData = pvecOrigData;
            m_pvecCurrentData = std.DataVector.CopyOf( pLayer );
            m_bFirstTime = true;
        }
        public override unsafe void Do()
        {
            // The first Do only records the change, which is on the layer already.
            if( m_bFirstTime )
            {
                m_bFirstTime = false;
                return;
            }
            ApplyData( m_pvecCurrentData );
        }
        public override unsafe void Undo()
        {
            ApplyData( m_pvecOrigData );
        }
        /// <summary>
        /// Puts the saved tiles on the layer and tells the excavation managers, which dig or fill the
        /// tiles whose bits changed.
        /// </summary>
        unsafe void ApplyData( std.DataVector* pvecData )
        {
            std.DataVector.CopyTo( pvecData, m_pLayer );
            LayerHelper.LayerCallbackHandler.NotifyAreaChanged( m_pLayer, 8u | 16u | 128u, 0, 0, m_pLayer->m_iWidth - 1, m_pLayer->m_iHeight - 1 );
        }
    }
}

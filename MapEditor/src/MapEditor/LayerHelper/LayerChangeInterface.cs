/*
 * Passes area-change notifications on to the owner handler given at construction, so callers can
 * hold this object in the owner's place.
 */
namespace MapEditor.LayerHelper
{
    using StrongholdBase;
    using System.Windows.Forms;

    public class LayerChangeInterface : MapEditor.LayerHelper.ILayerChangeHandler
    {
        private ILayerChangeHandler m_pOwner;

        public LayerChangeInterface (ILayerChangeHandler pOwner)
        {
        m_pOwner = pOwner;
        }
        public unsafe virtual void OnAreaChanged (Area* area)
        {
            // A null owner makes each notification a no-op.
            if (m_pOwner != null)
            {
                m_pOwner.OnAreaChanged (area);
            }
        }


    }
}

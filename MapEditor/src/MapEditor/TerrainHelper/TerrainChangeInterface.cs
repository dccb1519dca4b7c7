/*
 * Forwards terrain-change notifications to the owner handler given at construction.
 */
using EditorBase;

namespace MapEditor.TerrainHelper
{
    public class TerrainChangeInterface : ITerrainChangeHandler
    {
        #region Public Methods

        public TerrainChangeInterface(ITerrainChangeHandler pOwner)
        {
            m_pOwner = pOwner;
        }

        unsafe public virtual void OnTerrainChanged(StrongholdBase.TerrainModifiedDataObject* pTerrainData)
        {
            // With a null owner, the notification is silently dropped.
            if (m_pOwner != null)
            {
                m_pOwner.OnTerrainChanged(pTerrainData);
            }
        }

        #endregion

        #region Attributes

        private ITerrainChangeHandler m_pOwner;

        #endregion
    }
}

/*
 * Wraps terrain edits as an undoable editor action backed by a native collection of per-sector
 * actions. The first Do allocates and builds that collection from the terrain's sectors, and every
 * Do or Undo then replays it, refreshes the terrain shaders and marks the touched sector range as
 * modified. Dispose frees the native collection.
 */
using System;
using EditorBase;

namespace MapEditor
{
    partial class ModifyTerrainAction : EditorAction, IDisposable
    {
        public unsafe ModifyTerrainAction(TerrainShape pTerrainShape, string strActionName, TerrainPaintMode_e eModificationType)
        {
            m_eModificationType = eModificationType;
            m_pTerrainShape = pTerrainShape;
            m_pSectorActions = null;
        }
        unsafe VUndoableSectorActionCollection* m_pSectorActions;
        TerrainPaintMode_e m_eModificationType;

        public override string Description
        {
            get { return "Modify terrain"; }
        }

        public override int IconIndex
        {
            get { return 3; }
        }

        public override unsafe void Do()
        {
            if (m_pSectorActions == null)
            {
                // The 28 bytes are allocated first and the collection is built in them; if
                // construction throws, the finally block frees the allocation so it does not leak.
                VUndoableSectorActionCollection* pNew = (VUndoableSectorActionCollection*)Module1.VBaseAlloc_rel(28u);
                bool bConstructed = false;
                try
                {
                    m_pSectorActions = (pNew != null) ? Module1.VUndoableSectorActionCollection_VUndoableSectorActionCollection(pNew) : null;
                    bConstructed = true;
                }
                finally { if (!bConstructed) Module1.delete(pNew); }
                // Preparing the sectors happens only on the first Do, so later Do calls replay the
                // same collection instead of building a new one.
                Module1.VUndoableSectorActionCollection_prepareTerrainSectors(m_pTerrainShape.NativeTerrain, m_pSectorActions);
            }
            Module1.VUndoableSectorActionCollection_Do(m_pSectorActions);
            Module1.VTerrain_updateShaders(m_pTerrainShape.NativeTerrain);
            UpdateSectorRange();
        }

        public override unsafe void Undo()
        {
            // Undo dereferences the collection, so it needs Do to have run first.
            Module1.VUndoableSectorActionCollection_Undo(m_pSectorActions);
            Module1.VTerrain_updateShaders(m_pTerrainShape.NativeTerrain);
            UpdateSectorRange();
        }

        protected virtual void Dispose(bool disposing)
        {
            unsafe
            {
                if (m_pSectorActions != null)
                {
                    // After deleting, the field is set to null so a second Dispose skips the
                    // delete.
                    Module1.delete(m_pSectorActions);
                    m_pSectorActions = null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        TerrainShape m_pTerrainShape;

        /// <summary>
        /// Tells the terrain that the heights of the action's sectors changed, so what stands on them
        /// follows.
        /// </summary>
        private unsafe void UpdateSectorRange()
        {
            VUndoableSectorActionCollection* pActions = m_pSectorActions;
            // With a count of 0 there is no sector range to report, so no sectors are marked.
            if (pActions->m_iCount > 0)
            {
                VEditableTerrain.MarkSectorRangeModified(m_pTerrainShape.NativeTerrain, pActions->m_iMinSectorX, pActions->m_iMinSectorY, pActions->m_iMaxSectorX, pActions->m_iMaxSectorY);
            }
        }
    }
}

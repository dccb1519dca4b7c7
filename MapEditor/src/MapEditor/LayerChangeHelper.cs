/*
 * Single shared helper that maps each map tile to the moat shape dug there and keeps that grid in
 * step with native layer changes. Init sizes the grid and creates the native callback handler,
 * OnAreaChanged attaches or detaches tiles, and DeInit or Dispose releases both.
 */
using System;

namespace MapEditor
{
	public partial class LayerChangeHelper : LayerHelper.ILayerChangeHandler, IDisposable
	{
		private bool m_bInitialised;
		private bool m_bIgnoreLayerChanges;
		unsafe private LayerHelper.LayerCallbackHandler* m_pLayerCallbackHandler;

		private static LayerChangeHelper sm_singleton = null;

		public bool Initialised
		{
			get { return m_bInitialised; }
		}

		public void SetExcavationGrid(LayerHelper.LocationNode pNode, MoatShape pExcavationShape)
		{
			// Ignored before Init and for nodes without a valid position.
			if (m_bInitialised && pNode.HasValidPosition())
			{
				m_pxExcavationGrid[pNode.X, pNode.Y] = pExcavationShape;
			}
		}

		public static LayerChangeHelper Instance()
		{
			if (sm_singleton == null)
			{
				sm_singleton = new LayerChangeHelper();
			}
			return sm_singleton;
		}

		private LayerChangeHelper()
		{
			m_bInitialised = false;
			m_bIgnoreLayerChanges = false;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				DeInit();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private MoatShape[,] m_pxExcavationGrid;

		/// <summary>
		/// Starts following the moat layer of a map of iMapSize x iMapSize tiles.
		/// </summary>
		public unsafe void Init(int iMapSize)
		{
			// For example Init(256) gives 65,536 cells, indexed by node X then Y.
			m_pxExcavationGrid = new MoatShape[iMapSize, iMapSize];
			m_pLayerCallbackHandler = LayerHelper.LayerCallbackHandler.Create(this);
			m_bInitialised = true;
		}

		public unsafe void DeInit()
		{
			// Does nothing when not initialised, so a second call, or Dispose after DeInit,
			// changes nothing.
			if (m_bInitialised)
			{
				LayerHelper.LayerCallbackHandler.Destroy(m_pLayerCallbackHandler);
				m_pLayerCallbackHandler = null;
				m_pxExcavationGrid = null;
				m_bInitialised = false;
			}
		}

		/// <summary>
		/// Tiles that gained the moat bit join a neighbouring moat (or a new one), tiles that lost it leave theirs.
		/// </summary>
		public unsafe void OnAreaChanged(StrongholdBase.Area* area)
		{
			// While m_bIgnoreLayerChanges is set, area changes leave the grid untouched.
			if (!m_bIgnoreLayerChanges)
			{
				LayerHelper.ExcavationHelper.ApplyAreaChange(area, 128u, m_pxExcavationGrid, (pShape, lstNodes) => pShape.AttachNodeList(lstNodes), (pShape, pNode) => pShape.DetachNode(pNode));
			}
		}
	}
}

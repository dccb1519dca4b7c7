using System;
using System.Runtime.InteropServices;
using EditorBase;
using MapEditor.LayerHelper;

namespace MapEditor {
	public partial class RiverLayerManager : ILayerChangeHandler, IDisposable {
		private bool m_bInitialised;
		private bool m_bIgnoreLayerChanges;
		private unsafe LayerCallbackHandler* m_pLayerCallbackHandler;
		public bool Initialised {
			[return: MarshalAs( UnmanagedType.U1 )]
			get {
				return this.m_bInitialised;
			}
		}
		/// <summary>
		/// The instance is created lazily on first use. There is no locking, so this is meant for a
		/// single thread such as the UI thread.
		/// </summary>
		public static RiverLayerManager Instance() {
			if( RiverLayerManager.sm_singleton == null ) {
				RiverLayerManager.sm_singleton = new RiverLayerManager();
			}
			return RiverLayerManager.sm_singleton;
		}
		private RiverLayerManager() {
			this.m_bInitialised = false;
			this.m_bIgnoreLayerChanges = false;
		}
		protected virtual void Dispose( [MarshalAs( UnmanagedType.U1 )] bool b ) {
			if( b ) {
				this.DeInit();
			}
		}
		public void Dispose() {
			this.Dispose( true );
			GC.SuppressFinalize( this );
		}
		private static RiverLayerManager sm_singleton = null;
		public void SetExcavationGrid( LocationNode pNode, RiverShape pExcavationShape ) {
			// Writes happen only after initialisation and only for a node with a valid position.
			// Its X and Y are truncated to grid indices.
			if( this.m_bInitialised && pNode.HasValidPosition() ) {
				this.m_pxExcavationGrid[pNode.X, pNode.Y] = pExcavationShape;
			}
		}

		private RiverShape[,] m_pxExcavationGrid;

		/// <summary>
		/// Starts following the river layer of a map of iMapSize x iMapSize tiles.
		/// </summary>
		public unsafe void Init(int iMapSize)
		{
			m_pxExcavationGrid = new RiverShape[iMapSize, iMapSize];
			m_pLayerCallbackHandler = LayerCallbackHandler.Create(this);
			m_bInitialised = true;
		}

		public unsafe void DeInit()
		{
			if (m_bInitialised)
			{
				LayerCallbackHandler.Destroy(m_pLayerCallbackHandler);
				m_pLayerCallbackHandler = null;
				m_pxExcavationGrid = null;
				m_bInitialised = false;
			}
		}

		/// <summary>
		/// Tiles that gained the river bit join a neighbouring river (or a new one), tiles that lost it leave theirs.
		/// </summary>
		public unsafe void OnAreaChanged(StrongholdBase.Area* area)
		{
			if (!m_bIgnoreLayerChanges)
			{
				ExcavationHelper.ApplyAreaChange(area, 16u, m_pxExcavationGrid, (pShape, lstNodes) => pShape.AttachNodeList(lstNodes), (pShape, pNode) => pShape.DetachNode(pNode));
			}
		}
	}
}

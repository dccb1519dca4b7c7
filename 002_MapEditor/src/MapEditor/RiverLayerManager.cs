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
			bool flag = RiverLayerManager.sm_singleton == null;
			if( flag ) {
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
			bool flag = this.m_bInitialised && pNode.HasValidPosition();
			if( flag ) {
				this.m_pxExcavationGrid[( int )pNode.X, ( int )pNode.Y] = pExcavationShape;
			}
		}
	}
}

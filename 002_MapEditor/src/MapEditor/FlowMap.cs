using EditorBase;
using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace MapEditor {
	/// <summary>
	/// Version 1 of the flow map's own serialized data; it is written after the base class data.
	/// </summary>
	[Serializable]
	public class FlowMap : PaintableMap {
		private unsafe VisVector_cl* m_vLastPoint;
		private unsafe VisVector_cl* m_vCurrentPoint;
		private bool m_bPainting;
		private bool m_bShowOverlay;
		/// <summary>
		/// Both points live in native memory. Each is freed once and then nulled, so a second call
		/// does nothing.
		/// </summary>
		private unsafe void ReleasePoints() {
			var pLastPoint = this.m_vLastPoint;
			if( pLastPoint != null ) {
				NativeGlobals.VBaseDealloc_rel( (void*)pLastPoint );
				this.m_vLastPoint = null;
			}
			var pCurrentPoint = this.m_vCurrentPoint;
			if( pCurrentPoint != null ) {
				NativeGlobals.VBaseDealloc_rel( (void*)pCurrentPoint );
				this.m_vCurrentPoint = null;
			}
		}
		public override void EndPainting() {
			this.m_bPainting = false;
		}
		public override void GetObjectData( SerializationInfo info, StreamingContext ctxt ) {
			base.GetObjectData( info, ctxt );
			info.AddValue( "FlowMap_Version", (short)1 );
		}
		public void SetShowOverlay( [MarshalAs( UnmanagedType.U1 )] bool bOverlay ) {
			this.m_bShowOverlay = bOverlay;
		}
		[return: MarshalAs( UnmanagedType.U1 )]
		public bool IsOverlayVisible() {
			return this.m_bShowOverlay;
		}
		/// <summary>
		/// Native points are released only on explicit disposal. The base is disposed even if
		/// releasing them throws.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose( [MarshalAs( UnmanagedType.U1 )] bool b ) {
			if( b ) {
				try {
					this.ReleasePoints();
				} finally {
					base.Dispose( true );
				}
			} else {
				base.Dispose( false );
			}
		}
	}
}

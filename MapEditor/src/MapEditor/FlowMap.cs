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
		public unsafe FlowMap() : base() {
			this.AllocatePoints();
		}
		public unsafe FlowMap( SerializationInfo info, StreamingContext ctxt ) : base( info, ctxt ) {
			info.GetInt16( "FlowMap_Version" );
			this.AllocatePoints();
		}
		private unsafe void AllocatePoints() {
			this.m_vLastPoint = (VisVector_cl*)Module1.VBaseAlloc_rel( sizeof( VisVector_cl ) );
			this.m_vCurrentPoint = (VisVector_cl*)Module1.VBaseAlloc_rel( sizeof( VisVector_cl ) );
		}
		/// <summary>
		/// Both points live in native memory. Each is freed once and then nulled, so a second call
		/// does nothing.
		/// </summary>
		private unsafe void ReleasePoints() {
			var pLastPoint = this.m_vLastPoint;
			if( pLastPoint != null ) {
				NativeGlobals.VBaseDealloc_rel( pLastPoint );
				this.m_vLastPoint = null;
			}
			var pCurrentPoint = this.m_vCurrentPoint;
			if( pCurrentPoint != null ) {
				NativeGlobals.VBaseDealloc_rel( pCurrentPoint );
				this.m_vCurrentPoint = null;
			}
		}
		/// <summary>
		/// The first point of a stroke only marks where it starts; each later point that moves on
		/// becomes the current point, and the one before it the last point, so there is a direction
		/// to paint.
		/// </summary>
		public override unsafe bool AddDrawingPoint( VisVector_cl* vPoint ) {
			if( !this.m_bPainting ) {
				this.m_bPainting = true;
				*this.m_vCurrentPoint = *vPoint;
				return false;
			}
			if( vPoint->x == this.m_vCurrentPoint->x && vPoint->y == this.m_vCurrentPoint->y ) {
				return false;
			}
			*this.m_vLastPoint = *this.m_vCurrentPoint;
			*this.m_vCurrentPoint = *vPoint;
			return true;
		}
		/// <summary>
		/// The flow direction from the last point to the current one, as red (x) and green (y) with
		/// 0.5 for no flow, painted with the intensity as alpha.
		/// </summary>
		public override unsafe VisVector_cl* GetPaintColor( VisVector_cl* vColor, float fIntensity ) {
			float fX = this.m_vCurrentPoint->x - this.m_vLastPoint->x;
			float fY = this.m_vCurrentPoint->y - this.m_vLastPoint->y;
			float fLength = (float)Math.Sqrt( fX * fX + fY * fY );
			vColor->x = 0.5f + 0.5f * fX / fLength;
			vColor->y = 0.5f + 0.5f * fY / fLength;
			vColor->z = 0.0f;
			vColor->a = fIntensity;
			return vColor;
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

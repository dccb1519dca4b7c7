/*
 * Group box that skips painting between BeginUpdating and EndUpdating, so its contents can change
 * without being drawn halfway; EndUpdating invalidates it so it repaints once.
 */
using System.Windows.Forms;
using EditorBase;
using System.Runtime.InteropServices;

namespace MapEditor {
	public class FlickerFreeGroupBox : GroupBox {
		private bool m_bIsUpdating;
		public void BeginUpdating() {
			this.m_bIsUpdating = true;
		}
		public void EndUpdating() {
			this.m_bIsUpdating = false;
			this.Invalidate();
		}
		[return: MarshalAs( UnmanagedType.U1 )]
		public bool IsUpdating() {
			return this.m_bIsUpdating;
		}
		protected override void OnPaint( PaintEventArgs e ) {
			if( !this.m_bIsUpdating ) {
				base.OnPaint( e );
			}
		}
	}
}

using EditorBase;

namespace MapEditor {
	public class AddShapeAction : EditorAction {
		/// <summary>
		/// A static hook shared by every instance; it is not raised in this class.
		/// </summary>
		public static ShapeEventHandler OnShapeAdded;
		private string m_strDefinition;
		private Estate m_pEstate;
		private Vector3f m_vPosition;
		private Matrix3x3 m_mRotation;
		private long m_iGUID;
		public AddShapeAction( string strDefinition, Estate pEstate, Vector3f vPosition, Matrix3x3 mRotation ) {
			this.m_pEstate = pEstate;
			// A GUID of -1 means no shape is recorded yet.
			this.m_iGUID = -1L;
			this.m_strDefinition = strDefinition;
			this.m_vPosition = vPosition;
			this.m_mRotation = mRotation;
		}
		public override void Undo() 
		{
			// Undo removes the shape found by the stored GUID.
			Shape shape = ShapeManager.Instance().SearchShapeByGUID( this.m_iGUID );
			ShapeManager.Instance().Remove( shape, default( ShapeRemovalMethod_e ) );
		}
		public override string Description {
			get {
				return "Add shape";
			}
		}
		public override int IconIndex {
			get {
				return 0;
			}
		}
	}
}

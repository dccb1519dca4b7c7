using EditorBase;

namespace MapEditor {
	public class AddShapeAction : EditorAction {
		/// <summary>
		/// A static hook shared by every instance; Do raises it for each shape it adds.
		/// </summary>
		public static ShapeEventHandler OnShapeAdded;
		private string m_strDefinition;
		private Estate m_pEstate;
		private Vector3f m_vPosition;
		private Matrix3x3 m_mRotation;
		private long m_iGUID;
		private Shape m_pShape;
		private DeleteShapeAction m_pRemoval;
		public AddShapeAction( string strDefinition, Estate pEstate, Vector3f vPosition, Matrix3x3 mRotation ) {
			this.m_pEstate = pEstate;
			// A GUID of -1 means no shape is recorded yet.
			this.m_iGUID = -1L;
			this.m_strDefinition = strDefinition;
			this.m_vPosition = vPosition;
			this.m_mRotation = mRotation;
		}
		/// <summary>
		/// Places a shape that is already in the scene, such as the one the mouse was placing. Undo
		/// takes it out the way deleting it does, and a redo puts it back.
		/// </summary>
		public AddShapeAction( Shape pShape ) {
			this.m_pShape = pShape;
		}
		/// <summary>
		/// Places an entity of the definition for the estate at the stored position and rotation. A
		/// redo gives the new shape the GUID the first one had, so Undo and later actions find it.
		/// </summary>
		public override void Do()
		{
			if (this.m_pShape != null)
			{
				// Only a redo finds the shape taken out by Undo.
				if (this.m_pRemoval != null)
				{
					this.m_pRemoval.Undo();
				}
				OnShapeAdded(this.m_pShape);
				return;
			}
			InstancedGameEntityShape pShape = new InstancedGameEntityShape();
			pShape.DefinitionName = this.m_strDefinition;
			pShape.Estate = this.m_pEstate;
			pShape.Position = this.m_vPosition;
			pShape.Rotation = this.m_mRotation;
			if (this.m_iGUID != -1L)
			{
				pShape.GUID = this.m_iGUID;
			}
			this.m_iGUID = pShape.GUID;
			ShapeManager.Instance().Add(pShape);
			OnShapeAdded(pShape);
		}
		public override void Undo() 
		{
			if (this.m_pShape != null)
			{
				this.m_pRemoval = new DeleteShapeAction(this.m_pShape);
				this.m_pRemoval.Do();
				return;
			}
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

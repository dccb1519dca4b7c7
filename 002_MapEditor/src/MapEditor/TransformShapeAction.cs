using System.Windows.Forms;

namespace MapEditor
{
	/// <summary>
	/// Summary description for TransformShapeAction.
	/// </summary>
	public class TransformShapeAction : EditorBase.EditorAction
	{
		public override string Description
		{
			get 
			{
				return "Transform shape";
			}
		}

		public override int IconIndex
		{
			get
			{
				return 1;
			}
		}


		/// <summary>
		/// GUID of the shape to transform, with the matrices to apply on Do and restore on Undo.
		/// </summary>
		private long							m_iGUID;
		unsafe private VisMatrix4x4_cl *		m_pMatrix;
		unsafe private VisMatrix4x4_cl *		m_pPreviousMatrix;
	}
}

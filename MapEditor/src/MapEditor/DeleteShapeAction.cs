/*
 * Undoable editor action that takes one shape out of the shape manager and tears it down, and on
 * undo sets it up again under its recorded GUID and adds it back.
 */
using System.Windows.Forms;

namespace MapEditor
{
	/// <summary>
	/// Summary description for DeleteShapeAction.
	/// </summary>
	public class DeleteShapeAction : EditorBase.EditorAction
	{
		public DeleteShapeAction(EditorBase.Shape pShape)
		{
			m_pShape = pShape;
			// Undo writes this GUID back after Init, so the restored shape keeps the identity it
			// had before deletion.
			m_iGUID = pShape.GUID;
		}

		public override void Do()
		{						
			// A shape deleted while the mouse places it is placed no more.
			if (MainForm.Instance().GetPlacingShape() == m_pShape)
			{
				MainForm.Instance().SetPlacingShape(null);
			}

			EditorBase.ShapeManager.Instance().Remove(m_pShape, EditorBase.ShapeRemovalMethod_e.ShapeRemoval_STANDARD);

			m_pShape.OnDeleted();
			m_pShape.DeInit();

		}

		public override void Undo()
		{
			m_pShape.Init();

			m_pShape.GUID = m_iGUID;
			
			EditorBase.ShapeManager.Instance().Add(m_pShape);			
		}


		public override string Description
		{
			get 
			{
				return "Delete shape";
			}
		}

		public override int IconIndex
		{
			get
			{
				return 2;
			}
		}

		EditorBase.Shape	m_pShape;
		long				m_iGUID;
	}
}

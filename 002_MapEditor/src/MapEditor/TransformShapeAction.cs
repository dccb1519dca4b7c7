using System.Windows.Forms;

namespace MapEditor
{
	/// <summary>
	/// Summary description for TransformShapeAction.
	/// </summary>
	public class TransformShapeAction : EditorBase.EditorAction
	{
		public override unsafe void Do()
		{
			ApplyMatrix(m_pMatrix);
		}

		public override unsafe void Undo()
		{
			ApplyMatrix(m_pPreviousMatrix);
		}

		/// <summary>
		/// Gives the shape with the recorded GUID the matrix's position, rotation and scale; an
		/// axis's scale is the length of its column. A shape no longer in the scene is skipped.
		/// </summary>
		private unsafe void ApplyMatrix(VisMatrix4x4_cl* pMatrix)
		{
			EditorBase.Shape pShape = EditorBase.ShapeManager.Instance().SearchShapeByGUID(m_iGUID);
			if (pShape == null)
			{
				return;
			}
			float* m = (float*)pMatrix;
			float[] afScale = new float[3];
			EditorBase.Matrix3x3 mRotation = new EditorBase.Matrix3x3(true);
			for (int iColumn = 0; iColumn < 3; iColumn++)
			{
				afScale[iColumn] = (float)System.Math.Sqrt(m[iColumn] * m[iColumn] + m[4 + iColumn] * m[4 + iColumn] + m[8 + iColumn] * m[8 + iColumn]);
				for (int iRow = 0; iRow < 3; iRow++)
				{
					mRotation[iRow * 3 + iColumn] = m[iRow * 4 + iColumn] / afScale[iColumn];
				}
			}
			pShape.Position = new EditorBase.Vector3f(m[3], m[7], m[11]);
			pShape.Rotation = mRotation;
			pShape.Scale = new EditorBase.Vector3f(afScale[0], afScale[1], afScale[2]);
		}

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

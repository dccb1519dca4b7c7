using System.Windows.Forms;

namespace MapEditor
{
	/// <summary>
	/// Summary description for TransformShapeAction.
	/// </summary>
	public class TransformShapeAction : EditorBase.EditorAction
	{
		/// <summary>
		/// Records a transform the shape has already been given: its position, rotation and scale
		/// from before the change are passed in, the ones it has now are read from the shape.
		/// </summary>
		public unsafe TransformShapeAction(EditorBase.Shape pShape, EditorBase.Vector3f vPreviousPosition, EditorBase.Matrix3x3 mPreviousRotation, EditorBase.Vector3f vPreviousScale)
		{
			m_iGUID = pShape.GUID;
			m_pPreviousMatrix = BuildMatrix(vPreviousPosition, mPreviousRotation, vPreviousScale);
			m_pMatrix = BuildMatrix(pShape.Position, pShape.Rotation, pShape.Scale);
		}

		public override unsafe void Do()
		{
			ApplyMatrix(m_pMatrix);
		}

		public override unsafe void Undo()
		{
			ApplyMatrix(m_pPreviousMatrix);
		}

		/// <summary>
		/// A row-major matrix holding the rotation with each column times that axis's scale, and the
		/// position in [3], [7] and [11].
		/// </summary>
		private static unsafe VisMatrix4x4_cl* BuildMatrix(EditorBase.Vector3f vPosition, EditorBase.Matrix3x3 mRotation, EditorBase.Vector3f vScale)
		{
			float* m = (float*)Module1.VBaseAlloc_rel(64);
			float[] afScale = { vScale.X, vScale.Y, vScale.Z };
			for (int iRow = 0; iRow < 3; iRow++)
			{
				for (int iColumn = 0; iColumn < 3; iColumn++)
				{
					m[iRow * 4 + iColumn] = mRotation[iRow * 3 + iColumn] * afScale[iColumn];
				}
			}
			m[3] = vPosition.X;
			m[7] = vPosition.Y;
			m[11] = vPosition.Z;
			m[15] = 1f;
			return (VisMatrix4x4_cl*)m;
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

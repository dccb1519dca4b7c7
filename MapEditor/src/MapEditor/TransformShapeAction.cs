using System.Windows.Forms;

namespace MapEditor
{
	/// <summary>
	/// Summary description for TransformShapeAction.
	/// </summary>
	public class TransformShapeAction : EditorBase.EditorAction
	{
		/// <summary>
		/// Records the shape's transform before a change; StoreResult takes the one it ends with.
		/// </summary>
		public unsafe TransformShapeAction(EditorBase.Shape pShape)
		{
			m_pShape = pShape;
			m_iGUID = pShape.GUID;
			m_pPreviousMatrix = BuildMatrix(pShape);
		}

		/// <summary>
		/// Takes the shape's current transform as the one Do gives it; false when the change left
		/// the transform as it was.
		/// </summary>
		public unsafe bool StoreResult()
		{
			m_pMatrix = BuildMatrix(m_pShape);
			for (int i = 0; i < 16; i++)
			{
				if (((float*)m_pMatrix)[i] != ((float*)m_pPreviousMatrix)[i])
				{
					return true;
				}
			}
			return false;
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
		private static unsafe VisMatrix4x4_cl* BuildMatrix(EditorBase.Shape pShape)
		{
			float* m = (float*)Module1.VBaseAlloc_rel(64);
			EditorBase.Matrix3x3 mRotation = pShape.Rotation;
			EditorBase.Vector3f vScale = pShape.Scale;
			float[] afScale = { vScale.X, vScale.Y, vScale.Z };
			for (int iRow = 0; iRow < 3; iRow++)
			{
				for (int iColumn = 0; iColumn < 3; iColumn++)
				{
					m[iRow * 4 + iColumn] = mRotation[iRow * 3 + iColumn] * afScale[iColumn];
				}
			}
			m[3] = pShape.Position.X;
			m[7] = pShape.Position.Y;
			m[11] = pShape.Position.Z;
			m[15] = 1f;
			return (VisMatrix4x4_cl*)m;
		}

		/// <summary>
		/// Gives the shape with the recorded GUID the matrix's position, rotation and scale; an
		/// axis's scale is the length of its column. A shape no longer in the scene is skipped.
		/// Shapes without a GUID of their own (-1) are found by the reference kept.
		/// </summary>
		private unsafe void ApplyMatrix(VisMatrix4x4_cl* pMatrix)
		{
			EditorBase.Shape pShape = m_iGUID != -1L ? EditorBase.ShapeManager.Instance().SearchShapeByGUID(m_iGUID) : m_pShape;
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
		private EditorBase.Shape				m_pShape;
		private long							m_iGUID;
		unsafe private VisMatrix4x4_cl *		m_pMatrix;
		unsafe private VisMatrix4x4_cl *		m_pPreviousMatrix;
	}
}

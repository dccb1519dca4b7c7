using System;
using System.Collections;
using Editor.Helper;

namespace EditorBase
{
	/// <summary>
	/// Holds the selected shapes and moves, rotates or scales them with the mouse. The view is seen
	/// from straight above (X right, Y up on the screen, Z towards the viewer), so the handles are
	/// an X arrow, a Y arrow and a centre square (both axes) drawn from the first selected shape's
	/// position. A finished drag is pushed onto the parent panel's undo stack.
	/// </summary>
	public class Gizmo
	{
		public enum Type_e
		{
			GIZMO_NONE,
			GIZMO_MOVE,
			GIZMO_ROTATE,
			GIZMO_SCALE
		}

		private enum Axis_e
		{
			NONE,
			X,
			Y,
			XY
		}

		// Handle sizes in pixels: half the centre square, arrow length and arrow half width.
		private const float HANDLE_SIZE = 10f;
		private const float AXIS_LENGTH = 80f;
		private const float AXIS_WIDTH = 6f;

		public event ShapeEventHandler ShapeSelected;
		public event ShapeEventHandler ShapeDeselected;

		private EnginePanel m_pParent;
		private Type_e m_eType;
		private ArrayList m_arrSelection;
		private Axis_e m_eAxis;
		private float m_fGroundX;
		private float m_fGroundY;
		private float m_fDragStartX;
		private float m_fDragStartY;
		private TransformAction m_pDragAction;

		public Gizmo()
		{
			m_eType = Type_e.GIZMO_NONE;
			m_arrSelection = new ArrayList();
			m_eAxis = Axis_e.NONE;
			// A shape leaving the scene leaves the selection too.
			ShapeManager.Instance().ShapeRemoved += new ShapeEventHandler(RemoveFromSelection);
		}

		public EnginePanel Parent
		{
			get { return m_pParent; }
			set { m_pParent = value; }
		}

		/// <summary>
		/// True while the mouse is over a handle or a drag runs, i.e. a left press would drag.
		/// </summary>
		public bool Active
		{
			get { return m_eType != Type_e.GIZMO_NONE && m_eAxis != Axis_e.NONE && m_arrSelection.Count > 0; }
		}

		public void SetType(Type_e eType)
		{
			m_eType = eType;
		}

		public void AddToSelection(Shape pShape, bool bExclusive)
		{
			if (bExclusive)
			{
				ClearSelection();
			}
			// A null shape only clears the selection (panels select "no marker" that way).
			if (pShape != null && pShape.CanSelect && !m_arrSelection.Contains(pShape))
			{
				m_arrSelection.Add(pShape);
				pShape.OnSelected();
				ShapeEventHandler e = ShapeSelected;
				if (e != null) e(pShape);
			}
		}

		public void ToggleSelection(Shape pShape)
		{
			if (m_arrSelection.Contains(pShape))
			{
				RemoveFromSelection(pShape);
			}
			else
			{
				AddToSelection(pShape, false);
			}
		}

		public void ClearSelection()
		{
			while (m_arrSelection.Count > 0)
			{
				RemoveFromSelection((Shape)m_arrSelection[0]);
			}
		}

		private void RemoveFromSelection(Shape pShape)
		{
			if (m_arrSelection.Contains(pShape))
			{
				m_arrSelection.Remove(pShape);
				pShape.OnDeSelected();
				ShapeEventHandler e = ShapeDeselected;
				if (e != null) e(pShape);
			}
		}

		public int GetSelectionCount()
		{
			return m_arrSelection.Count;
		}

		public Shape GetSelectionByIndex(int iIndex)
		{
			return (Shape)m_arrSelection[iIndex];
		}

		public object[] GetSelectionArray()
		{
			return m_arrSelection.ToArray();
		}

		/// <summary>
		/// Maps the mouse onto the ground. While no drag runs this finds the handle under the mouse
		/// (Active); during a drag with bMoveSelection set, the selection follows the mouse along
		/// that handle's axes.
		/// </summary>
		public unsafe void UpdateMovementAxis(int iMouseX, int iMouseY, bool bMoveSelection)
		{
			// Without a camera (no scene shown) the mouse is not over anything.
			ScrollingCamController pCamera = ScrollingCamController.Current.AsNative<ScrollingCamController>();
			if (pCamera.IsNull)
			{
				return;
			}
			VisVector_cl vGround;
			float fUnitsPerPixel = pCamera.GetGroundPosition(iMouseX, iMouseY, m_pParent.Width, m_pParent.Height, &vGround);
			m_fGroundX = vGround.x;
			m_fGroundY = vGround.y;

			if (m_pDragAction != null)
			{
				if (bMoveSelection)
				{
					m_pDragAction.Drag(m_eType, m_eAxis, m_fGroundX - m_fDragStartX, m_fGroundY - m_fDragStartY, fUnitsPerPixel);
				}
				return;
			}

			m_eAxis = Axis_e.NONE;
			if (m_arrSelection.Count == 0)
			{
				return;
			}
			// Offset of the mouse from the handle centre, in pixels.
			Vector3f vCentre = GetSelectionByIndex(0).Position;
			float fDX = (m_fGroundX - vCentre.X) / fUnitsPerPixel;
			float fDY = (m_fGroundY - vCentre.Y) / fUnitsPerPixel;
			if (Math.Abs(fDX) <= HANDLE_SIZE && Math.Abs(fDY) <= HANDLE_SIZE)
			{
				m_eAxis = Axis_e.XY;
			}
			else if (fDX > 0f && fDX <= AXIS_LENGTH && Math.Abs(fDY) <= AXIS_WIDTH)
			{
				m_eAxis = Axis_e.X;
			}
			else if (fDY > 0f && fDY <= AXIS_LENGTH && Math.Abs(fDX) <= AXIS_WIDTH)
			{
				m_eAxis = Axis_e.Y;
			}
		}

		/// <summary>
		/// Starts dragging the selection from the ground point of the last UpdateMovementAxis.
		/// </summary>
		public void StartDragging()
		{
			m_pDragAction = new TransformAction(m_arrSelection.ToArray());
			m_fDragStartX = m_fGroundX;
			m_fDragStartY = m_fGroundY;
			foreach (Shape pShape in m_arrSelection)
			{
				pShape.OnDragBegin();
			}
		}

		/// <summary>
		/// Ends the drag; when it changed anything, the change goes onto the undo stack.
		/// </summary>
		public void StopDragging()
		{
			TransformAction pAction = m_pDragAction;
			if (pAction == null)
			{
				return;
			}
			m_pDragAction = null;
			foreach (Shape pShape in pAction.Shapes)
			{
				pShape.OnDragEnd();
			}
			if (pAction.StoreResult())
			{
				m_pParent.UndoStack.Do(pAction);
			}
		}

		/// <summary>
		/// Position, rotation and scale of some shapes before and after a gizmo drag.
		/// </summary>
		private class TransformAction : EditorAction
		{
			private object[] m_arrShapes;
			private Vector3f[] m_vOldPositions, m_vNewPositions;
			private Matrix3x3[] m_mOldRotations, m_mNewRotations;
			private Vector3f[] m_vOldScales, m_vNewScales;

			public TransformAction(object[] arrShapes)
			{
				m_arrShapes = arrShapes;
				Store(out m_vOldPositions, out m_mOldRotations, out m_vOldScales);
			}

			public object[] Shapes
			{
				get { return m_arrShapes; }
			}

			/// <summary>
			/// Transforms every shape from where the drag started by the ground offset (fDX, fDY):
			/// a move along the axes, a turn about Z of one degree per pixel across, or a scale of
			/// one percent per pixel along the axes (all three for the centre square).
			/// </summary>
			public void Drag(Type_e eType, Axis_e eAxis, float fDX, float fDY, float fUnitsPerPixel)
			{
				float fX = eAxis == Axis_e.Y ? 0f : fDX;
				float fY = eAxis == Axis_e.X ? 0f : fDY;
				for (int i = 0; i < m_arrShapes.Length; i++)
				{
					Shape pShape = (Shape)m_arrShapes[i];
					if (eType == Type_e.GIZMO_MOVE)
					{
						Vector3f vOld = m_vOldPositions[i];
						pShape.Position = new Vector3f(vOld.X + fX, vOld.Y + fY, vOld.Z);
					}
					else if (eType == Type_e.GIZMO_ROTATE)
					{
						double fAngle = fDX / fUnitsPerPixel * Math.PI / 180.0;
						Matrix3x3 mTurn = new Matrix3x3();
						mTurn[0] = mTurn[4] = (float)Math.Cos(fAngle);
						mTurn[1] = -(float)Math.Sin(fAngle);
						mTurn[3] = (float)Math.Sin(fAngle);
						mTurn.op_MultiplicationAssignment(m_mOldRotations[i]);
						pShape.Rotation = mTurn;
					}
					else if (eType == Type_e.GIZMO_SCALE)
					{
						float fFactor = 1f + (fX + fY) / fUnitsPerPixel * 0.01f;
						Vector3f vOld = m_vOldScales[i];
						pShape.Scale = new Vector3f(eAxis == Axis_e.Y ? vOld.X : vOld.X * fFactor,
							eAxis == Axis_e.X ? vOld.Y : vOld.Y * fFactor,
							eAxis == Axis_e.XY ? vOld.Z * fFactor : vOld.Z);
					}
				}
			}

			/// <summary>
			/// Keeps the shapes' current transforms as the result; false when nothing changed.
			/// </summary>
			public bool StoreResult()
			{
				Store(out m_vNewPositions, out m_mNewRotations, out m_vNewScales);
				for (int i = 0; i < m_arrShapes.Length; i++)
				{
					if (m_vOldPositions[i].IsEqualTo(m_vNewPositions[i]) == 0 || !m_mOldRotations[i].IsEqualTo(m_mNewRotations[i])
						|| m_vOldScales[i].IsEqualTo(m_vNewScales[i]) == 0)
					{
						return true;
					}
				}
				return false;
			}

			private void Store(out Vector3f[] vPositions, out Matrix3x3[] mRotations, out Vector3f[] vScales)
			{
				vPositions = new Vector3f[m_arrShapes.Length];
				mRotations = new Matrix3x3[m_arrShapes.Length];
				vScales = new Vector3f[m_arrShapes.Length];
				for (int i = 0; i < m_arrShapes.Length; i++)
				{
					Shape pShape = (Shape)m_arrShapes[i];
					vPositions[i] = new Vector3f(pShape.Position);
					mRotations[i] = new Matrix3x3(pShape.Rotation);
					vScales[i] = new Vector3f(pShape.Scale);
				}
			}

			private void Apply(Vector3f[] vPositions, Matrix3x3[] mRotations, Vector3f[] vScales)
			{
				for (int i = 0; i < m_arrShapes.Length; i++)
				{
					Shape pShape = (Shape)m_arrShapes[i];
					pShape.Position = vPositions[i];
					pShape.Rotation = mRotations[i];
					pShape.Scale = vScales[i];
				}
			}

			public override void Do()
			{
				Apply(m_vNewPositions, m_mNewRotations, m_vNewScales);
			}

			public override void Undo()
			{
				Apply(m_vOldPositions, m_mOldRotations, m_vOldScales);
			}

			public override string Description
			{
				get { return "Transform shape"; }
			}

			/// <summary>
			/// The "edit" image of the history list.
			/// </summary>
			public override int IconIndex
			{
				get { return 1; }
			}
		}
	}
}

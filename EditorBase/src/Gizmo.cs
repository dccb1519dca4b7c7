using System;
using System.Collections;
using Editor.Helper;

namespace EditorBase
{
	/// <summary>
	/// Holds the selected shapes and moves, rotates or scales them with the mouse. The view is seen
	/// from straight above (X right, Y up on the screen, Z towards the viewer), so the handles are
	/// an X arrow, a Y arrow and a centre square (both axes) drawn from the first selected shape's
	/// position. The caller that starts and stops a drag records it for undo.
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
		private bool m_bDragging;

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
			// The handle hovered over belongs to the old selection.
			m_eAxis = Axis_e.NONE;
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
		/// (Active); during a drag with bMoveSelection set, the selection follows the mouse's moves
		/// along that handle's axes.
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
			float fDX = vGround.x - m_fGroundX;
			float fDY = vGround.y - m_fGroundY;
			m_fGroundX = vGround.x;
			m_fGroundY = vGround.y;

			if (m_bDragging)
			{
				if (bMoveSelection)
				{
					Drag(fDX, fDY, fUnitsPerPixel);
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
			fDX = (m_fGroundX - vCentre.X) / fUnitsPerPixel;
			fDY = (m_fGroundY - vCentre.Y) / fUnitsPerPixel;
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
			m_bDragging = true;
			foreach (Shape pShape in m_arrSelection)
			{
				pShape.OnDragBegin();
			}
		}

		public void StopDragging()
		{
			if (!m_bDragging)
			{
				return;
			}
			m_bDragging = false;
			foreach (Shape pShape in m_arrSelection)
			{
				pShape.OnDragEnd();
			}
		}

		/// <summary>
		/// Transforms every selected shape by a ground move (fDX, fDY): a move along the axes, a
		/// turn about Z of one degree per pixel across, or a scale of one percent per pixel along
		/// the axes (all three for the centre square).
		/// </summary>
		private void Drag(float fDX, float fDY, float fUnitsPerPixel)
		{
			float fX = m_eAxis == Axis_e.Y ? 0f : fDX;
			float fY = m_eAxis == Axis_e.X ? 0f : fDY;
			foreach (Shape pShape in m_arrSelection)
			{
				if (m_eType == Type_e.GIZMO_MOVE)
				{
					Vector3f vOld = pShape.Position;
					pShape.Position = new Vector3f(vOld.X + fX, vOld.Y + fY, vOld.Z);
				}
				else if (m_eType == Type_e.GIZMO_ROTATE)
				{
					double fAngle = fDX / fUnitsPerPixel * Math.PI / 180.0;
					Matrix3x3 mTurn = new Matrix3x3();
					mTurn[0] = mTurn[4] = (float)Math.Cos(fAngle);
					mTurn[1] = -(float)Math.Sin(fAngle);
					mTurn[3] = (float)Math.Sin(fAngle);
					mTurn.op_MultiplicationAssignment(pShape.Rotation);
					pShape.Rotation = mTurn;
				}
				else if (m_eType == Type_e.GIZMO_SCALE)
				{
					float fFactor = 1f + (fX + fY) / fUnitsPerPixel * 0.01f;
					Vector3f vOld = pShape.Scale;
					pShape.Scale = new Vector3f(m_eAxis == Axis_e.Y ? vOld.X : vOld.X * fFactor,
						m_eAxis == Axis_e.X ? vOld.Y : vOld.Y * fFactor,
						m_eAxis == Axis_e.XY ? vOld.Z * fFactor : vOld.Z);
				}
			}
		}
	}
}

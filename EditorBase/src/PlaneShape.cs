using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EditorBase
{
	/// <summary>
	/// A flat shape given by corners in its local XY plane (collision plane, footprint, portal).
	/// Corners 0 and 2 are opposite; the subclasses export them as min and max.
	/// </summary>
	[Serializable]
	public class PlaneShape : Shape
	{
		protected List<Vector3f> m_vCorners;

		public PlaneShape()
		{
			m_vCorners = new List<Vector3f>();
		}

		public PlaneShape(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
			m_vCorners = new List<Vector3f>();
			short iCount = info.GetInt16("CornerCount");
			for (int i = 0; i < iCount; i++)
			{
				m_vCorners.Add((Vector3f)info.GetValue("Corner" + i, typeof(Vector3f)));
			}
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
			info.AddValue("CornerCount", (short)m_vCorners.Count);
			for (int i = 0; i < m_vCorners.Count; i++)
			{
				info.AddValue("Corner" + i, m_vCorners[i], typeof(Vector3f));
			}
		}

		/// <summary>
		/// Context-menu handler: the plane covers the parent entity's box in X and Y, or is the
		/// 200 by 200 default square when there is no parent box.
		/// </summary>
		protected unsafe void SetToDefault(object sender, EventArgs e)
		{
			float* pBox = ParentBox();
			float fMinX = -100f, fMinY = -100f, fMaxX = 100f, fMaxY = 100f;
			if (pBox != null)
			{
				// Box floats: min x,y,z at 0..2, max x,y,z at 4..6; corners are relative to the
				// plane's own position.
				fMinX = pBox[0] - Position.X;
				fMinY = pBox[1] - Position.Y;
				fMaxX = pBox[4] - Position.X;
				fMaxY = pBox[5] - Position.Y;
			}
			m_vCorners.Clear();
			m_vCorners.Add(new Vector3f(fMinX, fMinY, 0f));
			m_vCorners.Add(new Vector3f(fMaxX, fMinY, 0f));
			m_vCorners.Add(new Vector3f(fMaxX, fMaxY, 0f));
			m_vCorners.Add(new Vector3f(fMinX, fMaxY, 0f));
		}

		/// <summary>
		/// Context-menu handler: moves the plane down to the bottom of the parent entity's box, or
		/// to height 0 when there is no parent box.
		/// </summary>
		protected unsafe void DropToFloor(object sender, EventArgs e)
		{
			float* pBox = ParentBox();
			Vector3f vPosition = new Vector3f(Position);
			vPosition.Z = pBox != null ? pBox[2] : 0f;
			Position = vPosition;
		}

		private unsafe float* ParentBox()
		{
			return Parent != null ? (float*)Parent.SelectionBoundingBox : null;
		}
	}
}

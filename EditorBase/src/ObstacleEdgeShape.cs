/*
 * Defines an editor shape for a single edge between two points that carries an open (passable)
 * flag and a native selection box built from its endpoints. The endpoint constructor and the
 * deserialization constructor both build that box in unmanaged memory and pad it by 50.
 * Serialization stores only the endpoints and the flag, so loading rebuilds the box from them. An
 * explicit Dispose frees the box before handing on to the base class.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace EditorBase
{
	[Serializable]
	public class ObstacleEdgeShape : Shape
	{
		private Vector3f m_vStart;
		private Vector3f m_vEnd;
		private bool m_bIsOpen;
		/// <summary>
		/// Points to 32 bytes from VBaseAlloc_rel with a box built in place; freed in
		/// ReleaseBoundingBox.
		/// </summary>
		private unsafe VisBoundingBox_cl* m_pBoundingBox;

		public unsafe ObstacleEdgeShape(Vector3f vStart, Vector3f vEnd)
		{
			m_vStart = vStart;
			m_vEnd = vEnd;
			m_bIsOpen = false;
			bool bConstructed = false;
			try
			{
				VisBoundingBox_cl* pBox;
				// The raw memory is obtained first and the box is constructed into it, so the
				// finally below can free the memory if construction throws.
				VisBoundingBox_cl* pMemory = (VisBoundingBox_cl*)Module1.VBaseAlloc_rel(32u);
				bool bBoxConstructed = false;
				try
				{
					if (pMemory != null)
					{
						pBox = Module1.VisBoundingBox_cl_VisBoundingBox_cl(pMemory, vStart.NativeInstance, vEnd.NativeInstance);
						bBoxConstructed = true;
					}
					else
					{
						pBox = null;
						bBoxConstructed = true;
					}
				}
				finally
				{
					if (!bBoxConstructed)
					{
						Module1.delete(pMemory);
					}
				}
				m_pBoundingBox = pBox;
				// Pads the box built from the two endpoints by 50, so an edge lying flat in one
				// axis still has a box with some thickness to select.
				Module1.VisBoundingBox_cl_ExpandBy(pBox, 50f);
				bConstructed = true;
			}
			finally
			{
				// If any step above threw, the base part is disposed before the exception leaves
				// the constructor.
				if (!bConstructed)
				{
					base.Dispose(true);
				}
			}
		}

		public ObstacleEdgeShape()
		{
			m_bIsOpen = false;
		}

		public unsafe ObstacleEdgeShape(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
			: base(info, ctxt)
		{
			m_vStart = (Vector3f)info.GetValue("m_vStart", typeof(Vector3f));
			m_vEnd = (Vector3f)info.GetValue("m_vEnd", typeof(Vector3f));
			m_bIsOpen = info.GetBoolean("m_bIsOpen");
			// The box pointer is never serialized, so it is rebuilt here from the restored
			// endpoints with the same 50 padding.
			m_pBoundingBox = Module1.VisBoundingBox_cl_VisBoundingBox_cl((VisBoundingBox_cl*)Module1.VBaseAlloc_rel(32u), m_vStart.NativeInstance, m_vEnd.NativeInstance);
			Module1.VisBoundingBox_cl_ExpandBy(m_pBoundingBox, 50f);
		}

		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
			info.AddValue("m_vStart", m_vStart, typeof(Vector3f));
			info.AddValue("m_vEnd", m_vEnd, typeof(Vector3f));
			info.AddValue("m_bIsOpen", m_bIsOpen);
		}

		private unsafe void ReleaseBoundingBox()
		{
			Module1.VBaseDealloc_rel(m_pBoundingBox);
		}

		public override string TypeName => "ObstacleEdge";

		[DisplayName("Is Open")]
		[Category("General")]
		[Description("Toggles whether this edge is passable or not.")]
		public bool IsOpen
		{
			// U1 marshals the bool as a single byte across the native boundary.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_bIsOpen;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_bIsOpen = value;
			}
		}

		[Browsable(false)]
		public override unsafe VisBoundingBox_cl* SelectionBoundingBox => m_pBoundingBox;

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bExplicitDipose)
		{
			// The native box is freed only on explicit disposal; the finalizer path goes straight
			// to the base.
			if (bExplicitDipose)
			{
				try
				{
					ReleaseBoundingBox();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}

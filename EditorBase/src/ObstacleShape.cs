/*
 * Defines an editor obstacle shape attached to a game entity and described by an oriented box
 * whose extents are the shape's scale times 100. From that box it keeps two native objects: a 2D
 * convex hull (48 bytes) and a 32-byte selection box. UpdateObstacle recomputes both and sets
 * Valid, and it runs when the parent is set, when a drag ends and when the generation mode
 * changes. The deserialization constructor creates neither native object, so the first
 * UpdateObstacle allocates them. While selected, the shape shows its generation model on the
 * parent entity and restores the parent's own model on deselection. DeInit frees the box, the hull
 * and the oriented box.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace EditorBase
{
	[Serializable]
	public partial class ObstacleShape : Shape
	{
		private OrientedBoundingBox m_pOBB;

		private unsafe StrongholdBase.ConvexHull2D* m_pNativeInstance;

		/// <summary>
		/// Set only by UpdateObstacle: true when the built hull has at least three points.
		/// </summary>
		private bool m_bIsValid = false;

		/// <summary>
		/// Model shown on the parent while selected; empty leaves the parent's model unchanged.
		/// </summary>
		private string m_strGenerationModel;

		/// <summary>
		/// The parent's model saved in OnSelected and written back in OnDeSelected.
		/// </summary>
		private string m_strParentModel;

		private unsafe VisBoundingBox_cl* m_pBoundingBox;

		private ObstacleGenerationMode_e m_eGenerationMode = ObstacleGenerationMode_e.ModelConvexHull;

		private ObstacleType_e m_eObstacleType = ObstacleType_e.Obstruction;

		public ObstacleShape(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
			: base(info, ctxt)
		{
			bool bConstructed = false;
			try
			{
				// Version 1 data has no generation mode or obstacle type, so the field
				// initializers (ModelConvexHull, Obstruction) stay in effect for it.
				short iVersion = info.GetInt16("ObstacleShape_Version");
				m_pOBB = (OrientedBoundingBox)info.GetValue("m_pOBB", typeof(OrientedBoundingBox));
				m_strGenerationModel = info.GetString("m_strGenerationModel");
				if (iVersion < 2)
				{
					bConstructed = true;
				}
				else
				{
					m_eGenerationMode = (ObstacleGenerationMode_e)info.GetInt16("m_eGenerationMode");
					m_eObstacleType = (ObstacleType_e)info.GetInt16("m_eObstacleType");
					bConstructed = true;
				}
			}
			finally
			{
				if (!bConstructed)
				{
					base.Dispose(true);
				}
			}
		}

		public unsafe ObstacleShape()
		{
			bool bConstructed = false;
			try
			{
				m_strGenerationModel = "";
				VisBoundingBox_cl* pBoxMemory = (VisBoundingBox_cl*)Module1.VBaseAlloc_rel(32u);
				bool bBoxConstructed = false;
				VisBoundingBox_cl* pBoundingBox;
				try
				{
					// Min corner (first 16 bytes) gets float.MaxValue and max corner (next 16)
					// float.MinValue, each with a fourth float of 1, leaving an inverted box that
					// holds no point.
					if (pBoxMemory != null)
					{
						*(float*)pBoxMemory = float.MaxValue;
						*(float*)((nint)pBoxMemory + 4) = float.MaxValue;
						*(float*)((nint)pBoxMemory + 8) = float.MaxValue;
						*(float*)((nint)pBoxMemory + 12) = 1f;
						VisBoundingBox_cl* pMax = (VisBoundingBox_cl*)((nint)pBoxMemory + 16);
						*(float*)pMax = float.MinValue;
						*(float*)((nint)pMax + 4) = float.MinValue;
						*(float*)((nint)pMax + 8) = float.MinValue;
						*(float*)((nint)pMax + 12) = 1f;
						pBoundingBox = pBoxMemory;
						bBoxConstructed = true;
					}
					else
					{
						pBoundingBox = null;
						bBoxConstructed = true;
					}
				}
				finally
				{
					if (!bBoxConstructed)
					{
						Module1.delete(pBoxMemory);
					}
				}
				m_pBoundingBox = pBoundingBox;
				// Extents of 100 match a scale of 1 under the factor of 100 used by the Scale
				// setter.
				Vector3f vExtents = new Vector3f(100f, 100f, 100f);
				bool bVectorsCreated = false;
				Vector3f vPosition;
				// These nested try/finally blocks dispose the vectors if creating them throws
				// before the oriented box takes them.
				try
				{
					vPosition = new Vector3f();
					bool bPositionCreated = false;
					try
					{
						bPositionCreated = true;
					}
					finally
					{
						if (!bPositionCreated)
						{
							vPosition?.Dispose();
						}
					}
					bVectorsCreated = true;
				}
				finally
				{
					if (!bVectorsCreated)
					{
						vExtents?.Dispose();
					}
				}
				m_pOBB = new OrientedBoundingBox(vPosition, vExtents);
				// As with the box above, raw memory is allocated and the hull constructed into it;
				// the finally frees the memory if construction throws.
				StrongholdBase.ConvexHull2D* pHullMemory = (StrongholdBase.ConvexHull2D*)Module1.VBaseAlloc_rel(48u);
				bool bHullConstructed = false;
				StrongholdBase.ConvexHull2D* pHull;
				try
				{
					if (pHullMemory != null)
					{
						pHull = Module1.ConvexHull2D_ConvexHull2D(pHullMemory);
						bHullConstructed = true;
					}
					else
					{
						pHull = null;
						bHullConstructed = true;
					}
				}
				finally
				{
					if (!bHullConstructed)
					{
						Module1.delete(pHullMemory);
					}
				}
				m_pNativeInstance = pHull;
				// Setting Position here also writes the oriented box's position, keeping the base
				// shape and the box in step.
				Position = new Vector3f(m_pOBB.Position);
				bConstructed = true;
			}
			finally
			{
				if (!bConstructed)
				{
					base.Dispose(true);
				}
			}
		}

		public override void Init()
		{
		}

		public override unsafe void DeInit()
		{
			IDisposable pOBB = m_pOBB;
			if (pOBB != null)
			{
				pOBB.Dispose();
			}
			// Both native pointers are nulled after freeing, so a second DeInit does not free them
			// again.
			VisBoundingBox_cl* pBoundingBox = m_pBoundingBox;
			if (pBoundingBox != null)
			{
				Module1.VBaseDealloc_rel(pBoundingBox);
				m_pBoundingBox = null;
			}
			StrongholdBase.ConvexHull2D* pHull = m_pNativeInstance;
			if (pHull != null)
			{
				// The hull was constructed in place, so it is destructed before its memory is
				// returned.
				Module1.ConvexHull2D_Destruct(pHull);
				Module1.VBaseDealloc_rel(pHull);
				m_pNativeInstance = null;
			}
			base.DeInit();
		}

		public override void OnSelected()
		{
			base.OnSelected();
			// The cast throws if the parent is not an EditableGameEntityShape; a null parent skips
			// the swap.
			EditableGameEntityShape parent = (EditableGameEntityShape)Parent;
			if (parent != null)
			{
				m_strParentModel = parent.Model;
				if (!string.IsNullOrEmpty(m_strGenerationModel))
				{
					parent.Model = m_strGenerationModel;
				}
			}
		}

		public override void OnDeSelected()
		{
			base.OnDeSelected();
			EditableGameEntityShape parent = (EditableGameEntityShape)Parent;
			if (parent != null)
			{
				parent.Model = m_strParentModel;
			}
		}

		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
			// Written as version 2 so the reader knows the generation mode and obstacle type
			// follow.
			info.AddValue("ObstacleShape_Version", (short)2);
			info.AddValue("m_pOBB", m_pOBB);
			info.AddValue("m_strGenerationModel", m_strGenerationModel);
			info.AddValue("m_eGenerationMode", (short)m_eGenerationMode);
			info.AddValue("m_eObstacleType", (short)m_eObstacleType);
		}

		public override void OnDragEnd()
		{
			base.OnDragEnd();
			UpdateObstacle();
		}

		public override unsafe Shape Parent
		{
			set
			{
				base.Parent = value;
				if (value != null)
				{
					// Reads the parent's box as floats, min at 0 to 2 and max at 4 to 6; a parent
					// box from (0,0,0) to (200,100,50) gives Scale (2,1,0.5), which the Scale
					// setter turns into extents (200,100,50).
					VisBoundingBox_cl* boundingBox = ((GameEntityShape)value).SelectionBoundingBox;
					float* bounds = (float*)boundingBox;
					float fSizeZ = (float)((double)bounds[6] - (double)bounds[2]);
					float fSizeY = (float)((double)bounds[5] - (double)bounds[1]);
					float fSizeX = (float)((double)bounds[4] - (double)bounds[0]);
					Scale = new Vector3f((float)((double)fSizeX / 100.0), (float)((double)fSizeY / 100.0), (float)((double)fSizeZ / 100.0));
				}
				UpdateObstacle();
			}
		}

		public override string TypeName => "Obstacle";

		[Description("The model used to generate this shape.")]
		[ReadOnly(true)]
		[DisplayName("Model")]
		[TypeConverter(typeof(ModelConverter))]
		[Category("Generation")]
		public virtual string GenerationModel => m_strGenerationModel;

		[Category("Generation")]
		[DisplayName("Valid Shape")]
		[Description("Determines whether the shape is valid or not.")]
		[ReadOnly(true)]
		public bool Valid
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return m_bIsValid;
			}
		}

		public override Vector3f Position
		{
			set
			{
				base.Position = value;
				m_pOBB.Position = value;
			}
		}

		public override Matrix3x3 Rotation
		{
			set
			{
				base.Rotation = value;
				m_pOBB.RotationMatrix = value;
			}
		}

		public override Vector3f Scale
		{
			set
			{
				base.Scale = value;
				// Extents are scale times 100, so Scale (1,1,1) gives the default 100-unit box.
				m_pOBB.Extents =new Vector3f((float)((double)value.X * 100.0), (float)((double)value.Y * 100.0), (float)((double)value.Z * 100.0));
			}
		}

		[Browsable(false)]
		public override unsafe VisBoundingBox_cl* SelectionBoundingBox => m_pBoundingBox;

		public ObstacleGenerationMode_e GenerationMode
		{
			get
			{
				return m_eGenerationMode;
			}
			set
			{
				m_eGenerationMode = value;
				UpdateObstacle();
			}
		}

		public ObstacleType_e ObstacleType
		{
			get
			{
				return m_eObstacleType;
			}
			set
			{
				// Unlike GenerationMode, changing the type does not rebuild the obstacle.
				m_eObstacleType = value;
			}
		}

		public unsafe StrongholdBase.ConvexHull2D* NativeInstance => m_pNativeInstance;

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bExplicitDipose)
		{
			// The hull and selection box are released in DeInit, not here.
			if (bExplicitDipose)
			{
				try
				{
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

	public partial class ObstacleShape
	{
		/// <summary>
		/// Rebuilds the obstacle from its oriented box: the native hull becomes the convex outline
		/// of the box's corners on the ground, the selection box the box's hull. A shape loaded
		/// from a file gets its native hull and box here.
		/// </summary>
		private unsafe void UpdateObstacle()
		{
			if (m_pNativeInstance == null)
			{
				m_pNativeInstance = Module1.ConvexHull2D_ConvexHull2D((StrongholdBase.ConvexHull2D*)Module1.VBaseAlloc_rel(48u));
			}
			if (m_pBoundingBox == null)
			{
				m_pBoundingBox = (VisBoundingBox_cl*)Module1.VBaseAlloc_rel(32u);
			}
			RalvoBex.OrientedBoundingBox* pBox = m_pOBB.GetNativeObject();
			*m_pBoundingBox = *pBox->GetEntityHull();
			// Corner i takes its sign per axis from bit 0 (x), bit 1 (y) and bit 2 (z); i = 5
			// (binary 101) gives (+0.5, -0.5, +0.5) times the extents, which is then rotated and
			// shifted by the box position.
			VisVector_cl* pCorners = stackalloc VisVector_cl[8];
			for (int i = 0; i < 8; i++)
			{
				float fX, fY, fZ;
				pBox->m_mRotation.Transform(((i & 1) != 0 ? 0.5f : -0.5f) * pBox->m_vExtents.x,
					((i & 2) != 0 ? 0.5f : -0.5f) * pBox->m_vExtents.y,
					((i & 4) != 0 ? 0.5f : -0.5f) * pBox->m_vExtents.z, out fX, out fY, out fZ);
				// Only x and y are set, since the hull is two-dimensional and z is not used.
				pCorners[i].x = pBox->m_vPosition.x + fX;
				pCorners[i].y = pBox->m_vPosition.y + fY;
			}
			m_pNativeInstance->Build(pCorners, 8);
			// Fewer than three points cannot enclose an area, so the shape is reported as invalid.
			m_bIsValid = m_pNativeInstance->GetNumPoints() >= 3;
		}
	}
}

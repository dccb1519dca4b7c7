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

		private bool m_bIsValid = false;

		private string m_strGenerationModel;

		private string m_strParentModel;

		private unsafe VisBoundingBox_cl* m_pBoundingBox;

		private ObstacleGenerationMode_e m_eGenerationMode = ObstacleGenerationMode_e.ModelConvexHull;

		private ObstacleType_e m_eObstacleType = ObstacleType_e.Obstruction;

		public ObstacleShape(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
			: base(info, ctxt)
		{
			bool flag = false;
			try
			{
				short @int = info.GetInt16("ObstacleShape_Version");
				m_pOBB = (OrientedBoundingBox)info.GetValue("m_pOBB", typeof(OrientedBoundingBox));
				m_strGenerationModel = info.GetString("m_strGenerationModel");
				// Data saved before version 2 has no generation mode or obstacle type, so the
				// field defaults stay.
				if (@int < 2)
				{
					flag = true;
				}
				else
				{
					m_eGenerationMode = (ObstacleGenerationMode_e)info.GetInt16("m_eGenerationMode");
					m_eObstacleType = (ObstacleType_e)info.GetInt16("m_eObstacleType");
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					base.Dispose(true);
				}
			}
		}

		public unsafe ObstacleShape()
		{
			bool flag = false;
			try
			{
				m_strGenerationModel = "";
				VisBoundingBox_cl* ptr = (VisBoundingBox_cl*)Module1.VBaseAlloc_rel(32u);
				bool flag2 = false;
				VisBoundingBox_cl* ptr3;
				try
				{
					if (ptr != null)
					{
						*(float*)ptr = float.MaxValue;
						*(float*)((nint)ptr + 4) = float.MaxValue;
						*(float*)((nint)ptr + 8) = float.MaxValue;
						*(float*)((nint)ptr + 12) = 1f;
						VisBoundingBox_cl* ptr2 = (VisBoundingBox_cl*)((nint)ptr + 16);
						*(float*)ptr2 = float.MinValue;
						*(float*)((nint)ptr2 + 4) = float.MinValue;
						*(float*)((nint)ptr2 + 8) = float.MinValue;
						*(float*)((nint)ptr2 + 12) = 1f;
						ptr3 = ptr;
						flag2 = true;
					}
					else
					{
						ptr3 = null;
						flag2 = true;
					}
				}
				finally
				{
					if (!flag2)
					{
						Module1.delete(ptr);
					}
				}
				m_pBoundingBox = ptr3;
				// A scale of 1 corresponds to extents of 100 units, matching the factor used by
				// the Scale setter.
				Vector3f vector3f = new Vector3f(100f, 100f, 100f);
				bool flag3 = false;
				Vector3f vector3f4 = null;
				Vector3f vector3f2;
				Vector3f item = null;
				try
				{
					vector3f4 = vector3f;
					vector3f2 = new Vector3f();
					bool flag4 = false;
					try
					{
						item = vector3f2;
						flag4 = true;
					}
					finally
					{
						if (!flag4)
						{
							item?.Dispose();
						}
					}
					flag3 = true;
				}
				finally
				{
					if (!flag3)
					{
						vector3f4?.Dispose();
					}
				}
				m_pOBB = new OrientedBoundingBox(vector3f2, vector3f);
				// The native hull is allocated before construction so a throwing constructor frees
				// the raw block in the finally below.
				StrongholdBase.ConvexHull2D* ptr5 = (StrongholdBase.ConvexHull2D*)Module1.VBaseAlloc_rel(48u);
				bool flag5 = false;
				StrongholdBase.ConvexHull2D* ptr7;
				try
				{
					if (ptr5 != null)
					{
						ptr7 = Module1.ConvexHull2D_ConvexHull2D(ptr5);
						flag5 = true;
					}
					else
					{
						ptr7 = null;
						flag5 = true;
					}
				}
				finally
				{
					if (!flag5)
					{
						Module1.delete(ptr5);
					}
				}
				m_pNativeInstance = ptr7;
				// Pushes the box position through the overridden setter so the base shape and the
				// box start in step.
				Position = new Vector3f(m_pOBB.Position);
				flag = true;
			}
			finally
			{
				if (!flag)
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
			// Managed box first, then the native selection box, then the native hull is destroyed
			// before its memory is freed; fields are nulled so a second call does nothing.
			IDisposable member = m_pOBB;
			if (member != null)
			{
				member.Dispose();
			}
			VisBoundingBox_cl* texture = m_pBoundingBox;
			if (texture != null)
			{
				Module1.VBaseDealloc_rel(texture);
				m_pBoundingBox = null;
			}
			StrongholdBase.ConvexHull2D* ptr = m_pNativeInstance;
			if (ptr != null)
			{
				StrongholdBase.ConvexHull2D* ptr2 = ptr;
				Module1.ConvexHull2D_Destruct(ptr2);
				Module1.VBaseDealloc_rel(ptr2);
				m_pNativeInstance = null;
			}
			base.DeInit();
		}

		public override void OnSelected()
		{
			base.OnSelected();
			EditableGameEntityShape parent = (EditableGameEntityShape)Parent;
			if (parent != null)
			{
				// Remembers the parent's own model so OnDeSelected can put it back while the
				// generation model is shown.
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
			// Version 2 added the generation mode and type; the deserialising constructor reads
			// them only when the version is at least 2.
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
					// Reads the parent's selection box as max minus min per axis and divides by
					// 100; a parent 200 by 50 by 100 units gives a scale of 2, 0.5, 1.
					VisBoundingBox_cl* boundingBox = ((GameEntityShape)value).SelectionBoundingBox;
					float* bounds = (float*)boundingBox;
					float num = (float)((double)bounds[6] - (double)bounds[2]);
					float num2 = (float)((double)bounds[5] - (double)bounds[1]);
					float num3 = (float)((double)bounds[4] - (double)bounds[0]);
					Scale = new Vector3f((float)((double)num3 / 100.0), (float)((double)num2 / 100.0), (float)((double)num / 100.0));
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
				// The box position is kept equal to the shape position on every move.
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
				// Extents are 100 times the scale, the inverse of the division in the Parent
				// setter.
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
				// Changing the mode rebuilds the obstacle at once; setting the obstacle type does
				// not.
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
				m_eObstacleType = value;
			}
		}

		public unsafe StrongholdBase.ConvexHull2D* NativeInstance => m_pNativeInstance;

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool bExplicitDipose)
		{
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
			VisVector_cl* pCorners = stackalloc VisVector_cl[8];
			for (int i = 0; i < 8; i++)
			{
				float fX, fY, fZ;
				pBox->m_mRotation.Transform(((i & 1) != 0 ? 0.5f : -0.5f) * pBox->m_vExtents.x,
					((i & 2) != 0 ? 0.5f : -0.5f) * pBox->m_vExtents.y,
					((i & 4) != 0 ? 0.5f : -0.5f) * pBox->m_vExtents.z, out fX, out fY, out fZ);
				pCorners[i].x = pBox->m_vPosition.x + fX;
				pCorners[i].y = pBox->m_vPosition.y + fY;
			}
			m_pNativeInstance->Build(pCorners, 8);
			m_bIsValid = m_pNativeInstance->GetNumPoints() >= 3;
		}
	}
}

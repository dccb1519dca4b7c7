namespace EditorBase
{
	using System;
	using System.ComponentModel;
	using System.Xml;

	using System.Runtime.ExceptionServices;
	using System.Runtime.Serialization.Formatters.Soap;

	[Serializable]
	public partial class GameEntityShape : Shape
	{
		protected unsafe StrongholdBase.GameEntity * m_pInstance;

		protected string m_strDefinitionName;
		private   bool   m_bAABBOutOfDate;
		private unsafe VisBoundingBox_cl* m_pxAABB;
		private unsafe std.AttachmentVector* m_pxAttachmentData;

		public unsafe
		GameEntityShape(string strDefinition)
		{
			m_pInstance = null;
			m_bAABBOutOfDate = true;
			// The box starts inverted (min at float.MaxValue, max at float.MinValue) so the first
			// point merged into it sets both corners; the 32 bytes hold two corners of four floats
			// each.
			m_pxAABB = (VisBoundingBox_cl*)VisionBase.VBaseAlloc_rel(32u);
			// If the allocation fails, m_pxAABB stays null and GetAABB and SelectionBoundingBox
			// return null.
			if(m_pxAABB!=null)
			{
				*m_pxAABB = new VisBoundingBox_cl(float.MaxValue,
					float.MaxValue,
					float.MaxValue,
					1.0f,
					float.MinValue,
					float.MinValue,
					float.MinValue,
					1.0f);
			}
			m_pxAttachmentData = null;

			// Assigning through the property runs ApplyDefinition, so the definition is applied
			// during construction and not only stored.
			DefinitionName  = strDefinition;
			m_strShapeName = strDefinition;
		}

		public unsafe
		GameEntityShape()
		{
			m_pInstance = null;
			m_bAABBOutOfDate = true;
			m_pxAABB = (VisBoundingBox_cl*)VisionBase.VBaseAlloc_rel(32u);
			if(m_pxAABB!=null)
			{
				*m_pxAABB = new VisBoundingBox_cl(float.MaxValue,
					float.MaxValue,
					float.MaxValue,
					1.0f,
					float.MinValue,
					float.MinValue,
					float.MinValue,
					1.0f);
			}
			m_pxAttachmentData = null;
		}
		public unsafe
		VisBoundingBox_cl* GetAABB()
		{
			return m_pxAABB;
		}

		/// <summary>
		/// Called after all properties have been set to initialize/instantiate this shape.
		///</summary> 
		public override void
		Init()
		{
			// Properties may have set m_strDefinitionName directly, so it is fed back through
			// ApplyDefinition here to apply it.
			DefinitionName = m_strDefinitionName;
		}

		/// <summary>
		/// Called when an application is loaded, which causes this object to get deserialized.
		///</summary> 
		public override unsafe	void
		OnDeserialization(Object sender)
		{
			base.OnDeserialization(sender);
			// The deserializer fills the field but not the native side; the definition is
			// reapplied before attachments are restored and the shape is added to the world.
			DefinitionName = m_strDefinitionName;

			AddDeserializedAttachments();

			AddToWorld(null);
		}

		public override System.Xml.XmlElement
		Export(System.Xml.XmlDocument pDocument,	System.Xml.XmlElement pParent)
		{
			return base.Export(pDocument, pParent);
		}

		[Browsable(false)]
		public unsafe StrongholdBase.GameEntity* NativeObject
		{
			get{ return m_pInstance;}
		}

		[Browsable(false)]
		public override unsafe long GUID
		{
			// Without a native instance the GUID reads as 0 and writes are dropped, so two
			// uninstantiated entities both report 0.
			get{return m_pInstance != null ? m_pInstance->GetUniqueID() :0; }
			set{if(m_pInstance!=null) m_pInstance->SetUniqueID(value); }
		}

		[Category("Debug")]
		public override string
		TypeName
		{
			get {	return "Entity"; }
		}

		[Browsable(false)]
		public override unsafe VisBoundingBox_cl*
		SelectionBoundingBox
		{
			get
			{
				// The box is recalculated lazily on the first read after it is marked stale; the
				// flag is cleared only here.
				if(m_bAABBOutOfDate==true)
				{
					CalculateBoundingBox();
					m_bAABBOutOfDate = false;
				}	
				return m_pxAABB;
			}
		}

		[Browsable(false)]
		public override unsafe bool
		Visible
		{
			set
			{
				base.Visible = value;
				if(this.m_pInstance!=null)
				{
					// All bits set (-1) means visible; hiding flips them to 0, so hidden sets
					// every visibility flag to zero.
					int iVisibleFlags = -1;

					if(value==false)
					{
						iVisibleFlags = ~iVisibleFlags;
					}

					m_pInstance->SetVisibleFlags((uint)iVisibleFlags);
				}
			}
		}

		public override unsafe Vector3f Position
		{
			set
			{
				base.Position = value;
				if(m_pInstance!=null)
				{
					m_pInstance->SetPosition(value.X,value.Y,value.Z);

					// A move recalculates the box right away, but only when a native instance
					// exists.
					CalculateBoundingBox();
				}
			}
		}

		public virtual string
		DefinitionName
		{
			get{return m_strDefinitionName;}
			set{ApplyDefinition(value);}
		}

		[Browsable(false)]
		public override unsafe bool
		CanSave
		{
			// A non-short-circuit AND on bools; both operands are cheap, so the result matches &&.
			get{ return ((m_pInstance!=null)& m_bCanSave);}
		}

		public unsafe void
		GetEntityList(std.EntityVector* vecEntities)
		{
			if(m_pInstance!=null)
			{
				// The output vector is cleared only when a native instance exists; otherwise the
				// caller's contents stay untouched.
				vecEntities->clear();
				CollectEntitiesHierarchically(m_pInstance,vecEntities);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void
		Dispose(bool bDisposing)
		{
			// Native data is released only on an explicit dispose; the finally makes sure the base
			// dispose still runs if the release throws.
			if (bDisposing)
			{
				try
				{
					ReleaseNativeData();
				}
				finally
				{
					base.Dispose(bDisposing);
				}
			}
			else
			{
				base.Dispose(bDisposing);
			}

		}
	}

	public partial class GameEntityShape
	{
		/// <summary>
		/// Reads what GetObjectData writes and creates the native entity with its saved GUID.
		/// </summary>
		public unsafe
		GameEntityShape(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
			: base(info, ctxt)
		{
			m_bAABBOutOfDate = true;
			m_pxAABB = (VisBoundingBox_cl*)VisionBase.VBaseAlloc_rel(32u);
			*m_pxAABB = new VisBoundingBox_cl(float.MaxValue, float.MaxValue, float.MaxValue, 1.0f,
				float.MinValue, float.MinValue, float.MinValue, 1.0f);
			ApplyDefinition(info.GetString("m_strDefinitionName"));
			GUID = info.GetInt64("GUID");
		}

		public override void
		GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
			info.AddValue("m_strDefinitionName", m_strDefinitionName);
			info.AddValue("GUID", GUID);
		}

		/// <summary>
		/// Creates the native entity of the named definition in place of the current one; the
		/// entity keeps the shape's GUID and takes its place in the world. No name, no entity.
		/// </summary>
		private unsafe void
		ApplyDefinition(string strDefinition)
		{
			StrongholdBase.GameEntity* pOld = m_pInstance;
			m_strDefinitionName = strDefinition;
			m_pInstance = strDefinition != null ? StrongholdBase.GameEntity.Create(strDefinition) : null;
			if (pOld != null)
			{
				GUID = pOld->GetUniqueID();
				StrongholdBase.GameEntity.Destroy(pOld);
			}
			AddToWorld(null);
		}

		/// <summary>
		/// Puts the native entity where the shape is, shown or hidden as the shape is; the stand-in
		/// keeps a single world, so pWorld names none.
		/// </summary>
		public virtual unsafe void
		AddToWorld(object pWorld)
		{
			if (m_pInstance != null)
			{
				m_pInstance->SetVisibleFlags(m_bVisible ? 0xFFFFFFFFu : 0u);
				m_pInstance->SetPosition(Position.X, Position.Y, Position.Z);
			}
			m_bAABBOutOfDate = true;
		}

		/// <summary>
		/// Entities attached to this one are the entity shapes below it; after a load they are put
		/// back into the world with it.
		/// </summary>
		private void
		AddDeserializedAttachments()
		{
			foreach (Shape pChild in m_pChildren)
			{
				GameEntityShape pAttachment = pChild as GameEntityShape;
				if (pAttachment != null)
				{
					pAttachment.AddToWorld(null);
				}
			}
		}

		/// <summary>
		/// The selection box is the native entity's world box (empty without an entity).
		/// </summary>
		private unsafe void
		CalculateBoundingBox()
		{
			if (m_pInstance != null)
			{
				*m_pxAABB = m_pInstance->m_vBoundingBox;
			}
		}

		/// <summary>
		/// Adds the entity and, depth first, the entities of the entity shapes attached below it.
		/// </summary>
		private unsafe void
		CollectEntitiesHierarchically(StrongholdBase.GameEntity* pEntity, std.EntityVector* vecEntities)
		{
			vecEntities->push_back(pEntity);
			foreach (Shape pChild in m_pChildren)
			{
				GameEntityShape pAttachment = pChild as GameEntityShape;
				if (pAttachment != null && pAttachment.m_pInstance != null)
				{
					pAttachment.CollectEntitiesHierarchically(pAttachment.m_pInstance, vecEntities);
				}
			}
		}

		private unsafe void
		ReleaseNativeData()
		{
			if (m_pInstance != null)
			{
				StrongholdBase.GameEntity.Destroy(m_pInstance);
				m_pInstance = null;
			}
			VisionBase.VBaseDealloc_rel(m_pxAABB);
			m_pxAABB = null;
		}
	}
}

/*
 * A node shape that shows a reference model as a native game entity and belongs to a node group.
 * Position, scale and visibility set on the shape are forwarded to that entity, and the entity's
 * bounding box serves as the selection box. The deserializing constructor reads back the values
 * GetObjectData writes, then creates the entity from the model name and places it. XML export
 * writes the node as a group of its children when it has any.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml;
using StrongholdBase;

namespace EditorBase
{
	[Serializable] [TypeConverter(typeof (PropertySorter))]
	public unsafe class NodeShape : Shape
	{
		private string m_strReferenceModel;
		private string m_strReferenceAnimation;
		private bool m_bLoopReferenceAnimation;
		private GameEntity* m_pNativeInstance;
		private NodeGroup m_pNodeGroup;

		public NodeShape()
		{
		}

		/// <summary>
		/// Reads what GetObjectData writes; the reference entity is created again at the node.
		/// </summary>
		public NodeShape(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
			m_strReferenceModel = info.GetString("m_strReferenceModel");
			m_strReferenceAnimation = info.GetString("m_strReferenceAnimation");
			// The group is read as object and then cast, so the stored value must be a NodeGroup
			// or null.
			m_pNodeGroup = (NodeGroup)info.GetValue("NodeGroup", typeof(object));
			m_bLoopReferenceAnimation = info.GetBoolean("m_bLoopReferenceAnimation");
			// Init must come first, because the entity it creates is the one placed at the
			// restored m_vPosition.
			Init();
			Natives.VisObject3D_cl_SetPosition((VisObject3D_cl*)m_pNativeInstance, m_vPosition.NativeInstance);
		}

		/// <summary>
		/// Creates the native entity showing the reference model.
		/// </summary>
		public override void Init()
		{
			// The entity is made from the model name held at the time of the call, so the model
			// must be set before Init runs.
			m_pNativeInstance = GameEntity.Create(m_strReferenceModel);
		}

		private new void DeInit()
		{
		}
        
		#region Serialization

		public override void GetObjectData(SerializationInfo info,StreamingContext ctxt)
		{
			base.GetObjectData(info,ctxt);
			// The keys written here must match the ones the deserializing constructor reads; that
			// constructor does not read the version value back.
			info.AddValue("NodeShape_Version",(short)2);
			info.AddValue("m_strReferenceModel",m_strReferenceModel);
			info.AddValue("m_strReferenceAnimation",m_strReferenceAnimation);
			info.AddValue("NodeGroup",m_pNodeGroup);
			info.AddValue("m_bLoopReferenceAnimation",m_bLoopReferenceAnimation);
		}

		#endregion

        #region Import/Export

		public override XmlElement Export(XmlDocument pDocument, XmlElement pParent)
		{
            // A node with children exports as a group element named after the node, holding each
            // child whose m_bCanExport is set; a node without children uses the base export.
            if(this.Children.Count > 0)
			{
				XmlElement pElement = pDocument.CreateElement("group");
				pElement.SetAttribute("name", m_strShapeName);
				foreach(Shape pShape in this.m_pChildren)
				{
					if(pShape.m_bCanExport)
						pShape.Export(pDocument, pElement);
				}
				pParent.AppendChild(pElement);
				return pElement;
			}
			else
				return base.Export(pDocument, pParent);
        }
		#endregion

		[Description("Sets the reference model of the entity.  This is not visible in game.")]
		[TypeConverter(typeof(ModelConverter))]
		[Category("Utility")]
		[PropertyOrder(0)]
		public string Model
		{
			get { return m_strReferenceModel; }
		}

		[Description("Sets the animation of the reference model.  This is not visible in game.")]
		[TypeConverter(typeof(AnimationConverter))]
		[Category("Utility")]
		[PropertyOrder(1)]
		public string Animation
		{
			get { return m_strReferenceAnimation; }
		}

		[Category("Utility")]
		[PropertyOrder(2)]
		[Description("Specifies if the reference animation loops.  This is not visible in game.")]
		public bool LoopAnimation
		{
			get { return m_bLoopReferenceAnimation; }
		}

		[Category("General")]
		[DisplayName("Node Group")]
		[Description("The group which this node resides.  Temporarily Read Only")]
		public NodeGroup TempNodeGroup
		{
			get { return m_pNodeGroup; }
			set { m_pNodeGroup = value;}
		}

		#region Properties

		public override string TypeName
		{
			get { return "Node"; }
		}

		[Browsable(false)]
		public override bool Visible
		{
			set
			{
				base.Visible = value;
				// Sets all flag bits or none; this assumes Init has already created the entity.
				m_pNativeInstance->m_VisFlags = value ? ~0u : 0u;
			}
		}

        public override Vector3f Position
		{
			set
			{
				base.Position = value;
				// The entity gets the argument value, while the shape stores it through the base
				// setter.
				Natives.VisObject3D_cl_SetPosition((VisObject3D_cl*)m_pNativeInstance, value.NativeInstance);
			}
		}

		[Browsable(false)]
		public override Vector3f Scale
		{
			set
			{
				base.Scale = value;
				// Scaling is applied to the entity through its base entity type.
				Natives.VisBaseEntity_cl_SetScaling((VisBaseEntity_cl*)m_pNativeInstance, value.NativeInstance);
			}
		}

		[Browsable(false)]
		public override VisBoundingBox_cl* SelectionBoundingBox
		{
			get
			{
				// Returns the address of the box held inside the entity itself, so the pointer is
				// valid only while the entity exists; without an entity it returns null.
				GameEntity* pEntity = m_pNativeInstance;
				if (pEntity != null)
					return &pEntity->m_vBoundingBox;
				return null;
			}
		}

		#endregion

		#region Dispose

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				try {
					DeInit();
				}
				finally {
					base.Dispose(true);
				}
				return;
			}
			base.Dispose(false);
		}

		#endregion
	}

}

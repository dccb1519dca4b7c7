/*
 * Editor shape for one node of a path, pairing a native VisPathNode_cl with editable tangent and
 * transition settings. Init allocates the native node, and the Position, InType and OutType
 * setters write through to it, so Init must run before any of them; ShapeManager.Create calls it
 * after construction, and the deserialization constructor calls it first. A load runs the
 * deserialization constructor, then OnDeserialization, which allocates the selection box and
 * pushes the stored position into the native node. DeInit detaches the node from its parent path
 * and drops the native pointer, and Dispose frees the box.
 */
namespace EditorBase
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Xml;
	using System.Runtime.Serialization;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;

	[Serializable]
	public class PathNodeShape : Shape
	{
		/// <summary>
		/// Set by Init; the Position, InType and OutType setters dereference it without a null
		/// check.
		/// </summary>
		unsafe VisPathNode_cl* m_pNativeInstance;
		/// <summary>
		/// Allocated only in OnDeserialization, so a node built by the PathShape constructor
		/// reports a null selection box.
		/// </summary>
		unsafe VisBoundingBox_cl* m_pSelectionBoundingBox;
		
		/// <summary>
		/// The tangent types are also pushed to the native node; the two transition settings and
		/// the rotation flag are kept only here.
		/// </summary>
		VectorType_e m_eInType;
		VectorType_e m_eOutType;
		PathNodeTransitionTypes_e m_eTransitionType;
		PathNodeTransitionDimensions_e m_eTransitionDimension;
		bool m_bIgnoreRotation;

		public unsafe PathNodeShape(PathShape pParent)
		{
			m_pNativeInstance = null;
			m_pSelectionBoundingBox = null;
			m_eInType = VectorType_e.Linear;
			m_eOutType = VectorType_e.Linear;
            // If assigning the parent throws, the half-built shape is disposed before the
            // exception propagates.
            try
            {
			    this.Parent = pParent;

			    this.m_eTransitionType = PathNodeTransitionTypes_e.Instant;
			    this.m_eTransitionDimension = PathNodeTransitionDimensions_e.Transition2D;
			    this.m_bIgnoreRotation = false;
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
		}

		/// <summary>
		/// Reads what GetObjectData writes; the native node is created again and takes the
		/// tangent types.
		/// </summary>
		public unsafe PathNodeShape(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
			// Must come before the InType and OutType assignments, whose setters write to the
			// native node.
			Init();
			// GetObjectData stores these values as shorts, so they are read back with GetInt16 and
			// cast.
			InType = (VectorType_e)info.GetInt16("InType");
			OutType = (VectorType_e)info.GetInt16("OutType");
			m_eTransitionType = (PathNodeTransitionTypes_e)info.GetInt16("TransitionType");
			m_eTransitionDimension = (PathNodeTransitionDimensions_e)info.GetInt16("TransitionDimension");
			m_bIgnoreRotation = info.GetBoolean("IgnoreRotation");
		}

		/// <summary>
		/// Creates the native node the path holds; it belongs to the path, so DeInit only drops it.
		/// </summary>
		public override unsafe void Init()
		{
			m_pNativeInstance = (VisPathNode_cl*)VisionBase.VBaseAlloc_rel(sizeof(VisPathNode_cl));
		}

		private unsafe void
		DestroyBoundingBox()
		{
			// Leaves the field as it is; DeInit clears it after its own free, and ShapeManager
			// calls DeInit before Dispose.
			VisionBase.VBaseDealloc_rel(m_pSelectionBoundingBox);
		}

		public override unsafe void DeInit()
		{
			if (this.m_pSelectionBoundingBox != null)
			{
				VisionBase.VBaseDealloc_rel(m_pSelectionBoundingBox);
				m_pSelectionBoundingBox = null;
			}

			PathShape pParentPath = (PathShape)this.Parent;
			// A null parent skips the removal.
			if (pParentPath != null) pParentPath.RemoveNode(this,false);

			m_pNativeInstance = null;

			base.DeInit();
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData (info, ctxt);

			info.AddValue("PathNodeShape_Version", (short)3);
			info.AddValue("InType",(short)m_eInType);
			info.AddValue("OutType",(short)m_eOutType);
			info.AddValue("TransitionType",(short)m_eTransitionType);
			info.AddValue("TransitionDimension",(short)m_eTransitionDimension);
			info.AddValue("IgnoreRotation",m_bIgnoreRotation);
		}

		public unsafe override void OnDeserialization(Object sender)
		{
			base.OnDeserialization(sender);

			// Min starts at float.MaxValue and max at float.MinValue, an empty box that the first
			// point added replaces on both ends.
			m_pSelectionBoundingBox = (VisBoundingBox_cl*)VisionBase.VBaseAlloc_rel(32u);
			if (m_pSelectionBoundingBox != null)
			{
				*m_pSelectionBoundingBox = new VisBoundingBox_cl(
					float.MaxValue,
					float.MaxValue,
					float.MaxValue,
					1.0f,
					float.MinValue,
					float.MinValue,
					float.MinValue,
					1.0f);
			}

			// Assigning the position to itself runs the setter, which copies the deserialized
			// position into the native node made by the constructor.
			this.Position = Position;
		}

		public override XmlElement
		Export(XmlDocument pDocument,	XmlElement pParent)
		{
			// The element is named after TypeName in lower case, so "pathnode".
			XmlElement pShapeChild = pDocument.CreateElement(TypeName.ToLower());
			pShapeChild.SetAttribute("name",this.m_strShapeName);

			bool bIgnoreRotation;
			XmlElement pChild, pPositionChild;
			
			// Enums are written as their numeric values, the same shorts GetObjectData uses.
			pShapeChild.SetAttribute("in", ((short)this.m_eInType).ToString());

			pShapeChild.SetAttribute("out",((short)this.m_eOutType).ToString());
			
			pPositionChild = pDocument.CreateElement("position");
			Position.Export(pDocument, pPositionChild);
			pShapeChild.AppendChild(pPositionChild);
			pChild = pDocument.CreateElement("transition");

			pChild.SetAttribute("type",((short)(this.m_eTransitionType)).ToString());

			pChild.SetAttribute("dimension",((short)(this.m_eTransitionDimension)).ToString());

			bIgnoreRotation = this.m_bIgnoreRotation;
			// bool.ToString gives "True" or "False".
			pChild.SetAttribute("ignore_rotation",bIgnoreRotation.ToString());

			pShapeChild.AppendChild(pChild);
			// The node element is appended to pParent and also returned.
			pParent.AppendChild(pShapeChild);

			return pShapeChild;
		}

		#region "get / set"

		public override string
		TypeName
		{
			get {	return "PathNode"; }
		}

		[Browsable(false)]
		public unsafe VisPathNode_cl*
		NativeInstance
		{
			get {return this.m_pNativeInstance;}
		}

		/// <summary>
		/// Only forwards to the base; no native visibility flag is set for a path node.
		/// </summary>
		[Browsable(false)]
		public override bool
		Visible
		{
			set
			{
				base.Visible = value;
			}
		}

		[Browsable(false)]
		public override unsafe VisBoundingBox_cl*
		SelectionBoundingBox
		{
			get
			{
				// Null until OnDeserialization has allocated it.
				if (m_pSelectionBoundingBox == null)
					return null;
				// Rebuilt on each read: reset to the empty box, then narrowed to the node's
				// position.
				m_pSelectionBoundingBox->m_vMin.x = float.MaxValue;
				m_pSelectionBoundingBox->m_vMin.y = float.MaxValue;
				m_pSelectionBoundingBox->m_vMin.z = float.MaxValue;
				m_pSelectionBoundingBox->m_vMax.x = float.MinValue;
				m_pSelectionBoundingBox->m_vMax.y = float.MinValue;
				m_pSelectionBoundingBox->m_vMax.z = float.MinValue;

				VisVector_cl* pPosition = Position.NativeInstance;
				(&m_pSelectionBoundingBox->m_vMin)->SetMin(pPosition);
				(&m_pSelectionBoundingBox->m_vMax)->SetMax(pPosition);

				// Gives the point a size; a node at (10, 0, 5) goes from a zero-size box at that
				// point to one grown by 25 around it.
				m_pSelectionBoundingBox->ExpandBy(25.0f);

				return m_pSelectionBoundingBox;
			}
		}

		public override unsafe Vector3f
		Position
		{
			set
			{
				base.Position = value;
				// No null check, so Init must have run first.
				this.m_pNativeInstance->SetPosition(value.NativeInstance);
			}
		}

		[Category("Interpolation"),
		DisplayName("In Type"),
		Description("The tangent generation type for the in-tangent.")]
		public unsafe VectorType_e
		InType
		{
			get{ return this.m_eInType;}
			set
			{
				this.m_eInType = value;
				// Converted by numeric value, so VectorType_e and PathNodeType_e values must line
				// up.
				this.m_pNativeInstance->SetInType((VisPathNode_cl.PathNodeType_e)value);
			}	
		}

		[Category("Interpolation"),
		DisplayName("Out Type"),
		Description("The tangent generation type for the out-tangent.")]
		public unsafe	VectorType_e
		OutType
		{
			get{return this.m_eOutType;}
			set
			{
				this.m_eOutType = value;
				this.m_pNativeInstance->SetOutType((VisPathNode_cl.PathNodeType_e) value);
			}	
		}

		/// <summary>
		/// These transition settings never reach the native node; they are output only through
		/// GetObjectData and Export.
		/// </summary>
		[Category("Transition"),
		DisplayName("Type"),
		Description("The transition type for the node.")]
		public PathNodeTransitionTypes_e
		TransitionType
		{
			get{return this.m_eTransitionType;}
			set{this.m_eTransitionType = value;}	
		}

		[Category("Transition"),
		DisplayName("Dimension"),
		Description("The transition dimension for the node.")]
		public PathNodeTransitionDimensions_e
		TransitionDimension
		{
			get{return this.m_eTransitionDimension;}
			set{this.m_eTransitionDimension = value;}	
		}

		[Category("Transition"),
		DisplayName("Ignore Rotation"),
		Description("Whether or not rotation is ignored when this node is traversed.")]
		public bool
		IgnoreRotation
		{
			get{return this.m_bIgnoreRotation;}
			set{this.m_bIgnoreRotation = value;}	
		}
		#endregion

		[HandleProcessCorruptedStateExceptions]
		protected override void
		Dispose(bool bDisposing)
		{
			// Only an explicit dispose frees the box; the base dispose still runs if that free
			// throws.
			if (bDisposing)
			{
				try
				{
					DestroyBoundingBox();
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
}

/*
 * Wraps engine objects for an editor. OrientedBoundingBox and EntityListWrapper each own a block
 * from VBaseAlloc_rel that holds a native box or vector, and they forward calls on it to Module1
 * functions until Dispose frees it. Shape is the abstract base of editor shapes: it holds a
 * transform, a parent and a child list, and a set of flags, several of which a setter pushes down
 * to every child. Shapes reach the rest of the editor through ShapeManager, which they join after
 * deserialization and which destroys their children in DeInit. Both Shape and OrientedBoundingBox
 * save themselves through ISerializable and write XML through Export.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;

namespace EditorBase
{
	[Serializable()]
	public partial class OrientedBoundingBox : ISerializable, IDisposable
	{
		/// <summary>
		/// Owned by this wrapper from the constructor until ReleaseNativeInstance, which frees it
		/// and sets it back to null.
		/// </summary>
		private unsafe RalvoBex.OrientedBoundingBox* m_pNativeInstance;

		public unsafe OrientedBoundingBox()
		{
			// The 116-byte block is raw memory; NativeOrientedBox_Construct runs the native
			// constructor in it and returns the pointer kept in m_pNativeInstance.
			RalvoBex.OrientedBoundingBox* memory = (RalvoBex.OrientedBoundingBox*)Module1.VBaseAlloc_rel(116u);
			bool constructed = false;
			RalvoBex.OrientedBoundingBox* instance;
			try
			{
				// If the allocation fails, the wrapper keeps a null pointer, and every later
				// member dereferences or forwards that null.
				if (memory != null)
				{
					instance = Module1.NativeOrientedBox_Construct(memory);
				}
				else
				{
					instance = null;
				}
				constructed = true;
			}
			finally
			{
				// constructed stays false only if the native constructor throws; the finally block
				// then deletes the raw block so it is not leaked before the exception leaves.
				if (!constructed)
				{
					Module1.delete(memory);
				}
			}
			this.m_pNativeInstance = instance;
		}
		private unsafe void ReleaseNativeInstance()
		{
			// Frees the block with the same allocator family that made it; clearing the field
			// afterwards makes GetNativeObject return null once the box is disposed.
			Module1.VBaseDealloc_rel(this.m_pNativeInstance);
			this.m_pNativeInstance = null;
		}
		public unsafe Vector3f Position
		{
			get
			{
				// Built from the address of the native m_vPosition field, so the getter reads the
				// native box and holds no managed copy of its own.
				return new Vector3f(&this.m_pNativeInstance->m_vPosition);
			}
			set
			{
				// Writes go through the native setter rather than the field address, so any work
				// that setter does on a change is kept.
				Module1.NativeOrientedBox_SetPosition(this.m_pNativeInstance, value.NativeInstance);
			}
		}
		public unsafe Vector3f Extents
		{
			get
			{
				return new Vector3f(&this.m_pNativeInstance->m_vExtents);
			}
			set
			{
				Module1.NativeOrientedBox_SetExtents(this.m_pNativeInstance, value.NativeInstance);
			}
		}
		/// <summary>
		/// Both pointers are handed to native code unchanged; the caller keeps ownership of the box
		/// and the matrix.
		/// </summary>
		public unsafe void SetFromBoundingBoxAndRotation(VisBoundingBox_cl* bbox, VisMatrix3x3_cl* mRotation)
		{
			Module1.NativeOrientedBox_SetFromAABBox(this.m_pNativeInstance, bbox, mRotation);
		}
		/// <summary>
		/// Copies the native state of other into this box; other stays owned by its caller.
		/// </summary>
		public unsafe void SetFromNative(RalvoBex.OrientedBoundingBox* other)
		{
			Module1.NativeOrientedBox_CopyFrom(this.m_pNativeInstance, other);
		}
		/// <summary>
		/// iAxis and fLength are passed straight to native code, with no range check here.
		/// </summary>
		public unsafe void SetExtent(int iAxis, float fLength)
		{
			Module1.NativeOrientedBox_SetExtent(this.m_pNativeInstance, iAxis, fLength);
		}
		public unsafe void DebugRender(VColorRef* color)
		{
			Module1.NativeOrientedBox_DebugRender(this.m_pNativeInstance, color);
		}
		/// <summary>
		/// The pointer stays owned by this wrapper; a caller must not free it or use it after
		/// Dispose.
		/// </summary>
		public unsafe RalvoBex.OrientedBoundingBox* GetNativeObject()
		{
			return this.m_pNativeInstance;
		}
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The native block is released only on an explicit Dispose, which passes true.
			if (disposing)
			{
				this.ReleaseNativeInstance();
			}
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// Base class for editor shapes; the children listed in m_pChildren always have this shape as
	/// their Parent, because the Parent setter is the only code shown that edits that list.
	/// </summary>
	[Serializable()]
	public abstract class Shape : ISerializable, IDeserializationCallback, System.ComponentModel.INotifyPropertyChanged, IDisposable
	{
		// Event: PropertyChanged
		private PropertyChangedEventHandler PropertyChanged_delegate;
		public virtual event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Synchronized add and remove serialize changes to the handler list across
				// threads.
				this.PropertyChanged_delegate = (PropertyChangedEventHandler)Delegate.Combine(this.PropertyChanged_delegate, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.PropertyChanged_delegate = (PropertyChangedEventHandler)Delegate.Remove(this.PropertyChanged_delegate, value);
			}
		}
		[SpecialName()]
		protected virtual void raise_PropertyChanged(object obj0, PropertyChangedEventArgs ev1)
		{
			// Copying the delegate into a local first means a handler removed on another thread
			// between the null check and the call cannot leave a null to invoke.
			PropertyChangedEventHandler eventDelegate = this.PropertyChanged_delegate;
			if (eventDelegate != null)
			{
				eventDelegate(obj0, ev1);
			}
		}
		// Event: OnShapeSelected
		private EventHandler OnShapeSelected_delegate;
		public event EventHandler OnShapeSelected
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.OnShapeSelected_delegate = (EventHandler)Delegate.Combine(this.OnShapeSelected_delegate, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.OnShapeSelected_delegate = (EventHandler)Delegate.Remove(this.OnShapeSelected_delegate, value);
			}
		}
		[SpecialName()]
		protected void raise_OnShapeSelected(object obj0, EventArgs ev1)
		{
			EventHandler eventDelegate = this.OnShapeSelected_delegate;
			if (eventDelegate != null)
			{
				eventDelegate(obj0, ev1);
			}
		}
		// Event: OnShapeDeSelected
		private EventHandler OnShapeDeSelected_delegate;
		public event EventHandler OnShapeDeSelected
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.OnShapeDeSelected_delegate = (EventHandler)Delegate.Combine(this.OnShapeDeSelected_delegate, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.OnShapeDeSelected_delegate = (EventHandler)Delegate.Remove(this.OnShapeDeSelected_delegate, value);
			}
		}
		[SpecialName()]
		protected void raise_OnShapeDeSelected(object obj0, EventArgs ev1)
		{
			EventHandler eventDelegate = this.OnShapeDeSelected_delegate;
			if (eventDelegate != null)
			{
				eventDelegate(obj0, ev1);
			}
		}
		/// <summary>
		/// The hierarchy links are kept in step by the Parent setter; write them directly only
		/// during construction or deserialization.
		/// </summary>
		protected Shape m_pParent;
		protected ArrayList m_pChildren;
		protected ShapeGroup m_pShapeGroup;
		protected internal string m_strShapeName;
		protected Vector3f m_vPosition;
		protected Vector3f m_vEulerAngles;
		protected Matrix3x3 m_mRotation;
		protected Vector3f m_vScale;
		protected bool m_bSelected;
		protected bool m_bVisible;
		protected bool m_bCanSelect;
		protected bool m_bCanEdit;
		protected bool m_bIsDragging;
		protected bool m_bCanSave;
		protected internal bool m_bCanExport;
		protected bool m_bCanManuallyDelete;
		protected bool m_bCanRender;
		protected short m_iGizmoOptions;
		protected bool m_bDisplayInTreeView;
		protected string m_strTreeViewCategory;
		public ShapeEventHandler Removed;
		/// <summary>
		/// Defaults: visible, selectable, editable, savable, exportable, deletable and renderable,
		/// but not selected and not shown in the tree view.
		/// </summary>
		public Shape()
		{
			this.m_pParent = null;
			this.m_pShapeGroup = null;
			this.m_bSelected = false;
			this.m_bVisible = true;
			this.m_bCanSelect = true;
			this.m_bCanEdit = true;
			this.m_bCanSave = true;
			this.m_bCanExport = true;
			this.m_bCanManuallyDelete = true;
			this.m_bCanRender = true;
			this.m_iGizmoOptions = 511;
			this.m_bDisplayInTreeView = false;
			this.m_strTreeViewCategory = "Miscellaneous";
			// TypeName is virtual, so the override of the most derived class supplies the default
			// name, even though its constructor has not run yet.
			this.m_strShapeName = this.TypeName;
			this.m_vPosition = new Vector3f();
			this.m_mRotation = new Matrix3x3();
			this.m_vScale = new Vector3f(1f, 1f, 1f);
			this.m_pChildren = new ArrayList();
			// Subscribing to the vector and matrix objects routes edits made directly on them back
			// through the virtual Position, Rotation and Scale setters.
			this.m_vPosition.PropertyChanged += new PropertyChangedEventHandler(this.OnPositionChanged);
			this.m_mRotation.PropertyChanged += new PropertyChangedEventHandler(this.OnRotationChanged);
			this.m_vScale.PropertyChanged += new PropertyChangedEventHandler(this.OnScaleChanged);
		}
		/// <summary>
		/// Reads what GetObjectData writes (version 6); the flags it does not write get the
		/// defaults of the parameterless constructor. The children are restored from their
		/// Shape_Child entries.
		/// </summary>
		protected Shape(SerializationInfo info, StreamingContext ctxt)
		{
			// Parent, group and children refer back to this shape. Those still being restored are
			// recorded without their type, so they are read as object: asking for their own type
			// would make the formatter try to convert them.
			this.m_pParent = (Shape)info.GetValue("m_pParent", typeof(object));
			this.m_strShapeName = info.GetString("m_strShapeName");
			this.m_vPosition = (Vector3f)info.GetValue("m_vPosition", typeof(Vector3f));
			this.m_mRotation = (Matrix3x3)info.GetValue("m_mRotation", typeof(Matrix3x3));
			this.m_vScale = (Vector3f)info.GetValue("m_vScale", typeof(Vector3f));
			this.m_pShapeGroup = (ShapeGroup)info.GetValue("m_pShapeGroup", typeof(object));
			this.m_bCanEdit = info.GetBoolean("m_bCanEdit");
			this.m_bCanSelect = info.GetBoolean("m_bCanSelect");
			this.m_bCanExport = info.GetBoolean("m_bCanExport");
			this.m_bCanRender = info.GetBoolean("m_bCanRender");
			this.m_pChildren = new ArrayList();
			// Children are numbered from 1 to Shape_ChildCount, matching the contiguous numbering
			// GetObjectData writes.
			short iChildCount = info.GetInt16("Shape_ChildCount");
			for (short i = 1; i <= iChildCount; i++)
			{
				this.m_pChildren.Add(info.GetValue("Shape_Child" + Convert.ToString(i), typeof(object)));
			}
			this.m_bVisible = true;
			this.m_bCanSave = true;
			this.m_bCanManuallyDelete = true;
			this.m_iGizmoOptions = 511;
			this.m_strTreeViewCategory = "Miscellaneous";
			// The transform objects here are the deserialized ones, so the change handlers must be
			// attached again, as the parameterless constructor does.
			this.m_vPosition.PropertyChanged += new PropertyChangedEventHandler(this.OnPositionChanged);
			this.m_mRotation.PropertyChanged += new PropertyChangedEventHandler(this.OnRotationChanged);
			this.m_vScale.PropertyChanged += new PropertyChangedEventHandler(this.OnScaleChanged);
		}
		/// <summary>
		/// Leaving the parent through the Parent setter also takes this shape out of the parent's
		/// Children and raises ShapeHierarchyChanged.
		/// </summary>
		private void InternalDeInit()
		{
			this.m_bSelected = false;
			this.Parent = null;
		}
		public void OnPositionChanged(object s, PropertyChangedEventArgs e)
		{
			// Passes a new Vector3f built from the field to the virtual setter, so an override of
			// Position also sees a change made directly on the vector.
			this.Position = new Vector3f(this.m_vPosition);
		}
		public void OnRotationChanged(object s, PropertyChangedEventArgs e)
		{
			this.Rotation = new Matrix3x3(this.m_mRotation);
		}
		public void OnScaleChanged(object s, PropertyChangedEventArgs e)
		{
			this.Scale = new Vector3f(this.m_vScale);
		}
		public void AddChild(Shape pShape)
		{
			// A null shape, this shape, or a shape already parented here is ignored; otherwise the
			// Parent setter moves it from any former parent into this list.
			if (pShape != null && pShape != this && pShape.Parent != this)
			{
				pShape.Parent = this;
			}
		}
		public void RemoveChild(Shape pShape)
		{
			// Only a direct child of this shape is detached; a shape with another parent is left
			// as it is.
			if (pShape != null && pShape != this && pShape.Parent == this)
			{
				pShape.Parent = null;
			}
		}
		public virtual System.Windows.Forms.ContextMenu GetContextMenu()
		{
			return null;
		}
		/// <summary>
		/// Writes the shape's own transform, name and flags, then every child whose CanSave is
		/// true.
		/// </summary>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			info.AddValue("Shape_Version", (short)6);
			info.AddValue("m_pParent", this.m_pParent, typeof(Shape));
			info.AddValue("m_strShapeName", this.m_strShapeName);
			info.AddValue("m_vPosition", this.m_vPosition, typeof(Vector3f));
			info.AddValue("m_mRotation", this.m_mRotation, typeof(Matrix3x3));
			info.AddValue("m_vScale", this.m_vScale, typeof(Vector3f));
			info.AddValue("m_pShapeGroup", this.m_pShapeGroup, typeof(ShapeGroup));
			info.AddValue("m_bCanEdit", this.m_bCanEdit);
			info.AddValue("m_bCanSelect", this.m_bCanSelect);
			info.AddValue("m_bCanExport", this.m_bCanExport);
			info.AddValue("m_bCanRender", this.m_bCanRender);
			// The counter goes up only for saved children, so the keys stay contiguous: with three
			// children where the second has CanSave false, the keys are Shape_Child1 and
			// Shape_Child2 and Shape_ChildCount is 2.
			short iChildCount = 0;
			foreach (Shape shape in this.Children)
			{
				if (shape.CanSave)
				{
					iChildCount = (short)(iChildCount + 1);
					info.AddValue("Shape_Child" + Convert.ToString(iChildCount), shape);
				}
			}
			info.AddValue("Shape_ChildCount", iChildCount);
		}
		/// <summary>
		/// Runs once the whole graph is read; it ensures the child list exists, then registers the
		/// restored shape with ShapeManager.
		/// </summary>
		public virtual void OnDeserialization(object sender)
		{
			if (this.m_pChildren == null)
			{
				this.m_pChildren = new ArrayList();
			}
			ShapeManager.Instance().Add(this);
		}
		public virtual void OnAfterDeserialization(object sender)
		{
		}
		public virtual void Import(string strName)
		{
		}
		public virtual unsafe void Export(VArchive* ar)
		{
		}
		/// <summary>
		/// Returns the element written for this shape; if the shape has a group, the group is
		/// exported first and its element becomes the parent.
		/// </summary>
		public virtual XmlElement Export(XmlDocument pDocument, XmlElement pParent)
		{
			ShapeGroup pShapeGroup = this.m_pShapeGroup;
			if (pShapeGroup != null)
			{
				pParent = pShapeGroup.Export(pDocument, pParent);
			}
			XmlElement pElement = null;
			// GetElementsByTagName searches all descendants, not just direct children, for the
			// lowercased type name; the name attribute is compared without regard to case.
			foreach (XmlNode pNode in pParent.GetElementsByTagName(this.TypeName.ToLower()))
			{
				XmlNode pNameAttribute = pNode.Attributes.GetNamedItem("name");
				if (pNameAttribute != null)
				{
					if (string.Compare(pNameAttribute.Value, this.m_strShapeName, true) == 0)
					{
						pElement = (XmlElement)pNode;
						break;
					}
				}
			}
			if (pElement == null)
			{
				pElement = pDocument.CreateElement(this.TypeName.ToLower());
			}
			// An existing element is reused but emptied of every attribute and child, so each
			// export rewrites it completely.
			pElement.RemoveAll();
			pElement.SetAttribute("name", this.m_strShapeName);
			XmlElement pPosition = pDocument.CreateElement("position");
			this.Position.Export(pDocument, pPosition);
			pElement.AppendChild(pPosition);
			XmlElement pRotation = pDocument.CreateElement("rotation");
			this.Rotation.Export(pDocument, pRotation);
			pElement.AppendChild(pRotation);
			XmlElement pScale = pDocument.CreateElement("scale");
			this.Scale.Export(pDocument, pScale);
			pElement.AppendChild(pScale);
			// Children are nested inside this element; only those with m_bCanExport set are
			// written, and each one may reuse an element it finds there.
			foreach (Shape shape in this.m_pChildren)
			{
				if (shape.m_bCanExport)
				{
					shape.Export(pDocument, pElement);
				}
			}
			// AppendChild on an element already in the document moves it, so a reused element ends
			// up as the last child of pParent.
			pParent.AppendChild(pElement);
			return pElement;
		}
		public virtual void OnExportStarting()
		{
		}
		public virtual void OnExportEnding()
		{
		}
		public void NotifyPropertyChanged(string strInfo)
		{
			this.raise_PropertyChanged(this, new PropertyChangedEventArgs(strInfo));
		}
		/// <summary>
		/// Sets the flag before the handlers run, so they see Selected as true.
		/// </summary>
		public virtual void OnSelected()
		{
			this.m_bSelected = true;
			EventHandler handler = this.OnShapeSelected_delegate;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
		public virtual void OnDeSelected()
		{
			this.m_bSelected = false;
			EventHandler handler = this.OnShapeDeSelected_delegate;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// Recurses through the whole subtree, so every descendant reports IsDragging during a
		/// drag.
		/// </summary>
		public virtual void OnDragBegin()
		{
			this.m_bIsDragging = true;
			foreach (Shape shape in this.m_pChildren)
			{
				shape.OnDragBegin();
			}
		}
		public virtual void OnDragEnd()
		{
			this.m_bIsDragging = false;
			foreach (Shape shape in this.m_pChildren)
			{
				shape.OnDragEnd();
			}
			// Raised after all children have ended their drag, with the property name
			// "DRAG_ENDED".
			this.raise_PropertyChanged(this, new PropertyChangedEventArgs("DRAG_ENDED"));
		}
		[Browsable(false)]
		public virtual bool CanRender
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_bCanRender;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.m_bCanRender = value;
				// The new value is pushed to every descendant, overwriting any different value set
				// on a child before.
				foreach (Shape shape in this.m_pChildren)
				{
					shape.CanRender = value;
				}
			}
		}
		public virtual void Render()
		{
		}
		public virtual void Update()
		{
		}
		public virtual void Init()
		{
		}
		/// <summary>
		/// Takes element 0 each time; the loop ends only when each ShapeManager.Remove call takes
		/// that child out of m_pChildren.
		/// </summary>
		public virtual void DeInit()
		{
			this.m_bSelected = false;
			while (this.m_pChildren.Count > 0)
			{
				Shape pShape = (Shape)this.m_pChildren[0];
				ShapeManager.Instance().Remove(pShape, ShapeRemovalMethod_e.DESTROY_IMMEDIATELY);
			}
		}
		public virtual void OnDeleted()
		{
		}
		[Browsable(false)]
		public bool CanManuallyDelete
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_bCanManuallyDelete;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				// Like CanRender, Visible, CanEdit and CanSelect, this value cascades to every
				// descendant; CanSave and CanExport do not.
				this.m_bCanManuallyDelete = value;
				foreach (Shape shape in this.m_pChildren)
				{
					shape.CanManuallyDelete = value;
				}
			}
		}
		[Browsable(false)]
		public virtual long GUID
		{
			get
			{
				return -1L;
			}
			set
			{
			}
		}
		[Browsable(false)]
		public virtual Shape Parent
		{
			get
			{
				return this.m_pParent;
			}
			set
			{
				// Nothing happens if the parent does not change, so neither the child lists nor
				// ShapeHierarchyChanged are touched.
				Shape pParent = this.m_pParent;
				if (pParent != value)
				{
					if (pParent != null)
					{
						pParent.Children.Remove(this);
					}
					this.m_pParent = value;
					if (value != null)
					{
						value.Children.Add(this);
					}
					// The event of ShapeManager is raised only after both the old and new parent's
					// lists have been updated.
					if (ShapeManager.Instance().ShapeHierarchyChanged != null)
					{
						ShapeManager.Instance().ShapeHierarchyChanged(this);
					}
				}
			}
		}
		[Browsable(false)]
		public virtual ArrayList Children
		{
			get
			{
				return this.m_pChildren;
			}
		}
		[Browsable(false)]
		public ShapeGroup Group
		{
			get
			{
				return this.m_pShapeGroup;
			}
			set
			{
				// The old group is told to drop this shape before the field changes, and the new
				// group is told to add it after.
				ShapeGroup pShapeGroup = this.m_pShapeGroup;
				if (pShapeGroup != null)
				{
					pShapeGroup.Remove(this);
				}
				this.m_pShapeGroup = value;
				if (value != null)
				{
					value.Add(this);
				}
			}
		}
		[Browsable(false)]
		public virtual bool Visible
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_bVisible;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.m_bVisible = value;
				foreach (Shape shape in this.m_pChildren)
				{
					shape.Visible = value;
				}
			}
		}
		[Browsable(false)]
		public virtual bool CanSave
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_bCanSave;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				// Not cascaded: GetObjectData checks the flag on each child, so a child can be
				// left out of a save while its parent is saved.
				this.m_bCanSave = value;
			}
		}
		[Category("Exporting"), DisplayName("Exportable"), Browsable(true), Description("Sets whether this shape can be exported or not.  Useful for shapes that need to persist in the editor only.")]
		public bool CanExport
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_bCanExport;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.m_bCanExport = value;
			}
		}
		[Browsable(false)]
		public virtual bool CanEdit
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_bCanEdit;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.m_bCanEdit = value;
				foreach (Shape shape in this.m_pChildren)
				{
					shape.CanEdit = value;
				}
			}
		}
		[Browsable(false)]
		public virtual bool IsDragging
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_bIsDragging;
			}
		}
		[Browsable(false)]
		public virtual bool CanSelect
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_bCanSelect;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.m_bCanSelect = value;
				foreach (Shape shape in this.m_pChildren)
				{
					shape.CanSelect = value;
				}
			}
		}
		[Browsable(false)]
		public bool Selected
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_bSelected;
			}
		}
		[Browsable(false)]
		public virtual unsafe VisBoundingBox_cl* SelectionBoundingBox
		{
			get
			{
				return null;
			}
		}
		[Browsable(false)]
		public short GizmoOptions
		{
			get
			{
				return this.m_iGizmoOptions;
			}
			set
			{
				this.m_iGizmoOptions = value;
			}
		}
		[ReadOnly(true), Description("The name of the Shape."), DisplayName("Name"), Category("General"), Browsable(true)]
		public string ShapeName
		{
			get
			{
				return this.m_strShapeName;
			}
			set
			{
				this.m_strShapeName = value;
			}
		}
		[DisplayName("Type"), ReadOnly(true), Description("The type of the Shape."), Category("General")]
		public virtual string TypeName
		{
			get
			{
				return "Shape";
			}
		}
		[Exportable(true), Category("Transform"), Description("Scale of entity.")]
		public virtual unsafe Vector3f Scale
		{
			get
			{
				return this.m_vScale;
			}
			set
			{
				// Each of the three components below 0.1 is raised to 0.1 in the vector passed in,
				// so a value of (0, 2, -1) is stored as (0.1, 2, 0.1).
				for (int i = 0; i < 3; i++)
				{
					short index = (short)i;
					if (*value.op_Subscript(index) < 0.1f)
					{
						*value.op_Subscript(index) = 0.1f;
					}
				}
				// Copying into the existing vector keeps the PropertyChanged subscription made in
				// the constructor; an equal value is not written.
				Vector3f curScale = this.m_vScale;
				if (curScale.IsEqualTo(value) == 0)
				{
					curScale.CopyFrom(value);
				}
			}
		}
		[Category("Transform"), Description("Rotation of entity.")]
		public virtual Matrix3x3 Rotation
		{
			get
			{
				return this.m_mRotation;
			}
			set
			{
				// The incoming matrix is copied into the existing one and then normalized, so the
				// stored rotation may differ from value.
				Matrix3x3 rotation = this.m_mRotation;
				if (!rotation.IsEqualTo(value))
				{
					rotation.CopyFrom(value);
					this.m_mRotation.Normalize();
				}
			}
		}
		[Category("Transform"), Description("Position of entity.")]
		public virtual Vector3f Position
		{
			get
			{
				return this.m_vPosition;
			}
			set
			{
				// Copied into the existing vector like Scale, so the constructor's subscription
				// keeps working; an unchanged value writes and raises nothing.
				Vector3f curPosition = this.m_vPosition;
				if (curPosition.IsEqualTo(value) == 0)
				{
					curPosition.CopyFrom(value);
					this.NotifyPropertyChanged("Position");
				}
			}
		}
		[Browsable(false)]
		public virtual bool DisplayInTreeView
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return this.m_bDisplayInTreeView;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				this.m_bDisplayInTreeView = value;
			}
		}
		[Browsable(false)]
		public virtual string TreeViewCategory
		{
			get
			{
				return this.m_strTreeViewCategory;
			}
			set
			{
				this.m_strTreeViewCategory = value;
			}
		}
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.InternalDeInit();
			}
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	/// <summary>
	/// Owns a 16-byte native block laid out as three pointer fields, freed by InternalDeInit on
	/// Dispose.
	/// </summary>
	public class EntityListWrapper : IDisposable
	{
		private unsafe std.VectorOfEntities* m_pxEntityList;

		public unsafe EntityListWrapper()
		{
			std.VectorOfEntities* memory = (std.VectorOfEntities*)Module1.VBaseAlloc_rel(16u);
			bool constructed = false;
			std.VectorOfEntities* entityList;
			try
			{
				if (memory != null)
				{
					// A fresh list has all three pointer fields null, which GetEntityCount reads
					// as 0 entries.
					void** fields = (void**)memory;
					fields[0] = null;
					fields[1] = null;
					fields[2] = null;
				}
				entityList = memory;
				constructed = true;
			}
			finally
			{
				// Deletes the raw block only if the setup above throws before constructed is set.
				if (!constructed)
				{
					Module1.delete(memory);
				}
			}
			this.m_pxEntityList = entityList;
		}
		private unsafe void InternalDeInit()
		{
			std.VectorOfEntities* entityList = this.m_pxEntityList;
			if (entityList != null)
			{
				void** fields = (void**)entityList;
				// The element buffer is freed only if the first field points to one; the fields
				// are then cleared and the 16-byte block itself is freed.
				if (fields[0] != null)
				{
					Module1.Container_OrphanAll((std._Container_base0*)entityList);
					Module1.VBaseDealloc_rel(fields[0]);
				}
				fields[0] = null;
				fields[1] = null;
				fields[2] = null;
				Module1.VBaseDealloc_rel(entityList);
				// Clearing the pointer makes a second call do nothing.
				this.m_pxEntityList = null;
			}
		}
		public unsafe void SetEntityList(std.VectorOfEntities* xEntityList)
		{
			// The m_pxEntityList pointer itself is not replaced, so InternalDeInit later frees
			// whatever buffer that vector holds after VectorSwap.
			Module1.VectorSwap(this.m_pxEntityList, xEntityList);
		}
		public unsafe uint GetEntityCount()
		{
			void** fields = (void**)this.m_pxEntityList;
			// The byte distance between the second and first fields divided by 4: two pointers 40
			// bytes apart give 10 entries.
			return (uint)(((byte*)fields[1] - (byte*)fields[0]) >> 2);
		}
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.InternalDeInit();
			}
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
	public partial class OrientedBoundingBox
	{
		/// <summary>
		/// Chains to the parameterless constructor so the native box exists before the Position and
		/// Extents setters write into it.
		/// </summary>
		public OrientedBoundingBox(Vector3f vPosition, Vector3f vExtents) : this()
		{
			this.Position = vPosition;
			this.Extents = vExtents;
		}

		/// <summary>
		/// Reads the three values GetObjectData writes; OrientedBoundingBox_Version is written but
		/// not read here.
		/// </summary>
		public OrientedBoundingBox(SerializationInfo info, StreamingContext ctxt) : this()
		{
			this.Position = (Vector3f)info.GetValue("Position", typeof(Vector3f));
			this.Extents = (Vector3f)info.GetValue("Extents", typeof(Vector3f));
			this.RotationMatrix = (Matrix3x3)info.GetValue("RotationMatrix", typeof(Matrix3x3));
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			info.AddValue("OrientedBoundingBox_Version", (short)1);
			info.AddValue("Position", this.Position, typeof(Vector3f));
			info.AddValue("Extents", this.Extents, typeof(Vector3f));
			info.AddValue("RotationMatrix", this.RotationMatrix, typeof(Matrix3x3));
		}

		public unsafe Matrix3x3 RotationMatrix
		{
			get
			{
				// Builds a managed matrix and fills it from the native m_mRotation field.
				return new Matrix3x3(true).op_Assign(&this.m_pNativeInstance->m_mRotation);
			}
			set
			{
				VisMatrix3x3_cl mRotation;
				// Copies the nine entries one by one into a stack matrix, in the index order of
				// value, before handing it to SetRotation.
				for (int i = 0; i < 9; i++)
				{
					mRotation.m[i] = value[i];
				}
				this.m_pNativeInstance->SetRotation(&mRotation);
			}
		}

		/// <summary>
		/// Writes position, extents and rotation as child elements of pParent.
		/// </summary>
		public void Export(XmlDocument pDocument, XmlElement pParent)
		{
			// Unlike Shape.Export, no element of its own is made: position, extents and rotation
			// are appended straight to pParent.
			XmlElement pPosition = pDocument.CreateElement("position");
			this.Position.Export(pDocument, pPosition);
			pParent.AppendChild(pPosition);
			XmlElement pExtents = pDocument.CreateElement("extents");
			this.Extents.Export(pDocument, pExtents);
			pParent.AppendChild(pExtents);
			XmlElement pRotation = pDocument.CreateElement("rotation");
			this.RotationMatrix.Export(pDocument, pRotation);
			pParent.AppendChild(pRotation);
		}
	}
}

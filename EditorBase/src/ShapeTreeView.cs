using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EditorBase
{
	/// <summary>
	/// Summary description for ShapeTreeView.
	/// </summary>
	public class ShapeTreeView : TreeView    
	{
		// Selected node list
		private readonly ArrayList m_arrSelected;

		// Last and first selected node
		private TreeNode m_pLastNode;
		private TreeNode m_pFirstNode;

		// Gizmo to update
		private Gizmo m_pGizmo;

		// Locked flag
		private bool m_bLocked;

		// Counter used while generating unique shape names
		private static int m_lCount;

		private System.ComponentModel.IContainer components;


		/// <summary>
		/// The selection list is created before InitializeComponent. If setup throws,
		/// base.Dispose(true) releases the control before the exception is rethrown.
		/// </summary>
		public ShapeTreeView()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			m_arrSelected = new ArrayList();
			m_pGizmo = null;
			m_bLocked = false;

			try
			{
				InitializeComponent();

				// Register event handler
				ShapeManager.Instance().ShapeHierarchyChanged += new ShapeEventHandler(OnShapeHierarchyChanged);
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}


		/// <summary>
		/// Keeps the tree in step with the shape hierarchy. The shape's node is detached from its
		/// current parent and appended under the node of the shape's new parent. Shapes without a
		/// node are ignored.
		/// </summary>
		public void OnShapeHierarchyChanged(Shape pShape)
		{
			TreeNode pParentNode = GetNode(pShape.Parent);
			TreeNode pNode = GetNode(pShape);
			if ( pNode != null )
			{
				pNode.Remove();
				if ( pParentNode != null )
					pParentNode.Nodes.Add(pNode);
				else
					Nodes.Add(pNode);
			}
		}


		#region Node selection


		/// <summary>
		/// Selected node getter	
		/// </summary>
		public ArrayList SelectedNodes
		{
			get { return m_arrSelected; }

			// Assignments are ignored while locked. That happens only while OnAfterSelect pushes
			// the selection to the gizmo, and replacing the list then would disturb that
			// enumeration.
			set
			{
				if ( m_bLocked == false)
				{
					// Paint must be removed before clearing, because RemovePaintFromNodes only
					// touches nodes still in the list.
					RemovePaintFromNodes();
					m_arrSelected.Clear();
					m_arrSelected.InsertRange(0, value);
					PaintSelectedNodes();
				}
			}
		}

		#endregion


		/// <summary>
		/// Selection gizmo
		/// </summary>
		public Gizmo SelectionGizmo
		{
			get { return m_pGizmo; }

			set { m_pGizmo = value; }
		}


		/// <summary>
		///  Adds a ShapeGroup to the tree (will create the group if needed).
		/// </summary>
		public TreeNode AddGroup(string strName, TreeNode pParentNode)
		{
			// Check if group already exists
			if ( pParentNode != null)
			{
				// Matching ignores case and only considers tags of exactly ShapeGroup, not
				// subclasses.
				foreach(TreeNode node in pParentNode.Nodes)
					if ( (node.Tag != null)
						 && (node.Tag.GetType() == typeof(ShapeGroup))
						 && (String.Compare(((ShapeGroup)node.Tag).Name, strName, true) == 0) )
						return node;
			}

			// If group doesn't exist, create it
			TreeNode pNode;
			if (pParentNode == null) 
				pNode = Nodes.Add(strName);
			else
				pNode = pParentNode.Nodes.Add(strName);

			pNode.Tag = new ShapeGroup(strName);
			return pNode;
		}

		
		/// <summary>
		/// Adds the specified shape to the tree.
		/// </summary>
		public TreeNode AddShape(Shape pShape, TreeNode pParentNode)
		{
			if ( pShape == null )
				return null;

			// No allowed to add shapes if shape is locked
			if ( m_bLocked == true )
				return null;

			// Name uniqueness is checked under the given parent, or under the first root node when
			// no parent is given.
			TreeNode pRootNode = (pParentNode != null ? pParentNode : (Nodes.Count > 0 ? Nodes[0] : null));

			// Generate unique name
			string strUniqueName = GenerateShapeName(pShape.ShapeName, pShape.ShapeName, pRootNode);
			pShape.ShapeName = strUniqueName;

			// Add new node
			TreeNode pNode;
			if  (pParentNode == null) 
				pNode = Nodes.Add(strUniqueName);
			else
				pNode = pParentNode.Nodes.Add(strUniqueName);
			pNode.Tag = pShape;

			// Set group
			ShapeGroup pGroup = GetGroup(pNode);
			pShape.Group = pGroup;

			return pNode;
		}

		
		/// <summary>
		/// Removes a shape by Shape pointer (without deleting shapes!).
		/// </summary>
		public void RemoveShape(Shape pShape)
		{
			if ( pShape == null )
				return;

			// Not allowed to remove shapes if tree is locked
			if ( m_bLocked == true )
				return;

			TreeNode pNode = GetNode(pShape);
			if ( pNode != null )
			{
				// The node leaves the selection before it leaves the tree, so no removed node
				// stays in the list.
				pShape.Group = null;

				// Check if this is a selected node
				if ( m_arrSelected.Contains(pNode) )
					m_arrSelected.Remove(pNode);
				PaintSelectedNodes();

				pNode.Tag = null;
				Nodes.Remove(pNode);
			}
		}


		/// <summary>
		/// Gets the tree view node for the specified Object.
		/// </summary>
		public TreeNode GetNode(Object pObject, TreeNode pRootNode)
		{
			if ( pObject == null || pRootNode == null )
				return null;

			if ( pRootNode.Tag == pObject )
				return pRootNode;

			foreach (TreeNode pNode in pRootNode.Nodes)
			{
				if (pNode.Tag == pObject)
					return pNode;
				TreeNode pResultNode = GetNode(pObject, pNode);
				if ( pResultNode != null)
					return pResultNode;
			}
			return null;
		}


		/// <summary>
		/// Only the subtree of the first root node is searched, so nodes under later roots are
		/// never found.
		/// </summary>
		public TreeNode GetNode(Object pObject)
		{
			return GetNode(pObject, Nodes.Count > 0 ? Nodes[0] : null);
		}


		/// <summary>
		/// Gets the shape group given a tree view node.
		/// </summary>
		public ShapeGroup GetGroup(TreeNode pNode)
		{
			if ( pNode == null )
				return null;

			TreeNode pCurNode = pNode;
			while( pCurNode != null )
			{
				if ( (pCurNode.Tag != null) && ( pCurNode.Tag.GetType() == typeof(ShapeGroup)) )
					return (ShapeGroup)pCurNode.Tag;

				if ( pCurNode.Parent == null )
					return null;

				pCurNode = pCurNode.Parent;
			}

			return null;
		}


		public ShapeGroup GetGroup(Shape pShape)
		{
			if ( pShape == null )
				return null;
			else
				return GetGroup(GetNode(pShape));
		}

		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					// Unregister event handler
					if ( ShapeManager.Instance().ShapeHierarchyChanged != null )
						ShapeManager.Instance().ShapeHierarchyChanged -= new ShapeEventHandler(OnShapeHierarchyChanged);

					if(components != null)
					{
						components.Dispose();
					}
				}
			}
			finally
			{
				base.Dispose( disposing );
			}
		}


		/// <summary>
		/// Generates an unique name based on the current node list by adding a number
		/// to the suggested name.
		/// </summary>
		protected string GenerateShapeName(string strName, String strGeneratedName, TreeNode pRootNode)
		{
			if ( pRootNode == null )
				return strGeneratedName;

			// We are concerned only with the siblings which are of the same group so find the group
			TreeNode pGroupNode = GetNode(GetGroup(pRootNode));
			if ( pGroupNode != null)
				pRootNode = pGroupNode;
		
			foreach (TreeNode pNode in pRootNode.Nodes)
			{
				if ( String.Compare(pNode.Text, strGeneratedName, true) == 0 )
				{
					m_lCount = m_lCount + 1;
					strGeneratedName = GenerateShapeName(strName, strName+Convert.ToString(m_lCount), pRootNode);
					break;
				}
			}

			m_lCount = 0;
			return strGeneratedName;
		}

		#region Event handling functions

		protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
		{
			base.OnBeforeSelect(e);
			// Only an exact modifier match counts, so Ctrl+Shift acts as a plain click.
			bool bControl = (ModifierKeys == Keys.Control) ? true : false;
			bool bShift = (ModifierKeys == Keys.Shift) ? true : false;

			// Deselect node
			if (bControl == true && m_arrSelected.Contains(e.Node))
			{
				// Ctrl-click on an already selected node cancels the native selection and only
				// drops the node from the list, so OnAfterSelect does not run.
				e.Cancel = true;

				RemovePaintFromNodes();
				m_arrSelected.Remove(e.Node);
				PaintSelectedNodes();
				return;
			}
			else
			{
				// A Shift-click keeps the previous anchor. Any other click makes this node the
				// anchor.
				m_pLastNode = e.Node;
				if ( bShift != true || m_pFirstNode == null)
					m_pFirstNode = e.Node;
			}
		}


		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect (e);
			bool bControl = (ModifierKeys == Keys.Control) ? true : false;
			bool bShift = (ModifierKeys == Keys.Shift) ? true : false;

			if (bControl == true)
			{
				// Deselect/select node
				if ( !m_arrSelected.Contains(e.Node) )
				{
					m_arrSelected.Add(e.Node);
				}
				else
				{
					RemovePaintFromNodes();
					m_arrSelected.Remove(e.Node);
				}
				PaintSelectedNodes();

			}
			else if ( bShift == true)
			{
				// Select a series of nodes

				// We only accept nodes on the same level	
				// Don't accept parent selection
				// Ignore if already in selected list

				// Begin at last selected node and stop as soon as we meet the currently selected node
				Queue arrSelectedNodes = new Queue();
				TreeNode pUpperNode = m_pFirstNode;
				TreeNode pDownNode = e.Node;

				// Shift ranges cover four cases: the target is a direct child of the anchor, the
				// anchor is a direct child of the target, both are siblings, or neither, in which
				// case only the two endpoints are added.
				if ( m_pFirstNode.Nodes.Contains(e.Node) )
				{
					// Going down in tree
					
					// Upwards it goes
					TreeNode pNode = pDownNode;
					// Climbs from the child up to and including the upper node, then stops at the
					// upper node's parent.
					while( pNode != pUpperNode.Parent )
					{
						if ( !m_arrSelected.Contains(pNode) )
							arrSelectedNodes.Enqueue(pNode);
						pNode = pNode.Parent;
					}

					// We have already caught the Parent, Ignore it now
				}
				else if ( e.Node.Nodes.Contains(pUpperNode) )
				{
					// Going up in tree

					// Using this trick, we can use the downwards code
					TreeNode pTemp = pUpperNode;
					pUpperNode = pDownNode;
					pDownNode = pTemp;

					// Upwards it goes
					TreeNode pNode = pDownNode;
					while( pNode != pUpperNode.Parent )
					{
						if ( !m_arrSelected.Contains(pNode) )
							arrSelectedNodes.Enqueue(pNode);
						pNode = pNode.Parent;
					}

					// We have already caught the Parent, Ignore it now
				
				}
				// check the path
				else if (((pUpperNode.Parent == null) && (pDownNode.Parent == null))
					|| ( pUpperNode.Parent != null && pUpperNode.Parent.Nodes.Contains(pDownNode)))
				{
					// Are we going up or down
					int iUpIndex = pUpperNode.Index;
					int iDownIndex = pDownNode.Index; 
					// Swaps so the range runs forward by index. Anchor 5 and target 2 start at
					// index 2.
					if( iDownIndex < iUpIndex )
					{
						// Using this trick, we can use the downwards code

						TreeNode pTemp = pUpperNode;
						pUpperNode = pDownNode;
						iUpIndex = pDownNode.Index;
						iDownIndex = pTemp.Index;
					}

					// Downwards it goes
					TreeNode pNode = pUpperNode;
					if( iUpIndex <= iDownIndex )
					{
						// Inclusive count. Indexes 2 to 5 give 4 nodes, visited through NextNode.
						int iCount = iDownIndex - iUpIndex + 1;
						while( iCount-- > 0)
						{
							if ( !m_arrSelected.Contains(pNode) )
								arrSelectedNodes.Enqueue(pNode);
							pNode = pNode.NextNode;
						} 
					}
				}
				else
				{
					// Always select/deselect pDownNode and pUpperNode
					if ( !m_arrSelected.Contains(pUpperNode) )
						arrSelectedNodes.Enqueue(pUpperNode);

					if ( !m_arrSelected.Contains(pDownNode) )
						arrSelectedNodes.Enqueue(pDownNode);
					
				}

				// Add queued nodes to selection
				m_arrSelected.AddRange(arrSelectedNodes);

				PaintSelectedNodes();

				// Save reference to last node
				m_pFirstNode = e.Node;
			}
			else
			{
				if ( m_arrSelected.Count > 0 )
				{
					RemovePaintFromNodes();
					m_arrSelected.Clear();
				}

				// Select/deselect node
				m_arrSelected.Add(e.Node);
			}


			// Update gizmo
			Gizmo pGizmo = m_pGizmo;
			if ( pGizmo != null )
			{
				// Locks the tree so that SelectedNodes assignments, AddShape and RemoveShape are
				// ignored while the gizmo is refilled.
				m_bLocked = true;
				pGizmo.ClearSelection();
				foreach(TreeNode pNode in m_arrSelected)
				{
					Object pTag = pNode.Tag;
					// Only Shape tags, including subclasses, reach the gizmo. Group nodes are
					// skipped.
					if ( pTag.GetType() == typeof(Shape) || pTag.GetType().IsSubclassOf(typeof(Shape)) )
						m_pGizmo.AddToSelection((Shape)pTag, true);
				}
				m_bLocked = false;
			}
		}


		protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
		{
			base.OnAfterLabelEdit (e);

			// If we accept editing...
			if ( e.CancelEdit != true  && e.Label != null )
			{
				TreeNode pNode = e.Node;

				Object pTag = pNode.Tag;
				if ( pTag.GetType() == typeof(ShapeGroup) )
				{
					((ShapeGroup)pTag).Name = e.Label;
				}
				// Shape labels are made unique within their group, or under the first root node
				// when there is no group. The shape then takes the final text as its name.
				if ( pTag.GetType() == typeof(Shape) || pTag.GetType().IsSubclassOf(typeof(Shape)) )
				{
					pNode.Text =
						GenerateShapeName(e.Label, e.Label,
						GetNode(GetGroup(pNode)) != null ? GetNode(GetGroup(pNode)) : (Nodes.Count > 0 ? Nodes[0] : null) );
                        
					((Shape)pTag).ShapeName = pNode.Text;
				}
			}
		}


		protected override void OnItemDrag(ItemDragEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.DoDragDrop(e.Item, DragDropEffects.Move);
			}
		}


		protected override void OnDragEnter(DragEventArgs e)
		{
			// Only TreeNode payloads are accepted, and only as a move.
			e.Effect = (e.Data.GetDataPresent(typeof(TreeNode))
				? DragDropEffects.Move
				: DragDropEffects.None);
		}


		protected override void OnDragOver(DragEventArgs e)
		{
			if (!e.Data.GetDataPresent(typeof(TreeNode)))
				return;

			TreeNode pTargetNode;

			Point pt = new Point(e.X, e.Y);

			pt = PointToClient(pt);

			pTargetNode = GetNodeAt(pt);
			// Work happens only when the hovered node changes. Selecting it for feedback also runs
			// the selection handlers.
			if (this.SelectedNode != pTargetNode)
			{
				SelectedNode = pTargetNode;
				TreeNode pSourceNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
				e.Effect = DragDropEffects.Move;

				//Make sure we are not trying to drag an ascendant node to a child node.
				while(pTargetNode!=null)
				{
					if(pTargetNode == pSourceNode) {e.Effect = DragDropEffects.None;} 
					pTargetNode = pTargetNode.Parent;
				}
			}
		}


		protected override void OnDragDrop(DragEventArgs e)
		{
			if (!e.Data.GetDataPresent(typeof(TreeNode)))
				return;

			TreeNode pSourceNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
			TreeNode pTargetNode;

			Point pt = new Point(e.X, e.Y);

			pt = PointToClient(pt);

			pTargetNode = GetNodeAt(pt);

			// Ensure that there is a target node. (i.e. Nobody dropped on an empty area)
			// Confirm that the source and the target nodes are not the same node.
			// Confirm that the target node is not a child node of the source node.

			if ( pTargetNode != null
				&& pSourceNode != pTargetNode
				&& !pSourceNode.Nodes.Contains(pTargetNode)
				&& pSourceNode.Tag is Shape
				&& pTargetNode.Tag is Shape )
			{
				// Assign the new parent shape
				((Shape)pSourceNode.Tag).Parent = (Shape)pTargetNode.Tag;

				// Update the view.
				pTargetNode.ExpandAll();
				pSourceNode.EnsureVisible();

				SelectedNode = pSourceNode;
				PaintSelectedNodes();
			}
		}


		protected override void OnKeyUp(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				// Remove selected nodes
				foreach(TreeNode pNode in (ArrayList)m_arrSelected.Clone())
					RemoveNode(pNode);
			}
		}


		#endregion Event handling functions

		
		/// <summary>
		/// Removes the specified tree node including its Tag.
		/// </summary>
		protected void RemoveNode(TreeNode pNode)
		{
			// Root-level nodes and untagged nodes are never removed.
			if ( pNode != null && pNode.Level > 0 && pNode.Tag != null )
			{
				Object pTag = pNode.Tag;

				// Non-shape nodes remove their children one by one from a copy of the collection,
				// because each removal shifts it. Their tag is then disposed if it is IDisposable.
				if (pTag.GetType() != typeof(Shape) && !pTag.GetType().IsSubclassOf(typeof(Shape))) 
				{
					if ( pNode.GetNodeCount(false) > 0 )
					{
						foreach(TreeNode pChild in new ArrayList(pNode.Nodes))
							RemoveNode(pChild);
						if ( pNode.GetNodeCount(false) > 0 )
							return;
					}

					pNode.Tag = null;
					if ( pTag is IDisposable )
						((IDisposable)pTag).Dispose();
					m_arrSelected.Remove(pNode);
					Nodes.Remove(pNode);
				}
				else
				{
					// Shapes are removed only if CanManuallyDelete allows it, and only through
					// ShapeManager. The tree node is not touched here.
					if (((Shape)pTag).CanManuallyDelete == false )
						return;

					ShapeManager.Instance().Remove(((Shape)pTag), ShapeRemovalMethod_e.DESTROY_IMMEDIATELY);
				}

				// Update selection rect
				PaintSelectedNodes();
			}
		}


		/// <summary>
		/// Paints the selected nodes.
		/// </summary>
		protected void PaintSelectedNodes()
		{
			foreach(TreeNode pNode in m_arrSelected)
			{
				Color crNodeColour = SystemColors.Highlight;
				Color crTextColour = SystemColors.HighlightText;

				// Set colours
				pNode.BackColor = crNodeColour;
				pNode.ForeColor = crTextColour;
			}
		}


		/// <summary>
		/// Removes the selection paint from the selected nodes.
		/// </summary>
		protected void RemovePaintFromNodes()
		{
			if ( m_arrSelected.Count < 1 )
				return;

			// Colours are restored to the control's own colours, taken through the first selected
			// node.
			Color crNodeColour = ((TreeNode)m_arrSelected[0]).TreeView.BackColor;
			Color crTextColour = ((TreeNode)m_arrSelected[0]).TreeView.ForeColor;
			foreach(TreeNode pNode in m_arrSelected)
			{
				pNode.BackColor = crNodeColour;
				pNode.ForeColor = crTextColour;
			}
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			// 
			// ShapeTreeView
			// 
			ResumeLayout(false);

		}
		#endregion
	}
}

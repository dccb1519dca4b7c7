/*
 * Mirrors the shapes held by the ShapeManager singleton as a two-level tree: category nodes at the
 * root, and under them shape nodes whose Tag holds the Shape. The view subscribes to the manager's
 * add and remove delegates when it is constructed and unsubscribes in Dispose. A node is only
 * dropped in OnShapeRemoved, never directly by the view. Selecting a node, or pressing Enter,
 * moves the camera to that shape and selects it in MainForm. Pressing Delete or '.' pushes a
 * DeleteShapeAction onto the engine panel's undo stack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EditorBase;

namespace MapEditor
{
    public class ShapesTreeView : TreeView
    {
        public ShapesTreeView()
        {
            // Delegate.Combine appends this view's handler to any handlers already attached, and
            // the result must be assigned back because delegates are immutable.
            ShapeManager.Instance().ShapeAdded = (ShapeEventHandler)Delegate.Combine(ShapeManager.Instance().ShapeAdded, new ShapeEventHandler(this.OnShapeAdded));
            ShapeManager.Instance().ShapeRemoved = (ShapeEventHandler)Delegate.Combine(ShapeManager.Instance().ShapeRemoved, new ShapeEventHandler(this.OnShapeRemoved));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Delegate.Remove matches on target and method, so a new delegate over the same
                // method removes the one added in the constructor. Without this, the singleton
                // would keep the disposed view alive and go on calling it.
                ShapeManager.Instance().ShapeAdded = (ShapeEventHandler)Delegate.Remove(ShapeManager.Instance().ShapeAdded, new ShapeEventHandler(this.OnShapeAdded));
                ShapeManager.Instance().ShapeRemoved = (ShapeEventHandler)Delegate.Remove(ShapeManager.Instance().ShapeRemoved, new ShapeEventHandler(this.OnShapeRemoved));
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called when a shape is created
        /// </summary>
        protected void OnShapeAdded(Shape pShape)
        {
            // Null shapes, and shapes that opt out of the tree, are ignored.
            if (null != pShape && pShape.DisplayInTreeView)
            {
                // BeginUpdate holds off repainting while nodes change, and every path inside this
                // block reaches EndUpdate.
                BeginUpdate();

                TreeNode LNode;

                string sNodeName = pShape.TreeViewCategory;

                // Find or create the category node
                TreeNode CategoryNode = FindCategoryNode(sNodeName, true);
                if (null != CategoryNode)
                {
                    LNode = new TreeNode(pShape.ShapeName);

                    LNode.Tag = pShape;
                    // Shape nodes show image 2 and switch to image 1 when selected, while category
                    // nodes keep image 0.
                    LNode.ImageIndex = 2;
                    LNode.SelectedImageIndex = 1;
                    CategoryNode.Nodes.Add(LNode);
                    // Expanding the category makes the newly added shape visible straight away.
                    CategoryNode.Expand();
                }
                else
                {
                    MessageBox.Show("Couldn't find the category node for the shape. How come?");
                }
                EndUpdate();
            }
        }

        /// <summary>
        /// Called when a shape is removed via the shape manager
        /// </summary>
        protected void OnShapeRemoved(Shape pShape)
        {
            // Uses the same filter as OnShapeAdded, so shapes that never got a node are never
            // searched for.
            if (null != pShape && pShape.DisplayInTreeView)
            {
                BeginUpdate();

                // Find the node for this shape 
                TreeNode LNode = FindNodeByAttachedShape(pShape);
                // If the shape has no node, the tree is left as it is.
                if (null != LNode)
                {
                    TreeNode Parent = LNode.Parent;
                    if (LNode.Nodes.Count > 0)
                    {
                        MessageBox.Show("The shape node being removed from the treeview has children. Doh!");
                    }
                    // TreeNode.Remove takes the whole subtree with it, so any children go too,
                    // after the warning.
                    LNode.Remove();
                    // When its last shape goes, the category node is removed as well, so empty
                    // categories don't remain. The next shape in that category creates the node
                    // again.
                    if (Parent.Nodes.Count == 0)
                    {
                        Parent.Remove();
                    }
                }
                EndUpdate();
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // The key is marked handled before it is passed to base, so later handlers see it
                // as consumed.
                e.Handled = true;
                FocusOnSelectedShape();
            }
            else if (e.KeyChar == '.')
            {
                e.Handled = true;
                RemoveSelectedShape();
            }
            base.OnKeyPress(e);
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            // Runs on mouse or arrow-key selection, so Enter only refocuses the shape that is
            // already selected.
            FocusOnSelectedShape();

            base.OnAfterSelect(e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Delete arrives as a command key and not as a KeyPress character, so it is turned
            // into '.' to share one delete path. Base still processes the key afterwards.
            if (keyData == Keys.Delete)
            {
                OnKeyPress(new KeyPressEventArgs('.'));
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void FocusOnSelectedShape()
        {
            //sometimes when shapes are removed while governed by the tree, 
            //we get a null node by the time this event is called.
            if (null != SelectedNode)
            {
                Shape pShape = (Shape)SelectedNode.Tag;

                // Category nodes have no Tag, so selecting one does nothing.
                if (null != pShape)
                {
                    MainForm.Instance().FocusCameraOnShape(pShape);
                    MainForm.Instance().SetSelectedShape(pShape, true);
                }
            }
        }

        private void RemoveSelectedShape()
        {
            //sometimes when shapes are removed while governed by the tree, 
            //we get a null node by the time this event is called.
            if (null != SelectedNode)
            {
                Shape pShape = (Shape)SelectedNode.Tag;
                // Shapes that disallow manual deletion are skipped. Deletion goes through the undo
                // stack's Do instead of removing the shape directly.
                if (null != pShape && pShape.CanManuallyDelete)
                {
                    MainForm.Instance().m_pEnginePanel.UndoStack.Do(new DeleteShapeAction(pShape));
                }
            }
        }

        /// <summary>
        /// Will attempt to retrieve a category node that matches this name.
        /// Will also create this node if it does not already exist and bCreateIfNotFound is set.
        /// </summary>
        /// <param name="pCategoryName">the name of the category</param>
        /// <returns>the category node, or null if none was found or created</returns>
        private TreeNode FindCategoryNode(string pCategoryName, bool bCreateIfNotFound)
        {
            if (pCategoryName != null)
            {
                foreach (TreeNode LNode in Nodes)
                {
                    if (pCategoryName.CompareTo(LNode.Text) == 0)
                    {
                        return LNode;
                    }
                }
            }

            // create the category
            if (bCreateIfNotFound)
            {
                TreeNode CategoryNode = new TreeNode(pCategoryName);
                this.Nodes.Add(CategoryNode);
                CategoryNode.ImageIndex = 0;
                CategoryNode.SelectedImageIndex = 0;
                return CategoryNode;
            }
            return null;
        }

        /// <summary>
        /// Searches depth-first from pParentNode itself and returns the first node whose Tag is the
        /// same object as pShape, comparing by reference.
        /// </summary>
        private TreeNode FindNodeByAttachedShape(TreeNode pParentNode, Shape pShape)
        {
            if (pParentNode != null && pShape != null)
            {
                if (pShape == pParentNode.Tag)
                {
                    return pParentNode;
                }
                foreach (TreeNode LNode in pParentNode.Nodes)
                {
                    TreeNode pTestNode = FindNodeByAttachedShape(LNode, pShape);
                    if (pTestNode != null)
                    {
                        return pTestNode;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Runs the recursive search over each root in turn and returns the first hit, or null.
        /// </summary>
        private TreeNode FindNodeByAttachedShape(Shape pShape)
        {
            foreach (TreeNode LNode in Nodes)
            {
                TreeNode pTestNode = FindNodeByAttachedShape(LNode, pShape);
                if (null != pTestNode)
                {
                    return pTestNode;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches on node text, so a category node whose name equals pShapeName is returned first,
        /// before its children.
        /// </summary>
        private TreeNode FindNodeByName(TreeNode pParentNode, string pShapeName)
        {
            if (pParentNode != null && pShapeName != null)
            {
                if (pShapeName.CompareTo(pParentNode.Text) == 0)
                {
                    return pParentNode;
                }
                foreach (TreeNode LNode in pParentNode.Nodes)
                {
                    TreeNode pTestNode = FindNodeByName(LNode, pShapeName);
                    if (pTestNode != null)
                    {
                        return pTestNode;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Runs the recursive name search over each root node and returns the first match.
        /// </summary>
        private TreeNode FindNodeByName(string pShapeName)
        {
            foreach (TreeNode LNode in Nodes)
            {
                TreeNode pTestNode = FindNodeByName(LNode, pShapeName);
                if (null != pTestNode)
                {
                    return pTestNode;
                }
            }
            return null;
        }
    }
}

using System;
using System.Xml;
using System.Windows.Forms;

namespace EditorBase
{
    /// <summary>
    /// Tree view built from an XML file: each non-comment element becomes a node, and its nesting
    /// in the file becomes nesting in the tree.
    /// </summary>
    public class XMLTreeView : TreeView
    {
        public void Init(string strXMLFile)
        {
            // Construct the document.
            XmlDocument doc = new XmlDocument();
            // With no resolver, external entities and DTDs referenced by the file are never
            // fetched.
            doc.XmlResolver = null;

            // Load the XML file in the document for parsing.
            doc.Load(strXMLFile);

            // Get the root element.
            XmlElement root = doc.DocumentElement;

            // Parse all the children.
            ParseChildNodes(root, null);
        }

        protected void ParseChildNodes(XmlNode pXMLNode, TreeNode pTreeNode)
        {
            // Convert XMLNode->TreeNode
            for (int iChildIndex = 0; iChildIndex < pXMLNode.ChildNodes.Count; ++iChildIndex)
            {
                // Ignore comment nodes.
                XmlNode pChildXMLNode = pXMLNode.ChildNodes[iChildIndex];
                // Only element children become tree nodes; comments, text, whitespace and
                // processing instructions are skipped.
                if (pChildXMLNode.NodeType == XmlNodeType.Element)
                {
                    string pText = null;

                    // Get the text attribute.
                    XmlAttribute pAttribText = pChildXMLNode.Attributes["text"];
                    if (pAttribText != null)
                    {
                        pText = pAttribText.Value;
                    }

                    if (pText == null)
                    {
                        // A visible placeholder, so a missing label shows up in the tree instead
                        // of an empty node.
                        pText = "<MISSING TEXT>";
                    }

                    // Get the icon attribute.
                    XmlAttribute pAttribIcon = pChildXMLNode.Attributes["icon"];

                    // Create the tree node.
                    TreeNode pNode = new TreeNode(pText);

                    // Update the icon.
                    if (pAttribIcon != null)
                    {
                        string strIcon = pAttribIcon.Value;
                        // Both keys are set, so the icon doesn't change when the node is selected.
                        pNode.ImageKey = strIcon;
                        pNode.SelectedImageKey = strIcon;
                    }

                    // Set the tag.
                    pNode.Tag = CreateTagFromXMLNode(pChildXMLNode);

                    // Add to correct parent.
                    if (pTreeNode == null)
                    {
                        // Add as root node.
                        Nodes.Add(pNode);
                    }
                    else
                    {
                        // Add to parent.
                        pTreeNode.Nodes.Add(pNode);
                    }

                    // Parse children.
                    if (pChildXMLNode.HasChildNodes)
                    {
                        // Parse children.
                        ParseChildNodes(pChildXMLNode, pNode);
                    }
                }
            }
        }

		/// <summary>
		/// Subclasses override this to attach their own per-node data; the default stores the raw
		/// "tag" attribute, or null if there is none.
		/// </summary>
		protected virtual object CreateTagFromXMLNode(XmlNode pXMLNode)
		{
			// Get the tag attribute.
            XmlAttribute pAttribTag = pXMLNode.Attributes["tag"];
            if (pAttribTag != null)
            {
				return pAttribTag.Value;
            }
			return null;
		}
    }
}

using EditorBase;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace MapEditor
{
    /// <summary>
    /// Manages the visual presentation of resource spawning shapes. This
    /// class is responsible for creating such resource points based on information given
    /// by XML scenario (like terrain feature) data.
    /// </summary>    
    public class ResourceShapeManager : IDisposable
    {
        #region IMPLEMTATION
        /// <summary>
        /// Loads the resource definitions used by this shape manager.
        /// </summary>
        public void Init()
        {
            m_bInitialised = ReadResourceDefinitionsFromXMLFile(NativeGlobals.ResolveDataPath("editor_data/resources.xml"));
            if (!m_bInitialised)
            {
                System.Windows.Forms.MessageBox.Show("Could not setup the resource manager.");
            }
        }

        /// <summary>
        /// Clears all resource definitions held by this shape manager.
        /// </summary>
        public void DeInit()
        {
            // After this, GetRandomModelForResourceType returns null until Init is called again.
            m_mapResourceDefinitions.Clear();
            m_bInitialised = false;
        }

        /// <summary>
        /// Removes all shapes by the given type from this manager.
        /// The shape that is currently being placed is left untouched.
        /// </summary>  
        public void RemoveShapesByName(string pName)
        {
            Shape pShape;
            IEnumerator iter = ShapeManager.Instance().Shapes;
            while (iter.MoveNext())
            {
                pShape = (Shape)iter.Current;
                // The exact type check skips subclasses of ResourceShape, and the shape being
                // placed is spared so the user does not lose it.
                if (pShape.GetType() == typeof(ResourceShape) && pShape != MainForm.Instance().GetPlacingShape())
                {
                    // Only pName is lowercased here, so a shape matches only if its ResourceName
                    // is already lowercase.
                    if (((ResourceShape)pShape).ResourceName == pName.ToLower())
                        ShapeManager.Instance().Remove(pShape, ShapeRemovalMethod_e.Destroy);
                }
            }
        }

        /// <summary>
        /// Retrieves a random model definition from the given resource.
        /// </summary>  
        public string GetRandomModelForResourceType(string pResourceName)
        {
            // Before Init succeeds, or after DeInit, this returns null without showing a message.
            if (this.m_bInitialised)
            {
                ResourceDefinition pDefinition = null;
                if (m_mapResourceDefinitions.TryGetValue(pResourceName.ToLower(), out pDefinition))
                {
                    // A resource with no model children is still stored, so an empty list is
                    // reported here instead of at load time.
                    if (pDefinition != null && pDefinition.m_lstModelNames.Count > 0)
                    {
                        // Generate random index
                        int uRandomModelIndex = Module1.rand() % pDefinition.m_lstModelNames.Count;
                        return pDefinition.m_lstModelNames[uRandomModelIndex];
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("ERROR: Resource definition is not associated with any models.");
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("ERROR: Could not find the resource shape by the name of " + pResourceName);
                }
            }
            // Null means no model could be chosen, and callers must handle that.
            return null;
        }

        /// <summary>
        /// The names of the loaded resource definitions, lower case and in sorted order.
        /// </summary>
        public IList<string> GetResourceNames()
        {
            return m_mapResourceDefinitions.Keys;
        }

        /// <summary>
        /// Creates a shape of the given resource with one of its models chosen at random and a
        /// random scale within the resource's range. Returns null when no model can be chosen.
        /// </summary>
        public Shape CreateShape(string pResourceName)
        {
            string pModel = GetRandomModelForResourceType(pResourceName);
            if (pModel == null)
            {
                return null;
            }
            ResourceDefinition pDefinition = m_mapResourceDefinitions[pResourceName.ToLower()];
            float fScale = pDefinition.m_fMinScale + (pDefinition.m_fMaxScale - pDefinition.m_fMinScale) * (Module1.rand() % 1000) / 999f;
            Shape pShape = ShapeManager.Instance().Create(typeof(ResourceShape), new object[] { pResourceName.ToLower(), pModel }, false);
            pShape.Scale = new Vector3f(fScale, fScale, fScale);
            return pShape;
        }


        /// <summary>
        /// Grabs the singleton instance or passes it along.
        /// </summary>
        public static ResourceShapeManager Instance()
        {
            if (sm_singleton == null)
            {
                sm_singleton = new ResourceShapeManager();
            }
            return sm_singleton;
        }

        /// <summary>
        /// Reads all resource definition from the given source file.
        /// </summary>  
        private bool ReadResourceDefinitionsFromXMLFile(string pFileName)
        {
            // Clearing first keeps a repeated Init from hitting duplicate keys in Add; a failed
            // load can still leave the entries read before the error, but m_bInitialised stays
            // false so lookups refuse them.
            m_mapResourceDefinitions.Clear();
            try
            {
                XmlDocument pResourcesFile = new XmlDocument();
                // With no resolver, the loader does not fetch external DTDs or entities referenced
                // by the file.
                pResourcesFile.XmlResolver = null;
                pResourcesFile.Load(pFileName);
                // Get the root.
                XmlElement pRootElement = pResourcesFile.DocumentElement;
                if (pRootElement != null)
                {
                    // Get each resource
                    IEnumerator child_elem_enum = (pRootElement.ChildNodes.GetEnumerator());
                    while (child_elem_enum.MoveNext())
                    {
                        XmlNode pCurrNode = (XmlNode)child_elem_enum.Current;
                        // Text, comment and whitespace nodes between resources are ignored.
                        if (pCurrNode.NodeType == XmlNodeType.Element)
                        {
                            if (pCurrNode.Name == "resource")
                            {
                                XmlElement pCurrElement = (XmlElement)pCurrNode;
                                ResourceDefinition pResource = new ResourceDefinition();
                                // Get the name of this resource.  
                                string pKey = pCurrElement.GetAttribute("name").ToLower();
                                // Get range of scales
                                pResource.m_fMinScale = float.Parse(pCurrElement.GetAttribute("minScale"));
                                pResource.m_fMaxScale = float.Parse(pCurrElement.GetAttribute("maxScale"));

                                // Get all models under this resource.
                                IEnumerator child_elem_enum2 = (pCurrElement.GetEnumerator());
                                while (child_elem_enum2.MoveNext())
                                {
                                    XmlNode pCurrNode2 = (XmlNode)child_elem_enum2.Current;
                                    // Children other than model elements are ignored, and a model
                                    // without a definition attribute adds an empty string.
                                    if (pCurrNode2.NodeType == XmlNodeType.Element)
                                    {
                                        if (pCurrNode2.Name == "model")
                                        {
                                            XmlElement pCurrElement2 = (XmlElement)pCurrNode2;
                                            pResource.m_lstModelNames.Add(pCurrElement2.GetAttribute("definition"));
                                        }
                                    }
                                }
                                // Insert to the table
                                m_mapResourceDefinitions.Add(pKey, pResource);
                            }
                        }
                    }
                    // Success is reported even when the root holds no resource elements.
                    return true;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("ERROR: Cannot open scenario XML file. Aborting.");
                    return false;
                }
            }
            catch (SystemException pErr)
            {
                // Any SystemException lands here, including a missing file, malformed XML, an
                // empty or non-numeric scale attribute, or two resources with the same name, since
                // Add throws on a duplicate key.
                System.Windows.Forms.MessageBox.Show(pErr.Message);
                return false;
            }
        }

        /// <summary>
        /// Clears resource definitions.
        /// </summary>  
        private void ClearResourceDefinitions()
        {
            m_mapResourceDefinitions.Clear();
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public ResourceShapeManager()
        {
            this.m_bInitialised = false;
            this.m_mapResourceDefinitions = new SortedList<string, ResourceDefinition>();
        }

        #region "IDisposable Support"

        // IDisposable
        protected virtual void Dispose(bool disposing) 
        {
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region PRIVATE

        #region MEMBERS
        private bool m_bInitialised;
        private readonly SortedList<string, ResourceDefinition> m_mapResourceDefinitions;
        private static ResourceShapeManager sm_singleton = null;
        #endregion
        #endregion
    }
}

/*
 * Loads groups of property templates from an XML data file, where each group is shared by a list
 * of entity type names, and builds a fresh property table for any one entity type on request. The
 * templates are kept in a hashtable keyed by entity type name. Init resolves the file path and
 * runs the loader. If the load fails, it shows a message box and leaves the manager uninitialised.
 * GetPropertyTableForEntity only reads that hashtable, so it returns empty tables until a load has
 * filled it and again after DeInit clears it. Instance hands out one shared object, which is
 * created on first use.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.Windows.Forms;

using EditorBase;

namespace MapEditor
{
    //
    // This class maintains a table of extended properties for scenario object entity types
    //
    public class EntityExtensionsManager : IDisposable
    {
        /// <summary>
        /// The table starts empty and the manager counts as uninitialised until Init has loaded the
        /// definitions file.
        /// </summary>
        public EntityExtensionsManager()
        {
            m_bInitialised = false;
            m_xExtensionTable = new Hashtable();
        }

        private void ReleaseResources()
        {
        }

        /// <summary>
        /// The object is created on the first call and the same one is returned afterwards;
        /// creating it does not load anything, so callers still have to call Init.
        /// </summary>
        public static EntityExtensionsManager Instance()
        {
            if (EntityExtensionsManager.sm_singleton == null)
            {
                EntityExtensionsManager.sm_singleton = new EntityExtensionsManager();
            }
            return EntityExtensionsManager.sm_singleton;
        }

        public void Init()
        {
            // The name is relative to the editor data folder and is turned into a full path by
            // Util.
            string xFilePath = Util.GetDataFilePath("editor_data/entity_extensions.xml");

            // The loader clears the table before reading, so calling Init again replaces the
            // definitions instead of adding to them; after a failed load the table may still hold
            // entries added before the error.
            bool bRet = LoadDefinitionsFromXMLFile(xFilePath);

            if (bRet == true)
            {
                m_bInitialised = true;
            }
            else
            {
                m_bInitialised = false;
                // A false result only comes from the loader's catch block, which has already shown
                // its own message, so the user sees two boxes.
                MessageBox.Show("Could not setup the entity extensions manager.");
            }
        }

        public void DeInit()
        {
            // After this, every entity type gets an empty property table until Init runs again.
            m_xExtensionTable.Clear();
            m_bInitialised = false;
        }

        // This method creates a new property table for the given entity. Calling code should be carefull to dispose of
        // this table when its finished with.
        public PropertyTable GetPropertyTableForEntity(string pEntityTypeName)
        {
            // A new table is built on every call; it stays empty when the name is null or empty or
            // the type has no definitions.
            PropertyTable pTable = new PropertyTable();

            if (pTable != null && !String.IsNullOrEmpty(pEntityTypeName))
            {
                // Okay we've validated the incoming data, create a dynamic property table
                List<EntityPropertyTemplate> pDefinitions = (List<EntityPropertyTemplate>)m_xExtensionTable[pEntityTypeName];

                // The Hashtable indexer returns null for a key it lacks, so an unknown entity type
                // lands here and gets no properties.
                if (pDefinitions != null)
                {
                    foreach (EntityPropertyTemplate pTemplate in pDefinitions)
                    {
                        // Create an empty property
                        EntityDynamicPropertyTemplate pProperty = new EntityDynamicPropertyTemplate(pTemplate.m_pDynamicPropertyName, pTemplate.m_eDynamicPropertyType);

                        if (pProperty != null)
                        {
                            // Every property is filed under the same fixed category; the editor
                            // and converter types are null whenever the file names none or
                            // Type.GetType cannot find the named type.
                            pTable.AddProperty(new PropertySpec(pTemplate.m_pDisplayItemName,
                                                                pTemplate.GetType(),
                                                                "Dummy Category",
                                                                pTemplate.m_pDisplayItemDescription,
                                                                pTemplate.m_pDisplayItemDefaultValue,
                                                                pTemplate.m_pDisplayItemUIEditorAttributeType,
                                                                pTemplate.m_pDisplayItemTypeConverterAttributeType),
                                                                pProperty, false);
                        }
                    }
                }
            }

            return pTable;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private bool LoadDefinitionsFromXMLFile(string pFileName)
        {
            // The table is emptied first so that a reload starts from nothing.
            m_xExtensionTable.Clear();

            try
            {
                XmlDocument pDoc = new XmlDocument();
                // With no resolver, the document does not fetch external resources such as DTDs
                // referenced by the file.
                pDoc.XmlResolver = null;
                pDoc.Load(pFileName);

                XmlElement pRoot = pDoc.DocumentElement;
                if (pRoot != null)
                {
                    // Each child of the root is one configuration block: its property_list names
                    // the properties and its entity_list names the entity types that receive all
                    // of them.
                    foreach (XmlNode pConfigNode in pRoot.ChildNodes)
                    {
                        // Start with the property list
                        List<EntityPropertyTemplate> pTemplateList = new List<EntityPropertyTemplate>();
                        // The XmlNode indexer returns the first child element with that name, or
                        // null, so a block without a property list simply contributes no
                        // templates.
                        XmlNode pPropertyList = pConfigNode["property_list"];

                        if (pPropertyList != null)
                        {
                            foreach (XmlNode pNode in pPropertyList.ChildNodes)
                            {
                                if ((pNode.NodeType == XmlNodeType.Element) && (pNode.Name == "property"))
                                {
                                    // get the property
                                    XmlElement pPropertyTemplateElement = (XmlElement)pNode;

                                    // Cache this property
                                    EntityPropertyTemplate pTemplate = new EntityPropertyTemplate();

                                    pTemplate.m_pDynamicPropertyName = pPropertyTemplateElement.GetAttribute("dynamicPropertyName");
                                    string pDynamicPropertyTypeString = pPropertyTemplateElement.GetAttribute("dynamicPropertyType");

                                    // The type name must match exactly, including case; any other
                                    // text, or a missing attribute, gives INVALID.
                                    if (pDynamicPropertyTypeString == "BOOLEAN")
                                    {
                                        pTemplate.m_eDynamicPropertyType = EPropertyType.BOOLEAN;
                                    }
                                    else if (pDynamicPropertyTypeString == "INTEGER")
                                    {
                                        pTemplate.m_eDynamicPropertyType = EPropertyType.INTEGER;
                                    }
                                    else if (pDynamicPropertyTypeString == "FLOAT")
                                    {
                                        pTemplate.m_eDynamicPropertyType = EPropertyType.FLOAT;
                                    }
                                    else if (pDynamicPropertyTypeString == "STRING")
                                    {
                                        pTemplate.m_eDynamicPropertyType = EPropertyType.STRING;
                                    }
                                    else
                                    {
                                        pTemplate.m_eDynamicPropertyType = EPropertyType.INVALID;
                                    }

                                    // Templates that IsValid rejects are skipped without a
                                    // message, and their remaining attributes are never read.
                                    if (pTemplate.IsValid())
                                    {
                                        pTemplate.m_pDisplayItemName = pPropertyTemplateElement.GetAttribute("displayItemName");
                                        pTemplate.m_pDisplayItemDescription = pPropertyTemplateElement.GetAttribute("displayItemDescription");

                                        // A missing attribute reads as an empty string, and
                                        // Convert throws FormatException on an empty or malformed
                                        // number or boolean; that exception is a SystemException,
                                        // so it aborts the whole load.
                                        string pDefaultValueString = pPropertyTemplateElement.GetAttribute("displayItemDefaultValue");

                                        switch (pTemplate.m_eDynamicPropertyType)
                                        {
                                            case EPropertyType.BOOLEAN:
                                                pTemplate.m_pDisplayItemDefaultValue = Convert.ToBoolean(pDefaultValueString);
                                                break;

                                            case EPropertyType.INTEGER:
                                                pTemplate.m_pDisplayItemDefaultValue = Convert.ToInt32(pDefaultValueString);
                                                break;

                                            case EPropertyType.FLOAT:
                                                // Convert.ToSingle parses with the current culture,
                                                // so "1.5" only reads as one and a half where the
                                                // decimal separator is a point.
                                                pTemplate.m_pDisplayItemDefaultValue = Convert.ToSingle(pDefaultValueString);
                                                break;

                                            case EPropertyType.STRING:
                                                pTemplate.m_pDisplayItemDefaultValue = pDefaultValueString.Clone();
                                                break;
                                        }// end switch

                                        string pUIEditorAttributeTypeName = pPropertyTemplateElement.GetAttribute("displayItemUIEditorAttribute");

                                        pTemplate.m_pDisplayItemUIEditorAttributeType = Type.GetType(pUIEditorAttributeTypeName);

                                        string pTypeCoverterAttributeTypeName = pPropertyTemplateElement.GetAttribute("displayItemTypeConverterAttribute");

                                        pTemplate.m_pDisplayItemTypeConverterAttributeType = Type.GetType(pTypeCoverterAttributeTypeName);

                                        // Add to the list
                                        pTemplateList.Add(pTemplate);
                                    }
                                }
                            }//end foreach
                        }// if not null          

                        // Get the entity list
                        XmlNode pEntityList = pConfigNode["entity_list"];

                        if (pEntityList != null)
                        {
                            foreach (XmlNode pEntityNode in pEntityList.ChildNodes)
                            {
                                if ((pEntityNode.NodeType == XmlNodeType.Element) && (pEntityNode.Name == "entity"))
                                {
                                    // get the entity for this set of properties
                                    XmlElement pEntityElement = (XmlElement)pEntityNode;

                                    // The same entity name may appear in several blocks; its list
                                    // then grows with each block's templates in file order.
                                    string pEntityName = pEntityElement.GetAttribute("name");

                                    // Cached entity properties
                                    List<EntityPropertyTemplate> pEntityPropertyList = (List<EntityPropertyTemplate>)m_xExtensionTable[pEntityName];

                                    if (pEntityPropertyList == null)
                                    {
                                        // Not already created entity property list, so create it
                                        pEntityPropertyList = new List<EntityPropertyTemplate>();
                                        m_xExtensionTable[pEntityName] = pEntityPropertyList;
                                    }

                                    // Fill out the entity property list with the properties we read from file
                                    foreach (EntityPropertyTemplate pTemplate in pTemplateList)
                                    {
                                        // The template objects themselves are shared by every
                                        // entity in the block; GetPropertyTableForEntity only
                                        // reads them.
                                        pEntityPropertyList.Add(pTemplate);
                                    }
                                }
                            }

                        }// end if entity list not null

                    }//end foreach child pConfigNode

                }// end if root not null							           
            }
            catch (System.SystemException e)
            {
                MessageBox.Show("ERROR: Encountered a problem loading the entity extensions file.\n" + e.Message);
                return false;
            }

            return true;
        }

        private void ClearDefinitions()
        {
            // Unlike DeInit, this leaves the initialised flag as it is.
            m_xExtensionTable.Clear();
        }
        
        #region member_variables
        private static EntityExtensionsManager sm_singleton = null;
        private bool m_bInitialised;

        /// <summary>
        /// Keys are entity type names and values are List&lt;EntityPropertyTemplate&gt;; the field
        /// is readonly, but its contents are cleared and refilled by every load.
        /// </summary>
        private readonly Hashtable m_xExtensionTable;
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Dispose(bool) does nothing here, so disposing neither clears the table nor resets
            // the shared instance.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool b)
        {
        }

        #endregion
    }
}

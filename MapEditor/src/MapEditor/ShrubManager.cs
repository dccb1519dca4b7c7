/*
 * Keeps the editor's catalogue of shrub definitions, loaded from an XML file into a list keyed by
 * lowercased entity name, and creates, converts and removes shrub shapes through the shared
 * ShapeManager. Lookups find nothing until Init has loaded the file, and DeInit empties the list
 * again. CreateShapeFromDefinition gives each new shrub a uniform random scale within its
 * definition's range. ReplaceOldShrubs turns game-entity shapes whose definition name matches a
 * shrub into ShrubShapes with the same position, rotation and scale. One shared instance is handed
 * out by Instance and created on first call.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;

using EditorBase;

namespace MapEditor
{
	public class ShrubManager : IDisposable
	{
		private bool m_bInitialised = false;

		/// <summary>
		/// Keys are the lowercased entityName attributes; SortedList keeps values ordered by key
		/// and rejects a second entry with the same key.
		/// </summary>
		private readonly SortedList<string, ShrubDefinition> m_xShrubList = new SortedList<string, ShrubDefinition>();

		// Singleton
		private static ShrubManager sm_singleton = null;

		public ShrubManager()
		{

		}

		private void ReleaseResources()
		{
		}

		// Function
		public void Init()
		{
			m_bInitialised = LoadDefinitionsFromXMLFile(NativeGlobals.ResolveDataPath("editor_data/vegetation_entities.xml"));
			if (!m_bInitialised)
				MessageBox.Show("Could not setup the shrubs manager.");
		}

		public void DeInit()
		{
			m_xShrubList.Clear();
			m_bInitialised = false;
		}

		/// <summary>
		/// The lookup is exact against the lowercased keys, so a mixed-case name returns null even
		/// when that shrub exists; a null name makes TryGetValue throw ArgumentNullException.
		/// </summary>
		public ShrubDefinition GetShrubDefinitionByName(string pEntityTypeName)
		{
			ShrubDefinition pResult = null;
			if (m_xShrubList.TryGetValue(pEntityTypeName, out pResult))
				return pResult;

			return null;
		}

		public IList<ShrubDefinition> GetShrubDefinitionList()
		{
			// This is the SortedList's live, read-only view ordered by key, not a copy, so a later
			// load or DeInit changes what callers hold.
			return m_xShrubList.Values;
		}

		/// <summary>
		/// Creates a shrub of the given definition with a random scale between its MinScale and
		/// MaxScale.
		/// </summary>
		public ShrubShape CreateShapeFromDefinition(ShrubDefinition pDefinition)
		{
			ShrubShape pNewShrub = ShapeManager.Instance().Create(typeof(ShrubShape), new object[] { pDefinition }, false) as ShrubShape;
			if (pNewShrub != null)
			{
				pNewShrub.DefinitionName = pDefinition.EntityName;
				// For example, with MinScale 0.5, MaxScale 1.5 and rand() % 1000 equal to 499, the
				// scale is 0.5 + 1.0 * 499 / 999 ≈ 1.0; remainders 0 and 999 give exactly MinScale
				// and MaxScale.
				float fScale = pDefinition.MinScale + (pDefinition.MaxScale - pDefinition.MinScale) * (Module1.rand() % 1000) / 999f;
				pNewShrub.Scale = new Vector3f(fScale, fScale, fScale);
			}
			return pNewShrub;
		}

		public bool IsShrubShape(EditorBase.Shape pShape)
		{
			// This is a support function for future changes in the logic of how shrubs work and are stored/serialised.
			if (pShape.GetType() == typeof(ShrubShape))
				return true;

			return false;
		}

		/// <summary>
		/// Only shapes whose exact type is GameEntityShape qualify, and DefinitionName is compared
		/// case-sensitively with each EntityName in its original case, not with the lowercased key.
		/// </summary>
		public bool IsOldShrubShape(EditorBase.Shape pShape)
		{
			// This is a support function for future changes in the logic of how shrubs work and are stored/serialised.
			// This old method of supporting shrubs (by storing them as Game Entities) has been deprecated.
			if (pShape.GetType() == typeof(EditorBase.GameEntityShape))
			{
				string strEntityDefinitionName = ((EditorBase.GameEntityShape)pShape).DefinitionName;
				foreach (ShrubDefinition curDef in m_xShrubList.Values)
				{
					if (curDef.EntityName == strEntityDefinitionName)
						return true;
				}
			}

			return false;
		}

		public void ReplaceOldShrubs()
		{
			ShrubDefinition pDefinition = null;

			System.Collections.IEnumerator itShapes = EditorBase.ShapeManager.Instance().Shapes;
			while (itShapes.MoveNext())
			{
				Shape pShape = (Shape)itShapes.Current;
				if (IsOldShrubShape(pShape))
				{
					// The name is lowercased to match the list keys; when no definition is found,
					// the old shape is still removed below with no replacement.
					string strOldDefinitionName = ((EditorBase.GameEntityShape)pShape).DefinitionName.ToLower();

                    if (m_xShrubList.TryGetValue(strOldDefinitionName, out pDefinition))
                        pDefinition = pDefinition;
                    else
                        pDefinition = null;

					if (pDefinition != null)
					{
						// Create a new Shrub to replace the old one.
						ShrubShape pNewShrub = ShapeManager.Instance().Create(typeof(ShrubShape), new object[] { pDefinition }, true) as ShrubShape;
						if (pNewShrub != null)
						{
							pNewShrub.DefinitionName = pDefinition.EntityName;
							pNewShrub.Position = pShape.Position; ;
							pNewShrub.Rotation = pShape.Rotation;
							pNewShrub.Scale = pShape.Scale;
						}
					}

					EditorBase.ShapeManager.Instance().Remove(pShape, ShapeRemovalMethod_e.Dispose);
				}
			}
		}

		public void RemoveAllShrubs()
		{
			System.Collections.IEnumerator itShapes = EditorBase.ShapeManager.Instance().Shapes;
			while (itShapes.MoveNext())
			{
				Shape pShape = (Shape)itShapes.Current;
				if (pShape.GetType() == typeof(ShrubShape) ||
					IsOldShrubShape(pShape))
				{
					// The shape currently being placed is kept so that an in-progress placement
					// survives.
					if (pShape != MainForm.Instance().GetPlacingShape())
						EditorBase.ShapeManager.Instance().Remove(pShape, ShapeRemovalMethod_e.Dispose);
				}
			}
		}

		// Singleton stuff
		public static ShrubManager Instance()
		{
			if (sm_singleton == null)
				sm_singleton = new ShrubManager();

			return sm_singleton;
		}

		/// <summary>
		/// The list is cleared first, so a failed load keeps only the shrubs read before the error.
		/// It returns true with an empty list when the root or shrubs element is missing. A
		/// repeated lowercased entityName makes Add throw ArgumentException.
		/// </summary>
		private bool LoadDefinitionsFromXMLFile(string pFileName)
		{
			m_xShrubList.Clear();

			XmlDocument xmlDoc = new System.Xml.XmlDocument();
			xmlDoc.XmlResolver = null;

			try
			{
				xmlDoc.Load(pFileName);

				XmlElement rootElement = xmlDoc.DocumentElement;
				if (rootElement != null)
				{
					// Handle all the shrubs.
					XmlNode shrubsNode = rootElement["shrubs"];
					if (shrubsNode != null)
					{
						foreach (XmlNode node in shrubsNode.ChildNodes)
						{
							if ((node.NodeType == XmlNodeType.Element) &&
								(node.Name == "shrub"))
							{
								XmlElement curElement = (XmlElement)node;

								// Entity Type Name
								string strEntityTypeName = curElement.GetAttribute("entityName");

								// Display Text
								string strDisplayText = curElement.GetAttribute("displayNameTag");

								// Preview Image
								string strPreviewImageFile = curElement.GetAttribute("previewImage");

								// Min and Max scaling amounts
								string strMinScale = curElement.GetAttribute("minScale");
								string strMaxScale = curElement.GetAttribute("maxScale");

								// A missing attribute yields an empty string, so Parse throws
								// FormatException. Parsing follows the current culture's number
								// format.
								float fMinScale = float.Parse(strMinScale);
								float fMaxScale = float.Parse(strMaxScale);

								// Create shrub object.
								ShrubDefinition pShrubDef = new ShrubDefinition(strEntityTypeName, strDisplayText, strPreviewImageFile, fMinScale, fMaxScale);

								// Finally add the shrub object to the shrub list.
								m_xShrubList.Add(strEntityTypeName.ToLower(), pShrubDef);
							}
						}
					}
				}

				return true;
			}
			catch (SystemException exc)
			{
				// File, XML, parse and duplicate-key errors all derive from SystemException and
				// end here; Init then shows its own message as well.
				MessageBox.Show("ERROR: Encountered a problem loading the shrubs definition file.\n" + exc.Message);
			}

			return false;
		}

		private void ClearDefinitions()
		{
			m_xShrubList.Clear();
		}

		protected virtual void Dispose(bool b)
		{
			if (b)
			{
				ReleaseResources();
			}

			return;
		}

		/// <summary>
		/// Dispose(true) only calls ReleaseResources, which does nothing; the definition list is
		/// emptied only by DeInit or a new load.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

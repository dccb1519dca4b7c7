/*
 * Turns an XML catalogue into a build palette: while the base tree loads, the overridden tag
 * factory attaches a TagObject made from each element's entityDefinition, estate and localisedTag
 * attributes. A click drops the current placing shape and, for nodes with a definition, registers
 * a new entity shape and makes it the placing shape, with the estate chosen by the picker. The
 * last clicked tag is kept so OnEstateChanged can re-pick that shape's estate, and
 * UpdateLocalisationTags rewrites captions once a language is valid.
 */
using System;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using EditorBase;

namespace MapEditor
{
	public partial class BuildTreeView : XMLTreeView
    {
        /// <summary>
        /// A null definition name marks a group node that places nothing.
        /// </summary>
        public class TagObject
		{
			public string			    m_pDefinitionName;
            public EEstateAssignment	m_eEstateAssignment;
            public string				m_pLocalisationTag;
		}

		public enum EEstateAssignment
		{
			NEUTRAL,
			HOSTILE,
			CUSTOM
		}

        public interface IEstatePicker
        {
            Estate PickEstate(TagObject pEntityTagObject);
        }

        /// <summary>
        /// Not null after construction: a null argument is replaced by the default picker.
        /// </summary>
        private IEstatePicker m_pEstatePickerObject;
        private TagObject	  m_pLastUsedTagObject;

		public BuildTreeView(IEstatePicker pEstatePickerObject)
        {
            m_pEstatePickerObject   = pEstatePickerObject;
			m_pLastUsedTagObject	= null;

			bool isDone = false;
			// If any setup step throws, isDone stays false and the finally block disposes the
			// half-built control before the exception leaves.
			try
			{
				BorderStyle = BorderStyle.None;
				NodeMouseClick += new TreeNodeMouseClickEventHandler(OnNodeClicked);
				if (m_pEstatePickerObject == null)
				{
					m_pEstatePickerObject = new DefaultEstatePickerObject();
				}
				isDone = true;
			}
			finally
			{
				if (!isDone)
				{
					Dispose();
				}
			}
		}

        public void OnNodeClicked(object @object, TreeNodeMouseClickEventArgs args)
        {
            // The old placing shape goes first, so a click on a group node leaves nothing being
            // placed.
            MainForm.Instance().RemovePlacingShapeFromScene();

            TreeNode pNode = args.Node;
            if (pNode != null)
            {
                TagObject pTagObject = (TagObject)pNode.Tag;

				BuildFromTagObject(pTagObject);
            }
        }

		public void UpdateLocalisationTags()
		{
            LocalisationManager pLocalisationManager = LocalisationManager.Instance();
			// Without a valid language captions keep their text; BeginUpdate and EndUpdate hold
			// back repaints until every node is rewritten.
			if (pLocalisationManager.HasValidLanguage())
			{
				BeginUpdate();
				foreach (TreeNode pNode in Nodes)
				{
					UpdateLocalisationTagRecursive(pLocalisationManager, pNode);
				}
				EndUpdate();
			}
		} 

		protected override object CreateTagFromXMLNode(XmlNode pXMLNode)
		{
			TagObject pTagObject = new TagObject();

            // Get the entity definition attribute.
            XmlAttribute pAttribDefinition = pXMLNode.Attributes["entityDefinition"];
            if (pAttribDefinition != null)
            {
                pTagObject.m_pDefinitionName = pAttribDefinition.Value;
            }

			// Default, no estate.
			pTagObject.m_eEstateAssignment = EEstateAssignment.CUSTOM;

			// Get the estate attribute.
			XmlAttribute pAttribEstate = pXMLNode.Attributes["estate"];
			// Matching ignores case: estate="Hostile" becomes "HOSTILE" and gives HOSTILE; any
			// other value, or no attribute, leaves CUSTOM.
			if (pAttribEstate != null)
			{
				string pAttribValue			= pAttribEstate.Value.ToUpper();
				if (pAttribValue == "NEUTRAL")
				{
					pTagObject.m_eEstateAssignment = EEstateAssignment.NEUTRAL;
				}
				else if (pAttribValue == "HOSTILE")
				{
					pTagObject.m_eEstateAssignment = EEstateAssignment.HOSTILE;
				}
			}

			// Get the localisedTag attribute.
			XmlAttribute pAttribLocalisedTag = pXMLNode.Attributes["localisedTag"];
			if (pAttribLocalisedTag != null)
			{
				pTagObject.m_pLocalisationTag = pAttribLocalisedTag.Value;
			}

            return pTagObject;
		}

		private void UpdateLocalisationTagRecursive(LocalisationManager pLocManager, TreeNode pNode)
		{
			TagObject pTagObject		= (TagObject)pNode.Tag;
			if (pTagObject != null)
			{
				string pLocalisationTag = pTagObject.m_pLocalisationTag;
				if (pLocalisationTag != null)
				{
					pNode.Text			= pLocManager.GetString(pLocalisationTag);
				}
			}

			foreach (TreeNode pChildNode in pNode.Nodes)
			{
				UpdateLocalisationTagRecursive(pLocManager, pChildNode);
			}
		}

		/// <summary>
		/// Makes the entity of a node the placing shape, owned by the estate the picker gives.
		/// Group nodes have no entity definition and place nothing.
		/// </summary>
		public void BuildFromTagObject(TagObject pTagObject)
		{
			// Recorded even for a null or group tag, so a later estate change no longer matches an
			// entity from an earlier click.
			m_pLastUsedTagObject = pTagObject;
			if (pTagObject != null && pTagObject.m_pDefinitionName != null)
			{
				InstancedGameEntityShape pShape = new InstancedGameEntityShape();
				pShape.DefinitionName = pTagObject.m_pDefinitionName;
				pShape.Estate = m_pEstatePickerObject.PickEstate(pTagObject);
				ShapeManager.Instance().Add(pShape);
				MainForm.Instance().SetPlacingShape(pShape);
			}
		}

		/// <summary>
		/// The picker now gives another estate, so the entity being placed from this tree is given
		/// that estate.
		/// </summary>
		public void OnEstateChanged()
		{
			InstancedGameEntityShape pShape = MainForm.Instance().GetPlacingShape() as InstancedGameEntityShape;
			// Only a shape whose definition name matches the last clicked tag is changed, so a
			// placing shape chosen elsewhere keeps its estate.
			if (pShape != null && m_pLastUsedTagObject != null && pShape.DefinitionName == m_pLastUsedTagObject.m_pDefinitionName)
			{
				pShape.Estate = m_pEstatePickerObject.PickEstate(m_pLastUsedTagObject);
			}
		}
    }
}

using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using EditorBase;

namespace MapEditor
{
    /// <summary>
    /// A resource deposit placed on the map: a game entity of one of its resource type's models,
    /// made by ResourceShapeManager.CreateShape.
    /// </summary>
    [Serializable]
    public class ResourceShape : GameEntityShape
    {
        private string m_strResourceName;

        public ResourceShape(string strResourceName, string strModelDefinition)
            : base(strModelDefinition)
        {
            m_strResourceName = strResourceName;
            // For example: resource "stone" gives the name "Resource.stone".
            ShapeName = TypeName + "." + m_strResourceName;
        }

        public ResourceShape(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            info.GetInt16("ResourceShape_Version");
            m_strResourceName = info.GetString("ResourceName");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("ResourceShape_Version", (short)0);
            info.AddValue("ResourceName", m_strResourceName);
        }

        /// <summary>
        /// The resource type, lower case as ResourceShapeManager keys it.
        /// </summary>
        [ReadOnly(true), Category("General"), Description("The resource type of this deposit.")]
        public string ResourceName
        {
            get { return m_strResourceName; }
        }

        public override string TypeName
        {
            get { return "Resource"; }
        }

        [Browsable(false)]
        public override bool DisplayInTreeView
        {
            get { return true; }
        }

        [Browsable(false)]
        public override string TreeViewCategory
        {
            get { return "Resources"; }
        }
    }
}

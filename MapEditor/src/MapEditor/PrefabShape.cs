using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using EditorBase;

namespace MapEditor
{
    /// <summary>
    /// A prefab placed on the map: a game entity of the prefab's definition. Placing one starts the
    /// next prefab of the same type (MainForm.PlaceDownPlacingShape).
    /// </summary>
    [Serializable]
    public class PrefabShape : GameEntityShape
    {
        public PrefabShape(string strPrefabType)
            : base(strPrefabType)
        {
        }

        public PrefabShape(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Creates a prefab of the given type through the shape manager.
        /// </summary>
        public static Shape Create(string strPrefabType)
        {
            return ShapeManager.Instance().Create(typeof(PrefabShape), new object[] { strPrefabType }, false);
        }

        /// <summary>
        /// The prefab type is the entity definition the prefab was made from.
        /// </summary>
        [Browsable(false)]
        public string PrefabType
        {
            get { return DefinitionName; }
        }

        public override string TypeName
        {
            get { return "Prefab"; }
        }

        [Browsable(false)]
        public override bool DisplayInTreeView
        {
            get { return true; }
        }

        [Browsable(false)]
        public override string TreeViewCategory
        {
            get { return "Prefabs"; }
        }
    }
}

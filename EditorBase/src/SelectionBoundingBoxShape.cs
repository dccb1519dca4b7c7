/*
 * Editor shape for an oriented box kept in an OrientedBoundingBox. The shape's position and scale
 * are copied into that box, with scale 1 mapping to extents of 100 on each axis. The box is saved
 * through standard serialization and exported to XML as min and max corners. A context-menu item
 * refits the box to the parent entity's selection box while keeping its rotation. The result is
 * then written back as position and scale through the base setters, so it is not fed back into the
 * box. Assigned rotations are ignored.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml;

namespace EditorBase
{
    [Serializable]
    public partial class SelectionBoundingBoxShape : Shape
    {
        /// <summary>
        /// The oriented box this shape edits. It is built by the parameterless constructor or
        /// restored from serialization, and disposed in DeInit.
        /// </summary>
        private OrientedBoundingBox m_pOBB;

        private unsafe VisBoundingBox_cl* m_pSelectionBoundingBox;

        public SelectionBoundingBoxShape(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            try
            {
                // Streams older than version 1 carry no box, so the constructor returns without
                // reading m_pOBB.
                short iVersion = info.GetInt16("SelectionBoundingBoxShape_Version");
                if (iVersion < 1)
                {
                    return;
                }
                m_pOBB = (OrientedBoundingBox)info.GetValue("m_pOBB", typeof(OrientedBoundingBox));
            }
            catch
            {
                // On any read failure the base is disposed before the exception is rethrown.
                base.Dispose(true);
                throw;
            }
        }

        private void InitNative()
        {
        }

        public override ContextMenu GetContextMenu()
        {
            ContextMenu pMenu = new ContextMenu();
            // Choosing the item runs SetToDefault.
            MenuItem pItem = new MenuItem("Set collision plane to cover entity", SetToDefault);
            pMenu.MenuItems.Add(pItem);
            return pMenu;
        }

        public override void Init()
        {
        }

        public unsafe override void DeInit()
        {
            // The box is disposed if present, then the selection box is freed and nulled, all
            // before the base cleanup runs.
            m_pOBB?.Dispose();
            VisBoundingBox_cl* pBox = m_pSelectionBoundingBox;
            if (pBox != null)
            {
                NativeMethods.VBaseDealloc_rel(pBox);
                m_pSelectionBoundingBox = null;
            }
            base.DeInit();
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            // Version 1 signals that m_pOBB follows, which the deserialization constructor checks.
            info.AddValue("SelectionBoundingBoxShape_Version", (short)1);
            info.AddValue("m_pOBB", m_pOBB);
        }

        public override void OnDeserialization(object sender)
        {
            base.OnDeserialization(sender);
        }

        public unsafe override XmlElement Export(XmlDocument pDocument, XmlElement pParent)
        {
            XmlElement pElement = pDocument.CreateElement(TypeName.ToLower());
            pElement.SetAttribute("name", m_strShapeName);
            // Both corners wrap native vectors read from the box's min pointer, with max 16 bytes
            // further on. The using blocks dispose the wrappers once they are exported.
            using (Vector3f vMin = new Vector3f((VisVector_cl*)NativeMethods.OrientedBoundingBox_GetMin(m_pOBB.GetNativeObject())))
            {
                using Vector3f vMax = new Vector3f((VisVector_cl*)((byte*)NativeMethods.OrientedBoundingBox_GetMin(m_pOBB.GetNativeObject()) + 16));
                XmlElement pMinElement = pDocument.CreateElement("min");
                vMin.Export(pDocument, pMinElement);
                XmlElement pMaxElement = pDocument.CreateElement("max");
                vMax.Export(pDocument, pMaxElement);
                pElement.AppendChild(pMinElement);
                pElement.AppendChild(pMaxElement);
                pParent.AppendChild(pElement);
            }
            return pElement;
        }

        public override string TypeName => "SelectionBoundingBox";

        [Browsable(false)]
        public override unsafe VisBoundingBox_cl* SelectionBoundingBox => m_pSelectionBoundingBox;

        public override Vector3f Position
        {
            set
            {
                // Moves the shape and the box together.
                base.Position = value;
                m_pOBB.Position = value;
            }
        }

        /// <summary>
        /// Assigned rotations are dropped, and neither the base rotation nor the box changes.
        /// </summary>
        public override Matrix3x3 Rotation
        {
            set
            {
            }
        }

        public override Vector3f Scale
        {
            set
            {
                base.Scale = value;
                // Scale maps to extents by a factor of 100, so scale (1, 2, 0.5) gives extents
                // (100, 200, 50).
                m_pOBB.Extents = new Vector3f((float)((double)value.X * 100.0), (float)((double)value.Y * 100.0), (float)((double)value.Z * 100.0));
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both paths only reach the base Dispose; native cleanup for this shape happens in
            // DeInit.
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(disposing: true);
                }
            }
            else
            {
                base.Dispose(disposing: false);
            }
        }
    }

    public partial class SelectionBoundingBoxShape
    {
        /// <summary>
        /// A box of scale 1 (extents 100) at the origin.
        /// </summary>
        public SelectionBoundingBoxShape()
        {
            m_pOBB = new OrientedBoundingBox(new Vector3f(), new Vector3f(100f, 100f, 100f));
        }

        /// <summary>
        /// Context-menu handler: the box takes the parent entity's box, keeping its rotation.
        /// </summary>
        private unsafe void SetToDefault(object sender, EventArgs e)
        {
            // With no parent, or a parent without a box, the menu item does nothing.
            VisBoundingBox_cl* pParentBox = Parent != null ? Parent.SelectionBoundingBox : null;
            if (pParentBox != null)
            {
                // The box's current rotation matrix is passed back in, so only its position and
                // extents change.
                m_pOBB.SetFromBoundingBoxAndRotation(pParentBox, &m_pOBB.GetNativeObject()->m_mRotation);
                // Writes through the base setters rather than this class's overrides, so the
                // values are not pushed back into the box. Extents (200, 100, 50) become scale (2,
                // 1, 0.5).
                base.Position = m_pOBB.Position;
                Vector3f vExtents = m_pOBB.Extents;
                base.Scale = new Vector3f(vExtents.X / 100f, vExtents.Y / 100f, vExtents.Z / 100f);
            }
        }
    }
}

/*
 * Marks a point where decorations can be attached. It keeps a list of named styles, each with a
 * selected decoration, an optional native preview entity placed at the point, and a natively
 * allocated selection box. Init or the deserializing constructor allocates the box and starts the
 * style list, and Dispose frees the box through DeInit. Binary serialization stores the styles as
 * numbered name/decoration pairs. XML export appends one element for each style whose decoration
 * is not "None". Moving the point or changing its visibility is passed on to the preview entity
 * when one exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml;
using StrongholdBase;

namespace EditorBase
{
    internal struct Utils
    {
        public class ItemHolder
        {
            public string _item;

            public ItemHolder(string pItem)
            {
                _item = pItem;
            }

            /// <summary>
            /// Compares the wrapped string with == by value, so two holders of equal text match.
            /// </summary>
            public bool CompareValues(string otherItem)
            {
                return (this._item == otherItem);
            }
        }
    }

    [Serializable]
    public unsafe partial class DecorationPointShape : Shape
    {
        /// <summary>
        /// Native entity that previews PreviewEntity; it is null when no preview is chosen, and
        /// UpdatePreview replaces it each time the name changes.
        /// </summary>
        private GameEntity* m_pPreviewEntity;
        /// <summary>
        /// Natively allocated box that SelectionBoundingBox refills on every read; it is null until
        /// Init or the deserializing constructor runs, and again after DeInit.
        /// </summary>
        private VisBoundingBox_cl* m_pSelectionBoundingBox;
        private string m_strPreviewEntity;
        private List<StyleType> m_aryStyles;

        public DecorationPointShape(SerializationInfo info, StreamingContext ctxt) : base(info,ctxt)
        {
            m_pPreviewEntity = null;
            try
            {
                int version = info.GetInt16("DecorationPointShape_Version");

                m_pSelectionBoundingBox = (VisBoundingBox_cl*)Natives.VBaseAlloc_rel(sizeof(VisBoundingBox_cl));

                if (m_pSelectionBoundingBox != null)
                {
                    // The box starts inverted, with min at float.MaxValue and max at
                    // float.MinValue, so it holds no point until something widens it.
                    m_pSelectionBoundingBox->m_vMin.x = m_pSelectionBoundingBox->m_vMin.y = m_pSelectionBoundingBox->m_vMin.z = float.MaxValue;
                    m_pSelectionBoundingBox->m_vMax.x = m_pSelectionBoundingBox->m_vMax.y = m_pSelectionBoundingBox->m_vMax.z = float.MinValue;
                    m_pSelectionBoundingBox->m_vMin.w = m_pSelectionBoundingBox->m_vMax.w = 1.0f;    // homogeneous coords
                }
                else
                {
                    m_pSelectionBoundingBox = null;
                }

                InitStyles();

                // Version 1 data holds NumStyles followed by the keys StyleName0,
                // StyleDecoration0, StyleName1 and so on. Each stored name sets the decoration of
                // the style with that name in the list built by InitStyles, and names with no
                // match are skipped.
                if(version >= 1)
                {
                    short stylecount = info.GetInt16("NumStyles");
                    for(int i=0;i<stylecount;i++)
                    {
                        string stylename = info.GetString("StyleName" + i);
                        foreach(StyleType s in m_aryStyles)
                            if(s.Name == stylename)
                                s.SelectedDecoration = info.GetString("StyleDecoration" + i);
                    }
                }
            }
            catch
            {
                // Disposing the base frees what it has built before the exception goes on to the
                // caller.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Leaves the box unallocated; Init must run before SelectionBoundingBox returns anything
        /// but null.
        /// </summary>
        public DecorationPointShape()
        {
            m_pPreviewEntity = null;
            m_pSelectionBoundingBox = null;
        }

        private unsafe void DeInit()
        {
            // Because of the null check, a second call, or a call on a shape whose Init never ran,
            // does nothing.
            if (m_pSelectionBoundingBox != null)
            {
                Natives.VBaseDealloc_rel(m_pSelectionBoundingBox);
                m_pSelectionBoundingBox = null;
            }
        }

        public override unsafe void Init()
        {
            m_pSelectionBoundingBox = (VisBoundingBox_cl*)Natives.VBaseAlloc_rel(sizeof(VisBoundingBox_cl));

            if (m_pSelectionBoundingBox != null)
            {
                m_pSelectionBoundingBox->m_vMin.x = m_pSelectionBoundingBox->m_vMin.y = m_pSelectionBoundingBox->m_vMin.z = float.MaxValue;
                m_pSelectionBoundingBox->m_vMax.x = m_pSelectionBoundingBox->m_vMax.y = m_pSelectionBoundingBox->m_vMax.z = float.MinValue;
                m_pSelectionBoundingBox->m_vMin.w = m_pSelectionBoundingBox->m_vMax.w = 1.0f;    // homogeneous coords
            }
            else
            {
                m_pSelectionBoundingBox = null;
            }

            InitStyles();
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            info.AddValue("DecorationPointShape_Version", (short)1);

            // The count is written as a short to match the GetInt16 read in the deserializing
            // constructor.
            int stylecount = m_aryStyles.Count;
            info.AddValue("NumStyles", (short)stylecount);
            for(int i=0;i<stylecount;i++)
            {
                info.AddValue("StyleName"+i, m_aryStyles[i].Name);
                info.AddValue("StyleDecoration"+i, m_aryStyles[i].SelectedDecoration);
            }
        }

        public override void OnDeserialization(Object sender)
        {
            base.OnDeserialization(sender);
        }

        public override XmlElement Export(XmlDocument pDocument, XmlElement pParent)
        {
            // Style elements go under the element that the base export returns, not under the
            // caller's parent, and that element is what this method returns.
            pParent = base.Export(pDocument, pParent);

            foreach(StyleType s in m_aryStyles)
                if (s.SelectedDecoration != "None")
                {
                    XmlElement pElement = pDocument.CreateElement("decoration_style");
                    pElement.SetAttribute("name", s.Name);
                    pElement.SetAttribute("entity", s.SelectedDecoration);
                    pParent.AppendChild(pElement);
                }

            return pParent;
        
        }

        public override string TypeName
        {
            get { return "DecorationPoint"; }
        }

        [Browsable(false)]
        public override VisBoundingBox_cl* SelectionBoundingBox
        {
            get
            {
                // The same native box is reused on each read: it is reset to inverted, narrowed to
                // the single position point through SetMin and SetMax, then passed to VBox_Inflate
                // with 100.
                VisBoundingBox_cl* pBoundingBox = m_pSelectionBoundingBox;
                if (pBoundingBox == null)
                    return null;

                VisBoundingBox_cl* result = pBoundingBox;
                result->m_vMax.x = float.MinValue;
                result->m_vMax.y = float.MinValue;
                result->m_vMax.z = float.MinValue;

                result->m_vMin.x = float.MaxValue;
                result->m_vMin.y = float.MaxValue;
                result->m_vMin.z = float.MaxValue;

                VisVector_cl* v = this.Position.NativeInstance;

                VisBoundingBox_cl* box = m_pSelectionBoundingBox;
                Natives.VisVector_cl_SetMin(&box->m_vMin, v);
                Natives.VisVector_cl_SetMax(&box->m_vMax, v);

                Natives.VBox_Inflate(m_pSelectionBoundingBox, 100.0f);

                return m_pSelectionBoundingBox;
            }
        }

        [Browsable(false)]
        public override Vector3f Position
        {
            set
            {
                base.Position = value;

                // The preview is moved to this.Position as read back after the base setter has
                // run.
                if (m_pPreviewEntity != null)
                {
                    Natives.VisObject3D_cl_SetPosition((VisObject3D_cl*)m_pPreviewEntity, this.Position.NativeInstance);
                }
            }
        }

        [Browsable(false)]
        public override Vector3f Scale
        {
            get
            {
                return this.m_vScale;
            }
        }

        [Browsable(false)]
        public override bool Visible
        {
            set
            {
                base.Visible = value;

                GameEntity* pEntity = m_pPreviewEntity;
                if (pEntity != null)
                {
                    // All visibility flag bits are set when the shape is shown and cleared when it
                    // is hidden.
                    pEntity->m_VisFlags = value ? ~0u : 0u;
                }
            }
        }

        [Category("General")]
        [Description("Sets the style of decorations that can be attached to this point.")]
        [TypeConverter(typeof (StyleListConverter))]
        public List<StyleType> Styles
        {
            get
            {
                return m_aryStyles;
            }
            // The list is a reference type, so edits made through the property grid change the
            // same styles that are serialized and exported.
            set
            {
                m_aryStyles = value;
            }
        }

        [TypeConverter(typeof (PreviewEntityConverter))]
        public string PreviewEntity
        {
            get
            {
                return m_strPreviewEntity;
            }
            set
            {
                // Setting the name rebuilds the preview at once and destroys any previous entity.
                m_strPreviewEntity = value;
                UpdatePreview();
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing) 
            {
                // The finally runs the base dispose even when freeing the native box throws.
                try
                {
                    DeInit();
                }
                finally
                {
                    base.Dispose(true);
                }
                return;
            }
            base.Dispose(false);
        }
    }

    public unsafe partial class DecorationPointShape
    {
        /// <summary>
        /// Starts the style list; the styles and their decorations come from the game's decoration
        /// data, which the editor does not hold.
        /// </summary>
        private void InitStyles()
        {
            m_aryStyles = new List<StyleType>();
        }

        /// <summary>
        /// Replaces the preview entity by one of the chosen decoration, placed at the point; "None"
        /// or no name shows none.
        /// </summary>
        private void UpdatePreview()
        {
            if (m_pPreviewEntity != null)
            {
                // The old entity is destroyed first, so a shape has at most one preview.
                GameEntity.Destroy(m_pPreviewEntity);
                m_pPreviewEntity = null;
            }
            // An empty, null or "None" name leaves no preview; any other name creates an entity
            // from it and places the entity at the point.
            if (!string.IsNullOrEmpty(m_strPreviewEntity) && m_strPreviewEntity != "None")
            {
                m_pPreviewEntity = GameEntity.Create(m_strPreviewEntity);
                Natives.VisObject3D_cl_SetPosition((VisObject3D_cl*)m_pPreviewEntity, this.Position.NativeInstance);
            }
        }
    }
}

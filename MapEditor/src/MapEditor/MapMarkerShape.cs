/*
 * Represents a coloured, numbered map marker in the editor, backed by a natively allocated marker
 * struct and a pin object. Both constructors fill the managed colour, number and tag fields first,
 * so that CreateNativeInstance can copy colour and number into the native marker. That method then
 * allocates the pin, makes it visible and hooks the markers panel to selection and destruction.
 * The shape name is built last from the abbreviation. Setting Position copies the vector into both
 * the pin and the marker, and Dispose(true) raises OnMarkerShapeDestroyed before base disposal.
 */
using System;
using EditorBase;

namespace MapEditor
{
    [global::System.Serializable]
    public partial class MapMarkerShape : EditorBase.Shape
    {
        private void NotifyDestroyed()
        {
            // Passes this marker so each panel handler knows which marker is going away.
            raise_OnMarkerShapeDestroyed(this);
        }

        public override void Init()
        {
            base.Init();
        }

        public event MarkerShapeEventHandler OnMarkerShapeDestroyed;

        protected void raise_OnMarkerShapeDestroyed(MapMarkerShape value0)
        {
            // The delegate is copied to a local before the null check, so a handler that
            // unsubscribes between the check and the call cannot leave a null to invoke.
            MarkerShapeEventHandler handler = this.OnMarkerShapeDestroyed;
            if (handler != null)
            {
                handler(value0);
            }
        }

        #region S E R I A L I S A T I O N

        public override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            // The version is written as a short because the deserialising constructor reads it
            // back with GetInt16.
            info.AddValue("MapMarker_Version", (short)0);
            info.AddValue("MarkerColour", m_iColour);
            info.AddValue("MarkerNumber", m_iNumber);
            info.AddValue("MarkerTag", m_strTag);
        }

        #endregion

        #region EXPORTING

        public override System.Xml.XmlElement Export(System.Xml.XmlDocument pDocument, System.Xml.XmlElement pParent)
        {
            return null;
        }

        #endregion

        #region SHAPE CALLBACKS
        
        public override void OnSelected()
        {
            base.OnSelected();
        }
        public override void OnDeSelected()
        {
            base.OnDeSelected();
        }
        #endregion

        #region PROPERTIES
        [System.ComponentModel.Browsable(false)]
        public bool CanExport
        {
            get;set;
        }

        
        public override string TypeName
        {
            get { return "MapMarker"; }
        }
        public virtual int Colour
        {
            get { return m_iColour; }
        }
        public virtual int Number
        {
            get { return m_iNumber; }
        }
        [System.ComponentModel.Browsable(false)]
        public unsafe StrongholdBase.MapMarker* NativeInstance
        {
            get { return m_pMarker; }
        }
        public override unsafe bool Visible
        {
            set
            {
                base.Visible = value;

                
                // True becomes all bits set (-1) and false becomes zero, written to the pin as one
                // whole word.
                uint uVisibilityWord = (uint)((value) ? -1 : 0);
                    *(int*)((int)m_pPinEntity + 0x1C0) = (int)uVisibilityWord;
            }
        }
        public override EditorBase.Vector3f Position
        {
            set
            {
                base.Position = value;
                unsafe
                {
                    Natives.VisObject3D_cl_SetPosition(m_pPinEntity, value.NativeInstance);
                    VisVector_cl* pV = value.NativeInstance;
                    // The native marker's vector starts 4 bytes into the struct; the next four
                    // lines copy four floats (16 bytes) from the incoming vector into it, one at a
                    // time.
                    VisVector_cl* pC = (VisVector_cl*)((int)m_pMarker+4);
                    *(float*)pC = *(float*)pV;
                    *(float*)((int)pC+4) = *(float*)((int)pV + 4);
                    *(float*)((int)pC + 8) = *(float*)((int)pV + 8);
                    *(float*)((int)pC + 12) = *(float*)((int)pV + 12);
                }
            }
        }
        [global::System.ComponentModel.Description("Sets the marker tag.")]
        [global::System.ComponentModel.Category("General")]
        public string Tag
        {
            get { return m_strTag; }
            set { m_strTag = value; }
        }
        #region TreeView
        [global::System.ComponentModel.Browsable(false)]
        public override bool DisplayInTreeView
        {
            get { return true; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public override string TreeViewCategory
        {
            get { return "Map Markers"; }
        }
        
        #endregion
        void UpdateShapeName()
        {
            // For example, colour 1 and number 0 give "MapMarker.G1".
            ShapeName = TypeName + "." + GetMarkerAbbreviation();


        }
        
        #endregion
        #region Destructor
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool b)
        {
            // Only explicit disposal raises the destroyed event; the finaliser path (b false) goes
            // straight to the base.
            if (b)
            {
                try
                {
                    // The finally block ensures base.Dispose(true) still runs if a panel handler
                    // throws.
                    NotifyDestroyed();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion
    }

    public partial class MapMarkerShape
    {
        private unsafe StrongholdBase.MapMarker* m_pMarker;
        private unsafe VisObject3D_cl* m_pPinEntity;
        private int m_iColour;
        private int m_iNumber;
        private string m_strTag;

        /// <summary>
        /// A marker of the given colour (0 blue, 1 green, 2 red, 3 yellow) and number (0 to 7), as
        /// the markers panel creates it.
        /// </summary>
        public MapMarkerShape(int iColour, int iNumber)
        {
            // These fields must be set before CreateNativeInstance, which copies colour and number
            // into the native marker, and before UpdateShapeName, which reads them.
            m_iColour = iColour;
            m_iNumber = iNumber;
            m_strTag = "";
            CreateNativeInstance();
            UpdateShapeName();
        }

        public MapMarkerShape(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt)
            : base(info, ctxt)
        {
            // The value is discarded, but GetInt16 throws if the entry is absent.
            info.GetInt16("MapMarker_Version");
            m_iColour = info.GetInt32("MarkerColour");
            m_iNumber = info.GetInt32("MarkerNumber");
            m_strTag = info.GetString("MarkerTag");
            CreateNativeInstance();
            // The loaded position is handed on to the pin and the native marker.
            Position = new EditorBase.Vector3f(Position);
            UpdateShapeName();
        }

        /// <summary>
        /// Creates the native marker and its visible pin, and lets the markers panel follow the
        /// marker's selection and destruction.
        /// </summary>
        private unsafe void CreateNativeInstance()
        {
            // Only colour and number are set here; the marker's position is filled in later by the
            // Position setter.
            m_pMarker = (StrongholdBase.MapMarker*)Module1.VBaseAlloc_rel(sizeof(StrongholdBase.MapMarker));
            m_pMarker->m_iColour = m_iColour;
            m_pMarker->m_iNumber = m_iNumber;
            // The pin's visibility word sits at 0x1C0, past the plain object header.
            m_pPinEntity = (VisObject3D_cl*)Module1.VBaseAlloc_rel(0x1C4);
            // This must follow the pin allocation, because the Visible setter writes into the pin.
            Visible = true;

            MapMarkerPanelGeneric pPanel = MainForm.Instance().MarkerPanelGeneric;
            // If the panel does not exist yet, this marker gets no selection or destruction
            // handlers, and nothing in this class adds them later.
            if (pPanel != null)
            {
                OnShapeSelected += new EventHandler(pPanel.OnMarkerShapeSelected);
                OnMarkerShapeDestroyed += new MarkerShapeEventHandler(pPanel.OnMarkerShapeDestroyed);
            }
        }

        /// <summary>
        /// The colour initial and the number as shown on the picker, e.g. "R3" for red number 3.
        /// </summary>
        public string GetMarkerAbbreviation()
        {
            // The colour indexes the letter string and the number is shown one-based: colour 2 and
            // number 2 give "R" + 3, which is "R3". A colour outside 0 to 3 makes Substring throw.
            return "BGRY".Substring(m_iColour, 1) + (m_iNumber + 1);
        }
    }

    public delegate void MarkerShapeEventHandler(MapMarkerShape pMarkerShape);
}

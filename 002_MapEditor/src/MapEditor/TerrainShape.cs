using System;
using EditorBase;
using RalvoBex;
using System.IO;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using System.ComponentModel.Design.Serialization;
using MapEditor.Scenario;
using MapEditor.TerrainHelper;
using System.Xml;
using MapEditor.Shortcuts;

namespace MapEditor
{
    [Serializable()]
    public partial class TerrainShape : Shape
    {

        public TintMap GetTintMap()
        {
            return m_pTintMap;
        }

        public unsafe TerrainBrush* ActiveBrush
        {
            get { return m_pActiveBrush; }
            set { m_pActiveBrush = value; }
        }

        public unsafe VTextureWeightmapChannelResource* CurrentDetailTexture
        {
            get { return m_pCurrentDetailTexture; }
            set { m_pCurrentDetailTexture = value; }
        }

        public ValueType DetailTextureEnumerator
        {
            get { return m_lstDetailTextures.GetEnumerator(); }
        }
        private int GetNextAvailableTextureID()
        {
            // IDs start at 2 even with no textures, since the maximum starts at 1.
            int iMax = 1;
	        foreach ( DetailTexture  pTexture in  m_lstDetailTextures )
	        {
		        int iCurrent = pTexture.TextureID;

		        if ( iCurrent > iMax )
			        iMax = iCurrent;
	        }
	        return iMax + 1;
        }

        public VegetationModelResource GetDecorationModelByID(int iID)
        {
            int iIndex = 0;
            if (0 < m_lstVegetationTypes.Count)
            {
                VegetationModelResource pModel;

                // Returns the first type whose model ID matches, or null when the list is empty or
                // nothing matches.
                do
                {
                    pModel = m_lstVegetationTypes[iIndex].VegetationModelResourceInstance;
                    if (pModel.iID == iID)
                    {
                        return pModel;
                    }
                    ++iIndex;
                } while (iIndex < m_lstVegetationTypes.Count);

                return null;
            }

            return null;
        }

        public unsafe IVTerrainDecorationModel* CurrentVegetation
        {
            get { return m_pCurrentVegetation; }
            set { m_pCurrentVegetation = value; }
        }

        public ValueType VegetationTypeEnumerator
        {
            get { return m_lstVegetationTypes.GetEnumerator(); }
        }

        private void CorrectVegetationData( String strXMLPath )
        {
            // open xml decoration file
            if ( File.Exists( strXMLPath ) == false )
            {
                // file doesn't exist - tell the user
                MessageBox.Show( "Failed to find vegetation file!" );
                return;
            }

            // create an xml document from the specified path
            XmlDocument xmlDoc = new XmlDocument();
            // No external entities or DTDs are fetched while loading the file.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load( strXMLPath );

            // begin looping over the vegetation section
            foreach( XmlElement pNode in xmlDoc.FirstChild.ChildNodes )
            {
                // A child lacking either attribute throws a null reference here.
                string strLocalisationTag = pNode.Attributes["localisationTag"].Value;
                string strName = pNode.Attributes["name"].Value;

                // only process objects that have a name
                if ( String.IsNullOrEmpty( strName ) == false )
                {
			        // all objects to be loaded in
			        foreach( VegetationType vt in this.m_lstVegetationTypes )
			        {
                        // compare the name of the properties to look for a match
                        if (vt.Name == strName)
                        {
                            // Every vegetation type with the same name gets the tag, not only the
                            // first.
                            vt.LocalisationTag = strLocalisationTag;
                        }
                    }
                }
            }
        }

        public void UpdateTerrainTextureData()
        {
            CorrectTerrainTextureData( Module1.abh( "editor_data/terrain_textures.xml" ) );
        }

        public void UpdateCursor()
        {
            NavigationContext pNC = MainForm.Instance().GetNavigationContext();
            if( pNC != null )
            {
                this.SetCursorPosition( pNC.MousePosX, pNC.MousePosY );
            }
        }

        public void NotifySculptToolUsed()
        {
            m_bSculptToolUsed = true;
        }

        public event EventHandler DetailTexturesChanged;

        protected void raise_DetailTexturesChanged( object sender, EventArgs e )
        {
            EventHandler handler = DetailTexturesChanged;
            if ( handler != null )
            {
                handler( sender, e );
            }
        }

        public override bool CanSelect
        {
            set
            {
            }
        }

        public unsafe VEditableTerrain* NativeTerrain
        {
            get { return m_pNativeTerrain; }
        }

        public unsafe void SetLODScaling(float fScaling)
        {
            VTerrain* pTerrain = Module1.aqy(Module1.aqx()->m_tEntityCategories, 0)->NativeTerrain;
            if (pTerrain != null)
            {
                pTerrain->m_fCurrentLODScaling = fScaling;
            }
        }

        public unsafe TerrainPaintMode_e PaintMode
        {
            get { return m_ePaintMode; }
            set
            {
                m_ePaintMode = value;

                if (value == TerrainPaintMode_e.TEXTURE)
                {
                    // Texture mode turns the native paint flag off; every other mode turns it on.
                    m_pNativeTerrain->m_bEnablePaintMode = 0;
                }
                else
                {
                    m_pNativeTerrain->m_bEnablePaintMode = 1;
                }
            }
        }

        public TerrainSculptingTool_e CurrentTool
        {
            get { return m_eCurrentTool; }
            set { m_eCurrentTool = value; }
        }

        public int MapSize
        {
            get { return m_iMapSize; }
            set { m_iMapSize = value; }
        }

        public float BrushRadius
        {
            get { return m_fBrushRadius; }
            set { m_fBrushRadius = value; }
        }

        public float BrushIntensity
        {
            get { return m_fBrushIntensity; }
            set { m_fBrushIntensity = value; }
        }

        public float AbsoluteHeight
        {
            get { return m_fAbsoluteHeight; }
            set { m_fAbsoluteHeight = value; }
        }

        public int GetBorderTypeToDisplay()
        {
                MapSettings pMS = ScenarioEditor.Instance().GetMapSettings();

                // Border type 1 is only for economic skirmish maps; all others use 0.
                if( pMS.MapType == EMapType.SKIRMISH &&
                    pMS.MissionType == MapSettings.EMissionType.ECONOMIC )
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
        }

        public bool GridRendering
        {
            get
            {
                return m_bGridRendering;
            }
            set
            {
                m_bGridRendering = value;
            }
        }

        public float GridSpacing
        {
            get
            {
                return m_fGridSpacing;
            }
            set
            {
                m_fGridSpacing = value;
            }
        }

        private bool IsRightMouseButtonPressed()
        {
            NavigationContext pNC = MainForm.Instance().GetNavigationContext();
            if ( pNC != null )
            {
                return pNC.IsRightMouseButtonPressed();
            }
            return false;
        }

        public TerrainTilePainter TilePainter
        {
            get
            {
                return m_pTilePainter;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose( bool b )
        {
            if ( b )
            {
                // base.Dispose still runs if native cleanup throws.
                try
                {
                    OnDestroy();
                }
                finally
                {
                    base.Dispose( true );
                }
            }
            else
            {
                base.Dispose( false );
            }
        }
    }
}

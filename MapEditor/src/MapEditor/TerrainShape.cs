/*
 * Wraps one native editable terrain in an editor shape and owns its tint map, detail textures,
 * vegetation types and border layout. A new terrain is built by the size constructor. A loaded one
 * reads its managed data in the serialization constructor and rebuilds the native side in
 * OnDeserialization from a file in the map folder, which GetObjectData writes. Both paths go
 * through CreateNativeTerrain, AttachTintMap and CorrectTerrainTextureData, which merge XML
 * definitions from the editor data folder. Brush work runs as SetCursorPosition, then repeated
 * ApplyBrush calls, then EndBrushStroke, which records one undo action; OnDestroy releases the
 * native parts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using Editor.Helper;
using EditorBase;
using RalvoBex;
using System.IO;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using System.ComponentModel.Design.Serialization;
using MapEditor.Scenario;
using MapEditor.TerrainHelper;
using System.Xml;

namespace MapEditor
{
    [Serializable()]
    public partial class TerrainShape : Shape
    {

        public TintMap GetTintMap()
        {
            return m_pTintMap;
        }

        /// <summary>
        /// Brush that ApplyBrush passes to every native sculpt, weight, lightmap and decoration
        /// call.
        /// </summary>
        public unsafe TerrainBrush* ActiveBrush
        {
            get { return m_pActiveBrush; }
            set { m_pActiveBrush = value; }
        }

        /// <summary>
        /// Texture that ApplyBrush paints in TEXTURE mode, chosen by its m_iTextureID; while this
        /// is null, texture strokes do nothing.
        /// </summary>
        public unsafe VTextureWeightmapChannelResource* CurrentDetailTexture
        {
            get { return m_pCurrentDetailTexture; }
            set { m_pCurrentDetailTexture = value; }
        }

        /// <summary>
        /// Each get boxes a fresh List&lt;DetailTexture&gt;.Enumerator as ValueType. Callers unbox
        /// it to iterate, and the list must not change while they do.
        /// </summary>
        public ValueType DetailTextureEnumerator
        {
            get { return m_lstDetailTextures.GetEnumerator(); }
        }
        /// <summary>
        /// Gives one more than the largest TextureID and never less than 2, since the search starts
        /// at 1: IDs 3 and 5 give 6, and an empty list gives 2.
        /// </summary>
        private int GetNextAvailableTextureID()
        {
            int iMax = 1;
	        foreach ( DetailTexture  pTexture in  m_lstDetailTextures )
	        {
		        int iCurrent = pTexture.TextureID;

		        if ( iCurrent > iMax )
			        iMax = iCurrent;
	        }
	        return iMax + 1;
        }

        /// <summary>
        /// Linear search of the vegetation types for the first model resource whose iID equals iID;
        /// returns null when none matches or the list is empty.
        /// </summary>
        public VegetationModelResource GetDecorationModelByID(int iID)
        {
            int iIndex = 0;
            if (0 < m_lstVegetationTypes.Count)
            {
                VegetationModelResource pModel;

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

        /// <summary>
        /// Decoration model that ApplyBrush paints in Vegetation mode; while this is null,
        /// vegetation strokes do nothing.
        /// </summary>
        public unsafe IVTerrainDecorationModel* CurrentVegetation
        {
            get { return m_pCurrentVegetation; }
            set { m_pCurrentVegetation = value; }
        }

        /// <summary>
        /// A boxed List&lt;VegetationType&gt;.Enumerator, made fresh on each get, as with
        /// DetailTextureEnumerator.
        /// </summary>
        public ValueType VegetationTypeEnumerator
        {
            get { return m_lstVegetationTypes.GetEnumerator(); }
        }

        /// <summary>
        /// Copies the localisationTag attribute of each named XML entry onto every loaded
        /// vegetation type with exactly that name. It must run after LoadVegetationTypes has filled
        /// the list; an entry with no matching type changes nothing.
        /// </summary>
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
            // Without a resolver, the document loads no external DTDs or entities.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load( strXMLPath );

            // begin looping over the vegetation section
            foreach( XmlElement pNode in xmlDoc.DocumentElement.ChildNodes )
            {
                // Attributes[...] gives null for a missing attribute, so every entry needs both
                // localisationTag and name.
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
                            vt.LocalisationTag = strLocalisationTag;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Full merge: existing textures take every property from the definitions, and new
        /// definitions become new textures.
        /// </summary>
        public void UpdateTerrainTextureData()
        {
            CorrectTerrainTextureData( Util.GetDataFilePath( "editor_data/terrain_textures.xml" ), false );
        }

        /// <summary>
        /// Places the brush cursor again at the current mouse position; does nothing without a
        /// navigation context.
        /// </summary>
        public void UpdateCursor()
        {
            NavigationContext pNC = MainForm.Instance().GetNavigationContext();
            if( pNC != null )
            {
                this.SetCursorPosition( pNC.MousePosX, pNC.MousePosY );
            }
        }

        /// <summary>
        /// Marks the running stroke as having changed the terrain, so that EndBrushStroke records
        /// an undo action.
        /// </summary>
        public void NotifySculptToolUsed()
        {
            m_bSculptToolUsed = true;
        }

        public event EventHandler DetailTexturesChanged;

        /// <summary>
        /// Reads the event into a local first, so a handler removed between the null check and the
        /// call cannot lead to a null invocation.
        /// </summary>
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

        /// <summary>
        /// Sets the LOD scaling on the terrain that the terrain resource manager lists first, not
        /// through m_pNativeTerrain. Nothing happens when that entry has no native terrain.
        /// </summary>
        public unsafe void SetLODScaling(float fScaling)
        {
            VTerrain* pTerrain = Module1.GetResourceListEntry(&Module1.GetTerrainResourceManager()->m_tEntityCategories, 0)->NativeTerrain;
            if (pTerrain != null)
            {
                pTerrain->m_fCurrentLODScaling = fScaling;
            }
        }

        /// <summary>
        /// Besides storing the mode, switches the native paint flag: off (0) for TEXTURE, on (1)
        /// for every other mode.
        /// </summary>
        public unsafe TerrainPaintMode_e PaintMode
        {
            get { return m_ePaintMode; }
            set
            {
                m_ePaintMode = value;

                if (value == TerrainPaintMode_e.TEXTURE)
                {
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

        /// <summary>
        /// Edge length in tiles, which ReconstructBorders and the tint map size depend on. Setting
        /// it only changes the field; it does not resize the native terrain.
        /// </summary>
        public int MapSize
        {
            get { return m_iMapSize; }
            set { m_iMapSize = value; }
        }

        /// <summary>
        /// Radius passed to each brush call and to the native cursor.
        /// </summary>
        public float BrushRadius
        {
            get { return m_fBrushRadius; }
            set { m_fBrushRadius = value; }
        }

        /// <summary>
        /// Scales the stroke amount in ApplyBrush; the default is 0.5.
        /// </summary>
        public float BrushIntensity
        {
            get { return m_fBrushIntensity; }
            set { m_fBrushIntensity = value; }
        }

        /// <summary>
        /// Target height for the AbsoluteHeight tool; a right-button stroke with that tool replaces
        /// it with the height under the cursor.
        /// </summary>
        public float AbsoluteHeight
        {
            get { return m_fAbsoluteHeight; }
            set { m_fAbsoluteHeight = value; }
        }

        /// <summary>
        /// Reads the current map settings on each call, so the result follows changes to the map
        /// type or mission type.
        /// </summary>
        public int GetBorderTypeToDisplay()
        {
                MapSettings pMS = ScenarioEditor.Instance().GetMapSettings();

                // Border type 1 is only for economic mission maps; all others use 0.
                if( pMS.MapType == MapSettings.EMapType.MISSION &&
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

        /// <summary>
        /// Returns false when no navigation context exists, so strokes then act as left-button
        /// strokes.
        /// </summary>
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

        /// <summary>
        /// The attribute lets this method's exception handling observe corrupted-state exceptions
        /// such as access violations. The finally makes sure the base shape is disposed even if
        /// releasing the native parts throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose( bool b )
        {
            if ( b )
            {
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
                // On the finalizer path only the base is disposed; the native parts are released
                // only by an explicit Dispose.
                base.Dispose( false );
            }
        }

        /// <summary>
        /// World units per tile; one terrain corner (height sample) sits at each tile corner.
        /// </summary>
        public const float TILE_SIZE = 32.0f;

        /// <summary>
        /// File in the map folder that holds what the native terrain keeps.
        /// </summary>
        private const string TERRAIN_FILE = "terrain.dat";

        /// <summary>
        /// Per-corner tint texture that AttachTintMap makes the terrain's lightmap; disposed in
        /// OnDestroy.
        /// </summary>
        private TintMap m_pTintMap;
        private unsafe TerrainBrush* m_pActiveBrush;
        private unsafe VTextureWeightmapChannelResource* m_pCurrentDetailTexture;
        private List<DetailTexture> m_lstDetailTextures = new List<DetailTexture>();
        private List<VegetationType> m_lstVegetationTypes = new List<VegetationType>();
        private unsafe IVTerrainDecorationModel* m_pCurrentVegetation;
        /// <summary>
        /// Native terrain owned by this shape. It is null before CreateNativeTerrain and after
        /// OnDestroy, which uses that null as its already-destroyed check.
        /// </summary>
        private unsafe VEditableTerrain* m_pNativeTerrain;
        /// <summary>
        /// Created in CreateNativeTerrain and destroyed in OnDestroy.
        /// </summary>
        private unsafe TerrainShapeCallbackHandler* m_pCallbackHandler;
        private TerrainPaintMode_e m_ePaintMode;
        private TerrainSculptingTool_e m_eCurrentTool;
        private int m_iMapSize;
        private float m_fBrushRadius;
        private float m_fBrushIntensity;
        private float m_fAbsoluteHeight;
        private float m_fGridSpacing;
        private bool m_bGridRendering;
        /// <summary>
        /// Set by ApplyBrush when a stroke step changes the terrain, and cleared by EndBrushStroke.
        /// </summary>
        private bool m_bSculptToolUsed;
        private TerrainTilePainter m_pTilePainter;
        // border type -> width of the border in tiles
        private Dictionary<int, int> m_mapBorderWidths = new Dictionary<int, int>();
        // set while loading: the native terrain is read from this file once the shape graph is complete
        private string m_strTerrainFile;

        /// <summary>
        /// A flat terrain of iMapSize x iMapSize tiles with the textures of the texture definitions.
        /// </summary>
        public unsafe TerrainShape( int iMapSize )
        {
            // m_iMapSize must be set before CreateNativeTerrain, which publishes it as the native
            // map size and uses it to lay out the borders.
            m_iMapSize = iMapSize;
            InitSettings();
            CreateNativeTerrain( VEditableTerrain.Create( iMapSize, TILE_SIZE ) );

            // The tint starts white, which leaves the ground as it is.
            m_pTintMap = new TintMap();
            // One tint texel per terrain corner: 64 tiles give a 65 x 65 texture.
            m_pTintMap.CreateEditableTexture( iMapSize + 1, iMapSize + 1, 0xFFFFFFFFu );
            AttachTintMap();

            // The detail texture list is still empty here, so every texture definition becomes a
            // new detail texture.
            UpdateTerrainTextureData();
        }

        /// <summary>
        /// Reads what GetObjectData writes; the native terrain is loaded in OnDeserialization, when the
        /// detail textures and the tint map are complete. The context names the map folder.
        /// </summary>
        public TerrainShape( SerializationInfo info, StreamingContext ctxt ) : base( info, ctxt )
        {
            // Runs after the base constructor, so the tool settings start at their defaults and
            // the terrain is neither selectable nor deletable.
            InitSettings();
            info.GetInt16( "TerrainShape_Version" );
            m_iMapSize = info.GetInt32( "MapSize" );

            // Textures are stored under indexed keys, DetailTexture0 up to one below the count,
            // matching GetObjectData; they get native channels only in OnDeserialization.
            int iTextureCount = info.GetInt32( "DetailTextureCount" );
            for ( int i = 0; i < iTextureCount; ++i )
            {
                m_lstDetailTextures.Add( (DetailTexture)info.GetValue( "DetailTexture" + i, typeof( DetailTexture ) ) );
            }
            m_pTintMap = (TintMap)info.GetValue( "TintMap", typeof( TintMap ) );
            // The streaming context must carry the map folder as a string; the file is read later,
            // in OnDeserialization.
            m_strTerrainFile = Path.Combine( (string)ctxt.Context, TERRAIN_FILE );
        }

        /// <summary>
        /// Writes the shape's data; the native terrain is written to its file in the map folder the
        /// context names.
        /// </summary>
        public override unsafe void GetObjectData( SerializationInfo info, StreamingContext ctxt )
        {
            base.GetObjectData( info, ctxt );
            info.AddValue( "TerrainShape_Version", (Int16)1 );
            info.AddValue( "MapSize", m_iMapSize );

            // Writes the count first, then one entry per index, which is the layout the
            // serialization constructor reads back.
            info.AddValue( "DetailTextureCount", m_lstDetailTextures.Count );
            for ( int i = 0; i < m_lstDetailTextures.Count; ++i )
            {
                info.AddValue( "DetailTexture" + i, m_lstDetailTextures[i] );
            }
            info.AddValue( "TintMap", m_pTintMap );

            // Saving the shape also writes the native terrain file into the folder the context
            // names, so the context must be that folder's path.
            VEditableTerrain.SaveToFile( m_pNativeTerrain, Path.Combine( (string)ctxt.Context, TERRAIN_FILE ) );
        }

        public override unsafe void OnDeserialization( object sender )
        {
            // The base finishes its own restore before the native side is rebuilt.
            base.OnDeserialization( sender );

            // The native terrain is created from the saved file before the texture channels and
            // the tint map, since AttachTintMap walks its sectors.
            CreateNativeTerrain( VEditableTerrain.LoadFromFile( m_strTerrainFile, TILE_SIZE ) );
            foreach ( DetailTexture pTexture in m_lstDetailTextures )
            {
                pTexture.GenerateWeightmapChannelFromSavedData();
            }
            AttachTintMap();

            // Saved textures lack what only the definitions hold, such as the preview image.
            CorrectTerrainTextureData( Util.GetDataFilePath( "editor_data/terrain_textures.xml" ), true );
        }

        /// <summary>
        /// The defaults of a new terrain's tool settings. The terrain is neither selectable nor deletable.
        /// </summary>
        private void InitSettings()
        {
            m_ePaintMode = TerrainPaintMode_e.Sculpt;
            m_eCurrentTool = TerrainSculptingTool_e.Elevate;
            m_fBrushRadius = 100.0f;
            m_fBrushIntensity = 0.5f;
            // The grid spacing starts at one tile.
            m_fGridSpacing = TILE_SIZE;
            m_bCanSelect = false;
            m_bCanManuallyDelete = false;
        }

        /// <summary>
        /// Takes over the native terrain and sets up what hangs off it: the map size, the tile painter,
        /// the model callback, the vegetation and the borders.
        /// </summary>
        private unsafe void CreateNativeTerrain( VEditableTerrain* pNativeTerrain )
        {
            // Stores the terrain; the shared native map-size value is then set to m_iMapSize, and
            // OnDestroy resets it to 0.
            m_pNativeTerrain = pNativeTerrain;
            *Module1.sm_pMapSizeInTiles = m_iMapSize;
            m_pTilePainter = new TerrainTilePainter( this );
            m_pCallbackHandler = TerrainShapeCallbackHandler.Create( this );

            string strVegetationPath = Util.GetDataFilePath( ConversionUtilities.VEGETATION_FILE );
            // Loading must come before correction, which only updates types already in the list; a
            // missing file is reported once, by CorrectVegetationData.
            LoadVegetationTypes( strVegetationPath );
            CorrectVegetationData( strVegetationPath );

            // The widths are read before ReconstructBorders looks up the width of the border type
            // to display.
            ReloadBorderDefinitions();
            ReconstructBorders();
        }

        /// <summary>
        /// Makes the tint map's texture the terrain's lightmap and attaches it to every sector.
        /// </summary>
        private unsafe void AttachTintMap()
        {
            m_pTintMap.TerrainObject = this;
            // The tint texture becomes the terrain's lightmap texture and each sector's lightmap
            // is then refreshed, so this needs the native terrain to exist.
            StrongholdEngine.Module1.VEditableTerrain_SetLightmapTexture( m_pNativeTerrain, (VTextureObject*)m_pTintMap.GetTexture() );
            for ( int i = 0; i < VEditableTerrain.GetSectorCount( m_pNativeTerrain ); ++i )
            {
                m_pTintMap.UpdateSectorLightmap( VEditableTerrain.GetSector( m_pNativeTerrain, i ) );
            }
        }

        /// <summary>
        /// Creates a decoration model and a vegetation type for every model of the vegetation file.
        /// </summary>
        private unsafe void LoadVegetationTypes( String strXMLPath )
        {
            // CorrectVegetationData tells the user when the file is missing.
            if ( File.Exists( strXMLPath ) == false )
            {
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load( strXMLPath );

            foreach ( XmlElement pNode in xmlDoc.DocumentElement.ChildNodes )
            {
                IVTerrainDecorationModel.ModelProperties_t xProps;
                // Every attribute must exist and parse. GetAttribute returns an empty string for a
                // missing one, which makes Parse throw and stops the remaining entries from
                // loading. Floats use the invariant culture, so a decimal point is expected
                // whatever the system locale.
                xProps.iID = int.Parse( pNode.GetAttribute( "id" ) );
                xProps.fFarClipDistance = float.Parse( pNode.GetAttribute( "farClipDistance" ), CultureInfo.InvariantCulture );
                xProps.fAverageScale = float.Parse( pNode.GetAttribute( "averageScale" ), CultureInfo.InvariantCulture );
                xProps.fSizeVariation = float.Parse( pNode.GetAttribute( "sizeVariation" ), CultureInfo.InvariantCulture );
                xProps.fRelativeDensity = float.Parse( pNode.GetAttribute( "relativeDensity" ), CultureInfo.InvariantCulture );
                xProps.fDistributionRandomness = float.Parse( pNode.GetAttribute( "distributionRandomness" ), CultureInfo.InvariantCulture );
                xProps.fApplyWind = float.Parse( pNode.GetAttribute( "applyWind" ), CultureInfo.InvariantCulture );
                xProps.fApplyConstraint = float.Parse( pNode.GetAttribute( "applyConstraint" ), CultureInfo.InvariantCulture );
                xProps.iModelFlags = int.Parse( pNode.GetAttribute( "modelFlags" ) );

                // The native terrain receives the model, and the vegetation type keeps the same
                // pointer, which OnDestroy later destroys.
                IVTerrainDecorationModel* pModel = IVTerrainDecorationModel.Create( pNode.GetAttribute( "filename" ), &xProps );
                VEditableTerrain.AddDecorationModel( m_pNativeTerrain, pModel );

                VegetationType pType = new VegetationType();
                pType.Name = pNode.GetAttribute( "name" );
                pType.m_pVegetationModel = pModel;
                // The resource holds a managed copy of the properties and the filename, which
                // SetNativeModelProperties pushes back into the native model.
                pType.VegetationModelResourceInstance = new VegetationModelResource( &xProps );
                pType.VegetationModelResourceInstance.strFilename = pNode.GetAttribute( "filename" );
                m_lstVegetationTypes.Add( pType );
            }
        }

        /// <summary>
        /// Brings the detail textures in line with the texture definitions: a texture with a definition's
        /// GUID takes its properties (only its preview image when bKeepSettings), a definition no texture
        /// has yet becomes a new texture.
        /// </summary>
        private unsafe void CorrectTerrainTextureData( String strXMLPath, bool bKeepSettings )
        {
            if ( File.Exists( strXMLPath ) == false )
            {
                MessageBox.Show( "Failed to find terrain texture file!" );
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load( strXMLPath );

            foreach ( XmlElement pNode in xmlDoc.DocumentElement.ChildNodes )
            {
                GloballyUniqueID xGUID = new GloballyUniqueID( pNode.GetAttribute( "guid" ) );
                // The properties live in native memory. When a texture with this GUID exists, they
                // are released and freed after use; otherwise the pointer is handed to the new
                // DetailTexture and not freed here.
                VTextureWeightmapChannelResource.DetailTextureProperties_t* pProps = (VTextureWeightmapChannelResource.DetailTextureProperties_t*)Module1.VBaseAlloc_rel( sizeof( VTextureWeightmapChannelResource.DetailTextureProperties_t ) );
                pProps->fXTiling = float.Parse( pNode.GetAttribute( "xTiling" ), CultureInfo.InvariantCulture );
                pProps->fYTiling = float.Parse( pNode.GetAttribute( "yTiling" ), CultureInfo.InvariantCulture );
                pProps->fXOffset = float.Parse( pNode.GetAttribute( "xOffset" ), CultureInfo.InvariantCulture );
                pProps->fYOffset = float.Parse( pNode.GetAttribute( "yOffset" ), CultureInfo.InvariantCulture );
                pProps->iSortingKey = int.Parse( pNode.GetAttribute( "sortingKey" ) );
                VTextureWeightmapChannelResource.DetailTextureProperties_t.SetPaths( pProps, pNode.GetAttribute( "diffuse" ), pNode.GetAttribute( "normals" ), pNode.GetAttribute( "specular" ) );

                string strNameTag = pNode.GetAttribute( "name" );
                // Only the exact text "true" counts as walkable; "True" or a missing attribute
                // give false.
                bool bWalkable = pNode.GetAttribute( "walkable" ) == "true";
                string strPreviewImage = pNode.GetAttribute( "preview" );

                DetailTexture pTexture = FindDetailTexture( xGUID );
                if ( pTexture != null )
                {
                    // Loaded maps keep their saved tiling, paths and flags and take only the
                    // preview image from the definition.
                    if ( bKeepSettings )
                    {
                        pTexture.PreviewImageName = strPreviewImage;
                    }
                    else
                    {
                        pTexture.UpdateProperties( xGUID, pProps, strNameTag, bWalkable, strPreviewImage );
                    }
                    Module1.DetailTextureProperties_t_Release( pProps );
                    Module1.VBaseDealloc_rel( pProps );
                }
                else
                {
                    // A definition that no texture has yet gets a fresh ID above every existing
                    // one.
                    pProps->iTextureID = GetNextAvailableTextureID();
                    m_lstDetailTextures.Add( new DetailTexture( xGUID, pProps, strNameTag, bWalkable, strPreviewImage ) );
                }
            }

            // Raised once after every definition is processed, even if nothing changed; it is not
            // raised when the file is missing.
            raise_DetailTexturesChanged( this, EventArgs.Empty );
        }

        /// <summary>
        /// Returns the first detail texture whose GUID equals xGUID, or null if there is none.
        /// </summary>
        private DetailTexture FindDetailTexture( GloballyUniqueID xGUID )
        {
            foreach ( DetailTexture pTexture in m_lstDetailTextures )
            {
                GloballyUniqueID xTextureGUID = null;
                // The GUID comes back through a ref argument and is then compared with
                // op_Equality.
                pTexture.get_GUID( ref xTextureGUID );
                if ( xTextureGUID.op_Equality( xGUID ) )
                {
                    return pTexture;
                }
            }
            return null;
        }

        /// <summary>
        /// Moves the brush cursor to the ground under the mouse position in the 3D view.
        /// </summary>
        public unsafe void SetCursorPosition( short sMouseX, short sMouseY )
        {
            // Without a current camera, the cursor stays where it was.
            ScrollingCamController pCamera = ScrollingCamController.Current.AsNative<ScrollingCamController>();
            if ( pCamera.IsNull )
            {
                return;
            }

            Control pView = MainForm.Instance().m_pEnginePanel;
            VisVector_cl vGround;
            // Projects the mouse position onto the ground, using the engine panel's client size as
            // the viewport.
            pCamera.GetGroundPosition( sMouseX, sMouseY, pView.ClientSize.Width, pView.ClientSize.Height, &vGround );
            VEditableTerrain.SetCursor( m_pNativeTerrain, vGround.x, vGround.y, m_fBrushRadius );
        }

        /// <summary>
        /// One step of a brush stroke at the cursor, fSeconds after the last one: the left button
        /// applies the paint mode's tool, the right button inverts it (lowers, erases, or for the
        /// absolute height tool picks the height under the cursor).
        /// </summary>
        public unsafe void ApplyBrush( float fSeconds )
        {
            float fX = m_pNativeTerrain->m_fCursorX;
            float fY = m_pNativeTerrain->m_fCursorY;
            bool bRightButton = IsRightMouseButtonPressed();
            // At full intensity a brush applies its whole strength ten times a second.
            float fAmount = m_fBrushIntensity * fSeconds * 10.0f;

            // With intensity 0.5 and a 0.1 s step, fAmount is 0.5 * 0.1 * 10 = 0.5. Each mode
            // below passes it on, and only tinting caps it at 1.
            switch ( m_ePaintMode )
            {
                case TerrainPaintMode_e.Sculpt:
                    // A right click with the absolute height tool only samples the height and
                    // returns before NotifySculptToolUsed, so it records no undo action.
                    if ( m_eCurrentTool == TerrainSculptingTool_e.AbsoluteHeight && bRightButton )
                    {
                        m_fAbsoluteHeight = VEditableTerrain.GetHeightAt( m_pNativeTerrain, fX, fY );
                        return;
                    }
                    // The tool is passed as its enum number, so the order of
                    // TerrainSculptingTool_e matters to the native side.
                    VEditableTerrain.Sculpt( m_pNativeTerrain, m_pActiveBrush, fX, fY, m_fBrushRadius, fAmount, (int)m_eCurrentTool, bRightButton, m_fAbsoluteHeight );
                    break;

                case TerrainPaintMode_e.TEXTURE:
                    // Nothing is painted, and no undo action is recorded, until a detail texture
                    // is chosen.
                    if ( m_pCurrentDetailTexture == null )
                    {
                        return;
                    }
                    VEditableTerrain.PaintWeight( m_pNativeTerrain, m_pActiveBrush, fX, fY, m_fBrushRadius, fAmount, m_pCurrentDetailTexture->m_iTextureID, bRightButton );
                    break;

                case TerrainPaintMode_e.Tinting:
                    VisVector_cl vPoint;
                    vPoint.x = fX;
                    vPoint.y = fY;
                    vPoint.z = VEditableTerrain.GetHeightAt( m_pNativeTerrain, fX, fY );
                    vPoint.w = 1.0f;
                    // A point the tint map does not accept ends this step with no paint and no
                    // change mark.
                    if ( !m_pTintMap.AddDrawingPoint( &vPoint ) )
                    {
                        return;
                    }
                    VisVector_cl vColour;
                    // Colour strength is fAmount capped at 1, and the Smooth tool is passed as a
                    // flag to the lightmap call.
                    m_pTintMap.GetPaintColor( &vColour, Math.Min( 1.0f, fAmount ) );
                    VEditableTerrain.PaintLightmap( m_pNativeTerrain, m_pActiveBrush, fX, fY, m_fBrushRadius, &vColour, m_eCurrentTool == TerrainSculptingTool_e.Smooth );
                    break;

                case TerrainPaintMode_e.Vegetation:
                    if ( m_pCurrentVegetation == null )
                    {
                        return;
                    }
                    VEditableTerrain.PaintDecoration( m_pNativeTerrain, m_pActiveBrush, fX, fY, m_fBrushRadius, fAmount, m_pCurrentVegetation, bRightButton );
                    break;

                case TerrainPaintMode_e.TilePainting:
                    // Tile painting returns without marking the stroke; the tile painter closes
                    // its own stroke in EndBrushStroke.
                    m_pTilePainter.Paint( fX, fY, m_fBrushRadius, bRightButton );
                    return;
            }

            NotifySculptToolUsed();
        }

        /// <summary>
        /// Ends the brush stroke, if one is running: its changes to the terrain become one undoable
        /// action.
        /// </summary>
        public void EndBrushStroke()
        {
            // The tile painter's stroke is closed on every call, before the early return for
            // strokes that changed nothing else.
            m_pTilePainter.EndStroke();
            if ( !m_bSculptToolUsed )
            {
                return;
            }

            m_bSculptToolUsed = false;
            m_pTintMap.EndPainting();
            // The action is named after the paint mode through the enum's ToString, for example
            // "Sculpt" or "TEXTURE".
            MainForm.Instance().m_pEnginePanel.UndoStack.Do( new ModifyTerrainAction( this, m_ePaintMode.ToString(), m_ePaintMode ) );
        }

        /// <summary>
        /// With a resource, pushes its values into the native model; without one, takes the native
        /// model's values back into the vegetation type that uses the model.
        /// </summary>
        public unsafe void SetNativeModelProperties( VegetationModelResource pResource, IVTerrainDecorationModel* pModel )
        {
            // Every field is copied into a native struct on the stack and set on the model
            // together with the filename; the callback handler is then told the model changed.
            if ( pResource != null )
            {
                IVTerrainDecorationModel.ModelProperties_t xProps;
                xProps.iID = pResource.iID;
                xProps.fFarClipDistance = pResource.fFarClipDistance;
                xProps.fAverageScale = pResource.fAverageScale;
                xProps.fSizeVariation = pResource.fSizeVariation;
                xProps.fRelativeDensity = pResource.fRelativeDensity;
                xProps.fDistributionRandomness = pResource.fDistributionRandomness;
                xProps.fApplyWind = pResource.fApplyWind;
                xProps.fApplyConstraint = pResource.fApplyConstraint;
                xProps.iModelFlags = pResource.iModelFlags;
                IVTerrainDecorationModel.SetProperties( pModel, pResource.strFilename, &xProps );
                TerrainShapeCallbackHandler.NotifyModelChanged( pModel );
                return;
            }

            // Not only the first match: every type holding this pointer gets its own new resource.
            foreach ( VegetationType pType in m_lstVegetationTypes )
            {
                if ( pType.m_pVegetationModel == pModel )
                {
                    VegetationModelResource pModelResource = new VegetationModelResource( &pModel->m_Properties );
                    pModelResource.strFilename = IVTerrainDecorationModel.GetFilename( pModel );
                    pType.VegetationModelResourceInstance = pModelResource;
                }
            }
        }

        /// <summary>
        /// Reads the border widths (in tiles) of each border type from the border definitions.
        /// </summary>
        public void ReloadBorderDefinitions()
        {
            string strXMLPath = Util.GetDataFilePath( "editor_data/borders.xml" );
            if ( File.Exists( strXMLPath ) == false )
            {
                MessageBox.Show( "Failed to find border file!" );
                return;
            }

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load( strXMLPath );

            // The old widths are cleared only after the file has loaded, so a missing file keeps
            // the previous widths.
            m_mapBorderWidths.Clear();
            foreach ( XmlElement pNode in xmlDoc.DocumentElement.ChildNodes )
            {
                // A repeated type keeps the width of its last entry, and both attributes must
                // parse as integers.
                m_mapBorderWidths[int.Parse( pNode.GetAttribute( "type" ) )] = int.Parse( pNode.GetAttribute( "width" ) );
            }
        }

        /// <summary>
        /// Marks the ring of tiles along the map's edge that the border type to display covers as
        /// border in the logic layer, and every other tile as inside.
        /// </summary>
        public unsafe void ReconstructBorders()
        {
            int iWidth;
            // An unknown border type leaves iWidth at 0, so no tile is marked as border.
            m_mapBorderWidths.TryGetValue( GetBorderTypeToDisplay(), out iWidth );

            StrongholdBase.Layer* pLayer = VEditableTerrain.GetLogicLayer( m_pNativeTerrain );
            for ( int iY = 0; iY < m_iMapSize; ++iY )
            {
                for ( int iX = 0; iX < m_iMapSize; ++iX )
                {
                    // Example: a 10-tile map with width 2 marks columns and rows 0-1 and 8-9 as
                    // border; the inner 6 x 6 tiles are cleared.
                    bool bBorder = iX < iWidth || iY < iWidth || iX >= m_iMapSize - iWidth || iY >= m_iMapSize - iWidth;
                    StrongholdBase.Layer.SetTileBits( pLayer, iX, iY, VEditableTerrain.LAYER_BORDER, bBorder );
                }
            }
        }

        /// <summary>
        /// Releases the native terrain and everything made for it; a second call does nothing.
        /// </summary>
        private unsafe void OnDestroy()
        {
            if ( m_pNativeTerrain == null )
            {
                return;
            }

            // The callback handler is destroyed first, and the lightmap is detached before the
            // tint map's texture is disposed.
            TerrainShapeCallbackHandler.Destroy( m_pCallbackHandler );
            StrongholdEngine.Module1.VEditableTerrain_SetLightmapTexture( m_pNativeTerrain, null );
            m_pTintMap.Dispose();

            // The native weightmap channels are released before the managed detail textures are
            // disposed.
            StrongholdEngine.Module1.ReleaseWeightmapChannels( (VTextureWeightmapChannelCollection*)&m_pNativeTerrain->m_DetailTextures );
            foreach ( DetailTexture pTexture in m_lstDetailTextures )
            {
                pTexture.Dispose();
            }
            foreach ( VegetationType pType in m_lstVegetationTypes )
            {
                IVTerrainDecorationModel.Destroy( pType.m_pVegetationModel );
            }

            // The terrain is destroyed last, after everything attached to it; the shared map size
            // then goes back to 0.
            VEditableTerrain.Destroy( m_pNativeTerrain );
            m_pNativeTerrain = null;
            *Module1.sm_pMapSizeInTiles = 0;
        }
    }
}

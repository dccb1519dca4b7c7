/*
 * A shrub placed on the map that can be serialized. It is listed under the "Shrubs" tree category
 * and named "Shrub." followed by its definition's display name. Init allocates a native terrain
 * callback block bound to the shrub. OnTerrainChanged then moves the shrub's Z to the terrain or
 * water height below it. OnDeserialization calls Init, so loaded shrubs get the callback as well.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using EditorBase;
using MapEditor.TerrainHelper;
using static MapEditor.Module1;

namespace MapEditor
{
    [Serializable]
    public partial class ShrubShape : GameEntityShape, ITerrainChangeHandler
    {
        #region Constructors

        public ShrubShape(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            // Reads the version written by GetObjectData. No definition is read, so
            // m_pShrubDefinition stays null and UpdateShapeName is not called for loaded shrubs.
            short version = info.GetInt16("ShrubShape_Version");
        }

        unsafe public ShrubShape(ShrubDefinition pDefinition)
            : base()
        {
            m_pShrubDefinition = pDefinition;
            // The name uses the definition's current DisplayName. If UpdateLocalisationTag has not
            // run yet, the name is just "Shrub.".
            UpdateShapeName();
        }

        #endregion

        #region Overrides

        unsafe public override void Init()
        {
            base.Init();

            // This guard makes Init safe to call more than once, so later calls do not allocate a
            // second block.
            if (m_pTerrainCallbackHandler == null)
            {
                uint uiSize = 8;
                TerrainCallbackHandler* pMem = (TerrainCallbackHandler*)VBaseAlloc_rel(uiSize);
                bool bConstructed = false;
                try
                {
                    // If the allocation returns null, the handler stays null and construction
                    // still counts as finished.
                    if (!(pMem != null))
                    {
                        m_pTerrainCallbackHandler = null;
                    }
                    else
                    {
                        m_pTerrainCallbackHandler = TerrainCallbackHandler_TerrainCallbackHandler(pMem, this);
                    }
                    bConstructed = true;
                }
                finally
                {
                    // bConstructed is false only when the constructor throws. In that case the raw
                    // block is freed and the exception keeps propagating.
                    if (!bConstructed)
                    {
                        delete(pMem);
                    }
                }
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            // Writes version 0, which the serialization constructor reads back.
            info.AddValue("ShrubShape_Version", (short)0);
        }

        public override void OnDeserialization(Object sender)
        {
            base.OnDeserialization(sender);

            // Init runs after the base class has finished restoring state, which gives the shrub
            // its terrain callback.
            Init();
        }

        #endregion

        #region Properties

        [Browsable(false)]
        public bool CanExport
        {
            get
            {
                return bCanExport;
            }
            set
            {
                bCanExport = value;
            }
        }

        [Browsable(false)]
        public override bool DisplayInTreeView
        {
            get
            {
                return true;
            }
        }

        [Browsable(false)]
        public override string TreeViewCategory
        {
            get
            {
                // Together with DisplayInTreeView returning true, this puts every shrub under a
                // "Shrubs" root node in ShapesTreeView.
                return "Shrubs";
            }
        }

        public override string TypeName
        {
            get
            {
                return "Shrub";
            }
        }

        [Browsable(false)]
        public ShrubDefinition ShrubDef
        {
            get
            {
                return m_pShrubDefinition;
            }
        }

        private void UpdateShapeName()
        {
            if (ShrubDef != null)
            {
                // For example, a DisplayName of "Bush" gives the name "Shrub.Bush".
                ShapeName = TypeName + "." + ShrubDef.DisplayName;
            }
            else
            {
                ShapeName = TypeName;
            }
        }        

        #endregion

        #region Atttributes

        //Export while saving this shape?
        private bool bCanExport = false;
        private ShrubDefinition m_pShrubDefinition;

        #region TerrainCallbackHandler
        unsafe TerrainCallbackHandler* m_pTerrainCallbackHandler = null;
        #endregion

        #endregion
    }

    public partial class ShrubShape
    {
        /// <summary>
        /// Builds the terrain callback handler in the raw block, passing terrain changes on to the
        /// shrub; returns the block.
        /// </summary>
        private unsafe TerrainCallbackHandler* TerrainCallbackHandler_TerrainCallbackHandler(TerrainCallbackHandler* pMem, ShrubShape pOwner)
        {
            return TerrainCallbackHandler.Construct(pMem, pOwner);
        }

        /// <summary>
        /// Moves the shrub up or down to the terrain or water height below its current X and Y. X
        /// and Y stay the same.
        /// </summary>
        public virtual unsafe void OnTerrainChanged(StrongholdBase.TerrainModifiedDataObject* pTerrainData)
        {
            // Works on a copy of the position and changes only Z, then assigns the whole position
            // back.
            Vector3f kPos = new Vector3f(Position);
            kPos.Z = SimInterface.getTerrainHeightOrWater(SimInterface.getRoot(), kPos.NativeInstance, 0);
            Position = kPos;
        }
    }
}

using System;
using System.ComponentModel;


using EditorBase;

namespace MapEditor
{
    [Serializable()]
	public partial class InstancedGameEntityShape : GameEntityShape, TerrainHelper.ITerrainChangeHandler
	{
		bool m_bCanExport;
		private Estate m_pEstate;
		unsafe private TerrainHelper.TerrainCallbackHandler* m_pTerrainCallbackHandler;
		private bool m_bIsInitialised = true;
		private EditorBase.PropertyTable m_pPropertyTable;

		public InstancedGameEntityShape()
		{
			m_pEstate = null;
			m_bIsInitialised = true;

			// If the subscription throws, the base is disposed before the exception leaves, so a
			// half-built shape does not keep resources.
			bool constructorSucceeded = false;
			try
			{
				EstateManager pEstateManager = EstateManager.Instance();
				pEstateManager.EstateBeingDestroyed += new EstateEventHandler(OnEstateBeingDestroyed);

				constructorSucceeded = true;
			}
			finally
			{
				if (!constructorSucceeded)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// The handler is removed even when the estate manager throws, because base disposal sits
		/// in finally. A new delegate can remove it since delegate equality compares target and
		/// method.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					EstateManager pEstateManager = EstateManager.Instance();
					pEstateManager.EstateBeingDestroyed -= new EstateEventHandler(OnEstateBeingDestroyed);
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

		/// <summary>
		/// Moves the entity up or down to the terrain or water height below its current X and Y. X
		/// and Y stay the same.
		/// </summary>
		unsafe public virtual void OnTerrainChanged(StrongholdBase.TerrainModifiedDataObject *pTerrainData)
		{
			Vector3f referencePosition = Position;
			float fNewZ = SimInterface.getTerrainHeightOrWater(SimInterface.getRoot(), referencePosition.NativeInstance, 0);

			Vector3f kPos = Position;
			kPos.Z = fNewZ;

			// Position is assigned as a whole so the setter runs; changing Z on the copy alone
			// would not move the shape.
			Position = kPos;
		}

        [Description("Sets which estate this entity is associated with.")]
        [Category("Game Settings")]
        [TypeConverterAttribute(typeof(EstateTypeConverter))]
		public Estate Estate
		{
			get
			{
				return m_pEstate;
			}
		}

        [Browsable(false)]
        public bool CanExport
        {
            get { return m_bCanExport; }
            set { m_bCanExport = value; }
        }

        public override string DefinitionName
        {
            set
            {
                // An empty name is refused with a message box and the current definition stays, so
                // none of the steps below run.
                if(string.IsNullOrEmpty(value))
                {
                    System.Windows.Forms.MessageBox.Show("Attempting to set definition name to empty string!");
                    return;
                }

                base.DefinitionName = value;

                // The property table is rebuilt first. ShapeName and the terrain handling then
                // follow the new definition.
                SetupPropertyTable();
                UpdateShapeName();
                UpdateTerrainHandling();
            }
        }

		[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
        [DisplayName("Entity Specific Settings")]
        [Category("Game Settings")]
        [Description("Extra parameters specific to the entity")]
		public EditorBase.PropertyTable ExtraProperties
		{
			get { return m_pPropertyTable; }
            set { m_pPropertyTable = value; }
		}

        [Browsable(false)]
        public override bool DisplayInTreeView
        {
            get { return true; }
        }

        [Browsable(false)]
        public override string TreeViewCategory
        {
            get { return "Entities"; }
        }

        private void SetupPropertyTable()
        {
            m_pPropertyTable = EntityExtensionsManager.Instance().GetPropertyTableForEntity(m_strDefinitionName);
            // Every table is given a handler, so any value edit applies the whole table to the
            // entity again.
            m_pPropertyTable.SetValue += new PropertySpecEventHandler(DynamicPropertyTableModified);
        }

        private void UpdateShapeName()
        {
            // For example: TypeName "Entity", DefinitionName "Tower", GUID 42 give
            // "Entity.Tower.42".
            this.ShapeName = TypeName + "." + DefinitionName + "." + GUID;
        }

        private void DynamicPropertyTableModified(object pSender, PropertySpecEventArgs pArgs)
        {
            this.ApplyPropertyTable();
        }

		/// <summary>
		/// An entity whose estate is destroyed moves to the default estate rather than keeping a
		/// reference to a dead estate.
		/// </summary>
		private void OnEstateBeingDestroyed(Estate pEstate)
		{
			if (m_pEstate == pEstate)
			{
				m_pEstate = EstateManager.Instance().GetDefaultEstate();
			}
		}
	}
}

/*
 * A game entity shape placed on the map that carries an estate, a table of entity-specific
 * settings and a terrain hook. Setting its definition name rebuilds the table from that
 * definition, renames the shape and registers it once for terrain changes, after which each change
 * sets its height to the terrain or water below. Table edits and values loaded from saved data
 * both reach the native entity through ApplyPropertyTable. From construction until Dispose it
 * listens for estates being destroyed and falls back to the default estate when its own goes.
 */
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
		/// <summary>
		/// Native handler that routes terrain changes to OnTerrainChanged; null until the first
		/// definition name is set.
		/// </summary>
		unsafe private TerrainHelper.TerrainCallbackHandler* m_pTerrainCallbackHandler;
		private bool m_bIsInitialised = true;
		private EditorBase.PropertyTable m_pPropertyTable;

		public InstancedGameEntityShape()
		{
			m_pEstate = null;
			m_bIsInitialised = true;

			// If subscribing throws, the base is disposed before the exception leaves the
			// constructor.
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

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					EstateManager pEstateManager = EstateManager.Instance();
					// A new delegate over the same method and target compares equal, so this
					// removes the one added in the constructor.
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

		unsafe public virtual void OnTerrainChanged(StrongholdBase.TerrainModifiedDataObject *pTerrainData)
		{
			// Only the height changes: X and Y stay, and Z becomes the terrain or water height at
			// the current position.
			Vector3f referencePosition = Position;
			float fNewZ = SimInterface.getTerrainHeightOrWater(SimInterface.getRoot(), referencePosition.NativeInstance, 0);

			Vector3f kPos = Position;
			kPos.Z = fNewZ;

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
			set
			{
				m_pEstate = value;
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
                // An empty or null name is rejected with a message box and leaves the current
                // definition, table and shape name as they were.
                if(string.IsNullOrEmpty(value))
                {
                    System.Windows.Forms.MessageBox.Show("Attempting to set definition name to empty string!");
                    return;
                }

                // The base takes the name first; the table, shape name and terrain hook are then
                // derived in that order.
                base.DefinitionName = value;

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
            // A table assigned here is not hooked to SetValue, unlike one set up from a definition
            // name.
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
            // Each table set up here forwards its edits to the native entity through
            // DynamicPropertyTableModified.
            m_pPropertyTable.SetValue += new PropertySpecEventHandler(DynamicPropertyTableModified);
        }

        private void UpdateShapeName()
        {
            // For example GUID 42 gives the type name, the definition name and 42 joined by dots.
            this.ShapeName = TypeName + "." + DefinitionName + "." + GUID;
        }

        private void DynamicPropertyTableModified(object pSender, PropertySpecEventArgs pArgs)
        {
            this.ApplyPropertyTable();
        }

		private void OnEstateBeingDestroyed(Estate pEstate)
		{
			// Only a shape on the estate being destroyed moves to the default; others keep theirs.
			if (m_pEstate == pEstate)
			{
				m_pEstate = EstateManager.Instance().GetDefaultEstate();
			}
		}
	}

	public partial class InstancedGameEntityShape
	{
		private string[] m_pLoadedPropertyNames;
		private object[] m_pLoadedPropertyValues;

		public InstancedGameEntityShape(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
			: base(info, ctxt)
		{
			bool constructorSucceeded = false;
			try
			{
				EstateManager.Instance().EstateBeingDestroyed += new EstateEventHandler(OnEstateBeingDestroyed);
				// The version is read but not used; GetObjectData writes 0.
				info.GetInt16("InstancedGameEntityShape_Version");
				m_pEstate = (Estate)info.GetValue("Estate", typeof(Estate));
				m_pLoadedPropertyNames = (string[])info.GetValue("ExtraPropertyNames", typeof(string[]));
				m_pLoadedPropertyValues = (object[])info.GetValue("ExtraPropertyValues", typeof(object[]));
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
		/// Adds the estate and the entity specific settings: their names and, at the same index,
		/// their values.
		/// </summary>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
			info.AddValue("InstancedGameEntityShape_Version", (short)0);
			info.AddValue("Estate", m_pEstate);
			// Without a table both arrays are empty, so loading restores no values.
			int iCount = (m_pPropertyTable != null) ? m_pPropertyTable.Properties.Count : 0;
			string[] pNames = new string[iCount];
			object[] pValues = new object[iCount];
			for (int i = 0; i < iCount; i++)
			{
				pNames[i] = ((PropertySpec)m_pPropertyTable.Properties[i]).Name;
				// Values sit at the same index as their names, which is how OnDeserialization
				// pairs them.
				pValues[i] = m_pPropertyTable[pNames[i]];
			}
			info.AddValue("ExtraPropertyNames", pNames);
			info.AddValue("ExtraPropertyValues", pValues);
		}

		/// <summary>
		/// The definition applied again by the base rebuilds the property table with its defaults;
		/// the loaded values then replace them and go to the entity.
		/// </summary>
		public override void OnDeserialization(object sender)
		{
			base.OnDeserialization(sender);
			// Nothing is applied when no names were loaded or the definition produced no table.
			if (m_pLoadedPropertyNames != null && m_pPropertyTable != null)
			{
				for (int i = 0; i < m_pLoadedPropertyNames.Length; i++)
				{
					// Values are matched by name, not by position in the new table.
					m_pPropertyTable[m_pLoadedPropertyNames[i]] = m_pLoadedPropertyValues[i];
				}
				ApplyPropertyTable();
			}
			// Cleared so a later call does not apply saved values again.
			m_pLoadedPropertyNames = null;
			m_pLoadedPropertyValues = null;
		}

		/// <summary>
		/// Hands every value of the property table to the native entity under its dynamic property
		/// name, replacing what the entity held.
		/// </summary>
		private unsafe void ApplyPropertyTable()
		{
			if (m_pInstance != null && m_pPropertyTable != null)
			{
				// Clearing first drops properties the entity held that the table no longer has.
				m_pInstance->ClearDynamicProperties();
				foreach (PropertySpec pSpec in m_pPropertyTable.Properties)
				{
					// Each spec's tag holds the template whose dynamic property name the native
					// entity uses.
					EntityDynamicPropertyTemplate pTemplate = (EntityDynamicPropertyTemplate)m_pPropertyTable.GetTag(pSpec);
					m_pInstance->SetDynamicProperty(pTemplate.DynamicPropertyName, m_pPropertyTable[pSpec.Name]);
				}
			}
		}

		/// <summary>
		/// Registers the entity for terrain changes the first time a definition is applied, so it
		/// stays on the ground when the terrain under it changes.
		/// </summary>
		private unsafe void UpdateTerrainHandling()
		{
			// Allocated only once; later definition changes reuse the same handler.
			if (m_pTerrainCallbackHandler == null)
			{
				TerrainHelper.TerrainCallbackHandler* pMem = (TerrainHelper.TerrainCallbackHandler*)Module1.VBaseAlloc_rel(sizeof(TerrainHelper.TerrainCallbackHandler));
				m_pTerrainCallbackHandler = TerrainHelper.TerrainCallbackHandler.Construct(pMem, this);
			}
		}
	}
}

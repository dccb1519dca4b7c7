/*
 * Describes one vegetation type: its display name, localisation tag, editable model settings, and
 * a raw pointer to the native decoration model. VegetationList assigns that pointer to the terrain
 * as its current vegetation. The converter attribute lets a property grid expand the nested
 * settings.
 */
using System.Drawing.Design;
using System.ComponentModel;

namespace MapEditor
{
	public class VegetationType
	{
		private string m_strName;
		public string Name
		{
			get
			{
				return m_strName;
			}
			
			set
			{
				m_strName = value;
			}
		}
		
		private string m_strLocalisationTag;
		public string LocalisationTag
		{
			get
			{
				return m_strLocalisationTag;
			}
			
			set
			{
				m_strLocalisationTag = value;
			}
		}

		private VegetationModelResource m_pVegetationModelResource;
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public VegetationModelResource VegetationModelResourceInstance
		{
			get
			{
				return m_pVegetationModelResource;
			}
			set
			{
				m_pVegetationModelResource = value;
			}
		}
		
		unsafe public IVTerrainDecorationModel* m_pVegetationModel;
	}
}

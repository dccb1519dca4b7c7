/*
 * Editor shape for a water plane backed by a native DisplacementWater_cl object, which is created
 * when the shape is constructed and destroyed through the engine's DataManager in DeInit. Height,
 * the extends-to-infinity flag, a flow map and a WaterShaderProperties object live in managed
 * fields. UpdateShader copies the height, the flag, sixteen float constants and three ARGB colours
 * into the native object; it runs on creation and whenever the shader properties raise
 * OnPropertiesModified. Serialization writes version 3, and the deserializing constructor reads
 * only the fields present in the stored version. Position, rotation and scale ignore assignments.
 */
using System;

using EditorBase;
using System.ComponentModel;
using System.Runtime.Serialization;
using WeifenLuo.WinFormsUI.Docking;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace MapEditor
{
	/// <summary>
	/// Summary description for SeaShape.
	/// </summary>
	[Serializable]
	public partial class SeaShape : Shape
	{
		/// <summary>
		/// Each version gates fields read on load: version 1 adds height and flow map, 2 adds the
		/// infinity flag, and 3 adds shader properties. GetObjectData writes all of them under the
		/// current version.
		/// </summary>
		private const short _SEASHAPE_VERSION_0001 = 1;
		private const short _SEASHAPE_VERSION_0002 = 2;
		private const short _SEASHAPE_VERSION_0003 = 3;
		private const short _SEASHAPE_VERSION_CURRENT = _SEASHAPE_VERSION_0003;

		private bool m_bCanExport;
		private string m_sName;

		public SeaShape(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
			bool bSuccess = false;
			try
			{
				// For data stored as version 2, the first two blocks run and the else branch
				// creates default shader properties, so older data still gets a properties object
				// with the change handler attached.
				short iVersion = info.GetInt16("SeaShape_Version");

				if(iVersion >= _SEASHAPE_VERSION_0001)
				{
					m_fWaterHeight = info.GetSingle("WaterHeight");

					m_pFlowMap = (FlowMap)info.GetValue("FlowMap", typeof(FlowMap));
				}

				if (iVersion >= _SEASHAPE_VERSION_0002)
				{
					m_bExtendsToInfinity = info.GetBoolean("ExtendsToInfinity");
				}

				if (iVersion >= _SEASHAPE_VERSION_0003)
				{
					ShaderProperties = (WaterShaderProperties)info.GetValue("ShaderProperties", typeof(WaterShaderProperties));
					// Subscribing lets later edits to the properties reach the native water
					// through UpdateShader.
					ShaderProperties.OnPropertiesModified += UpdateShader;
				}
				else
				{
					ShaderProperties = new WaterShaderProperties();
					ShaderProperties.OnPropertiesModified += UpdateShader;
				}

				// Created only after height, flag and shader properties are set, because
				// CreateNativeObject immediately calls UpdateShader, which copies them.
				CreateNativeObject();

				ExtendsToInfinity = m_bExtendsToInfinity;

				bSuccess = true;
			}
			finally
			{
				// bSuccess is true only after every step, so a failure in reading or native
				// creation disposes the base shape before the exception propagates.
				if (!bSuccess)
					base.Dispose(true);
			}
		}

		public SeaShape()
		{
			m_fWaterHeight = 0.0f;
			m_pFlowMap = null;

			bool bSuccess = false;
			try
			{
				ShaderProperties = new WaterShaderProperties();
				ShaderProperties.OnPropertiesModified += UpdateShader;

				CreateNativeObject();

                ExtendsToInfinity = false;

                bSuccess = true;
			}
			finally
			{
				if (!bSuccess)
					base.Dispose(true);
			}
		}

		public override void DeInit()
		{
			base.DeInit();

			unsafe
			{
				// Skips destruction when nothing was created or DeInit already ran. Nulling the
				// pointer afterwards makes GetNativeObject return null and makes UpdateShader
				// return early.
				if (m_pPlanarWater != null)
				{
					EngineManaged.Framework.Globals.VisionEngineApp.DataManager.DestroyNativeObject((VisMirror_cl*)m_pPlanarWater);
					m_pPlanarWater = null;
				}
			}
			
		}

		[Browsable(false)]
		public bool CanExport
		{
			[return: MarshalAs(UnmanagedType.U1)]get { return m_bCanExport; }
			[param: MarshalAs(UnmanagedType.U1)]set { m_bCanExport = value; }
		}

		[Browsable(false)]
		public string ShapeName
		{
			get { return m_sName; }
			set { m_sName = value; }
		}


		/// <summary>
		/// Stores the height only; the native water receives it on the next UpdateShader call, such
		/// as after a shader property change.
		/// </summary>
		public void SetHeight(float fHeight)
		{
			m_fWaterHeight = fHeight;
			ExtendsToInfinity = m_bExtendsToInfinity;
		}

		public float GetHeight()
		{
			return m_fWaterHeight;
		}

		/// <summary>
		/// Assignments are discarded, so the sea keeps the base transform; Browsable(false) also
		/// hides these properties from the property grid.
		/// </summary>
		[Browsable(false)]
		public override Vector3f Scale
		{
			get { return base.Scale; }
			set {  }
		}

		[Browsable(false)]
		public override EditorBase.Matrix3x3 Rotation
		{
			get { return base.Rotation; }
			set {  }
		}

		[Browsable(false)]
		public override Vector3f Position
		{
			get { return base.Position; }
			set {  }
		}

		public override string TypeName
		{
			get { return "SeaShape"; }
		}

		

		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData (info, ctxt);

			info.AddValue("SeaShape_Version", _SEASHAPE_VERSION_CURRENT);

			info.AddValue("WaterHeight", m_fWaterHeight);
			info.AddValue("ShaderProperties", ShaderProperties);
			info.AddValue("FlowMap", m_pFlowMap);
			info.AddValue("ExtendsToInfinity", ExtendsToInfinity);
		}

		/// <summary>
		/// Only stores the reference; nothing here passes the flow map to the native water.
		/// </summary>
		public void SetFlowMap(FlowMap pFlowMap)
		{
			m_pFlowMap = pFlowMap;
		}

		[TypeConverter(typeof(ExpandableObjectConverter))]
		public WaterShaderProperties ShaderProperties
		{
			get; set;
		}

		public bool ExtendsToInfinity
		{
			[return: MarshalAs(UnmanagedType.U1)]get { return m_bExtendsToInfinity; }
			[param: MarshalAs(UnmanagedType.U1)]set { m_bExtendsToInfinity = value; }
		}

		protected override unsafe
			void Dispose([MarshalAs(UnmanagedType.U1)]bool b)
		{
			if (b)
			{
				try
				{
					_cleanup();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			base.Dispose(false);
		}

		private unsafe void _cleanup()
		{
		}

		public unsafe DisplacementWater_cl* GetNativeObject()
		{
			return m_pPlanarWater;
		}

		private float m_fWaterHeight;
		private FlowMap m_pFlowMap;
		private bool m_bExtendsToInfinity;
		private unsafe DisplacementWater_cl* m_pPlanarWater;

		/// <summary>
		/// Creates the native water and hands it the sea's values.
		/// </summary>
		private unsafe void CreateNativeObject()
		{
			m_pPlanarWater = DisplacementWater_cl.Create();
			UpdateShader();
		}

		/// <summary>
		/// Hands the water height, the extent and the shader properties (when the sea has them; seas
		/// saved before version 3 do not) to the native water.
		/// </summary>
		private unsafe void UpdateShader()
		{
			// Returns early while no native object exists, and stops after height and flag when
			// ShaderProperties is null.
			DisplacementWater_cl* pWater = m_pPlanarWater;
			if (pWater == null)
				return;

			pWater->m_fHeight = m_fWaterHeight;
			pWater->m_bExtendsToInfinity = m_bExtendsToInfinity ? 1 : 0;

			WaterShaderProperties pProperties = ShaderProperties;
			if (pProperties == null)
				return;

			// The indices fix which slot of m_afShaderConstants each value lands in, from flow
			// direction X at 0 to opacity at 15.
			float* pConstants = pWater->m_afShaderConstants;
			pConstants[0] = pProperties.WaterFlowDirectionX;
			pConstants[1] = pProperties.WaterFlowDirectionY;
			pConstants[2] = pProperties.SeaDisplacementAmount;
			pConstants[3] = pProperties.SeaDisplacementSpeed;
			pConstants[4] = pProperties.ShoreFadeoutRange;
			pConstants[5] = pProperties.FullFoamDepth;
			pConstants[6] = pProperties.FadedFoamDepth;
			pConstants[7] = pProperties.WaveFoamStrength;
			pConstants[8] = pProperties.GeneralFoamStrength;
			pConstants[9] = pProperties.UVScaling;
			pConstants[10] = pProperties.NormalMapRoughness;
			pConstants[11] = pProperties.ReflectionNormalScale;
			pConstants[12] = pProperties.ReflectionFresnelPower;
			pConstants[13] = pProperties.ReflectionFresnelScale;
			pConstants[14] = pProperties.ReflectionBaselineStrength;
			pConstants[15] = pProperties.WaterOpacity;
			// ToArgb packs alpha, red, green and blue from high byte to low into a signed int. The
			// cast keeps the bits, so opaque white, int -1, becomes 4294967295.
			pWater->m_auColours[0] = (uint)pProperties.DarkWaterColor.ToArgb();
			pWater->m_auColours[1] = (uint)pProperties.LightWaterColor.ToArgb();
			pWater->m_auColours[2] = (uint)pProperties.WaterTintColor.ToArgb();
		}
	}
}

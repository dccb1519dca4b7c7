/*
 * Wraps a natively allocated volumetric cone as an editor shape whose properties read and write
 * the fields of a VolumetricCone_cl directly. Init allocates that native block. The
 * deserialization constructor calls Init and then copies the shape's position across, and the
 * Position setter keeps both positions in step after that. Export writes the colour, cone angles,
 * density, length, start size, start distance and texture name into the element that the base
 * class produces. Color and the texture name are held only in managed fields, while the cone's
 * geometry lives in the native block.
 */
using System;
using System.Drawing;
using System.Xml;

using System.ComponentModel;

using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using System.Security;

//*****************************************************************************

namespace EditorBase 
{
	[Serializable]
	public class VolumetricConeShape : Shape
	{
		/// <summary>
		/// Native cone block allocated by Init; every unsafe property dereferences it, so Init has
		/// to run before any of them is used.
		/// </summary>
		unsafe VolumetricCone_cl *m_pInstance;
		string m_pTextureName;
		/// <summary>
		/// Defaults to white and is kept only on the managed side; Export writes it as the color
		/// element.
		/// </summary>
		Color m_Color = Color.White;

		#region Constructors, Destructor, Initializing

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool bDisposing)
		{
			// Both branches end in base.Dispose and pass the same flag through.
			if (bDisposing) 
			{
				// Disposed managed objects
				try
				{
				}
				finally
				{
					// Dispose base class
					base.Dispose(bDisposing);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
		
		public VolumetricConeShape()
		{
		}

		/// <summary>
		/// Restores the shape; the cone itself is created again with default settings, at the
		/// shape's position.
		/// </summary>
		public unsafe VolumetricConeShape(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt)
		{
			Init();
			// Init must come first, because SetPosition writes into the block that Init allocates.
			Natives.VisObject3D_cl_SetPosition((VisObject3D_cl*)m_pInstance, m_vPosition.NativeInstance);
		}

		public override void Init() 
		{
			unsafe
			{
				// VBaseAlloc_rel is asked for exactly sizeof(VolumetricCone_cl) bytes, and the
				// memory is used as that struct from here on.
				m_pInstance = (VolumetricCone_cl*)Module1.VBaseAlloc_rel(sizeof(VolumetricCone_cl));
			}
		}

		#endregion

		#region Export

		public unsafe override XmlElement Export(XmlDocument pDocument, XmlElement pParent)
		{
			// The element returned by the base is extended in place, and the children and
			// attributes below are added to it.
			pParent = base.Export (pDocument, pParent);

			//Append color
			System.Xml.XmlElement pColorElement = pDocument.CreateElement("color");
			// Each channel is written as its 0–255 byte value; the default white gives a, r, g and
			// b all equal to "255".
			pColorElement.SetAttribute("a", Convert.ToString(Color.A));
			pColorElement.SetAttribute("r", Convert.ToString(Color.R));
			pColorElement.SetAttribute("g", Convert.ToString(Color.G));
			pColorElement.SetAttribute("b", Convert.ToString(Color.B));
			pParent.AppendChild(pColorElement);

			//Append angle
			System.Xml.XmlElement pAngle = pDocument.CreateElement("angle");
			pAngle.SetAttribute("x", Convert.ToString(m_pInstance->m_fConeAngleX));
			pAngle.SetAttribute("y", Convert.ToString(m_pInstance->m_fConeAngleY));
			pParent.AppendChild(pAngle);

			//Append other properties
			pParent.SetAttribute("density", Convert.ToString(m_pInstance->m_fDensity));
			// Length goes through the property, which reads m_fConeLength.
			pParent.SetAttribute("length", Convert.ToString(Length));
			pParent.SetAttribute("start_size", Convert.ToString(m_pInstance->m_fStartSize));
			pParent.SetAttribute("start_distance", Convert.ToString(m_pInstance->m_fStartDist));
			pParent.SetAttribute("texture", m_pTextureName);

			return pParent;
		}

		#endregion

		#region Type Name
		public override string TypeName
		{
			get
			{
				return "VolumetricCone";
			}
		}
		#endregion
		
		#region Properties
		//*********************************************************************

		[Browsable(false)]
        public unsafe VolumetricCone_cl *NativeInstance
		{
			get { return m_pInstance; }
		}

		[Browsable(false)]
		public unsafe override bool Visible 
		{
			set
			{
				// The cone is viewed as a VisObject3D_cl to reach its editor tag flags.
				VisObject3D_cl* pInst = (VisObject3D_cl*)m_pInstance;
				base.Visible = value;
				
				int iTagFlags = -1;
				// -1 has every bit set, so a visible cone gets 0xFFFFFFFF and a hidden one gets
				// ~(-1) = 0.
				if(!value) { iTagFlags = ~iTagFlags; }
				pInst->m_uiEditorTagFlags = (uint)iTagFlags;
			}
		}

		[Category("Appearance")]
		[Description("Sets the colour of the cone.")]
		public Color Color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		[Category("General"), DisplayName("Cone Angle X")]
		[Description("Set cone opening angle in x-direction.")]
		public unsafe float ConeAngleX
		{
			get { return m_pInstance->m_fConeAngleX; }
			set 
			{ 
				m_pInstance->m_fConeAngleX = value; 
				m_pInstance->m_fConeAngleY = m_pInstance->m_fConeAngleY; 
				// The angle is taken in degrees, and dividing by 360 instead of 180 halves it, so
				// the stored value is 2·tan(angle/2); for example, 90 gives 2·tan(45°) = 2.
				m_pInstance->m_fHalfAngle = (float)Math.Tan((float)(value * Math.PI / 360.0f)) * 2.0f; 
				m_pInstance->m_bDirtyCone = false; 
			}
		}

		[Category("General"), DisplayName("Cone Angle Y")]
		[Description("Set cone opening angle in y-direction.")]
		public unsafe float ConeAngleY
		{
			get { return m_pInstance->m_fConeAngleY; }
			set 
			{ 
				m_pInstance->m_fConeAngleY = value; 
				m_pInstance->m_fConeAngleX = m_pInstance->m_fConeAngleX; 
				m_pInstance->m_fHalfAngle = (float)Math.Tan((float)(m_pInstance->m_fConeAngleX * Math.PI / 360.0f)) * 2.0f; 
				m_pInstance->m_bDirtyCone = false; 
			}
		}

		[Category("General")]
		[Description("Sets the density of the volumetric effect, should be [0..1].")]
		public unsafe float Density
		{
			get { return m_pInstance->m_fDensity; }
			// The value is stored as given, with no range check.
			set { m_pInstance->m_fDensity = value; }
		}

		[Category("General")]
		[Description("Sets the length of the cone.")]
		public unsafe float Length
		{
			get { return m_pInstance->m_fConeLength; }
			// Writes the native length field directly, unlike StartDistance.
			set { m_pInstance->m_fConeLength = value; m_pInstance->m_bDirtyCone = false; }
		}
		
		[Category("General"), DisplayName("Start Size")]
		[Description("Sets the start radius of the cone.")]
		public unsafe float StartSize
		{
			get { return m_pInstance->m_fStartSize; }
			set { m_pInstance->m_fStartSize = value; m_pInstance->m_bDirtyCone = false; }
		}

		[Category("General"), DisplayName("Start Distance")]
		[Description("Sets the distance where the cone starts. The default is 0.")]
		public unsafe float StartDistance
		{
			get { return m_pInstance->m_fStartDist; }
			// Written through Module1.VolumetricCone_cl_SetStartDistance rather than the field; the
			// getter reads m_fStartDist directly.
			set { Module1.VolumetricCone_cl_SetStartDistance(m_pInstance,(float)(value), true); }
		}

		[Editor(typeof(FileNameEditor), typeof(UITypeEditor)),
		Category("Appearance")]
		[Description("Loads the texture file to use for the cone.")]
		public string Texture
		{
			get { return m_pTextureName; }
		}

		[Browsable(false)]
		public override unsafe Vector3f Position
		{
			set 
			{
				base.Position = value;

				// The base copy is updated first, then the same vector is handed to the native
				// object, so the cone's native position matches Position.
				Natives.VisObject3D_cl_SetPosition((VisObject3D_cl*)m_pInstance, value.NativeInstance); 
			}
		}

		[Browsable(false)]
		public override Vector3f Scale
		{
			get 
			{
				// Only a getter is declared here; it returns the base's m_vScale field.
				return m_vScale;
			}
		}

		[Browsable(false)]
		public override unsafe VisBoundingBox_cl *SelectionBoundingBox
		{
			// The selection box comes from the native cone rather than being computed on the
			// managed side.
			get { return Module1.VolumetricCone_cl_GetBoundingBox(m_pInstance); }
		}
		#endregion

	}
}

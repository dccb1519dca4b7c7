/*
 * Editor shape that carries an embedded position vector and a script user-data string in addition
 * to the base shape state. GetObjectData writes version 2 with both fields, and the
 * deserialization constructor reads each field only when the stored version is high enough. A
 * 32-byte native bounding box is allocated in Init or OnDeserialization and freed in DeInit. It is
 * rebuilt on every SelectionBoundingBox read as a box around Position widened by 25. Export adds
 * both extra fields as child elements.
 */
using System;
using System.Xml;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Runtime.Serialization;

//*****************************************************************************

namespace EditorBase 
{
	[Serializable]
	public class WallConnectionPointShape : Shape
	{
		/// <summary>
		/// Null until Init or OnDeserialization allocates it; DeInit frees it and sets it back to
		/// null.
		/// </summary>
		unsafe VisBoundingBox_cl *m_pSelectionBoundingBox;
		
		/// <summary>
		/// Owned by this shape and disposed in PrivateDisposeManaged; it stays null when the
		/// serialized version is below 1.
		/// </summary>
		Vector3f m_vEmbeddedPosition;
		private string m_pScriptUserData;
			
		#region Constructors, Destructor, Initializing

		public unsafe WallConnectionPointShape(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
			m_pSelectionBoundingBox = null;

			try
			{
				// Fields are read according to version: version 1 adds m_vEmbeddedPosition, and
				// version 2 adds ScriptUserData, so a version 1 stream leaves m_pScriptUserData
				// null.
				short version = info.GetInt16("WallConnectionPointShape_Version");
				if (version >= 1)
				{
					m_vEmbeddedPosition = (Vector3f)info.GetValue("m_vEmbeddedPosition", typeof(Vector3f));
				}
				if (version >= 2)
				{
					string sUserData = info.GetString ("ScriptUserData");
					m_pScriptUserData = sUserData;
				}
			}
			catch
			{
				// On any failure, including a missing version entry, the base is disposed before
				// the exception is rethrown.
				base.Dispose(true);
				throw;
			}
		}

		public unsafe WallConnectionPointShape() : base()
		{
			m_pSelectionBoundingBox = null;

			try
			{
				// A new shape starts with its own Vector3f, which Dispose later releases.
				m_vEmbeddedPosition = new Vector3f();
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool bDisposing)
		{
			if (bDisposing) 
			{
				try
				{
					// The embedded position is released before the base, and the finally block
					// makes sure the base is disposed even if that release throws.
					PrivateDisposeManaged();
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
		/// The null check covers shapes loaded from streams that stored no embedded position.
		/// </summary>
		void PrivateDisposeManaged() 
		{
			//Dispose
			if (m_vEmbeddedPosition != null)
				m_vEmbeddedPosition.Dispose();
		}

		public unsafe override void Init() 
		{
			try
			{
				//Selection Bounding Box
				m_pSelectionBoundingBox = (VisBoundingBox_cl*) Module1.VBaseAlloc_rel(32);
				// The box starts inverted, with min at float.MaxValue and max at float.MinValue,
				// so it counts as empty until a point is merged in; w is 1 on both corners.
				if (m_pSelectionBoundingBox != null) { m_pSelectionBoundingBox->m_vMin.x = float.MaxValue; m_pSelectionBoundingBox->m_vMin.y = float.MaxValue; m_pSelectionBoundingBox->m_vMin.z = float.MaxValue; m_pSelectionBoundingBox->m_vMin.w = 1.0f;};
				if (m_pSelectionBoundingBox != null) { m_pSelectionBoundingBox->m_vMax.x = float.MinValue; m_pSelectionBoundingBox->m_vMax.y = float.MinValue; m_pSelectionBoundingBox->m_vMax.z = float.MinValue; m_pSelectionBoundingBox->m_vMax.w = 1.0f;};
			}
			catch
			{
				// Reached only if the setup throws; the allocation is released before the
				// exception is rethrown.
				Module1.delete(m_pSelectionBoundingBox);
				throw;
			}
		}

		public unsafe override void DeInit() 
		{
			try
			{
				//Selection Bounding Box
				if (m_pSelectionBoundingBox != null) 
				{
					// Freed with VBaseDealloc_rel, the counterpart of the allocator used in Init
					// and OnDeserialization, and then nulled so a second DeInit skips it.
					Module1.VBaseDealloc_rel(m_pSelectionBoundingBox); 
					m_pSelectionBoundingBox = null; 
				}
			}
			finally
			{
				// base.DeInit runs even if freeing the box throws.
				base.DeInit();
			}
		}

		#endregion

		#region Serialization

		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
			// The version written here has to match the checks in the deserialization constructor
			// whenever fields are added.
			info.AddValue("WallConnectionPointShape_Version", (Int16)2);
			info.AddValue("m_vEmbeddedPosition", m_vEmbeddedPosition);
			info.AddValue("ScriptUserData", m_pScriptUserData);
		}

		public unsafe override void OnDeserialization(object sender)
		{
			base.OnDeserialization(sender);

			//Selection Bounding Box
			m_pSelectionBoundingBox = (VisBoundingBox_cl*) Module1.VBaseAlloc_rel(32);
			if (m_pSelectionBoundingBox != null) { m_pSelectionBoundingBox->m_vMin.x = float.MaxValue; m_pSelectionBoundingBox->m_vMin.y = float.MaxValue; m_pSelectionBoundingBox->m_vMin.z = float.MaxValue; m_pSelectionBoundingBox->m_vMin.w = 1.0f;};
			if (m_pSelectionBoundingBox != null) { m_pSelectionBoundingBox->m_vMax.x = float.MinValue; m_pSelectionBoundingBox->m_vMax.y = float.MinValue; m_pSelectionBoundingBox->m_vMax.z = float.MinValue; m_pSelectionBoundingBox->m_vMax.w = 1.0f;};
		}

		#endregion

		#region Export

		public unsafe override XmlElement Export(XmlDocument pDocument, XmlElement pParent)
		{
			pParent = base.Export (pDocument, pParent);

			XmlElement pEmbeddedPosition = pDocument.CreateElement("embedded_position");
			// The element is appended even when the position is null; in that case it is left
			// empty.
			if (m_vEmbeddedPosition != null)
				m_vEmbeddedPosition.Export(pDocument, pEmbeddedPosition);
			pParent.AppendChild(pEmbeddedPosition);

			XmlElement pScriptUserData = pDocument.CreateElement ("script_userdata");
			pScriptUserData.SetAttribute("value", m_pScriptUserData);
			pParent.AppendChild (pScriptUserData);

			return pParent;
		}
		#endregion

		#region Type Name
		public override string TypeName
		{
			get { return "WallConnectionPoint";	}
		}
		#endregion
		
		#region Properties

		/// <summary>
		/// The Visible, Position and Rotation overrides here only forward to the base setters;
		/// Browsable(false) also hides Visible from the property grid.
		/// </summary>
		[Browsable(false)]
		public override bool Visible
		{
			set { base.Visible = value; }
		}

		[Browsable(false)]
		public unsafe override VisBoundingBox_cl *SelectionBoundingBox
		{
			get 
			{ 
				// Returns null before Init or OnDeserialization and after DeInit.
				if (m_pSelectionBoundingBox == null) { return null; };

				//Min
				m_pSelectionBoundingBox->m_vMin.x=m_pSelectionBoundingBox->m_vMin.y=m_pSelectionBoundingBox->m_vMin.z=float.MaxValue;
				// Both corners are reset to the inverted state on each read, which discards the
				// previous result, so the SetMin and SetMax calls below take their values from the
				// current Position alone.
				m_pSelectionBoundingBox->m_vMax.x=m_pSelectionBoundingBox->m_vMax.y=m_pSelectionBoundingBox->m_vMax.z=float.MinValue;

				//Calc
				VisVector_cl *pPos = Position.NativeInstance;
				Natives.VisVector_cl_SetMin(&m_pSelectionBoundingBox->m_vMin, pPos);
				Natives.VisVector_cl_SetMax(&m_pSelectionBoundingBox->m_vMax, pPos);
				// The box is then widened by 25 through ExpandBy; rotation and scale are not used
				// in building it.
				Module1.VisBoundingBox_cl_ExpandBy(m_pSelectionBoundingBox, 25.0f);

				return m_pSelectionBoundingBox;
			}
		}

		public override Vector3f Position
		{
			set { base.Position = value; }
		}

		/// <summary>
		/// RefreshProperties.Repaint makes the property grid repaint after this value is edited.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		[Browsable(true), Category("Transform"), Description("Local position of entity.")]
		public Vector3f EmbeddedPosition
		{
			get { return m_vEmbeddedPosition; }
			set { m_vEmbeddedPosition = value; }
		}

		public override Matrix3x3 Rotation
		{
			set { base.Rotation = value; }
		}

		public string ScriptUserData
		{
			get 
			{
				return m_pScriptUserData;
			}

			set 
			{
				m_pScriptUserData = value;
			}
		}
		#endregion
	}
}

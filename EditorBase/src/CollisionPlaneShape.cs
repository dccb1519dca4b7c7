/*
 * A plane shape that starts as a 200 by 200 square in the z = 0 plane and offers two context menu
 * actions. It writes itself to XML as a min/max pair taken from two opposite corners and scaled
 * per axis, followed by rotation and position. Binary serialization adds only a version number to
 * the base data. The deserializing constructor reads that number back and, if the read fails,
 * disposes the base before rethrowing.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml;

namespace EditorBase
{
	[Serializable]
	public class CollisionPlaneShape : PlaneShape
	{
		public CollisionPlaneShape(SerializationInfo info, StreamingContext ctxt) : base(info,ctxt)
		{
			try
			{
				// The value is read only to check that it is there; a missing key makes GetInt16
				// throw, which lands in the catch below.
				info.GetInt16("CollisionPlaneShape_Version");
			}
			catch
			{
				// Disposing the base releases what its constructor already set up, since the
				// half-built object never reaches the caller.
				base.Dispose(true);
				throw;
			}
		}

		public CollisionPlaneShape()
		{
			try
			{
				// Corners run counter-clockwise from (-100,-100); Export reads index 0 as the low
				// corner and index 2 as the opposite high corner.
				m_vCorners.Clear();
				m_vCorners.Add(new Vector3f(-100.0f,-100.0f,0.0f));
				m_vCorners.Add(new Vector3f( 100.0f,-100.0f,0.0f));
				m_vCorners.Add(new Vector3f( 100.0f, 100.0f,0.0f));
				m_vCorners.Add(new Vector3f(-100.0f, 100.0f,0.0f));
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		public override ContextMenu GetContextMenu()
		{
			System.Windows.Forms.ContextMenu m = new System.Windows.Forms.ContextMenu();
			MenuItem menuItem2 = new MenuItem("Set collision plane to cover entity",new System.EventHandler(SetToDefault));
			m.MenuItems.Add(menuItem2);
			MenuItem menuItem3 = new MenuItem("Drop centre to floor",new System.EventHandler(DropToFloor));
			m.MenuItems.Add(menuItem3);
			return m;
		}

		public override void Init()
		{
			base.Init();
		}

		public override void DeInit()
		{
			base.DeInit();
		}

        #region Serialization

        public override void GetObjectData(SerializationInfo info,StreamingContext ctxt)
		{
			base.GetObjectData(info,ctxt);
			info.AddValue("CollisionPlaneShape_Version",(short)1);
		}

		public override void OnDeserialization(Object sender)
		{
			base.OnDeserialization(sender);
		}

        #endregion

        #region Import/Export

        public override XmlElement Export(XmlDocument pDocument, XmlElement pParent)
		{
			XmlElement pElement = pDocument.CreateElement(TypeName.ToLower());
			pElement.SetAttribute("name", m_strShapeName);

			// With scale (2,1,1), the default corners (-100,-100,0) and (100,100,0) export as min
			// (-200,-100,0) and max (200,100,0).
			using (Vector3f min = new Vector3f(m_vCorners[0]))
			using (Vector3f max = new Vector3f(m_vCorners[2]))
			{
				for(short j=0;j<3;j++)
				{
					min[j] *= m_vScale[j];
					max[j] *= m_vScale[j];
				}

				XmlElement pElementMin = pDocument.CreateElement("min");
				min.Export(pDocument, pElementMin);
				XmlElement pElementMax = pDocument.CreateElement("max");
				max.Export(pDocument, pElementMax);	

				XmlElement pElementRotation = pDocument.CreateElement("rotation");
				this.Rotation.Export(pDocument, pElementRotation);
	
				XmlElement pElementPosition = pDocument.CreateElement("position");
				this.Position.Export(pDocument, pElementPosition);

				pElement.AppendChild(pElementMin);
				pElement.AppendChild(pElementMax);
				pElement.AppendChild(pElementRotation);
				pElement.AppendChild(pElementPosition);

				pParent.AppendChild(pElement);
			}
			return pElement;
		}

		#endregion

        #region Properties
		
		#region Overrides

		public override string TypeName
		{
			get { return "CollisionPlane"; }
		}

		public override Vector3f Position
		{
			set
			{
				base.Position = value;
			}
		}

        #endregion

        #endregion

        #region Dispose

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			// This class has no fields of its own, so both branches only forward the flag to the
			// base class.
			if (disposing) 
			{
				base.Dispose(true);
				return;
			}
			base.Dispose(false);
		}

        #endregion
	}
}

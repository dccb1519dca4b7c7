/*
 * A plane shape for a footprint that starts as a 200 by 200 square and is kept on the z = 0 plane:
 * any position given to it has its Z set to zero. It exports to XML as min and max from two
 * opposite corners scaled per axis, then rotation and position. Its binary data adds only a
 * version number to the base data, and its context menu offers one reset action.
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
	public class FootprintShape : PlaneShape
	{
		public FootprintShape(SerializationInfo info, StreamingContext ctxt) : base(info,ctxt)
		{
			try
			{
				// The value is read only to check that the key exists; a missing key throws into
				// the catch, which disposes the base and rethrows.
				info.GetInt16("FootprintShape_Version");
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		public FootprintShape()
		{
			try
			{
				m_vCorners.Clear();
				// Corners run counter-clockwise from (-100,-100); Export reads index 0 as min and
				// index 2 as max.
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

		private void ReleaseResources()
		{
		}

		public override ContextMenu GetContextMenu()
		{
			System.Windows.Forms.ContextMenu m = new System.Windows.Forms.ContextMenu();
			MenuItem menuItem = new MenuItem("Set footprint to default",new System.EventHandler(SetToDefault));
			m.MenuItems.Add(menuItem);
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
			info.AddValue("FootprintShape_Version",(short)1);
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

			// With scale (1,3,1), corners (-100,-100,0) and (100,100,0) export as min
			// (-100,-300,0) and max (100,300,0).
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
			get { return "Footprint"; }
		}

		public override Vector3f Position
		{
			set
			{
				// For example, (10,20,5) is stored as (10,20,0); the Z of the passed vector is
				// changed before the base setter sees it.
				value.Z = 0.0f;
				base.Position = value;
			}
		}

        #endregion

        #endregion

        #region Dispose

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing) 
			{
				// ReleaseResources has nothing to free; the finally still makes sure the base
				// dispose runs.
				try
				{
					ReleaseResources();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			base.Dispose(false);
		}

        #endregion
	}
}

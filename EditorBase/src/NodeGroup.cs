/*
 * Holds a named list of NodeShape objects and carries it through three paths: binary serialization
 * through versioned SerializationInfo entries, XML export, and disposal. The serialization
 * constructor and GetObjectData share the keys "NodeGroup_Version", "Nodes" and "GroupName", so
 * renaming one side breaks reading saved data. Disposal disposes each shape and then empties the
 * list.
 */
using System;
using System.Collections;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Drawing.Design;
using System.Xml;

namespace EditorBase
{
	/// <summary>
	/// Collection class that holds all the nodes
	/// </summary>
	[Serializable]
	public class NodeGroup : ISerializable, IDisposable
	{
		private ArrayList _Nodes;
		private string _sGroupName;

		
		public NodeGroup(SerializationInfo info, StreamingContext ctxt)
		{
			short Version = info.GetInt16("NodeGroup_Version");
			// Only version 1 is read; for any other version both fields stay null.
			if (Version == 1)
			{
				this._Nodes   = (ArrayList)info.GetValue("Nodes", typeof(ArrayList));
				this._sGroupName = info.GetString("GroupName");
			}
		}

		public NodeGroup(string strName)
		{
			_sGroupName = strName;
			this._Nodes = new ArrayList();
		}

		public NodeGroup()
		{
			this._Nodes = new ArrayList();
		}

		private void ReleaseObject()
		{
			// Each element is cast to NodeShape, so any other element type throws
			// InvalidCastException here.
			foreach (NodeShape n in this._Nodes)
			{
				// Release the node
				if (n != null)
					((IDisposable)n).Dispose();
			}

			//  Remove the nodes collection so objects can't call a released object
			this._Nodes.Clear();
			IDisposable disposableNodes = this._Nodes as IDisposable;
			if (disposableNodes != null)
				disposableNodes.Dispose();
			
		}

		public void Export(XmlDocument pDocument, XmlElement pParent)
		{
			string strVal = this._sGroupName;
			pParent.SetAttribute("name", strVal);

			// Shapes are written in list order, each into its own "node" element that
			// NodeShape.Export fills before it is attached under pParent.
			foreach (NodeShape n in this._Nodes)
			{
				XmlElement pNodeShape = pDocument.CreateElement("node");
				n.Export(pDocument, pNodeShape);
				pParent.AppendChild(pNodeShape);
			}
		}

		#region ISerializable Members

		public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			// This number must match the version the deserializing constructor checks for.
			info.AddValue("NodeGroup_Version", (short)1);

			info.AddValue("Nodes", this._Nodes);
			info.AddValue("GroupName", this._sGroupName);
		}


		#endregion

		#region Properties

		[XmlArrayItem(ElementName="NodeShape", Type=typeof(NodeShape))]
		[Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
		public ArrayList Nodes
		{
			set { this._Nodes = value; }
			get { return	this._Nodes; }
		}

		public string Name
		{
			set { this._sGroupName = value; }
			get { return	this._sGroupName; }
		}

		#endregion

		protected virtual void Dispose(bool disposing) {
			// When disposing is false, nothing is released.
			if (disposing)
			{
				this.ReleaseObject();
			}
		}	
    
		public void Dispose() {
			// Take yourself off the Finalization queue 
			// to prevent finalization code for this object
			// from executing a second time.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}



}

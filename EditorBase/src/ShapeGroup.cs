using System;
using System.Collections;
using System.Xml;

namespace EditorBase
{
	/// <summary>
	/// A named group of shapes (a group node of ShapeTreeView). Shapes join and leave it through
	/// Shape.Group, and grouped shapes are exported inside the group's element.
	/// </summary>
	[Serializable]
	public class ShapeGroup
	{
		private string m_strName;
		private ArrayList m_arrShapes;

		public ShapeGroup(string strName)
		{
			m_strName = strName;
			m_arrShapes = new ArrayList();
		}

		public void Add(Shape pShape)
		{
			m_arrShapes.Add(pShape);
		}

		public void Remove(Shape pShape)
		{
			m_arrShapes.Remove(pShape);
		}

		/// <summary>
		/// Returns the "group" element of this name under pParent, creating it on the first call, so
		/// all shapes of the group end up in one element.
		/// </summary>
		public XmlElement Export(XmlDocument pDocument, XmlElement pParent)
		{
			foreach (XmlNode pNode in pParent.ChildNodes)
			{
				XmlElement pElement = pNode as XmlElement;
				if (pElement != null && pElement.Name == "group" && pElement.GetAttribute("name") == m_strName)
				{
					return pElement;
				}
			}
			XmlElement pGroupElement = pDocument.CreateElement("group");
			pGroupElement.SetAttribute("name", m_strName);
			pParent.AppendChild(pGroupElement);
			return pGroupElement;
		}

		public string Name
		{
			get { return m_strName; }
			set { m_strName = value; }
		}
	}
}

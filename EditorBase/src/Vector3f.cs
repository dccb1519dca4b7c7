/*
 * Wraps a 16-byte native block of four floats (x, y, z and a fourth component w) as a vector the
 * property grid can edit; the block is allocated through Module1 and owned by the instance. Each
 * constructor allocates a fresh block and fills it from defaults, components, another vector or
 * native data. The op_ methods, CopyFrom and the NativeInstance setter copy into the existing
 * block instead of replacing it. Comparison, arithmetic, serialization, ToString and Export use x,
 * y and z only, while copies from VisVector_cl data carry w along. Among public members, only the
 * X, Y and Z setters raise PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml;
using Microsoft.VisualC;

namespace EditorBase
{
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public unsafe class Vector3f : ISerializable, INotifyPropertyChanged, IDisposable
	{
		/// <summary>
		/// Owned native block, read as float[4]: indices 0 to 2 are x, y and z, and index 3 is w.
		/// </summary>
		private VisVector_cl* m_pInstance;

		public Vector3f(SerializationInfo info, StreamingContext ctxt)
		{
			// Starts as (0, 0, 0, 1), so a record of another version still yields the origin with
			// w = 1; version 1 overwrites x, y and z, and w stays 1 because it is never stored.
			VisVector_cl* pVector = (VisVector_cl*)Module1.VBaseAlloc_rel(16u);
			if (pVector != null)
			{
				float* v = (float*)pVector;
				v[2] = 0f;
				v[1] = 0f;
				v[0] = 0f;
				v[3] = 1f;
			}
			m_pInstance = pVector;
			if (info.GetInt16("Vector3f_Version") == 1)
			{
				float* values = (float*)m_pInstance;
				values[0] = (float)info.GetDouble("x");
				values[1] = (float)info.GetDouble("y");
				values[2] = (float)info.GetDouble("z");
			}
		}

		/// <summary>
		/// Copies all four floats, w included, into a block of its own, so the native source is not
		/// referenced afterwards.
		/// </summary>
		public Vector3f(VisVector_cl* other)
		{
			VisVector_cl* pVector = (VisVector_cl*)Module1.VBaseAlloc_rel(16u);
			if (pVector != null)
			{
				float* v = (float*)pVector;
				float* source = (float*)other;
				v[0] = source[0];
				v[1] = source[1];
				v[2] = source[2];
				v[3] = source[3];
			}
			m_pInstance = pVector;
		}

		/// <summary>
		/// Copies only three floats from the vertex, so w is left as the allocator returned it.
		/// </summary>
		public Vector3f(VVertex3f* other)
		{
			VisVector_cl* pVector = (VisVector_cl*)Module1.VBaseAlloc_rel(16u);
			if (pVector != null)
			{
				float* v = (float*)pVector;
				float* source = (float*)other;
				v[0] = source[0];
				v[1] = source[1];
				v[2] = source[2];
			}
			m_pInstance = pVector;
		}

		/// <summary>
		/// Deep copy: the new vector gets its own block, so edits to one vector don't show in the
		/// other.
		/// </summary>
		public Vector3f(Vector3f other)
		{
			VisVector_cl* pVector = (VisVector_cl*)Module1.VBaseAlloc_rel(16u);
			if (pVector != null)
			{
				float* source = (float*)other.m_pInstance;
				float* v = (float*)pVector;
				v[0] = source[0];
				v[1] = source[1];
				v[2] = source[2];
				v[3] = source[3];
			}
			m_pInstance = pVector;
		}

		public Vector3f(float x, float y, float z)
		{
			// w is set to 1, as in the default constructor.
			VisVector_cl* pVector = (VisVector_cl*)Module1.VBaseAlloc_rel(16u);
			if (pVector != null)
			{
				float* v = (float*)pVector;
				v[0] = x;
				v[1] = y;
				v[2] = z;
				v[3] = 1f;
			}
			m_pInstance = pVector;
		}

		public Vector3f()
		{
			VisVector_cl* pVector = (VisVector_cl*)Module1.VBaseAlloc_rel(16u);
			if (pVector != null)
			{
				float* v = (float*)pVector;
				v[2] = 0f;
				v[1] = 0f;
				v[0] = 0f;
				v[3] = 1f;
			}
			m_pInstance = pVector;
		}

		private void ReleaseInstance()
		{
			Module1.VBaseDealloc_rel(m_pInstance);
		}

		/// <summary>
		/// A null source is ignored and leaves this vector unchanged; no PropertyChanged is raised.
		/// </summary>
		public void CopyFrom(Vector3f pOther)
		{
			if (pOther == null)
			{
				return;
			}
			float* source = (float*)pOther.m_pInstance;
			float* values = (float*)m_pInstance;
			values[0] = source[0];
			values[1] = source[1];
			values[2] = source[2];
			values[3] = source[3];
		}

		/// <summary>
		/// Returns 1 when x, y and z match exactly, and 0 otherwise, including for null; a NaN
		/// component never matches. w is ignored, so (1, 2, 3, 1) and (1, 2, 3, 0) compare equal.
		/// </summary>
		public int IsEqualTo(Vector3f pOther)
		{
			int result;
			if (pOther != null)
			{
				float* otherValues = (float*)pOther.m_pInstance;
				float* values = (float*)m_pInstance;
				if ((double)otherValues[0] == (double)values[0]
					&& (double)otherValues[1] == (double)values[1]
					&& (double)otherValues[2] == (double)values[2])
				{
					result = 1;
				}
				else
				{
					result = 0;
				}
			}
			else
			{
				result = 0;
			}
			return result;
		}

		public override string ToString()
		{
			float* values = (float*)m_pInstance;
			string separator = ", ";
			return "{ " + values[0] + separator + values[1] + separator + values[2] + " }";
		}

		/// <summary>
		/// w is not stored; the serialization constructor restores it as 1.
		/// </summary>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			float* values = (float*)m_pInstance;
			info.AddValue("Vector3f_Version", (short)1);
			info.AddValue("x", (double)values[0]);
			info.AddValue("y", (double)values[1]);
			info.AddValue("z", (double)values[2]);
		}

		public virtual void Export(XmlDocument pDocument, XmlElement pParent)
		{
			float* values = (float*)m_pInstance;
			// Convert.ToString formats with the current culture.
			pParent.SetAttribute("x", Convert.ToString(values[0]));
			pParent.SetAttribute("y", Convert.ToString(values[1]));
			pParent.SetAttribute("z", Convert.ToString(values[2]));
		}

		[Browsable(false)]
		public VisVector_cl* NativeInstance
		{
			get
			{
				return m_pInstance;
			}
			set
			{
				float* pInstance = (float*)m_pInstance;
				float* source = (float*)value;
				pInstance[0] = source[0];
				pInstance[1] = source[1];
				pInstance[2] = source[2];
				pInstance[3] = source[3];
			}
		}

		public float Z
		{
			get
			{
				return ((float*)m_pInstance)[2];
			}
			set
			{
				((float*)m_pInstance)[2] = value;
				// Raised after the store, so handlers read the new value; the Y and X setters
				// follow the same order.
				raise_PropertyChanged(this, new PropertyChangedEventArgs("Z"));
			}
		}

		public float Y
		{
			get
			{
				return ((float*)m_pInstance)[1];
			}
			set
			{
				((float*)m_pInstance)[1] = value;
				raise_PropertyChanged(this, new PropertyChangedEventArgs("Y"));
			}
		}

		public float X
		{
			get
			{
				return ((float*)m_pInstance)[0];
			}
			set
			{
				((float*)m_pInstance)[0] = value;
				raise_PropertyChanged(this, new PropertyChangedEventArgs("X"));
			}
		}

		[SpecialName]
		public Vector3f op_Assign(Vector3f other)
		{
			float* source = (float*)other.m_pInstance;
			float* values = (float*)m_pInstance;
			values[0] = source[0];
			values[1] = source[1];
			values[2] = source[2];
			values[3] = source[3];
			return this;
		}

		[SpecialName]
		public Vector3f op_Assign(VVertex3f* other)
		{
			float* values = (float*)m_pInstance;
			float* source = (float*)other;
			values[0] = source[0];
			values[1] = source[1];
			values[2] = source[2];
			return this;
		}

		[SpecialName]
		public Vector3f op_Assign(VisVector_cl* other)
		{
			float* values = (float*)m_pInstance;
			float* source = (float*)other;
			values[0] = source[0];
			values[1] = source[1];
			values[2] = source[2];
			values[3] = source[3];
			return this;
		}

		[SpecialName]
		public int op_Equality(Vector3f other)
		{
			float* otherValues = (float*)other.m_pInstance;
			float* values = (float*)m_pInstance;
			int result;
			if ((double)otherValues[0] == (double)values[0]
				&& (double)otherValues[1] == (double)values[1]
				&& (double)otherValues[2] == (double)values[2])
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result;
		}

		[SpecialName]
		public int op_Inequality(Vector3f other)
		{
			float* otherValues = (float*)other.m_pInstance;
			float* values = (float*)m_pInstance;
			int result;
			if ((double)otherValues[0] == (double)values[0]
				&& (double)otherValues[1] == (double)values[1]
				&& (double)otherValues[2] == (double)values[2])
			{
				result = 0;
			}
			else
			{
				result = 1;
			}
			return result;
		}

		[SpecialName]
		public Vector3f op_AdditionAssignment(Vector3f other)
		{
			float* otherValues = (float*)other.m_pInstance;
			float* values = (float*)m_pInstance;
			// Sums in double and narrows back to float, leaving w unchanged: (1, 2, 3, 1) += (4,
			// 5, 6, 1) gives (5, 7, 9, 1).
			values[0] = (float)((double)otherValues[0] + (double)values[0]);
			values[1] = (float)((double)otherValues[1] + (double)values[1]);
			values[2] = (float)((double)otherValues[2] + (double)values[2]);
			return this;
		}

		[SpecialName]
		public Vector3f op_MultiplicationAssignment(float value)
		{
			float* values = (float*)m_pInstance;
			// Scales x, y and z only: (1, 2, 3, 1) *= 2 gives (2, 4, 6, 1).
			values[0] = (float)((double)values[0] * (double)value);
			values[1] = (float)((double)values[1] * (double)value);
			values[2] = (float)((double)values[2] * (double)value);
			return this;
		}

		/// <summary>
		/// Goes through op_Subscript, so index 3 reaches w; the setter raises no PropertyChanged.
		/// </summary>
		public float this[int iIndex]
		{
			get
			{
				return *op_Subscript((short)iIndex);
			}
			set
			{
				*op_Subscript((short)iIndex) = value;
			}
		}

		[SpecialName]
		public float* op_Subscript(short iIndex)
		{
			// A plain pointer offset, so iIndex must lie in 0..3; the int indexer truncates to
			// short first, so 65539 becomes 3.
			return (float*)m_pInstance + iIndex;
		}

		private PropertyChangedEventHandler propertyChanged;

		public virtual event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				propertyChanged = (PropertyChangedEventHandler)Delegate.Combine(propertyChanged, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				propertyChanged = (PropertyChangedEventHandler)Delegate.Remove(propertyChanged, value);
			}
		}

		[SpecialName]
		protected virtual void raise_PropertyChanged(object value0, PropertyChangedEventArgs value1)
		{
			// Copied to a local so the null check and the call use the same delegate even if a
			// handler is removed in between.
			PropertyChangedEventHandler handler = propertyChanged;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}

		protected void NotifyPropertyChanged(string info)
		{
			raise_PropertyChanged(this, new PropertyChangedEventArgs(info));
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The native block is freed only on this path, and m_pInstance keeps the freed
			// address, so the vector must not be used afterwards.
			if (disposing)
			{
				Module1.VBaseDealloc_rel(m_pInstance);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

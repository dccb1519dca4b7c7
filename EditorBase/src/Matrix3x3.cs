/*
 * Wraps a 36-byte native block of nine floats as an editable 3x3 matrix; the block is allocated
 * through Module1 and owned by the instance. Constructors fill the block with the identity or copy
 * another matrix. The op_ methods either copy entries or pass both pointers to Module1 routines
 * for scaling, multiplication, comparison and normalization. GetObjectData, the serialization
 * constructor and Export walk the entries with the same row and column loop. Yaw, Pitch and Roll
 * are fields kept apart from the block, and they are what ToString prints.
 */
using System;
using System.ComponentModel;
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
	[TypeConverter(typeof(PropertySorter))]
	public unsafe class Matrix3x3 : ISerializable, INotifyPropertyChanged, IDisposable
	{
		/// <summary>
		/// Owned native storage, read as float[9]; an entry's index is (row-1)*3 + (column-1).
		/// </summary>
		private VisMatrix3x3_cl* m_pInstance;
		private float m_fYaw;
		private float m_fPitch;
		private float m_fRoll;

		/// <summary>
		/// Allocates the block but writes no entries, so they hold whatever the allocator returned
		/// until filled through op_Assign or the indexer; the flag is not read.
		/// </summary>
		public Matrix3x3([MarshalAs(UnmanagedType.U1)] bool bUnitialized) 
		{
			m_fYaw = 0;
			m_fPitch = 0;
			m_fRoll = 0;
			m_pInstance = (VisMatrix3x3_cl*)Module1.VBaseAlloc_rel(36u);
		}

		public Matrix3x3()
		{
			m_fYaw = 0;
			m_fPitch = 0;
			m_fRoll = 0;
			// 36 bytes hold the nine 4-byte floats, and indices 0, 4 and 8 are the diagonal, so
			// these writes give the identity; a null allocation is stored as is.
			VisMatrix3x3_cl* pMatrix = (VisMatrix3x3_cl*)Module1.VBaseAlloc_rel(36u);
			if (pMatrix != null)
			{
				float* m = (float*)pMatrix;
				m[0] = 1f;
				m[1] = 0f;
				m[2] = 0f;
				m[3] = 0f;
				m[4] = 1f;
				m[5] = 0f;
				m[6] = 0f;
				m[7] = 0f;
				m[8] = 1f;
			}
			m_pInstance = pMatrix;
		}

		/// <summary>
		/// Reads the nine entries GetObjectData writes; data of another version stays the
		/// identity.
		/// </summary>
		public Matrix3x3(SerializationInfo info, StreamingContext ctxt) : this()
		{
			// The chained this() already made the identity, so only version 1 overwrites it;
			// entries were stored as double and narrow back to float here.
			if (info.GetInt16("Matrix3x3_Version") == 1)
			{
				float* values = (float*)m_pInstance;
				int index = 0;
				for (int row = 1; row <= 3; row++)
				{
					for (int column = 1; column <= 3; column++)
					{
						// Index 5 is reached at row 2, column 3, so its key is "m23".
						values[index] = (float)info.GetDouble("m" + Convert.ToString(row) + Convert.ToString(column));
						index++;
					}
				}
			}
		}

		/// <summary>
		/// Gets its own block and copies the nine entries, so later changes to either matrix don't
		/// reach the other; Yaw, Pitch and Roll are not copied.
		/// </summary>
		public Matrix3x3(Matrix3x3 other) : this()
		{
			op_Assign(other);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsEqualTo(Matrix3x3 other)
		{
			return op_Equality(other);
		}

		public void CopyFrom(Matrix3x3 other)
		{
			op_Assign(other);
		}

		private void ReleaseInstance()
		{
			Module1.VBaseDealloc_rel(m_pInstance);
		}

		/// <summary>
		/// Prints the Yaw, Pitch and Roll fields, not the matrix entries.
		/// </summary>
		public override string ToString()
		{
			string separator = ", ";
			return "{ " + m_fYaw + separator + m_fPitch + separator + m_fRoll + " }";
		}

		[SpecialName]
		public Matrix3x3 op_Assign(Matrix3x3 other)
		{
			float* source = (float*)other.m_pInstance;
			float* values = (float*)m_pInstance;
			values[0] = source[0];
			values[1] = source[1];
			values[2] = source[2];
			values[3] = source[3];
			values[4] = source[4];
			values[5] = source[5];
			values[6] = source[6];
			values[7] = source[7];
			values[8] = source[8];
			return this;
		}

		[SpecialName]
		public Matrix3x3 op_Assign(VisMatrix3x3_cl* other)
		{
			float* source = (float*)other;
			float* values = (float*)m_pInstance;
			values[0] = source[0];
			values[1] = source[1];
			values[2] = source[2];
			values[3] = source[3];
			values[4] = source[4];
			values[5] = source[5];
			values[6] = source[6];
			values[7] = source[7];
			values[8] = source[8];
			return this;
		}

		[SpecialName]
		public Matrix3x3 op_MultiplicationAssignment(float fScalar)
		{
			Module1.VisMatrix3x3_cl_Multiply(m_pInstance, fScalar);
			return this;
		}

		[SpecialName]
		public Matrix3x3 op_MultiplicationAssignment(Matrix3x3 other)
		{
			Module1.VisMatrix3x3_cl_Multiply(m_pInstance, other.m_pInstance);
			return this;
		}

		[SpecialName]
		[return: MarshalAs(UnmanagedType.U1)]
		public bool op_Equality(Matrix3x3 other)
		{
			// Module1 reports the result as an integer, and only exactly 1 counts as equal.
			return Module1.VisMatrix3x3_cl_Equals(m_pInstance, other.m_pInstance) == 1;
		}

		public void Normalize()
		{
			Module1.VisMatrix3x3_cl_Normalize(m_pInstance);
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			// Version 1 is the only one the serialization constructor reads back.
			info.AddValue("Matrix3x3_Version", (short)1);
			float* values = (float*)m_pInstance;
			int index = 0;
			for (int row = 1; row <= 3; row++)
			{
				for (int column = 1; column <= 3; column++)
				{
					string name = "m" + Convert.ToString(row) + Convert.ToString(column);
					// Widened to double; the reader narrows back, so each float round-trips
					// exactly.
					info.AddValue(name, (double)values[index]);
					index++;
				}
			}
		}

		public virtual void Export(XmlDocument pDocument, XmlElement pParent)
		{
			float* values = (float*)m_pInstance;
			int index = 0;
			for (int row = 1; row <= 3; row++)
			{
				for (int column = 1; column <= 3; column++)
				{
					string name = "m" + Convert.ToString(row) + Convert.ToString(column);
					// Convert.ToString formats with the current culture, so the decimal separator
					// follows the machine's settings.
					pParent.SetAttribute(name, Convert.ToString(values[index]));
					index++;
				}
			}
		}

		/// <summary>
		/// i is a raw offset into the nine floats, so it must stay in 0..8, with index = (row-1)*3
		/// + (column-1).
		/// </summary>
		public float this[int i]
		{
			get
			{
				return ((float*)m_pInstance)[i];
			}
			set
			{
				((float*)m_pInstance)[i] = value;
			}
		}

		[PropertyOrder(0)]
		public float Yaw
		{
			get
			{
				return m_fYaw;
			}
		}

		[PropertyOrder(1)]
		public float Pitch
		{
			get
			{
				return m_fPitch;
			}
		}

		[PropertyOrder(2)]
		public float Roll
		{
			get
			{
				return m_fRoll;
			}
		}

		private PropertyChangedEventHandler propertyChanged;

		public virtual event PropertyChangedEventHandler PropertyChanged
		{
			// Synchronized locks on the instance, so concurrent add and remove calls don't lose a
			// combined delegate.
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
			PropertyChangedEventHandler handler = this.propertyChanged;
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
			// The native block is freed only on this path; m_pInstance keeps the freed address, so
			// the instance must not be used afterwards.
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

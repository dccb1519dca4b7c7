using System;
using System.ComponentModel;

namespace EditorBase
{
	/// <summary>
	/// Summary description for Matrix4x4.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))] 
	[Serializable()]
	public class Matrix4x4 : IDisposable
	{
		private unsafe VisMatrix4x4_cl* m_pInstance;

		/// <summary>
		/// Builds a matrix out of sixteen components.
		/// </summary>
		public unsafe Matrix4x4(float m0, float m1, float m2, float m3,
						 float m4, float m5, float m6, float m7,
						 float m8, float m9, float m10, float m11,
						 float m12, float m13, float m14, float m15)
		{
			// 64 bytes holds 16 four-byte floats, written in argument order m0 to m15.
			m_pInstance = (VisMatrix4x4_cl*)NativeMethods.VBaseAlloc_rel(64u);
			try
			{
				// If allocation returns null, no values are written.
				if ( m_pInstance != null )
				{
					float* pValues = (float*)m_pInstance;
					pValues[0] = m0;
					pValues[1] = m1;
					pValues[2] = m2;
					pValues[3] = m3;
					pValues[4] = m4;
					pValues[5] = m5;
					pValues[6] = m6;
					pValues[7] = m7;
					pValues[8] = m8;
					pValues[9] = m9;
					pValues[10] = m10;
					pValues[11] = m11;
					pValues[12] = m12;
					pValues[13] = m13;
					pValues[14] = m14;
					pValues[15] = m15;
				}
			}
			catch
			{
				NativeMethods.delete(m_pInstance);
				throw;
			}
		}

		/// <summary>
		/// Builds an empty (unitialized) matrix
		/// </summary>
		public unsafe Matrix4x4(bool bUnitialized)
		{
			// Contents are left as allocated. The bool only selects this overload.
			m_pInstance = (VisMatrix4x4_cl*)NativeMethods.VBaseAlloc_rel(64u);
		}


		/// <summary>
		/// Builds a default-constructed matrix.
		/// </summary>
		public unsafe Matrix4x4()
		{
			m_pInstance = (VisMatrix4x4_cl*)NativeMethods.VBaseAlloc_rel(64u);
			try
			{
				if ( m_pInstance != null )
					m_pInstance = NativeMethods.ConstructMatrix(m_pInstance);
			}
			catch
			{
				NativeMethods.delete(m_pInstance);
				throw;
			}
		}

		private unsafe void DISPOSING() 
		{
			NativeMethods.VBaseDealloc_rel(m_pInstance);
		}


		/// <summary>
		/// Builds a string that represents the first nine components e.g. { a, b, c }, { d, e, f }, { g, h, i }, 
		/// </summary>
		public unsafe override string ToString() 
		{
			float* pValues = (float*)m_pInstance;
			return "{ "+pValues[0]+", "+pValues[1]+", "+pValues[2]+" }, "+
				   "{ "+pValues[3]+", "+pValues[4]+", "+pValues[5]+" }, "+
				   "{ "+pValues[6]+", "+pValues[7]+", "+pValues[8]+" }, ";
		}


		#region Operator Overloads

		/// <summary>
		/// Assignment
		/// </summary>
		public Matrix4x4 op_Assign(Matrix4x4 other)
		{  
			return this;
		}


		/// <summary>
		/// Equality
		/// </summary>
		public unsafe bool op_Equality(Matrix4x4 other) 
		{  
			// Equal only when the native compare returns exactly 1.
			return NativeMethods.MatrixEquals(m_pInstance, other.m_pInstance) == 1; 
		}

		#endregion 

		/// <summary>
		/// Array subscript 
		/// </summary>
		public unsafe float this[int i] 
		{
			// i must be in 0..15 to stay inside the 64-byte block. No range check is made.
			get { return ((float*)m_pInstance)[i]; }
			set { ((float*)m_pInstance)[i] = value; }
		}

		// Implement IDisposable.
		// Do not make this method virtual.
		// A derived class should not be able to override this method.
		public void Dispose()
		{
			Dispose(true);
			// Take yourself off of the Finalization queue 
			// to prevent finalization code for this object
			// from executing a second time.
			GC.SuppressFinalize(this);
		}

		protected virtual unsafe void Dispose(bool disposing)
		{
			// The native block is released only when disposing is true.
			if(disposing == true)
			{
				NativeMethods.VBaseDealloc_rel(m_pInstance);
			}
		}
	}
}

/*
 * Holds an identifier as four 32-bit integer parts, built empty, from another ID, from an int
 * array, from hex text or from serialized data. A wrong-length array or unparsable text gives zero
 * parts. Parts are read and written by index, with indexes outside the four ignored. IDs compare
 * part by part, and IsValid reports whether any part is nonzero. Serialization writes a part count
 * followed by one entry per part.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace MapEditor
{
	[Serializable]
	public partial class GloballyUniqueID : IDisposable, ISerializable
	{
		/// <summary>
		/// Sets how many eight-digit hex groups SetFromString expects.
		/// </summary>
		public static uint uPART_COUNT = 4u;

		private int[] m_piParts;

		public GloballyUniqueID(SerializationInfo info, StreamingContext ctxt)
		{
			info.GetInt16("GUID_Version");

			{
				// The array takes the stored count rather than a fixed four.
				uint uPartCount = info.GetUInt32("PartCount");
				m_piParts = new int[uPartCount];
				uint u = 0;
				while (u < uPartCount)
				{
					m_piParts[u] = info.GetInt32("Part" + u);
					u++;
				}
			}
		}

		public GloballyUniqueID(string pString)
		{
			m_piParts = new int[4];
			// SetFromString leaves the parts untouched on failure, so they keep zeros here.
			if (this.SetFromString(pString) == false)
			{
				uint u = 0;
				do
				{
					m_piParts[u] = 0;
					u++;
				} while (u < 4);
			}
		}

		public GloballyUniqueID(GloballyUniqueID xGUID)
		{
			uint u = 0;
			int[] iArray;
			m_piParts = iArray = new int[4];
			do
			{
				int xGUIDPart;
				// u stays below 4 inside the loop, so every part is copied.
				if (u < 4)
				{
					xGUIDPart = xGUID.m_piParts[u];
				}
				else
				{
					xGUIDPart = 0;
				}
				iArray[u] = xGUIDPart;
				u++;
			} while (u < 4);
		}

		public GloballyUniqueID(int[] pIntArray)
		{
			m_piParts = new int[4];
			uint u;
			int[] iArray;
			// An array that is null or not exactly four long gives zero parts rather than a
			// partial copy.
			if (pIntArray != null && pIntArray.GetLength(0) == 4)
			{
				u = 0;
				iArray = m_piParts;

				do
				{
					iArray[u] = pIntArray[u];
					u++;
				} while (u < 4);
			}
			else
			{
				uint u3 = 0;
				iArray = m_piParts;
				do
				{
					iArray[u3] = 0;
					u3++;
				} while (u3 < 4);
			}
		}

		public GloballyUniqueID()
		{
			uint u = 0;
			m_piParts = new int[4];

			int[] iArray = m_piParts;

			do
			{
				iArray[u] = 0;
				u++;
			} while (u < 4);
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			info.AddValue("GUID_Version", (short)0);

			// Writes PartCount, then Part0 to Part3, the keys the reading constructor expects.
			info.AddValue("PartCount", 4u);

			uint u = 0;
			do
			{
				info.AddValue("Part" + u, m_piParts[u]);
				u++;
			} while (u < 4);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool op_Equality(GloballyUniqueID pGUID)
		{
			// Compares values, not references; null is never equal.
			if (pGUID == null)
			{
				return false;
			}
			uint u = 0;
			int[] iArray = m_piParts;
			do
			{
				int xGUIDPart;
				if (u < 4)
				{
					xGUIDPart = pGUID.m_piParts[u];
				}
				else
				{
					xGUIDPart = 0;
				}
				if (xGUIDPart != iArray[u])
				{
					return false;
				}
				u++;
			} while (u < 4);
			return true;
		}

		/// <summary>
		/// Copies the values into the existing array and returns this, so assignments can be
		/// chained.
		/// </summary>
		public GloballyUniqueID op_Assign(GloballyUniqueID pGUID)
		{
			uint u = 0;
			do
			{
				int xGUIDPart;
				if (u < 4)
				{
					xGUIDPart = pGUID.m_piParts[u];
				}
				else
				{
					xGUIDPart = 0;
				}
				m_piParts[u] = xGUIDPart;
				u++;
			} while (u < 4);

			return this;
		}

		public int GetPart(uint u)
		{
			int result;
			// Indexes 4 and above read as 0 instead of throwing; SetPart ignores them in the same
			// way.
			if (u < 4)
			{
				result = m_piParts[u];
			}
			else
			{
				result = 0;
			}

			return result;
		}

		public void SetPart(uint u, int iValue)
		{
			if (u < 4)
			{
				m_piParts[u] = iValue;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsValid()
		{
			uint u = 0;
			int[] iArray = m_piParts;

			do
			{
				// Returns true at the first nonzero part.
				if (iArray[u] != 0)
				{
					return true;
				}
				u++;
			} while (u < 4);

			return false;
		}

		protected virtual void Dispose(bool b)
		{
			if (b)
			{
				m_piParts = null;
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public partial class GloballyUniqueID
	{
		/// <summary>
		/// Reads the four parts from 32 hex digits, eight per part, as in
		/// "0A1B2C3D-4E5F-6071-8293-A4B5C6D7E8F9"; braces and hyphens are skipped. Returns false,
		/// leaving the parts as they were, for any other text.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetFromString(string pString)
		{
			if (pString == null)
			{
				return false;
			}
			// Braces and hyphens may appear anywhere, because they are removed before the length
			// check.
			string strDigits = pString.Replace("{", "").Replace("}", "").Replace("-", "");
			if (strDigits.Length != 8 * uPART_COUNT)
			{
				return false;
			}
			int[] piParts = new int[uPART_COUNT];
			for (uint u = 0; u < uPART_COUNT; u++)
			{
				uint uPart;
				// Each eight-digit slice parses as unsigned and is cast to int, so "80000000"
				// becomes int.MinValue and "FFFFFFFF" becomes -1.
				if (!uint.TryParse(strDigits.Substring((int)u * 8, 8), System.Globalization.NumberStyles.AllowHexSpecifier, null, out uPart))
				{
					return false;
				}
				piParts[u] = (int)uPart;
			}
			// Parts are filled in a local array and swapped in only after all of them parse, so a
			// failure midway keeps the old value.
			m_piParts = piParts;
			return true;
		}
	}
}

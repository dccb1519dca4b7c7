/*
 * Holds the editable settings of one vegetation model and carries them through .NET serialization.
 * These are an ID, a filename, placement and wind floats, and model flags. An instance is built
 * either from a native ModelProperties_t struct or from serialized data tagged as version 1.
 * GetObjectData writes each value under a fixed key that the serialization constructor reads back,
 * so keys and value types must match on both sides. The public properties are plain pass-throughs
 * to the private fields, and they are what a property grid edits.
 */
using System;
using System.Runtime.Serialization;

namespace MapEditor
{
	[Serializable]
	public class VegetationModelResource : ISerializable
	{
		private int m_iID;
		private string m_strFilename;

		private float m_fFarClipDistance;
		private float m_fAverageScale;
		private float m_fSizeVariation;
		private float m_fRelativeDensity;
		private float m_fDistributionRandomness;
		private float m_fApplyWind;
		private float m_fApplyConstraint;
		private int m_iModelFlags;
		
		public VegetationModelResource(SerializationInfo info, StreamingContext ctxt)
		{
			// Any version other than 1 leaves every field at its default: 0 for numbers and null
			// for the filename.
			int iVersion = info.GetInt16("VegetationModelResource_Version");
			if (iVersion == 1)
			{
				iID = info.GetInt16("ID");
				strFilename = info.GetString("Filename");

				fFarClipDistance = info.GetSingle("FarClipDistance");
				fAverageScale = info.GetSingle("AverageScale");
				fSizeVariation = info.GetSingle("SizeVariation");
				fRelativeDensity = info.GetSingle("RelativeDensity");
				fDistributionRandomness = info.GetSingle("DistributionRandomness");
				fApplyWind = info.GetSingle("ApplyWind");
				fApplyConstraint = info.GetSingle("ApplyConstraint");
				iModelFlags = info.GetInt16("ModelFlags");
			}

			return;
		}

		/// <summary>
		/// Copies the native values but never sets strFilename, which stays null until a caller
		/// assigns it. props must point to a valid struct.
		/// </summary>
		unsafe public VegetationModelResource(IVTerrainDecorationModel.ModelProperties_t* props)
		{
			iID = props->iID;

			fFarClipDistance = props->fFarClipDistance;
			fAverageScale = props->fAverageScale;
			fSizeVariation = props->fSizeVariation;
			fRelativeDensity = props->fRelativeDensity;
			fDistributionRandomness = props->fDistributionRandomness;
			fApplyWind = props->fApplyWind;
			fApplyConstraint = props->fApplyConstraint;
			iModelFlags = props->iModelFlags;
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			// The version is written as Int16 because the constructor reads it back with GetInt16.
			info.AddValue("VegetationModelResource_Version", (Int16)1);
			info.AddValue("ID", iID);
			info.AddValue("Filename", strFilename);

			info.AddValue("FarClipDistance", fFarClipDistance);
			info.AddValue("AverageScale", fAverageScale);
			info.AddValue("SizeVariation", fSizeVariation);
			info.AddValue("RelativeDensity", fRelativeDensity);
			info.AddValue("DistributionRandomness", fDistributionRandomness);
			info.AddValue("ApplyWind", fApplyWind);
			info.AddValue("ApplyConstraint", fApplyConstraint);
			// The cast to Int16 keeps only the low 16 bits of the flags, so higher bits are not
			// saved.
			info.AddValue("ModelFlags", (Int16)iModelFlags);
			
			return;
		}

		public int iID
		{
			get
			{
				return m_iID;
			}

			set
			{
				m_iID = value;
			}
		}
		public string strFilename
		{
			get
			{
				return m_strFilename;
			}

			set
			{
				m_strFilename = value;
			}
		}
		
		public float fFarClipDistance
		{
			get
			{
				return m_fFarClipDistance;
			}

			set
			{
				m_fFarClipDistance = value;
			}
		}

		public float fAverageScale
		{
			get
			{
				return m_fAverageScale;
			}

			set
			{
				m_fAverageScale = value;
			}
		}
		public float fSizeVariation
		{
			get
			{
				return m_fSizeVariation;
			}

			set
			{
				m_fSizeVariation = value;
			}
		}
		public float fRelativeDensity
		{
			get
			{
				return m_fRelativeDensity;
			}

			set
			{
				m_fRelativeDensity = value;
			}
		}
		public float fDistributionRandomness
		{
			get
			{
				return m_fDistributionRandomness;
			}

			set
			{
				m_fDistributionRandomness = value;
			}
		}
		public float fApplyWind
		{
			get
			{
				return m_fApplyWind;
			}

			set
			{
				m_fApplyWind = value;
			}
		}
		public float fApplyConstraint
		{
			get
			{
				return m_fApplyConstraint;
			}

			set
			{
				m_fApplyConstraint = value;
			}
		}
		public int iModelFlags
		{
			get
			{
				return m_iModelFlags;
			}

			set
			{
				m_iModelFlags = value;
			}
		}
	}
}

/*
 * Holds the tunable parameters of the water shader, grouped by category for a property grid, and
 * raises OnPropertiesModified after any of them is set. It saves itself as version 3 with every
 * field, and its reading constructor takes fields by the version found, so data from older
 * versions loads with the missing fields left at their type defaults rather than at the values the
 * parameterless constructor gives. New fields need a higher version number written in
 * GetObjectData and a matching check in the reading constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;

namespace MapEditor
{
	[Serializable]
    public class WaterShaderProperties : ISerializable
    {
        /// <summary>
        /// Used by the formatter when loading; it sets no defaults of its own.
        /// </summary>
        public WaterShaderProperties(SerializationInfo info, StreamingContext ctxt)
        {
            // The version decides which blocks are read; asking SerializationInfo for a name that
            // is not stored throws, so each block must match what that version wrote.
            short iVersion = info.GetInt16("WaterShader_Version");
            // Version 1 brought the displacement, foam, normal map, reflection, opacity and two
            // colour values; version 0 data reads none of them, leaving every float at 0 and both
            // colours as the empty Color.
            if (iVersion >= 1)
            {
                m_fSeaDisplacementAmount = info.GetSingle("SeaDisplacementAmount");
                m_fSeaDisplacementSpeed = info.GetSingle("SeaDisplacementSpeed");
                m_fShoreFadeoutRange = info.GetSingle("ShoreFadeoutRange");
                m_fFullFoamDepth = info.GetSingle("FullFoamDepth");
                m_fFadedFoamDepth = info.GetSingle("FadedFoamDepth");
                m_fWaveFoamStrength = info.GetSingle("WaveFoamStrength");
                m_fGeneralFoamStrength = info.GetSingle("GeneralFoamStrength");
                m_fUVScaling = info.GetSingle("UVScaling");
                m_fNormalMapRoughness = info.GetSingle("NormalMapRoughness");
                m_fReflectionNormalScale = info.GetSingle("ReflectionNormalScale");
                m_fReflectionFresnelPower = info.GetSingle("ReflectionFresnelPower");
                m_fReflectionFresnelScale = info.GetSingle("ReflectionFresnelScale");
                m_fReflectionBaselineStrength = info.GetSingle("ReflectionBaselineStrength");
                m_fWaterOpacity = info.GetSingle("WaterOpacity");
                // Colours come back as objects and are cast, since AddValue stored them boxed.
                m_lightWaterColor = (Color)info.GetValue("LightWaterColor", typeof(Color));
                m_darkWaterColor = (Color)info.GetValue("DarkWaterColor", typeof(Color));
            }

            // Version 2 added the flow direction; version 1 data leaves both components at 0.
            if (iVersion >= 2)
            {
                m_fWaterFlowDirectionX = info.GetSingle("WaterFlowDirectionX");
                m_fWaterFlowDirectionY = info.GetSingle("WaterFlowDirectionY");
            }

            // Version 3 added the tint colour; older data leaves it as the empty Color, whose
            // alpha is 0.
            if (iVersion >= 3)
            {
                m_waterTintColor = (Color)info.GetValue("WaterTintColor", typeof(Color));
            }
        }

        /// <summary>
        /// Defaults for a new water setup; the loading constructor does not use them.
        /// </summary>
        public WaterShaderProperties()
        {
            // These values apply only to objects made here; changing a default does not alter
            // saved data, which carries its own values.
            m_fSeaDisplacementAmount = 100.0f;
            m_fSeaDisplacementSpeed = 0.7f;
            m_fShoreFadeoutRange = 0.01f;
            m_fFullFoamDepth = 50.0f;
            m_fFadedFoamDepth = 135.0f;
            m_fWaveFoamStrength = 0.5f;
            m_fGeneralFoamStrength = 1.0f;
            m_fUVScaling = 0.0019f;
            m_fNormalMapRoughness = 1.0f;
            m_fReflectionNormalScale = 0.05f;
            m_fReflectionFresnelPower = 3.0f;
            m_fReflectionFresnelScale = 0.7f;
            m_fReflectionBaselineStrength = 0.1f;
            m_fWaterOpacity = 0.0002f;
            m_fWaterFlowDirectionX = 0.0f;
            m_fWaterFlowDirectionY = 0.0f;
            // FromArgb with three components gives opaque colours; dark water and tint start out
            // equal.
            m_darkWaterColor = Color.FromArgb(20, 32, 40);
            m_lightWaterColor = Color.FromArgb(40, 40, 50);
            m_waterTintColor = Color.FromArgb(20, 32, 40);
        }

        /// <summary>
        /// Raised with no arguments after a value is stored, so handlers read the new value from
        /// the properties; it fires even when the value did not change.
        /// </summary>
        public event ShaderPropertiesEventHandler OnPropertiesModified;

        /// <summary>
        /// Serialization support.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // Always writes version 3 and every field, including the flow and tint values older
            // versions lacked, so anything saved here loads in full.
            info.AddValue("WaterShader_Version", (System.Int16)3);
            info.AddValue("SeaDisplacementAmount", m_fSeaDisplacementAmount);
            info.AddValue("SeaDisplacementSpeed", m_fSeaDisplacementSpeed);
            info.AddValue("ShoreFadeoutRange", m_fShoreFadeoutRange);
            info.AddValue("FullFoamDepth", m_fFullFoamDepth);
            info.AddValue("FadedFoamDepth", m_fFadedFoamDepth);
            info.AddValue("WaveFoamStrength", m_fWaveFoamStrength);
            info.AddValue("GeneralFoamStrength", m_fGeneralFoamStrength);
            info.AddValue("UVScaling", m_fUVScaling);
            info.AddValue("NormalMapRoughness", m_fNormalMapRoughness);
            info.AddValue("ReflectionNormalScale", m_fReflectionNormalScale);
            info.AddValue("ReflectionFresnelPower", m_fReflectionFresnelPower);
            info.AddValue("ReflectionFresnelScale", m_fReflectionFresnelScale);
            info.AddValue("ReflectionBaselineStrength", m_fReflectionBaselineStrength);
            info.AddValue("WaterOpacity", m_fWaterOpacity);
            // Light is written before dark, the reverse of the field order; names, not order, pair
            // them on reading.
            info.AddValue("LightWaterColor", m_lightWaterColor);
            info.AddValue("DarkWaterColor", m_darkWaterColor);
            // The flow values belong to version 2 but carry no marker of their own; only the
            // reading constructor checks versions.
            info.AddValue("WaterFlowDirectionX", m_fWaterFlowDirectionX);
            info.AddValue("WaterFlowDirectionY", m_fWaterFlowDirectionY);
            //Version 3
            info.AddValue("WaterTintColor", m_waterTintColor);
        }

        #region Public Accessors
        /// <summary>
        /// The Category attributes group these properties in a property grid; the flow direction is
        /// two independent floats with no normalising.
        /// </summary>
        [Category("Flow")]
        public float WaterFlowDirectionX
        {
            get { return m_fWaterFlowDirectionX; }
            set
            {
                m_fWaterFlowDirectionX = value;
                // The ?. skips the call when nothing subscribes; every setter below follows the
                // same pattern.
                OnPropertiesModified?.Invoke();
            }
        }

        [Category("Flow")]
        public float WaterFlowDirectionY
        {
            get { return m_fWaterFlowDirectionY; }
            set
            {
                m_fWaterFlowDirectionY = value;
                OnPropertiesModified?.Invoke();
            }
        }

        [Category("Displacement")]
        public float SeaDisplacementAmount
        {
            // Nothing is clamped, so any float, including negative, zero or NaN, is kept exactly
            // as given.
            get { return m_fSeaDisplacementAmount; }
            set
            {
                m_fSeaDisplacementAmount = value;
                OnPropertiesModified?.Invoke();
            }
        }

        [Category("Displacement")]
        public float SeaDisplacementSpeed
        {
            get { return m_fSeaDisplacementSpeed; }
            set
            {
                m_fSeaDisplacementSpeed = value;
                OnPropertiesModified?.Invoke();
            }
        }

        [Category("Shore")]
        public float ShoreFadeoutRange
        {
            get { return m_fShoreFadeoutRange; }
            set
            {
                m_fShoreFadeoutRange = value;
                OnPropertiesModified?.Invoke();
            }
        }

        [Category("Foam")]
        public float FullFoamDepth
        {
            get { return m_fFullFoamDepth; }
            set
            {
                m_fFullFoamDepth = value;
                OnPropertiesModified?.Invoke();
            }
        }

        [Category("Foam")]
        public float FadedFoamDepth
        {
            get { return m_fFadedFoamDepth; }
            set
            {
                m_fFadedFoamDepth = value;
                OnPropertiesModified?.Invoke();
            }
        }

        [Category("Foam")]
        public float WaveFoamStrength
        {
            get { return m_fWaveFoamStrength; }
            set
            {
                m_fWaveFoamStrength = value;
                OnPropertiesModified?.Invoke();
            }
        }

        [Category("Foam")]
        public float GeneralFoamStrength
        {
            get { return m_fGeneralFoamStrength; }
            set
            {
                m_fGeneralFoamStrength = value;
                OnPropertiesModified?.Invoke();
            }
        }

        [Category("Normalmap")]
        public float UVScaling
        {
            get { return m_fUVScaling; }
            set
            {
                m_fUVScaling = value;
                OnPropertiesModified?.Invoke();
            }
        }

        [Category("Normalmap")]
        public float NormalMapRoughness
        {
            get { return m_fNormalMapRoughness; }
            set
            {
                m_fNormalMapRoughness = value;
                OnPropertiesModified?.Invoke();
            }
        }

        [Category("Reflection")]
        public float ReflectionNormalScale
        {
            get { return m_fReflectionNormalScale; }
            set
            {
                m_fReflectionNormalScale = value;
                OnPropertiesModified?.Invoke();
            }
        }

        [Category("Reflection")]
        public float ReflectionFresnelPower
        {
            get { return m_fReflectionFresnelPower; }
            set
            {
                m_fReflectionFresnelPower = value;
                OnPropertiesModified?.Invoke();
            }
        }

        [Category("Reflection")]
        public float ReflectionFresnelScale
        {
            get { return m_fReflectionFresnelScale; }
            set
            {
                m_fReflectionFresnelScale = value;
                OnPropertiesModified?.Invoke();
            }
        }

        [Category("Reflection")]
        public float ReflectionBaselineStrength
        {
            get { return m_fReflectionBaselineStrength; }
            set
            {
                m_fReflectionBaselineStrength = value;
                OnPropertiesModified?.Invoke();
            }
        }

        /// <summary>
        /// Colours raise the same event as the floats, so a listener cannot tell which value
        /// changed.
        /// </summary>
        [Category("Color")]
        public Color DarkWaterColor
        {
            get { return m_darkWaterColor; }
            set
            {
                m_darkWaterColor = value;
                OnPropertiesModified?.Invoke();
            }
        }

        [Category("Color")]
        public Color LightWaterColor
        {
            get { return m_lightWaterColor; }
            set
            {
                m_lightWaterColor = value;
                OnPropertiesModified?.Invoke();
            }
        }

        [Category("Color")]
        public Color WaterTintColor
        {
            get { return m_waterTintColor; }
            set
            {
                m_waterTintColor = value;
                OnPropertiesModified?.Invoke();
            }
        }

        [Category("Opacity")]
        public float WaterOpacity
        {
            get { return m_fWaterOpacity; }
            set
            {
                m_fWaterOpacity = value;
                OnPropertiesModified?.Invoke();
            }
        }
        #endregion

        /// <summary>
        /// Fields back the properties one to one; each has a matching name in GetObjectData and the
        /// loading constructor, and renaming a serialized name stops saved data from loading.
        /// </summary>
        private float m_fSeaDisplacementAmount;
		private float m_fSeaDisplacementSpeed;

        private float m_fShoreFadeoutRange;
        private float m_fFullFoamDepth;
        private float m_fFadedFoamDepth;
        private float m_fWaveFoamStrength;
        private float m_fGeneralFoamStrength;
        private float m_fUVScaling;
        private float m_fNormalMapRoughness;

        private float m_fReflectionNormalScale;
        private float m_fReflectionFresnelPower;
        private float m_fReflectionFresnelScale;
        private float m_fReflectionBaselineStrength;

        private float m_fWaterOpacity;
        /// <summary>
        /// Default colours are opaque, but loaded ones keep whatever alpha was saved.
        /// </summary>
        private Color m_darkWaterColor;
        private Color m_lightWaterColor;
        private Color m_waterTintColor;

        /// <summary>
        /// The flow direction fields are the only ones read under version 2.
        /// </summary>
        private float m_fWaterFlowDirectionX;
        private float m_fWaterFlowDirectionY;
    }
}

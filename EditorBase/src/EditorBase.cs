/*
 * Provides property grid support and managed wrappers for light animations.
 * CoronaScaleModeConverter offers a fixed drop-down list of scale-mode strings.
 * ProjectionAngleEditor shows a slider in a drop-down so the user can pick a whole-number angle,
 * which is stored as a double. LightAnimIntensity and LightColorAnim each take a LightShape, have
 * Module1 make sure the native light has the matching animation object, then read that object's
 * pointer from the native light and keep it. LightAnimIntensity caches its flicker, pulsate and
 * candle settings in fields, and each property set sends the whole group of cached settings to the
 * native animation through Module1.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;
namespace EditorBase
{
	/// <summary>
	/// Because both overrides return true, the property grid offers a closed drop-down of exactly
	/// the five strings below.
	/// </summary>
	public class CoronaScaleModeConverter : StringConverter
	{
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			ArrayList values = new ArrayList();
			values.Add("None");
			values.Add("Distance");
			values.Add("Visible Area");
			values.Add("Fade out");
			values.Add("Rotating");
			// A new collection is built on every call, and its items appear in the order they are
			// added.
			return new StandardValuesCollection(values);
		}
	}
	/// <summary>
	/// Edits a value that must be a boxed double, using a TrackBar shown in the grid's drop-down
	/// area.
	/// </summary>
	public class ProjectionAngleEditor : UITypeEditor
	{
		private TrackBar m_pTrackBar;
		/// <summary>
		/// Holds the service from the current EditValue call so MouseUp can close the drop-down it
		/// opened.
		/// </summary>
		private IWindowsFormsEditorService m_pService;
		public ProjectionAngleEditor()
		{
			m_pTrackBar = null;
			m_pService = null;
		}
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// If the provider has no editor service, no slider is shown and the incoming value is
			// returned unchanged.
			IWindowsFormsEditorService service = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			m_pService = service;
			if (service != null)
			{
				m_pTrackBar = new TrackBar();
				// Releasing the mouse on the slider closes the drop-down, which lets
				// DropDownControl below return.
				m_pTrackBar.MouseUp += new MouseEventHandler(MouseUp);
				// context.Instance is passed as a TrackBar when it is one, otherwise as null.
				SetEditorProps(context.Instance as TrackBar, m_pTrackBar);
				// This must run after SetEditorProps, because a new TrackBar's default range 0..10
				// would reject a value like 90. Unboxing a non-double throws InvalidCastException.
				// A fraction is truncated, so 45.7 becomes 45. A value outside the configured
				// range makes TrackBar throw ArgumentOutOfRangeException. This line also replaces
				// the 90 set as a default.
				m_pTrackBar.Value = (int)(double)value;
				// Blocks until the drop-down is closed, either by MouseUp or by the grid itself.
				m_pService.DropDownControl(m_pTrackBar);
				value = (double)m_pTrackBar.Value;
			}
			// The slider position is returned as a double when the drop-down was shown.
			return value;
		}
		protected virtual void SetEditorProps(TrackBar editingInstance, TrackBar editor)
		{
			editor.Minimum = 0;
			editor.Maximum = 179;
			editor.Value = 90;
		}
		private void MouseUp(object sender, MouseEventArgs e)
		{
			IWindowsFormsEditorService service = m_pService;
			if (service != null)
			{
				service.CloseDropDown();
			}
		}
	}
	/// <summary>
	/// Wraps the native intensity animation of a LightShape. Getters return the cached fields, not
	/// values read back from native code, so they reflect only what was last set or deserialized.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class LightAnimIntensity : ISerializable
	{
		/// <summary>
		/// Read from the parent's native light after the ensure call; this class never frees it.
		/// </summary>
		private unsafe VisLightSrc_AnimIntensity_cl* m_pInstance;
		private LightShape m_pParent;
		private int m_iFlickerMinInt;
		private int m_iFlickerMaxInt;
		private float m_fFlickerSingleLoopTime;
		private int m_iPuslateStartInt;
		private int m_iPuslateEndInt;
		private float m_fPulsateSingleLoopTime;
		private float m_fPulsateAnimDuration;
		private int m_iCandleMinInt;
		private int m_iCandleMaxInt;
		private float m_fCandleSingleLoopTime;
		public unsafe LightAnimIntensity(SerializationInfo info, StreamingContext ctxt)
		{
			// Fields are read only when the stored version is 1; otherwise they keep their zero
			// defaults.
			if (info.GetInt16("LightAnimIntensity_Version") == 1)
			{
				m_pParent = (LightShape)info.GetValue("m_pParent", typeof(LightShape));
				m_iFlickerMinInt = info.GetInt32("m_iFlickerMinInt");
				m_iFlickerMaxInt = info.GetInt32("m_iFlickerMaxInt");
				// GetObjectData stores these as float, and they are read back with GetDouble and
				// narrowed to float again.
				m_fFlickerSingleLoopTime = (float)info.GetDouble("m_fFlickerSingleLoopTime");
				m_iPuslateStartInt = info.GetInt32("m_iPuslateStartInt");
				m_iPuslateEndInt = info.GetInt32("m_iPuslateEndInt");
				m_fPulsateSingleLoopTime = (float)info.GetDouble("m_fPulsateSingleLoopTime");
				m_fPulsateAnimDuration = (float)info.GetDouble("m_fPulsateAnimDuration");
				m_iCandleMinInt = info.GetInt32("m_iCandleMinInt");
				m_iCandleMaxInt = info.GetInt32("m_iCandleMaxInt");
				m_fCandleSingleLoopTime = (float)info.GetDouble("m_fCandleSingleLoopTime");
			}
			// Restored settings are not sent to the native animation here; only the property
			// setters call Module1 with them.
			VisLightSource_cl* light = m_pParent.NativeInstance;
			Module1.VisLightSource_cl_EnsureIntensityAnimation(light);
			// The word at byte offset 372 of the native light holds the intensity-animation
			// pointer; it is read only after Module1.VisLightSource_cl_EnsureIntensityAnimation,
			// so the pointer is fetched once that has run on this light.
			m_pInstance = (VisLightSrc_AnimIntensity_cl*)*(int*)((byte*)light + 372);
		}
		public unsafe LightAnimIntensity(LightShape pParent)
		{
			// Every setting starts at zero, and the constructor does not configure the native
			// animation with them.
			m_iFlickerMinInt = 0;
			m_iFlickerMaxInt = 0;
			m_fFlickerSingleLoopTime = 0f;
			m_iPuslateStartInt = 0;
			m_iPuslateEndInt = 0;
			m_fPulsateSingleLoopTime = 0f;
			m_fPulsateAnimDuration = 0f;
			m_iCandleMinInt = 0;
			m_iCandleMaxInt = 0;
			m_fCandleSingleLoopTime = 0f;
			m_pParent = pParent;
			VisLightSource_cl* light = pParent.NativeInstance;
			Module1.VisLightSource_cl_EnsureIntensityAnimation(light);
			m_pInstance = (VisLightSrc_AnimIntensity_cl*)*(int*)((byte*)light + 372);
		}
		public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			// The version written here must match the check in the deserialization constructor.
			// Adding a field means raising it there as well.
			info.AddValue("LightAnimIntensity_Version", (short)1);
			info.AddValue("m_pParent", m_pParent, typeof(LightShape));
			info.AddValue("m_iFlickerMinInt", m_iFlickerMinInt);
			info.AddValue("m_iFlickerMaxInt", m_iFlickerMaxInt);
			info.AddValue("m_fFlickerSingleLoopTime", m_fFlickerSingleLoopTime);
			info.AddValue("m_iPuslateStartInt", m_iPuslateStartInt);
			info.AddValue("m_iPuslateEndInt", m_iPuslateEndInt);
			info.AddValue("m_fPulsateSingleLoopTime", m_fPulsateSingleLoopTime);
			info.AddValue("m_fPulsateAnimDuration", m_fPulsateAnimDuration);
			info.AddValue("m_iCandleMinInt", m_iCandleMinInt);
			info.AddValue("m_iCandleMaxInt", m_iCandleMaxInt);
			info.AddValue("m_fCandleSingleLoopTime", m_fCandleSingleLoopTime);
		}
		public virtual void Export(XmlDocument pDocument, XmlElement pParent)
		{
		}
		[Browsable(false)]
		public unsafe VisLightSrc_AnimIntensity_cl* NativeInstance
		{
			get
			{
				return m_pInstance;
			}
		}
		[Category("Flicker")]
		[Description("Minimum intensity of the animation between 0 and 16384 (phase #1)")]
		[DisplayName("Min Intensity")]
		public unsafe int FlickerMinIntensity
		{
			get
			{
				return m_iFlickerMinInt;
			}
			set
			{
				m_iFlickerMinInt = value;
				// Flicker takes min, max and loop time together, so each flicker setter resends
				// the other two cached values. For example, with max 16384 and loop 0.5, setting
				// min to 100 sends (100, 16384, 0.5).
				Module1.VisLightSrc_AnimIntensity_cl_Flicker(m_pInstance, value, m_iFlickerMaxInt, m_fFlickerSingleLoopTime);
			}
		}
		[Category("Flicker")]
		[DisplayName("Max Intensity")]
		[Description("Maximum intensity of the animation between 0 and 16384 (phase #2)")]
		public unsafe int FlickerMaxIntensity
		{
			get
			{
				return m_iFlickerMaxInt;
			}
			set
			{
				m_iFlickerMaxInt = value;
				Module1.VisLightSrc_AnimIntensity_cl_Flicker(m_pInstance, m_iFlickerMinInt, value, m_fFlickerSingleLoopTime);
			}
		}
		[Description("Duration of one flicker phase in seconds.")]
		[DisplayName("Single Loop Time")]
		[Category("Flicker")]
		public unsafe float FlickerSingleLoopTime
		{
			get
			{
				return m_fFlickerSingleLoopTime;
			}
			set
			{
				m_fFlickerSingleLoopTime = value;
				Module1.VisLightSrc_AnimIntensity_cl_Flicker(m_pInstance, m_iFlickerMinInt, m_iFlickerMaxInt, value);
			}
		}
		[Description("Intensity start value between 0 and 16384.")]
		[Category("Pulsate")]
		[DisplayName("Start Intensity")]
		public unsafe int PulsateStartIntensity
		{
			get
			{
				return m_iPuslateStartInt;
			}
			set
			{
				m_iPuslateStartInt = value;
				// Pulsate takes all four pulsate values, so each pulsate setter sends the new one
				// plus the three cached ones.
				Module1.VisLightSrc_AnimIntensity_cl_Pulsate(m_pInstance, value, m_iPuslateEndInt, m_fPulsateSingleLoopTime, m_fPulsateAnimDuration);
			}
		}
		[DisplayName("End Intensity")]
		[Description("Intensity end value between 0 and 16384.")]
		[Category("Pulsate")]
		public unsafe int PulsateEndIntensity
		{
			get
			{
				return m_iPuslateEndInt;
			}
			set
			{
				m_iPuslateEndInt = value;
				Module1.VisLightSrc_AnimIntensity_cl_Pulsate(m_pInstance, m_iPuslateStartInt, value, m_fPulsateSingleLoopTime, m_fPulsateAnimDuration);
			}
		}
		[Category("Pulsate")]
		[Description("Duration of one phase in seconds.")]
		[DisplayName("Single Loop Time")]
		public unsafe float PulsateSingleLoopTime
		{
			get
			{
				return m_fPulsateSingleLoopTime;
			}
			set
			{
				m_fPulsateSingleLoopTime = value;
				Module1.VisLightSrc_AnimIntensity_cl_Pulsate(m_pInstance, m_iPuslateStartInt, m_iPuslateEndInt, value, m_fPulsateAnimDuration);
			}
		}
		[Category("Pulsate")]
		[Description("Time after which animation will be stopped automatically (if set to -1 then the animation will run forever).")]
		[DisplayName("Duration")]
		public unsafe float PulsateDuration
		{
			get
			{
				return m_fPulsateAnimDuration;
			}
			set
			{
				m_fPulsateAnimDuration = value;
				// With -1 as the duration, the description says the pulsation never stops on its
				// own.
				Module1.VisLightSrc_AnimIntensity_cl_Pulsate(m_pInstance, m_iPuslateStartInt, m_iPuslateEndInt, m_fPulsateSingleLoopTime, value);
			}
		}
		[Category("Candle")]
		[DisplayName("Min Intensity")]
		[Description("Minimum intensity of the animation between 0 and 16384.")]
		public unsafe int CandleMinIntensity
		{
			get
			{
				return m_iCandleMinInt;
			}
			set
			{
				m_iCandleMinInt = value;
				// Candle follows the same three-value pattern as Flicker, using the candle fields.
				Module1.VisLightSrc_AnimIntensity_cl_Candle(m_pInstance, value, m_iCandleMaxInt, m_fCandleSingleLoopTime);
			}
		}
		[DisplayName("Max Intensity")]
		[Description("Maximum intensity of the animation between 0 and 16384.")]
		[Category("Candle")]
		public unsafe int CandleMaxIntensity
		{
			get
			{
				return m_iCandleMaxInt;
			}
			set
			{
				m_iCandleMaxInt = value;
				Module1.VisLightSrc_AnimIntensity_cl_Candle(m_pInstance, m_iCandleMinInt, value, m_fCandleSingleLoopTime);
			}
		}
		[DisplayName("Single Loop Time")]
		[Description("Duration of one flicker phase in seconds.")]
		[Category("Candle")]
		public unsafe float CandleSingleLoopTime
		{
			get
			{
				return m_fCandleSingleLoopTime;
			}
			set
			{
				m_fCandleSingleLoopTime = value;
				Module1.VisLightSrc_AnimIntensity_cl_Candle(m_pInstance, m_iCandleMinInt, m_iCandleMaxInt, value);
			}
		}
	}
	/// <summary>
	/// Wraps the native colour animation of a LightShape. It keeps only the parent and the pointer,
	/// and its serialization members neither write nor read any data.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class LightColorAnim : ISerializable
	{
		private unsafe VisLightSrc_AnimColor_cl* m_pInstance;
		private LightShape m_pParent;
		public LightColorAnim(SerializationInfo info, StreamingContext ctxt)
		{
		}
		/// <summary>
		/// Follows the same ensure-then-read order as LightAnimIntensity, so the pointer is never
		/// fetched before the colour animation exists.
		/// </summary>
		public unsafe LightColorAnim(LightShape pParent)
		{
			m_pParent = pParent;
			VisLightSource_cl* light = pParent.NativeInstance;
			Module1.VisLightSource_cl_EnsureColorAnimation(light);
			// The colour animation pointer lives at byte offset 376, right after the intensity
			// pointer at 372, and is read only after Module1.VisLightSource_cl_EnsureColorAnimation
			// has run on the light.
			m_pInstance = (VisLightSrc_AnimColor_cl*)*(int*)((byte*)light + 376);
		}
		public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
		}
		public virtual void Export(XmlDocument pDocument, XmlElement pParent)
		{
		}
	}
}

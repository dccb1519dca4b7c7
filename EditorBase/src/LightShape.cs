/*
 * Keeps a native light source block allocated for the lifetime of the shape and frees it on
 * explicit disposal.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace EditorBase
{
	/// <summary>
	/// Editor shape owning a native light source; LightAnimIntensity and LightColorAnim animate
	/// that light through NativeInstance.
	/// </summary>
	[Serializable]
	public unsafe class LightShape : Shape
	{
		private VisLightSource_cl* m_pNativeInstance;

		public LightShape()
		{
			// Both constructors allocate the block, so a deserialized shape gets a fresh one;
			// nothing in it is read from the stream.
			m_pNativeInstance = (VisLightSource_cl*)Module1.VBaseAlloc_rel(sizeof(VisLightSource_cl));
		}

		public LightShape(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
		{
			m_pNativeInstance = (VisLightSource_cl*)Module1.VBaseAlloc_rel(sizeof(VisLightSource_cl));
		}

		public override string TypeName
		{
			get { return "Light"; }
		}

		[Browsable(false)]
		public VisLightSource_cl* NativeInstance
		{
			get { return m_pNativeInstance; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Module1.VBaseDealloc_rel(m_pNativeInstance);
				// Cleared after freeing so NativeInstance returns null instead of the freed block.
				m_pNativeInstance = null;
			}
			base.Dispose(disposing);
		}
	}
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using StrongholdBase;
using MapEditor.Scenario;

namespace MapEditor { 
	[Serializable]
	public partial class Player : ISerializable, IDeserializationCallback, IDisposable { 
		private unsafe StrongholdBase.Player * m_pNativeInstance;

		private readonly List<Estate> m_lstEstates = new List<Estate>();

		private Estate m_pPrimaryEstate = null;

		private string m_pLordDefinition;

		/// <summary>
		/// Null and duplicate estates are ignored. A new estate is recorded here, given this player
		/// as owner and registered with the native player.
		/// </summary>
		public unsafe void AddEstate(Estate pEstate)
		{
			if (pEstate != null && !this.m_lstEstates.Contains(pEstate))
			{
				this.m_lstEstates.Add(pEstate);
				pEstate.OwningPlayer = this;
				this.m_pNativeInstance->AddEstate(pEstate.NativeInstance);
			}
		}

		public unsafe void RemoveEstate(Estate pEstate, bool bRemoveFromSystem)
		{
			if (pEstate != null && this.m_lstEstates.Contains(pEstate))
			{
				this.m_lstEstates.Remove(pEstate);
				// Clearing the primary estate here lets OnDeserialization create a replacement.
				if (this.m_pPrimaryEstate == pEstate)
				{
					this.m_pPrimaryEstate = null;
				}
				pEstate.OwningPlayer = null;
				this.m_pNativeInstance->RemoveEstate(pEstate.NativeInstance);
				if (bRemoveFromSystem)
				{
					EstateManager.Instance().DestroyEstate(pEstate);
				}
			}
		}

		public ValueType GetEstateList()
		{
			return this.m_lstEstates.GetEnumerator();
		}

		public uint GetEstateCount()
		{
			return (uint)this.m_lstEstates.Count;
		}

		/// <summary>
		/// Returns null when the silhouette image is missing. Fully transparent pixels stay
		/// transparent. Every other pixel gets all four channels of xColour, alpha included, scaled
		/// by its brightness (0..1), truncated. Brightness 0.5 on Red (255,255,0,0) gives
		/// (127,127,0,0).
		/// </summary>
		public static Bitmap GenerateColouredProfileBitmap(Color xColour)
		{
			float num;
			Bitmap silhouette = (Bitmap)ResourceManager.Instance().GetGenericImage(EGenericImages.PROFILE_SILHOUETTE);
			if (silhouette != null)
			{
				Bitmap bitmap = new Bitmap(silhouette.Width, silhouette.Height);
				for (int i = 0; i < silhouette.Height; i++)
				{
					for (int j = 0; j < silhouette.Width; j++)
					{
						Color pixel;
						pixel = silhouette.GetPixel(j, i);
						if (pixel.A == 0)
						{
							Color color = Color.FromArgb(0, 0, 0, 0);
							bitmap.SetPixel(j, i, color);
						}
						else
						{
							num = pixel.GetBrightness();
							Color color2 = Color.FromArgb((int)((double)xColour.A * num), (int)((double)xColour.R * num), (int)((double)xColour.G * num), (int)((double)xColour.B * num));
							bitmap.SetPixel(j, i, color2);
						}
					}
				}
				return bitmap;
			}
			return null;
		}

		public virtual void OnDeserialization(object sender)
		{
			// Invalid estates must be dropped first, because doing so may clear the primary
			// estate, which the following check then replaces.
			this.RemoveInvalidEstates();
			if (this.m_pPrimaryEstate == null)
			{
				Estate estate;
				estate = EstateManager.Instance().CreateNewEstate(this);
				this.m_pPrimaryEstate = estate;
				this.AddEstate(estate);
			}
		}

		public unsafe StrongholdBase.Player* NativeInstance
		{
			get { 
				return this.m_pNativeInstance;
			}
		}

		public Estate PrimaryEstate
		{
			get { 
				return this.m_pPrimaryEstate;
			}
		}

		/// <summary>
		/// The value lives in the native player, so m_pNativeInstance must be set before reading or
		/// writing it.
		/// </summary>
		public unsafe PlayerControl_e Control
		{
			get { 
				return (PlayerControl_e)(*(int*)((byte*)this.m_pNativeInstance + 124));
			}
			set { 
				*(int*)((byte*)this.m_pNativeInstance + 124) = (int)value;
			}
		}

		public string LordDefinition
		{
			get { 
				return this.m_pLordDefinition;
			}
		}

		private unsafe void RemoveInvalidEstates()
		{
			Estate estate;
			// The loop runs backwards because RemoveEstate shrinks the list while it is being
			// walked.
			for (int i = this.m_lstEstates.Count - 1; i >= 0; i--)
			{
				estate = this.m_lstEstates[i];
				if (estate.NativeInstance == null || *(int*)((byte*)estate.NativeInstance + 104) == 0)
				{
					this.RemoveEstate(estate, true);
					EstateManager.Instance().DestroyEstate(estate);
				}
			}
		}

		protected virtual void Dispose(bool b)
		{
			if (b)
			{
				this.Cleanup();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}

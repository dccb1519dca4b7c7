/*
 * Wraps a native StrongholdBase player with the editor's managed state: its name, colour, lord
 * definition and the estates it owns. AddEstate and RemoveEstate keep three things in step: the
 * managed list, each estate's OwningPlayer, and the native player's own estate set. Loading
 * happens in two phases. The serialization constructor only records estates, and OnDeserialization
 * then registers them natively, drops invalid ones and ensures a primary estate exists. Dispose
 * destroys the native player, after which members that dereference it must not be called.
 */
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
		/// <summary>
		/// Owned by this object: each constructor creates it, and Cleanup frees it and sets it to
		/// null, so a second Dispose does nothing.
		/// </summary>
		private unsafe StrongholdBase.Player * m_pNativeInstance;

		private readonly List<Estate> m_lstEstates = new List<Estate>();

		private Estate m_pPrimaryEstate = null;

		private string m_pLordDefinition;

		/// <summary>
		/// Null and already-held estates are ignored, so repeated calls never register an estate
		/// twice natively; the native player must still be live.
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
				if (this.m_pPrimaryEstate == pEstate)
				{
					this.m_pPrimaryEstate = null;
				}
				// An estate that stays goes to the neutral player; one removed from the system
				// goes to no player.
				if (!bRemoveFromSystem)
				{
					pEstate.OwningPlayer = null;
				}
				this.m_pNativeInstance->RemoveEstate(pEstate.NativeInstance);
				if (bRemoveFromSystem)
				{
					EstateManager.Instance().DestroyEstate(pEstate);
				}
			}
		}

		/// <summary>
		/// Returns a List&lt;Estate&gt;.Enumerator boxed as ValueType, which callers unbox to that
		/// type; adding or removing estates while it is in use makes its next MoveNext throw.
		/// </summary>
		public ValueType GetEstateList()
		{
			return this.m_lstEstates.GetEnumerator();
		}

		public uint GetEstateCount()
		{
			return (uint)this.m_lstEstates.Count;
		}

		/// <summary>
		/// Returns null when the resource manager has no silhouette image.
		/// </summary>
		public static Bitmap GenerateColouredProfileBitmap(Color xColour)
		{
			float fBrightness;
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
							bitmap.SetPixel(j, i, Color.FromArgb(0, 0, 0, 0));
						}
						else
						{
							// GetBrightness gives the HSL lightness, from 0 to 1, and every
							// channel of xColour, alpha included, is scaled by it and truncated.
							// For example, brightness 0.5 with opaque red (255, 255, 0, 0) gives
							// (127, 127, 0, 0), so darker silhouette pixels also come out more
							// transparent.
							fBrightness = pixel.GetBrightness();
							Color xTintedPixel = Color.FromArgb((int)((double)xColour.A * fBrightness), (int)((double)xColour.R * fBrightness), (int)((double)xColour.G * fBrightness), (int)((double)xColour.B * fBrightness));
							bitmap.SetPixel(j, i, xTintedPixel);
						}
					}
				}
				return bitmap;
			}
			return null;
		}

		public virtual void OnDeserialization(object sender)
		{
			// The order matters: removing invalid estates may clear the primary estate, and the
			// check below then creates and adds a new one.
			this.RestoreNativeEstates();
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

		public unsafe PlayerControl_e Control
		{
			get { 
				// No managed field backs Control; it reads and writes an int at a fixed byte
				// offset inside the native player, so it needs a live native instance, even in the
				// serialization constructor.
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
			set {
				this.m_pLordDefinition = value;
			}
		}

		private unsafe void RemoveInvalidEstates()
		{
			Estate estate;
			// Walks backwards because RemoveEstate takes items out of the list; going from the end
			// keeps the indices still to visit valid.
			for (int i = this.m_lstEstates.Count - 1; i >= 0; i--)
			{
				estate = this.m_lstEstates[i];
				// An estate counts as invalid when it has no native instance or the int at byte
				// offset 104 of that instance is zero.
				if (estate.NativeInstance == null || *(int*)((byte*)estate.NativeInstance + 104) == 0)
				{
					this.RemoveEstate(estate, true);
					EstateManager.Instance().DestroyEstate(estate);
				}
			}
		}

		/// <summary>
		/// A call with false does nothing.
		/// </summary>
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

	public partial class Player
	{
		private string m_pName;

		private Color m_xColor;

		/// <summary>
		/// A player with the given ID, in-game index, name and colour, given a new primary estate of
		/// its own.
		/// </summary>
		public unsafe Player(uint uID, uint uIndex, string pName, Color xColor)
		{
			this.m_pNativeInstance = StrongholdBase.Player.Create(uID, uIndex);
			this.m_pName = pName;
			this.m_xColor = xColor;
			this.m_pPrimaryEstate = EstateManager.Instance().CreateNewEstate(this);
		}

		/// <summary>
		/// The estates read here may not be built yet, so they are only recorded; OnDeserialization
		/// registers them with the native player.
		/// </summary>
		public unsafe Player(SerializationInfo info, StreamingContext ctxt)
		{
			info.GetInt16("Player_Version");
			this.m_pNativeInstance = StrongholdBase.Player.Create(info.GetUInt32("ID"), info.GetUInt32("Index"));
			this.m_pName = info.GetString("Name");
			this.m_xColor = (Color)info.GetValue("Color", typeof(Color));
			// Set only after the native instance exists, since Control writes through it.
			this.Control = (PlayerControl_e)info.GetInt32("Control");
			this.m_pLordDefinition = info.GetString("LordDefinition");
			this.m_pPrimaryEstate = (Estate)info.GetValue("PrimaryEstate", typeof(Estate));
			int iEstateCount = info.GetInt32("EstateCount");
			for (int i = 0; i < iEstateCount; i++)
			{
				// Filled directly rather than through AddEstate, so no duplicate check is made and
				// no OwningPlayer is set here.
				this.m_lstEstates.Add((Estate)info.GetValue("Estate" + i, typeof(Estate)));
			}
		}

		public virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			info.AddValue("Player_Version", (short)0);
			info.AddValue("ID", this.m_pNativeInstance->GetID());
			info.AddValue("Index", this.m_pNativeInstance->m_uIndex);
			info.AddValue("Name", this.m_pName);
			info.AddValue("Color", this.m_xColor);
			info.AddValue("Control", (int)this.Control);
			info.AddValue("LordDefinition", this.m_pLordDefinition);
			info.AddValue("PrimaryEstate", this.m_pPrimaryEstate);
			// Keys Estate0 to Estate{count-1}, in list order.
			info.AddValue("EstateCount", this.m_lstEstates.Count);
			for (int i = 0; i < this.m_lstEstates.Count; i++)
			{
				info.AddValue("Estate" + i, this.m_lstEstates[i]);
			}
		}

		public string Name
		{
			get {
				return this.m_pName;
			}
		}

		public Color Color
		{
			get {
				return this.m_xColor;
			}
			set {
				this.m_xColor = value;
			}
		}

		/// <summary>
		/// The profile silhouette in this player's colour.
		/// </summary>
		public Bitmap GenerateColouredProfileBitmap()
		{
			return Player.GenerateColouredProfileBitmap(this.m_xColor);
		}

		/// <summary>
		/// Registers the loaded estates that have a native instance with the native player, which
		/// makes it their native owner again.
		/// </summary>
		private unsafe void RestoreNativeEstates()
		{
			foreach (Estate pEstate in this.m_lstEstates)
			{
				if (pEstate != null && pEstate.NativeInstance != null)
				{
					this.m_pNativeInstance->AddEstate(pEstate.NativeInstance);
				}
			}
		}

		private unsafe void Cleanup()
		{
			if (this.m_pNativeInstance != null)
			{
				StrongholdBase.Player.Destroy(this.m_pNativeInstance);
				this.m_pNativeInstance = null;
			}
		}
	}
}

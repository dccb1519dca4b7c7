/*
 * Wraps a native estate record for the map editor and ties it to the Player that owns it and to
 * the EstateManager list. The managed object holds a raw pointer, created in the constructors and
 * freed by Dispose or DestroyNativeInstance. The estate ID is read from that native memory, not
 * stored here. Owner changes go through the OwningPlayer setter, which updates the old and new
 * players' estate lists and the native owner together. Saving writes the ID and owner; loading
 * recreates the native record and registers the estate with the manager again.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Serialization;

using StrongholdBase;
using MapEditor.Scenario;

namespace MapEditor
{
	//################################################################
	//################################################################
	[Serializable]
	public partial class Estate : IDisposable, ISerializable, IDeserializationCallback
	{
		//##################################################
		private unsafe StrongholdBase.Estate* m_pNativeInstance;
		//##################################################
		private Player m_pOwningPlayer;
		//################################################################
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsPrimaryEstate()
		{
			byte result;
			// Primary only when there is an owner and that owner names this very object as its
			// primary estate; an ownerless estate is never primary.
			if (this.m_pOwningPlayer != null && this.m_pOwningPlayer.PrimaryEstate == this)
			{
				result = 1;
			}
			else
			{
				result = 0;
			}

			return result != 0;
		}
		//----------------------------------------------------------------
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsHostileEstate()
		{
			byte result;
			// Compared by reference with the player manager's hostile player; IsNeutralEstate
			// below does the same with the neutral player.
			if (this.m_pOwningPlayer != null && this.m_pOwningPlayer == PlayerManager.Instance().GetHostilePlayer())
			{
				result = 1;
			}
			else
			{
				result = 0;
			}

			return result != 0;
		}
		//----------------------------------------------------------------
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsNeutralEstate()
		{
			byte result;
			if (this.m_pOwningPlayer != null && this.m_pOwningPlayer == PlayerManager.Instance().GetNeutralPlayer())
			{
				result = 1;
			}
			else
			{
				result = 0;
			}

			return result != 0;
		}
		//----------------------------------------------------------------
		public static Bitmap GenerateColouredBitmap(Color xColour)
		{
			// Returns null when the silhouette resource is unavailable; otherwise returns a new
			// bitmap of the same size.
			Bitmap bitmapToColour = (Bitmap)ResourceManager.Instance().GetGenericImage(EGenericImages.ESTATE_SILHOUETTE);
			if (bitmapToColour != null)
			{
				int i = bitmapToColour.Width;
				int j = bitmapToColour.Height;
				Bitmap bitmap2 = new Bitmap(i, j);

				for (int y = 0; y < j; ++y)
				{
					for (int x = 0; x < i; ++x)
					{
						Color xPixel = bitmapToColour.GetPixel(x, y);
						if (xPixel.A != 0)
						{
							Color xNewPixel;

							// GetBrightness gives a value from 0 to 1, and every channel, alpha
							// included, is scaled by it: tint (255, 200, 0, 0) on a pixel of
							// brightness 0.5 becomes (127, 100, 0, 0), so darker pixels come out
							// darker and more transparent.
							float fBrightness = xPixel.GetBrightness();

							xNewPixel = Color.FromArgb((int)(xColour.A * (double)fBrightness), (int)(xColour.R * (double)fBrightness), (int)(xColour.G * (double)fBrightness), (int)(xColour.B * (double)fBrightness));

							bitmap2.SetPixel(x, y, xNewPixel);
						}
						else
						{
							// Pixels with zero alpha stay fully transparent whatever their colour
							// channels hold.
							Color color2 = Color.FromArgb(0, 0, 0, 0);
							bitmap2.SetPixel(x, y, color2);
						}

					}
				}

				return bitmap2;
			}

			return null;
		}
		//----------------------------------------------------------------
		public Bitmap GenerateColouredBitmap()
		{
			Player pPlayer = this.m_pOwningPlayer;
			Color xColour;
			if (pPlayer != null)
			{
				xColour = pPlayer.Color;
			}
			else
			{
				xColour = Color.White;
			}

			return Estate.GenerateColouredBitmap(xColour);
		}
		//----------------------------------------------------------------
		public unsafe StrongholdBase.Estate* NativeInstance
		{
			get
			{
				return this.m_pNativeInstance;
			}
		}
		//----------------------------------------------------------------
		public unsafe uint EstateID
		{
			get
			{
				// A 32-bit value at byte offset 72 of the native record, reinterpreted as
				// unsigned; the native instance must still exist, so this is not readable after
				// DestroyNativeInstance.
				return (uint)(*((int*)((byte*)this.m_pNativeInstance + 72)));
			}
		}

		//----------------------------------------------------------------
		public unsafe Player OwningPlayer
		{
			get
			{
				return this.m_pOwningPlayer;
			}
			set
			{
				// The field is cleared before the old player's RemoveEstate runs, and it is set
				// only after the new player's AddEstate. Assigning null does not leave the estate
				// ownerless: after the first pass value becomes the neutral player and the loop
				// runs again, ending with the neutral player as owner. If there is no neutral
				// player, both sides are null and the loop stops. Assigning the current owner does
				// nothing.
				while (this.m_pOwningPlayer != value)
				{
					Player pOldPlayer = this.m_pOwningPlayer;
					this.m_pOwningPlayer = null;
					if (pOldPlayer != null)
					{
						pOldPlayer.RemoveEstate(this, false);
					}

					if (value != null)
					{
						value.AddEstate(this);
					}

					this.m_pOwningPlayer = value;

					if (value != null)
					{
						NativeEstate.SetOwningPlayer(this.m_pNativeInstance, value.NativeInstance);
						return;
					}
					value = PlayerManager.Instance().GetNeutralPlayer();
				}
			}
		}
		//----------------------------------------------------------------
		public string Name
		{
			get
			{
				return this.ToString();
			}
		}
		//================================================================
		//----------------------------------------------------------------
		public virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			// The version is read and ignored by the reading constructor; the ID comes from the
			// same native offset as EstateID.
			info.AddValue("Estate_Version", 5);
			info.AddValue("EstateID", (uint)(*((int*)((byte*)this.m_pNativeInstance + 72))));
			info.AddValue("OwningPlayer", this.m_pOwningPlayer);
		}
		//----------------------------------------------------------------
		public virtual void OnDeserialization(object sender)
		{
			// Runs after the whole object graph is rebuilt; MakeSureEstateIsAdded skips estates
			// already listed.
			EstateManager.Instance().MakeSureEstateIsAdded(this);
		}
		//----------------------------------------------------------------
		protected virtual void Dispose(bool b)
		{
			if (b)
			{
				this.DestroyNativeInstance();
			}
		}
		//----------------------------------------------------------------
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		//----------------------------------------------------------------
	}

	public partial class Estate
	{
		/// <summary>
		/// A new estate with the given ID; 0 takes the ID after the highest one listed by the
		/// estate manager.
		/// </summary>
		public unsafe Estate(int iID)
		{
			// With 0, the ID is one past the largest listed ID: listed IDs 2 and 5 give 6, and an
			// empty list gives 1. Any other value is used as given.
			uint uID = (uint)iID;
			if (uID == 0)
			{
				foreach (Estate pEstate in EstateManager.Instance().GetEstateArray())
				{
					uID = Math.Max(uID, pEstate.EstateID);
				}
				uID++;
			}
			this.m_pNativeInstance = StrongholdBase.Estate.Create(uID);
		}

		/// <summary>
		/// The owning player read here may not be built yet; the player registers its estates with
		/// the native side after loading.
		/// </summary>
		public unsafe Estate(SerializationInfo info, StreamingContext ctxt)
		{
			info.GetInt32("Estate_Version");
			this.m_pNativeInstance = StrongholdBase.Estate.Create(info.GetUInt32("EstateID"));
			this.m_pOwningPlayer = (Player)info.GetValue("OwningPlayer", typeof(Player));
		}

		public unsafe void DestroyNativeInstance()
		{
			if (this.m_pNativeInstance != null)
			{
				// The pointer is nulled after release, so repeated calls do nothing.
				Module1.VBaseDealloc_rel(this.m_pNativeInstance);
				this.m_pNativeInstance = null;
			}
		}

		/// <summary>
		/// Gives the native estate the owner the managed estate has, registering it with that
		/// player's native instance.
		/// </summary>
		public unsafe void TEMP_FIX_ResetNativeInstance()
		{
			if (this.m_pOwningPlayer != null && this.m_pNativeInstance != null)
			{
				// Does nothing while either the owner or the native record is missing.
				this.m_pOwningPlayer.NativeInstance->AddEstate(this.m_pNativeInstance);
			}
		}

		/// <summary>
		/// The name estates are listed and looked up by, e.g. "Estate 3".
		/// </summary>
		public override string ToString()
		{
			// GetEstateFromName matches this exact text, so changing the format changes how names
			// resolve.
			return "Estate " + this.EstateID;
		}
	}
}

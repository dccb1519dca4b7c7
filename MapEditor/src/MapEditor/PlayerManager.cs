/*
 * Keeps the editor's players in a lazily created singleton: the numbered players in a list, plus a
 * neutral and a hostile player held apart from it. The private constructor subscribes to
 * Scene.OnAfterMapCreated, so each new map runs CreatePlayers, and Dispose unsubscribes.
 * SerializeData and DeserializeData save and load the whole set as keyed values, and
 * OnAfterDeserialization then trims the list to eight. The class also maps RGB values to named
 * .NET colours through a static cache.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Xml;
using StrongholdBase;
using MapEditor.Scenario;

namespace MapEditor { 
	public partial class PlayerManager : IDisposable { 
		/// <summary>
		/// Public and writable. CreatePlayers gives player i the colour m_lstColors[i], so this
		/// count can't exceed the ten colours added in the constructor, and the neutral and hostile
		/// IDs and indices are derived from it.
		/// </summary>
		public static int iMAX_PLAYER_COUNT = 8;
		private readonly List<Player> m_lstPlayers = new List<Player>();
		private Player m_pLocalPlayer = null;
		private Player m_pNeutralPlayer;
		private Player m_pHostilePlayer;
		private static PlayerManager sm_singleton = null;
		private readonly List<Color> m_lstColors = new List<Color>();
		/// <summary>
		/// Keyed by the opaque ARGB int, shared by all instances, and holds only successful
		/// lookups.
		/// </summary>
		private static readonly Dictionary<int, Color> sm_lstColorCache = new Dictionary<int, Color>();

		private void Cleanup() { 
			Scene.OnAfterMapCreated -= new EventHandler(this.AfterMapCreated);
		}

		private PlayerManager() { 
			Scene.OnAfterMapCreated += new EventHandler(this.AfterMapCreated);
			this.m_lstColors.Add(Color.Red);
			this.m_lstColors.Add(Color.Blue);
			this.m_lstColors.Add(Color.Green);
			this.m_lstColors.Add(Color.Aqua);
			this.m_lstColors.Add(Color.Yellow);
			this.m_lstColors.Add(Color.Orange);
			this.m_lstColors.Add(Color.Purple);
			this.m_lstColors.Add(Color.Fuchsia);
			this.m_lstColors.Add(Color.Black);
			this.m_lstColors.Add(Color.White);
		}

		public void  Init()
		{
		}

		public void  DeInit()
		{
		}

		/// <summary>
		/// Touches only the numbered players; the local player is cleared along with them.
		/// </summary>
		public void  Reset()
		{
			List<Player>.Enumerator enumerator = this.m_lstPlayers.GetEnumerator();
			while (enumerator.MoveNext())
			{
				Player pPlayer = enumerator.Current;
				if (pPlayer != null)
				{
					pPlayer.Dispose();
				}
			}
			this.m_lstPlayers.Clear();
			this.m_pLocalPlayer = null;
		}

		public Player GetLocalPlayer()
		{
			return this.m_pLocalPlayer;
		}

		public Player GetNeutralPlayer()
		{
			return this.m_pNeutralPlayer;
		}

		public Player GetHostilePlayer()
		{
			return this.m_pHostilePlayer;
		}

		/// <summary>
		/// Checks only the numbered list, not the neutral or hostile player.
		/// </summary>
		public bool AreThereComputerPlayers()
		{
			List<Player>.Enumerator enumerator = this.m_lstPlayers.GetEnumerator();
			while (enumerator.MoveNext())
			{
				if (enumerator.Current.Control == PlayerControl_e.PlayerControl_Computer)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Linear search of the numbered list by native ID. The neutral player (ID 0) and the
		/// hostile player (ID iMAX_PLAYER_COUNT + 1) are not in it, so their IDs yield null, as any
		/// unknown ID does.
		/// </summary>
		public unsafe Player GetPlayerByID(uint uID)
		{
			List<Player>.Enumerator enumerator = this.m_lstPlayers.GetEnumerator();
			while (enumerator.MoveNext())
			{
				Player pPlayer = enumerator.Current;
				if (uID == pPlayer.NativeInstance->GetID())
				{
					return pPlayer;
				}
			}
			return null;
		}

		public Player GetDefaultPlayer()
		{
			return this.GetPlayerByID(1);
		}

		public ValueType GetPlayerList()
		{
			return this.m_lstPlayers.GetEnumerator();
		}

		public ValueType GetColorList()
		{
			return this.m_lstColors.GetEnumerator();
		}

		public string GetKnownColorName(int r, int g, int b)
		{
			Color knownColor = this.GetKnownColor(r, g, b);
			return knownColor.Name;
		}

		public string GetKnownColorName(Color c)
		{
			Color knownColor = this.GetKnownColor(c.R, c.G, c.B);
			return knownColor.Name;
		}

		/// <summary>
		/// FromArgb throws when a component is outside 0 to 255. The colour is made opaque, so
		/// alpha never takes part: (0, 0, 255) gives key 0xFF0000FF and matches Blue. System
		/// colours are skipped, and where known colours share a value the first name in KnownColor
		/// order wins and is cached. A miss is not cached, so it rescans every name and returns
		/// transparent black.
		/// </summary>
		public Color GetKnownColor(int r, int g, int b)
		{
			Color crColour = Color.FromArgb(r, g, b);
			int iArgb = crColour.ToArgb();
			if (PlayerManager.sm_lstColorCache.ContainsKey(iArgb))
			{
				return PlayerManager.sm_lstColorCache[iArgb];
			}
			Color result;
			string[] names = Enum.GetNames(typeof(KnownColor));
			for (int i = 0; i < names.Length; i++)
			{
				Color crKnownColour = Color.FromName(names[i]);
				if (!crKnownColour.IsSystemColor)
				{
					if (crKnownColour.ToArgb() == iArgb)
					{
						PlayerManager.sm_lstColorCache.Add(iArgb, crKnownColour);
						result = crKnownColour;
						return result;
					}
				}
			}
			result = Color.FromArgb(0, 0, 0, 0);
			return result;
		}

		public Color GetKnownColor(Color c)
		{
			return this.GetKnownColor(c.R, c.G, c.B);
		}

		public void SerializeData(SerializationInfo info, StreamingContext ctxt)
		{
			// Players are written as Player0 to Player{count-1} in list order, and the local,
			// neutral and hostile players under their own keys; DeserializeData reads the same
			// keys.
			info.AddValue("PlayerManager_Version", (short)3);
			info.AddValue("PlayerCount", this.m_lstPlayers.Count);
			int iIndex = 0;
			List<Player>.Enumerator enumerator = this.m_lstPlayers.GetEnumerator();
			while (enumerator.MoveNext())
			{
				Player pPlayer = enumerator.Current;
				info.AddValue("Player" + iIndex, pPlayer);
				iIndex++;
			}
			info.AddValue("LocalPlayer", this.m_pLocalPlayer);
			info.AddValue("NeutralPlayer", this.m_pNeutralPlayer);
			info.AddValue("HostilePlayer", this.m_pHostilePlayer);
		}

		/// <summary>
		/// Trims against a literal 8, not iMAX_PLAYER_COUNT, taking players from the end. With 10
		/// loaded, those at indices 9 and 8 are removed and then disposed, freeing their native
		/// players, and the first eight stay.
		/// </summary>
		public void OnAfterDeserialization()
		{
			List<Player> lstExtraPlayers = new List<Player>();
			if (this.m_lstPlayers.Count > 8)
			{
				do
				{
					Player pPlayer = this.m_lstPlayers[this.m_lstPlayers.Count - 1];
					this.m_lstPlayers.Remove(pPlayer);
					lstExtraPlayers.Add(pPlayer);
				}
				while (this.m_lstPlayers.Count > 8);
			}
			for (int i = 0; i < lstExtraPlayers.Count; i++)
			{
				Player pPlayer = lstExtraPlayers[i];
				if (pPlayer != null)
				{
					pPlayer.Dispose();
				}
			}
		}

		public void AfterMapCreated(object pObject, EventArgs args)
		{
			this.CreatePlayers();
		}

		public static PlayerManager Instance()
		{
			if (PlayerManager.sm_singleton == null)
			{
				PlayerManager.sm_singleton = new PlayerManager();
			}
			return PlayerManager.sm_singleton;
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

	public partial class PlayerManager
	{
		/// <summary>
		/// Creates the players of a new map: iMAX_PLAYER_COUNT players with IDs from 1 and the
		/// colours of the colour list, the first one human and local, and new neutral and hostile
		/// players. Each gets a primary estate, and each of the numbered players the first lord of
		/// its type in the lords file, the one the players tab shows for it.
		/// </summary>
		public void CreatePlayers()
		{
			// Only the neutral and hostile players are disposed here; the numbered players are
			// appended to m_lstPlayers without clearing it, since Reset is what empties that list.
			this.DisposeNeutralAndHostilePlayers();
			XmlDocument pLords = new XmlDocument();
			// With no resolver, external DTDs and entities referenced by the lords file are not
			// fetched.
			pLords.XmlResolver = null;
			pLords.Load(Util.GEtEmbdededResource(Util.GetDataFilePath("editor_data/lords.xml")));
			for (int i = 0; i < PlayerManager.iMAX_PLAYER_COUNT; i++)
			{
				Player pPlayer = new Player((uint)(i + 1), (uint)i, "Player " + (i + 1), this.m_lstColors[i]);
				pPlayer.Control = (i == 0) ? PlayerControl_e.HUMAN : PlayerControl_e.COMPUTER;
				// SelectSingleNode takes the first matching lord in document order. If none
				// matches, GetAttribute is called on null and throws, so the file must hold a lord
				// for both the Human and the AI type.
				XmlElement pLord = (XmlElement)pLords.SelectSingleNode("/*/player_type[@type='" + ((i == 0) ? "Human" : "AI") + "']/lord");
				pPlayer.LordDefinition = pLord.GetAttribute("entityDefinition");
				this.m_lstPlayers.Add(pPlayer);
			}
			this.m_pLocalPlayer = this.m_lstPlayers[0];
			// With the default count of 8, the numbered players get IDs 1 to 8 and indices 0 to 7;
			// the neutral player gets ID 0 and index 8, and the hostile player gets ID and index
			// 9.
			this.m_pNeutralPlayer = new Player(0u, (uint)PlayerManager.iMAX_PLAYER_COUNT, "Neutral", Color.White);
			this.m_pNeutralPlayer.Control = PlayerControl_e.COMPUTER;
			this.m_pHostilePlayer = new Player((uint)PlayerManager.iMAX_PLAYER_COUNT + 1, (uint)PlayerManager.iMAX_PLAYER_COUNT + 1, "Hostile", Color.Black);
			this.m_pHostilePlayer.Control = PlayerControl_e.COMPUTER;
		}

		/// <summary>
		/// Reads back what SerializeData writes, replacing the players held now.
		/// </summary>
		public void DeserializeData(SerializationInfo info, StreamingContext ctxt)
		{
			// Both disposals run first, so the native players being replaced are destroyed before
			// the loaded ones take their places; the version is read but not used.
			this.Reset();
			this.DisposeNeutralAndHostilePlayers();
			info.GetInt16("PlayerManager_Version");
			int iPlayerCount = info.GetInt32("PlayerCount");
			for (int i = 0; i < iPlayerCount; i++)
			{
				this.m_lstPlayers.Add((Player)info.GetValue("Player" + i, typeof(Player)));
			}
			this.m_pLocalPlayer = (Player)info.GetValue("LocalPlayer", typeof(Player));
			this.m_pNeutralPlayer = (Player)info.GetValue("NeutralPlayer", typeof(Player));
			this.m_pHostilePlayer = (Player)info.GetValue("HostilePlayer", typeof(Player));
		}

		/// <summary>
		/// The neutral and hostile players outlive Reset; they are disposed only when new ones
		/// replace them.
		/// </summary>
		private void DisposeNeutralAndHostilePlayers()
		{
			if (this.m_pNeutralPlayer != null)
			{
				this.m_pNeutralPlayer.Dispose();
				this.m_pNeutralPlayer = null;
			}
			if (this.m_pHostilePlayer != null)
			{
				this.m_pHostilePlayer.Dispose();
				this.m_pHostilePlayer = null;
			}
		}
	}
}

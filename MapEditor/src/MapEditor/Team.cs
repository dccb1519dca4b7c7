/*
 * Keeps a team's member list in a managed list and in a native Stronghold team at the same time,
 * updating the managed list only when the native call reports success. Serialization stores the
 * name and players as indexed entries. Deserialization rebuilds only the managed list.
 * OnDeserialization then creates the native team and re-adds every player. Dispose empties and
 * destroys the native team.
 */
#region Using Directives

using System;
using System.Collections.Generic;

using System.Runtime.InteropServices;
using System.Runtime.Serialization;

using System.Security.Permissions;

using StrongholdBase;

#endregion

namespace MapEditor
{
	[Serializable]
	public partial class Team : ISerializable, IDeserializationCallback, IDisposable
	{
		public Team(SerializationInfo info, StreamingContext ctxt)
		{
			m_lstPlayers = new List<Player>();
			info.GetInt32("Team_Version");

			m_pName = info.GetString("Name");

			int nMemberCount = info.GetInt32("MemberCount");
			for (int i = 0; i < nMemberCount; i++)
			{
				// The keys Player0 to PlayerN-1 match the indices written by GetObjectData.
				Player player = (Player)info.GetValue("Player" + i, typeof(Player));
				m_lstPlayers.Add(player);
			}
		}

		public unsafe void AddMember(Player pPlayer)
		{
			StrongholdBase.Team* pTeam = m_pNativeInstance;
			StrongholdBase.Player* pNativePlayer = pPlayer.NativeInstance;

			// The managed list changes only when the native call succeeds, so the two memberships
			// stay in step.
			if (Stronghold.TeamAddMember(pTeam, pNativePlayer))
				m_lstPlayers.Add(pPlayer);
		}

		public unsafe void RemoveMember(Player pPlayer)
		{
			StrongholdBase.Team* pTeam = m_pNativeInstance;
			StrongholdBase.Player* pNativePlayer = pPlayer.NativeInstance;

			if (Stronghold.TeamRemoveMember(pTeam, pNativePlayer))
				m_lstPlayers.Remove(pPlayer);
		}

		public unsafe void RemoveAllMembers()
		{
			StrongholdBase.Team* pTeam = m_pNativeInstance;
			Stronghold.TeamRemoveAllMembers(pTeam);
			m_lstPlayers.Clear();
		}

		/// <summary>
		/// The List enumerator is a struct, so it comes back boxed as a ValueType.
		/// </summary>
		public ValueType GetMemberEnumerator()
		{
			return m_lstPlayers.GetEnumerator();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsMember(Player pPlayer)
		{
			foreach (Player current in m_lstPlayers)
			{
				if (current == pPlayer)
					return true;
			}
			return false;
		}

		public string Name
		{
			get { return m_pName; }
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			info.AddValue("Team_Version", 0);

			info.AddValue("Name", m_pName);

			info.AddValue("MemberCount", m_lstPlayers.Count);
			int Count = 0;
			foreach (Player p in m_lstPlayers)
			{
				Count = Count + 1;
				// Count is incremented before use, so subtracting one gives zero-based keys; for
				// three players the keys are Player0, Player1 and Player2.
				info.AddValue("Player" + (Count - 1), p);
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private readonly List<Player> m_lstPlayers;

		private unsafe StrongholdBase.Team* m_pNativeInstance;

		private string m_pName;
	}

	public partial class Team
	{
		public unsafe Team(string pName)
		{
			m_lstPlayers = new List<Player>();
			m_pName = pName;
			m_pNativeInstance = StrongholdBase.Team.Create();
		}

		/// <summary>
		/// The loaded members are added to a new native team once every player has been built.
		/// </summary>
		public virtual unsafe void OnDeserialization(object sender)
		{
			m_pNativeInstance = StrongholdBase.Team.Create();
			foreach (Player pPlayer in m_lstPlayers)
			{
				Stronghold.TeamAddMember(m_pNativeInstance, pPlayer.NativeInstance);
			}
		}

		protected virtual unsafe void Dispose(bool b)
		{
			// Nulling the pointer afterwards makes a second Dispose do nothing, and a false
			// argument releases nothing.
			if (b && m_pNativeInstance != null)
			{
				// Members are detached from the native team before it is destroyed.
				RemoveAllMembers();
				StrongholdBase.Team.Destroy(m_pNativeInstance);
				m_pNativeInstance = null;
			}
		}
	}
}

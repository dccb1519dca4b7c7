using System;
using System.Collections.Generic;

using System.IO;												// Reading XML document from file.
using EditorBase;
using System.Xml;												// For reading and parsing XML documents.

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace MapEditor
{
	public class TeamManager : IDisposable
	{
		#region Standard Manager Functions

		// Member Data.
		private readonly List<Team> m_lstTeams = new List<Team>();

		// Singleton
		private static TeamManager sm_singleton = null;

		// Constructors/Destructors.
		private TeamManager()
		{
		}

		private void ReleaseResources()
		{
		}

		// Functions
		public void Init()
		{
		}

		public void DeInit()
		{
		}

		public void Reset()
		{
			// Destroy all the others teams and just leave the team manager in a default state.
			DestroyAllTeams();
		}

		#endregion


		#region Team Functions

		public Team CreateTeam(string strName)
		{
			Team pTeam = new Team(strName);

			m_lstTeams.Add(pTeam);

			return pTeam;
		}
		public void DestroyTeam(Team pTeam)
		{
			// A null or unknown team is not an error here; Remove just returns false.
			m_lstTeams.Remove(pTeam);

			if( pTeam != null )
				pTeam.Dispose();
		}

		public void DestroyAllTeams()
		{
			// Every team is disposed before the list is cleared, so no disposed team stays listed.
			List<Team>.Enumerator itTeam = m_lstTeams.GetEnumerator();
			while (itTeam.MoveNext())
			{
				Team pTeam = itTeam.Current;
				if (pTeam != null)
					pTeam.Dispose();
			}

			m_lstTeams.Clear();
		}

		/// <summary>
		/// The List&lt;Team&gt;.Enumerator struct comes back boxed. Callers cast it and advance
		/// that one box. Adding or removing teams invalidates it.
		/// </summary>
		public ValueType GetTeamEnumerator()
		{
			return m_lstTeams.GetEnumerator();
		}


		public int GetTeamCount()
		{
			return m_lstTeams.Count;
		}

		#endregion


		#region Serialisation Functions
		public void SerializeData(SerializationInfo info, StreamingContext ctxt)
		{
			// Write TeamManager serialisation Version to file.
			info.AddValue("TeamManager_Version", (Int16)0);

			// Write number of teams to file.
			info.AddValue("TeamCount", m_lstTeams.Count);

			// Write teams themselves to file.
			int iTeamIndex = 0;

			List<Team>.Enumerator itTeam = m_lstTeams.GetEnumerator();
			while (itTeam.MoveNext())
			{
				Team pTeam = itTeam.Current;
				// Keys run "Team0" to "Team<count-1>", in list order. DeserializeData reads them
				// back by the same index, so the order is kept.
				info.AddValue("Team" + iTeamIndex++, pTeam);
			}
		}

		public void DeserializeData(SerializationInfo info, StreamingContext ctxt)
		{
			// Destroy all data.
			DestroyAllTeams();

			// Read TeamManager Version.
			info.GetInt16("TeamManager_Version");

			// Get number of teams to read.
			int iTeamCount = info.GetInt32("TeamCount");

			// Create and read the teams themselves.
			for (int i = 0; i < iTeamCount; ++i)
			{
				Team pTeam = (Team)info.GetValue("Team" + i, typeof(Team));

				m_lstTeams.Add(pTeam);
			}

		}

		public void OnAfterDeserialization()
		{

		}
		#endregion


		#region Singleton Functions
		// Singleton stuff

		public static TeamManager Instance()
		{
			if (sm_singleton == null)
				sm_singleton = new TeamManager();

			return sm_singleton;
		}
		#endregion


		#region Other Functions
		protected virtual void Dispose(bool b)
		{
			if (b)
			{
				ReleaseResources();
			}

			return;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}

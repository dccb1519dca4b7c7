// Stand-in for the game library's team, estate-ownership and player functions that the editor calls
// through Stronghold, NativeEstate and Scenario.NativeFunctions (the game libraries are absent).

namespace MapEditor
{
    static unsafe partial class Stronghold
    {
        /// <summary>False when the player is already a member.</summary>
        public static bool TeamAddMember(StrongholdBase.Team* pTeam, StrongholdBase.Player* pPlayer)
        {
            if (pTeam->Members.Contains((int)pPlayer))
                return false;
            pTeam->Members.Add((int)pPlayer);
            return true;
        }

        /// <summary>False when the player is not a member.</summary>
        public static bool TeamRemoveMember(StrongholdBase.Team* pTeam, StrongholdBase.Player* pPlayer)
        {
            return pTeam->Members.Remove((int)pPlayer);
        }

        public static void TeamRemoveAllMembers(StrongholdBase.Team* pTeam)
        {
            pTeam->Members.Clear();
        }
    }

    static unsafe partial class NativeEstate
    {
        public static void SetOwningPlayer(StrongholdBase.Estate* pEstate, StrongholdBase.Player* pPlayer)
        {
            pEstate->m_pOwningPlayer = (int)pPlayer;
        }
    }
}

namespace MapEditor.Scenario
{
    static unsafe partial class NativeFunctions
    {
        public static uint GetPlayerID(StrongholdBase.Player* pPlayer)
        {
            return pPlayer->GetID();
        }
    }
}

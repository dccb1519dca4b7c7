// Stand-in for the game library's StrongholdBase players, teams, estates, map markers and its enums (the
// native libraries are absent). Offsets the editor reads: Player control at +124 (index at +4, read by the
// MMDrone shim), Estate ID at +72 and owning player at +104, MapMarker position at +4. Enums are defined
// once with every name their callers use; the extra names are aliases of the real members. The markers'
// fireworks settings are written to a file of the map folder and read back.
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace StrongholdBase
{
    public enum PlayerControl_e
    {
        HUMAN = 0,
        COMPUTER = 1,
        Player = HUMAN,
        PlayerControl_Computer = COMPUTER,
    }

    /// <summary>Kind of objective; a neutral objective (FYI) is the optional one.</summary>
    public enum ObjectiveType_e
    {
        OBJ_FYI = 0,
        OBJ_WIN = 1,
        OBJ_LOSE = 2,
        OBJ_OPTIONAL = OBJ_FYI,
        OBJECTIVE_NEUTRAL = OBJ_FYI,
        OBJECTIVE_WIN = OBJ_WIN,
        OBJECTIVE_LOSE = OBJ_LOSE,
    }

    /// <summary>How an event's day is read; the order is the event dialog's list order.</summary>
    public enum DayInterpretation_e
    {
        DAY_INTERP_BEFORE = 0,
        DAY_INTERP_BEFORE_AND_ON = 1,
        DAY_INTERP_ON = 2,
        DAY_INTERP_ON_AND_AFTER = 3,
        DAY_INTERP_AFTER = 4,
        DAY_INTERP_EVERY = 5,
        INTERP_ALWAYS = DAY_INTERP_EVERY,
    }

    public enum FireworksMarkerState_e
    {
        FIREWORKS_MARKER_STATE_NONE = 0,
        FIREWORKS_MARKER_STATE_PROJECTILE_SOURCE = 1,
        FIREWORKS_MARKER_STATE_PROJECTILE_TARGET = 2,
    }

    public partial struct DayDefinitions
    {
        public enum TimeOfDay_e
        {
            TOD_DAWN = 0,
            TOD_MIDDAY = 1,
            TOD_DUSK = 2,
            TOD_NIGHT = 3,
        }
    }

    public partial struct WeatherManager
    {
        public enum WeatherConditions_e
        {
            WC_CLEAR = 0,
            WC_SUNNY = 1,
            WC_RAINY = 2,
            WC_STORMY = 3,
        }
    }

    /// <summary>A player: ID at 0, slot index at +4, its estates (handle of a list) at +8, control at +124.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 128)]
    public unsafe partial struct Player
    {
        [FieldOffset(0)] public uint m_uID;
        [FieldOffset(4)] public uint m_uIndex;
        [FieldOffset(8)] public int m_iEstatesHandle;
        [FieldOffset(124)] public PlayerControl_e m_eControl;

        public static Player* Create(uint uID, uint uIndex)
        {
            Player* pPlayer = (Player*)NativeHeap.Alloc(sizeof(Player));
            pPlayer->m_uID = uID;
            pPlayer->m_uIndex = uIndex;
            pPlayer->m_iEstatesHandle = NativeTable.Add(new List<int>());
            return pPlayer;
        }

        public static void Destroy(Player* pPlayer)
        {
            NativeTable.Remove(pPlayer->m_iEstatesHandle);
            NativeHeap.Free(pPlayer);
        }

        public uint GetID()
        {
            return m_uID;
        }

        /// <summary>Registers the estate with this player, which becomes its owner.</summary>
        public void AddEstate(Estate* pEstate)
        {
            List<int> estates = (List<int>)NativeTable.Get(m_iEstatesHandle);
            if (!estates.Contains((int)pEstate))
                estates.Add((int)pEstate);
            fixed (Player* pThis = &this)
                pEstate->m_pOwningPlayer = (int)pThis;
        }

        public void RemoveEstate(Estate* pEstate)
        {
            ((List<int>)NativeTable.Get(m_iEstatesHandle)).Remove((int)pEstate);
            fixed (Player* pThis = &this)
                if (pEstate->m_pOwningPlayer == (int)pThis)
                    pEstate->m_pOwningPlayer = 0;
        }
    }

    /// <summary>A team: handle of its member list (player addresses) at 0.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 16)]
    public unsafe partial struct Team
    {
        [FieldOffset(0)] public int m_iMembersHandle;

        public static Team* Create()
        {
            Team* pTeam = (Team*)NativeHeap.Alloc(sizeof(Team));
            pTeam->m_iMembersHandle = NativeTable.Add(new List<int>());
            return pTeam;
        }

        public static void Destroy(Team* pTeam)
        {
            NativeTable.Remove(pTeam->m_iMembersHandle);
            NativeHeap.Free(pTeam);
        }

        public List<int> Members
        {
            get { return (List<int>)NativeTable.Get(m_iMembersHandle); }
        }
    }

    /// <summary>An estate: its ID at +72, its owning player (4-byte pointer, 0 for none) at +104.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 112)]
    public unsafe partial struct Estate
    {
        [FieldOffset(72)] public int uId;
        [FieldOffset(104)] public int m_pOwningPlayer;

        public static Estate* Create(uint uID)
        {
            Estate* pEstate = (Estate*)NativeHeap.Alloc(sizeof(Estate));
            pEstate->uId = (int)uID;
            return pEstate;
        }
    }

    /// <summary>A map marker: position at +4, then colour, number and its part in a fireworks display.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 48)]
    public unsafe partial struct MapMarker
    {
        [FieldOffset(4)] public VisVector_cl m_vPosition;
        [FieldOffset(20)] public int m_iColour;
        [FieldOffset(24)] public int m_iNumber;
        [FieldOffset(28)] public FireworksMarkerState_e m_eFireworksState;
        [FieldOffset(32)] public bool m_bFireworksExplosion;

        /// <summary>Writes the fireworks settings of the markers (their addresses) with their colour and number.</summary>
        public static void SaveFireworksToFile(List<int> lstMarkers, string strFile)
        {
            using (BinaryWriter xWriter = new BinaryWriter(File.Create(strFile)))
            {
                xWriter.Write(lstMarkers.Count);
                foreach (int iMarker in lstMarkers)
                {
                    MapMarker* pMarker = (MapMarker*)iMarker;
                    xWriter.Write(pMarker->m_iColour);
                    xWriter.Write(pMarker->m_iNumber);
                    xWriter.Write((int)pMarker->m_eFireworksState);
                    xWriter.Write(pMarker->m_bFireworksExplosion);
                }
            }
        }

        /// <summary>Gives each of the markers (their addresses) the fireworks settings the file holds for its colour and number.</summary>
        public static void LoadFireworksFromFile(List<int> lstMarkers, string strFile)
        {
            using (BinaryReader xReader = new BinaryReader(File.OpenRead(strFile)))
            {
                for (int i = xReader.ReadInt32(); i > 0; i--)
                {
                    int iColour = xReader.ReadInt32(), iNumber = xReader.ReadInt32();
                    FireworksMarkerState_e eState = (FireworksMarkerState_e)xReader.ReadInt32();
                    bool bExplosion = xReader.ReadBoolean();
                    foreach (int iMarker in lstMarkers)
                    {
                        MapMarker* pMarker = (MapMarker*)iMarker;
                        if (pMarker->m_iColour == iColour && pMarker->m_iNumber == iNumber)
                        {
                            pMarker->m_eFireworksState = eState;
                            pMarker->m_bFireworksExplosion = bExplosion;
                        }
                    }
                }
            }
        }
    }
}

namespace RalvoBex
{
    /// <summary>What an announcement carries: its ID and the handle of its text.</summary>
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    public partial struct AnnouncementCallbackData
    {
        [FieldOffset(0)] public int m_iAnnouncementID;
        [FieldOffset(4)] public int m_iTextHandle;

        public string GetText()
        {
            return (string)NativeTable.Get(m_iTextHandle);
        }
    }
}

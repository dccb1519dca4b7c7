// Stand-in for the native ScenarioEditorCallbackHandler (the native engine is absent): the engine's hook
// through which a map written for the game gets its scenario from the ScenarioEditor. Like the other
// callback handlers it keeps the GCHandle of its managed target at +4. WriteScenarioFiles is what the
// engine does with it when it writes a map folder: the scenario script (scenario.lua), the scenario header
// (scenario.hdr, a VArchive) and the mission briefing files that Scene.ImportFromGameData reads back.
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace MapEditor.Scenario
{
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    public unsafe partial struct ScenarioEditorCallbackHandler
    {
        [FieldOffset(4)] public int m_iTargetHandle;

        /// <summary>The handler the engine calls back; the last one created.</summary>
        private static ScenarioEditorCallbackHandler* sm_pRegistered;

        public static ScenarioEditorCallbackHandler* Create(ScenarioEditor pTarget)
        {
            ScenarioEditorCallbackHandler* pThis = (ScenarioEditorCallbackHandler*)NativeHeap.Alloc(sizeof(ScenarioEditorCallbackHandler));
            pThis->m_iTargetHandle = (int)GCHandle.ToIntPtr(GCHandle.Alloc(pTarget));
            sm_pRegistered = pThis;
            return pThis;
        }

        public static void Destroy(ScenarioEditorCallbackHandler* pThis)
        {
            GCHandle.FromIntPtr(new System.IntPtr(pThis->m_iTargetHandle)).Free();
            if (sm_pRegistered == pThis)
            {
                sm_pRegistered = null;
            }
            NativeHeap.Free(pThis);
        }

        /// <summary>
        /// Writes the scenario of the registered editor into the map folder strMapDirectory (ending
        /// with a path separator). Nothing is written while no editor is registered.
        /// </summary>
        public static void WriteScenarioFiles(string strMapDirectory)
        {
            if (sm_pRegistered == null)
            {
                return;
            }
            ScenarioEditor pEditor = (ScenarioEditor)GCHandle.FromIntPtr(new System.IntPtr(sm_pRegistered->m_iTargetHandle)).Target;

            string strScript;
            using (FileStream xHeaderStream = new FileStream(strMapDirectory + "scenario.hdr", FileMode.Create))
            {
                VArchive* pArchive = VArchive.Create(xHeaderStream);
                strScript = pEditor.ExportScenario(pArchive);
                VArchive.Close(pArchive);
            }
            File.WriteAllText(strMapDirectory + "scenario.lua", strScript);

            MissionBriefing pBriefing = pEditor.GetMissionBriefing();
            File.WriteAllText(strMapDirectory + "briefing_text.dat", pBriefing.Description ?? "");
            if (pBriefing.SnapshotBitmap != null)
            {
                pBriefing.SnapshotBitmap.Save(strMapDirectory + "briefing_screenshot.jpg", ImageFormat.Jpeg);
            }
            if (pBriefing.ArtBitmap != null)
            {
                pBriefing.ArtBitmap.Save(strMapDirectory + "briefing_art.jpg", ImageFormat.Jpeg);
            }
        }
    }
}

/*
 * Drives the map editor through its main window. The constructor gives each test a fresh session
 * and a new map, and Dispose ends it; xUnit builds one instance per test, so no test sees
 * another's map. The tests check the default players of a new map, estate removal across a save
 * and reopen, and a scenario event covering every parameter type through export and import. Two
 * dialog behaviours are also checked through EditorSession helpers that invoke handlers and answer
 * the dialogs they open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using EditorBase;
using MapEditor;
using MapEditor.Scenario;
using Xunit;
using EParamType = MapEditor.Scenario.ParameterTemplate.EParamType;

namespace Tests.FactionsTests
{
    /// <summary>
    /// Players, estates and scenario events on a new map made through File → New. The main window is
    /// a singleton, so the tests run in the EditorBase tests' collection.
    /// </summary>
    [Collection("EditorBase")]
    public class FactionsAndScenarioTests : IDisposable
    {
        /// <summary>
        /// The main window of the current session, kept so Dispose ends the same session the
        /// constructor started.
        /// </summary>
        private readonly MainForm m_pForm;

        public FactionsAndScenarioTests()
        {
            m_pForm = EditorSession.Start();
            EditorSession.NewMap(m_pForm);
        }

        public void Dispose()
        {
            EditorSession.End(m_pForm);
        }

        [Fact]
        public void NewMapPlayersCarryTheFirstLordOfTheirType()
        {
            // The player enumerator is wrapped into a list: a new map has eight players, the first
            // carrying the human lord and the rest the AI lord.
            List<Player> lstPlayers = ((IEnumerator)PlayerManager.Instance().GetPlayerList()).AsEnumerable<Player>().ToList();
            Assert.Equal(8, lstPlayers.Count);
            Assert.Equal("LordHuman01", lstPlayers[0].LordDefinition);
            Assert.All(lstPlayers.Skip(1), p => Assert.Equal("LordAI01", p.LordDefinition));
        }

        [Fact]
        public void RemovedEstateLeavesEveryPlayerAndTheMapSavesAndOpens()
        {
            Player pOwner = PlayerManager.Instance().GetDefaultPlayer();
            Player pNeutral = PlayerManager.Instance().GetNeutralPlayer();
            Estate pEstate = EstateManager.Instance().CreateNewEstate(pOwner);
            // A shape tied to the new estate, so removing the estate must reassign it.
            InstancedGameEntityShape pShape = new InstancedGameEntityShape();
            pShape.DefinitionName = "RoundTower01";
            pShape.Estate = pEstate;
            ShapeManager.Instance().Add(pShape);

            // What Remove on the Estates tab does.
            pEstate.OwningPlayer.RemoveEstate(pEstate, true);
            // After removal the shape falls back to the default estate, and the owner and the
            // neutral player each hold one estate.
            Assert.Same(EstateManager.Instance().GetDefaultEstate(), pShape.Estate);
            Assert.Equal(1u, pOwner.GetEstateCount());
            Assert.Equal(1u, pNeutral.GetEstateCount());

            // Saving and reopening replaces every shape, so the loop keeps the last
            // InstancedGameEntityShape found; NotSame then shows it is a new object, still on the
            // default estate.
            EditorSession.SaveAndOpen(m_pForm, Path.Combine(Path.GetTempPath(), "estate_removed_test.shmap"));
            InstancedGameEntityShape pOpened = null;
            IEnumerator itShapes = ShapeManager.Instance().Shapes;
            while (itShapes.MoveNext())
                pOpened = (itShapes.Current as InstancedGameEntityShape) ?? pOpened;
            Assert.NotSame(pShape, pOpened);
            Assert.Same(EstateManager.Instance().GetDefaultEstate(), pOpened.Estate);
            // The reopened map lists ten estates in all.
            Assert.Equal(10, EstateManager.Instance().GetEstateArray().Length);
        }

        [Fact]
        public void EventWithEveryParameterTypeSurvivesScenarioExportAndImport()
        {
            ScenarioEditor pEditor = ScenarioEditor.Instance();
            Event pEvent = new Event();
            // Template indices run from 0 until the first null template, giving the event one
            // trigger per trigger template and one action per action template.
            for (int i = 0; pEditor.GetTriggerTemplateFromIndex(i) != null; i++)
                pEvent.GetNewTrigger(i);
            for (int i = 0; pEditor.GetActionTemplateFromIndex(i) != null; i++)
                pEvent.GetNewAction(i);

            // Each parameter set away from its default to a value its control could give.
            IEnumerable<Parameter> Params(Event e) => ((IEnumerator)e.GetTriggerEnumerator()).AsEnumerable<EventUnit>()
                .Concat(((IEnumerator)e.GetActionEnumerator()).AsEnumerable<EventUnit>())
                .SelectMany(u => ((IEnumerator)u.ParamList).AsEnumerable<Parameter>());
            // Params flattens the parameter lists of all triggers, then all actions, and is reused
            // on the imported event.
            foreach (Parameter pParam in Params(pEvent))
            {
                switch (pParam.Template.ParamType)
                {
                    // Floats take their template maximum, the default case does the same for
                    // integer types, and picker types get fixed values.
                    case EParamType.PARAM_FLOAT: pParam.ValueFloat = pParam.Template.MaxValue.F; break;
                    case EParamType.PARAM_BOOLEAN: pParam.ValueBoolean = !pParam.ValueBoolean; break;
                    case EParamType.PARAM_MAP_MARKER_PICKER: pParam.ValueInt = 19; break;
                    case EParamType.PARAM_ESTATE_PICKER: pParam.ValueInt = 3; break;
                    case EParamType.PARAM_HUMAN_PLAYER_PICKER: pParam.ValueInt = 1; break;
                    case EParamType.PARAM_PLAYER_PICKER: case EParamType.PARAM_COMPUTER_PLAYER_PICKER: pParam.ValueInt = 4; break;
                    // The objective picker points at the event itself, through its own ID.
                    case EParamType.PARAM_OBJECTIVE_PICKER: pParam.ValueInt = pEvent.ID; break;
                    case EParamType.PARAM_OPTION_PICKER: pParam.ValueInt = 2; break;
                    case EParamType.PARAM_INVASION_NAME_EDITOR: case EParamType.PARAM_INVASION_NAME_PICKER: pParam.ValueString = "NORTH"; break;
                    default: pParam.ValueInt = pParam.Template.MaxValue.I; break;
                }
            }
            pEditor.AddEvent(pEvent);
            string strScript = pEvent.GenerateScript(0);
            // The script must show the player picker value 4 inside its troop-count expression.
            Assert.Contains("GetTroopCount(4) / 500", strScript);

            // Exported and imported as File → Export Scenario and File → Import Scenario do.
            SoapFormatter pFormatter = new SoapFormatter();
            // Assembly names are written in simple form and types only when needed, with
            // DeserializationBinder resolving types on read.
            pFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
            pFormatter.TypeFormat = FormatterTypeStyle.TypesWhenNeeded;
            pFormatter.Binder = new DeserializationBinder();
            MemoryStream pStream = new MemoryStream();
            pFormatter.Serialize(pStream, new ScenarioEditorSoapWrapper());
            // The event is removed before reading back, so the single event found afterwards can
            // only come from the import.
            pEditor.RemoveEvent(pEvent);
            pStream.Position = 0;
            // The returned object is unused; the assertions read the events the editor holds after
            // deserialization.
            pFormatter.Deserialize(pStream);

            Event pImported = Assert.Single(((IEnumerator)pEditor.GetEventEnum()).AsEnumerable<Event>());
            // Counting distinct parameter types against PARAM_COUNT checks that every type
            // survived, and the regenerated script must match the one made before export.
            Assert.Equal((int)EParamType.PARAM_COUNT, Params(pImported).Select(p => p.Template.ParamType).Distinct().Count());
            Assert.Equal(strScript, pImported.GenerateScript(0));
        }

        [Fact]
        public void ObjectiveIconPickerClosedWithoutAPickKeepsTheIconAndAPickReplacesIt()
        {
            Event pEvent = new Event();
            pEvent.ObjectiveIconName = "gold";
            pEvent.IsObjectiveIconOverriden = true;
            // The dialog is shown first so its button handler can open the picker over it.
            EventEditorDialog pEditor = new EventEditorDialog(pEvent);
            pEditor.Show();
            List<string> lstIcons = new List<string>();
            // The picker closed without a pick, then its second icon picked, as the Icon button opens it.
            foreach (Action<ObjectiveIconPickerDialog> pAnswer in new Action<ObjectiveIconPickerDialog>[] {
                pPicker => pPicker.Close(),
                pPicker => pPicker.Controls[0].Controls.OfType<RadioButton>().ElementAt(1).Checked = true })
            {
                // Answer invokes the Icon button's handler with that button as sender and applies
                // the action to the picker it opens; the icon name is recorded after each round.
                EditorSession.Answer(pEditor, "OnIconButtonClicked", pAnswer, EditorSession.Field<Button>(pEditor, "buttonObjectiveIcon"));
                lstIcons.Add(pEvent.ObjectiveIconName);
            }
            pEditor.Close();
            // Closing without a pick keeps gold, checking the second radio button gives time, and
            // the override flag stays set throughout.
            Assert.Equal(new[] { "gold", "time" }, lstIcons);
            Assert.True(pEvent.IsObjectiveIconOverriden);
        }

        [Fact]
        public void EveryAvailabilityBoxMarksTheMapChanged()
        {
            List<string> lstUnmarked = new List<string>();
            EditorSession.Answer<ScenarioDialog>(m_pForm, "OnMenuEditScenarioClicked", delegate (ScenarioDialog pDialog)
            {
                // The dialog's private CheckBox fields are found by reflection, and only boxes
                // tagged with the SCENARIO_AVAILABILITY prefix are tested.
                foreach (FieldInfo pField in typeof(ScenarioDialog).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(pField => pField.FieldType == typeof(CheckBox)))
                {
                    CheckBox pBox = (CheckBox)pField.GetValue(pDialog);
                    if (!(pBox.Tag is string strTag && strTag.StartsWith("SCENARIO_AVAILABILITY")))
                        continue;
                    // SceneDirty is cleared before each click so each box is judged alone; a box
                    // whose OnClick leaves it clear is recorded by name.
                    m_pForm.SceneDirty = false;
                    EditorSession.Call(pBox, "OnClick", EventArgs.Empty);
                    if (!m_pForm.SceneDirty)
                        lstUnmarked.Add(pBox.Name);
                }
                pDialog.Close();
            });
            Assert.Empty(lstUnmarked);
        }
    }
}

/*
 * Holds the data for scenario events and map settings and turns it into Lua script text, archive
 * headers and serialized form. An Event owns ordered lists of Trigger and Action units. Each unit
 * finds its template through the ScenarioEditor singleton by template index. The position of a
 * unit in its list sets its script function name and unique ID. Copied or deserialized events
 * start out as clones. StartingGoods, Availability and MapSettings are fixed settings blocks, each
 * saved with its own version key and written either as a Lua function or as archive header fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;

using EditorBase.Data;
using StrongholdBase;

namespace MapEditor.Scenario
{
    #region Parameter Data Structure Subclasses

    [Serializable]
    public partial class Trigger : EventUnit, ISerializable, ICloneable
    {
        #region ISerializable and ICloneable Functions

        /// <summary>
        /// All of the trigger's state is read by the EventUnit base constructor.
        /// </summary>
        public Trigger(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Clone passes bIsClone as true and GetNewTrigger passes false, so only triggers made
        /// through the event's own list start as non-clones.
        /// </summary>
        public Trigger(int iTemplateIndex, bool bIsClone)
            : base(iTemplateIndex, bIsClone)
        {
        }

        #endregion

        /// <summary>
        /// Looks up the trigger template at the stored index in the editor singleton.
        /// GenerateCallbackList, CalculateCallbackPeriod and the Should... checks read their
        /// template settings through this call.
        /// </summary>
        public override EventUnitTemplate GetTemplateFromIndex()
        {
            return ScenarioEditor.Instance().GetTriggerTemplateFromIndex(m_iTemplateIndex);
        }
        /// <summary>
        /// Works the other way from GetTemplateFromIndex: it looks up the template index that
        /// matches this unit's m_pID.
        /// </summary>
        public override int GetTemplateIndexFromID()
        {
            return ScenarioEditor.Instance().GetTriggerTemplateIndexFromID(m_pID);
        }

        #region ICloneable Implementation

        /// <summary>
        /// Builds a clone trigger from the same template index, then copies each parameter value
        /// into the parameter at the same position. Everything else comes from the template through
        /// the constructor.
        /// </summary>
        public virtual object Clone()
        {
            Trigger idClone = new Trigger(m_iTemplateIndex, true);

            int i = 0;
            foreach (Parameter pParam in m_xParamValueList)
            {
                // Parameters are matched by position, so this depends on a trigger built from the
                // same template index having its parameters in the same order, and at least as
                // many of them.
                Parameter pClonedParam = idClone.GetParamHandle(i);

                // Check if this parameter requires the string value.
                if (pParam.IsInvasionNameEditorType() || pParam.IsInvasionNamePickerType())
                {
                    pClonedParam.ValueString = pParam.ValueString;
                }
                // Check if this parameter uses a float instead of an integer.
                else if (pParam.IsFloatType())
                {
                    pClonedParam.ValueFloat = pParam.ValueFloat;
                }
                // Use the integer value instead.
                else
                {
                    pClonedParam.ValueInt = pParam.ValueInt;
                }
                ++i;
            }

            return idClone;
        }

        #endregion
    }

    [Serializable]
    public partial class Action : EventUnit, ISerializable, ICloneable
    {
        #region ISerializable and ICloneable Functions

        /// <summary>
        /// All of the action's state is read by the EventUnit base constructor.
        /// </summary>
        public Action(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
        }

        /// <summary>
        /// Clone passes bIsClone as true and GetNewAction passes false.
        /// </summary>
        public Action(int iTemplateIndex, bool bIsClone)
            : base(iTemplateIndex, bIsClone)
        {
        }

        #endregion

        /// <summary>
        /// Looks up the action template at the stored index in the editor's action templates.
        /// </summary>
        public override EventUnitTemplate GetTemplateFromIndex()
        {
            return ScenarioEditor.Instance().GetActionTemplateFromIndex(m_iTemplateIndex);
        }
        /// <summary>
        /// Looks up the index of the action template that matches m_pID.
        /// </summary>
        public override int GetTemplateIndexFromID()
        {
            return ScenarioEditor.Instance().GetActionTemplateIndexFromID(m_pID);
        }

        #region ICloneable Implementation

        /// <summary>
        /// Copies the action the same way Trigger.Clone copies a trigger: a clone built from the
        /// same template index, with parameters copied by position as a string, float or int.
        /// </summary>
        public virtual object Clone()
        {
            Action idClone = new Action(m_iTemplateIndex, true);

            int i = 0;
            foreach (Parameter pParam in m_xParamValueList)
            {
                Parameter pClonedParam = idClone.GetParamHandle(i);

                // Check if this parameter requires the string value.
                if (pParam.IsInvasionNameEditorType() || pParam.IsInvasionNamePickerType())
                {
                    pClonedParam.ValueString = pParam.ValueString;
                }
                // Check if this parameter uses a float instead of an integer.
                else if (pParam.IsFloatType())
                {
                    pClonedParam.ValueFloat = pParam.ValueFloat;
                }
                // Use the integer value instead.
                else
                {
                    pClonedParam.ValueInt = pParam.ValueInt;
                }
                ++i;
            }

            return idClone;
        }

        #endregion
    }

    #endregion


    #region Other

    [Serializable]
    public partial class Event : ISerializable, ICloneable, IDisposable
    {
        #region Phoenix Lua Script Generation

        public enum EDayInterpretation
        {
            EVERY_DAY = 5,
            AFTER_DAY = 4,
            ON_AND_AFTER_DAY = 3,
            ON_DAY = 2,
            BEFORE_AND_ON_DAY = 1,
            BEFORE_DAY = 0
        };

        #endregion

        /// <summary>
        /// Spaces out the unique IDs in the trigger scripts. Event e, trigger t gets e * 256 + t.
        /// The IDs stay distinct across events only while each event has fewer than 256 triggers.
        /// </summary>
        public static uint uMAX_TRIGGERS_PER_EVENT = 256;


        /// <summary>
        /// A new, non-clone event with no triggers or actions. It counts from day 0 in
        /// DAY_INTERP_ON_AND_AFTER mode and is an optional objective that starts active.
        /// </summary>
        public Event()
        {
            m_xTriggerList = new List<Trigger>();
            m_xActionList = new List<Action>();

            m_uDay = 0;
            m_eDayInterpretation = DayInterpretation_e.DAY_INTERP_ON_AND_AFTER;

            m_bIsObjective = false;
            m_bIsObjectiveDescriptionOverriden = false;
            m_bDoesObjectiveStartActive = true;
            m_bIsObjectiveShowingInHUD = false;
            m_bIsObjectiveIconOverriden = false;
            m_bIsClone = false;

            m_eObjectiveType = ObjectiveType_e.OBJ_OPTIONAL;
            m_strObjectiveDescription = "TYPE THE OBJECTIVE DESCRIPTION HERE";

            // Every call takes the next ID from the editor's counter. Copies and deserialized
            // events keep the ID they are given instead.
            m_iID = ScenarioEditor.Instance().AdvanceEventID();
        }

        /// <summary>
        /// Copy kept while the original is edited: triggers and actions are cloned, the ID is shared,
        /// and the copy is a clone, so it owns no invasion names until it replaces the original.
        /// </summary>
        public Event(Event pEvent)
        {
            m_xTriggerList = new List<Trigger>();
            m_xActionList = new List<Action>();

            foreach (Trigger pTrigger in pEvent.m_xTriggerList)
            {
                // Trigger.Clone and Action.Clone build their units as clones, which matches the
                // m_bIsClone set below.
                m_xTriggerList.Add((Trigger)pTrigger.Clone());
            }
            foreach (Action pAction in pEvent.m_xActionList)
            {
                m_xActionList.Add((Action)pAction.Clone());
            }

            m_uDay = pEvent.m_uDay;
            m_eDayInterpretation = pEvent.m_eDayInterpretation;

            m_bIsObjective = pEvent.m_bIsObjective;
            m_bIsObjectiveDescriptionOverriden = pEvent.m_bIsObjectiveDescriptionOverriden;
            m_bDoesObjectiveStartActive = pEvent.m_bDoesObjectiveStartActive;
            m_bIsObjectiveShowingInHUD = pEvent.m_bIsObjectiveShowingInHUD;
            m_bIsObjectiveIconOverriden = pEvent.m_bIsObjectiveIconOverriden;
            m_bIsClone = true;

            m_eObjectiveType = pEvent.m_eObjectiveType;
            m_strObjectiveDescription = pEvent.m_strObjectiveDescription;
            m_strObjectiveIconName = pEvent.m_strObjectiveIconName;

            m_iID = pEvent.m_iID;
        }

        /// <summary>
        /// Reads what GetObjectData writes. The loaded event is a clone, like its triggers and actions,
        /// until the scenario takes it over.
        /// </summary>
        public Event(SerializationInfo info, StreamingContext ctxt)
        {
            short v = info.GetInt16("Event_Version");

            m_xTriggerList = new List<Trigger>();
            m_xActionList = new List<Action>();

            // Units are read under the indexed keys Trigger0, Trigger1 and so on, after the count,
            // exactly as GetObjectData writes them. This keeps list order, and so the script
            // function numbering, across a save and load.
            int iTriggerCount = info.GetInt32("TriggerCount");
            for (int i = 0; i < iTriggerCount; ++i)
            {
                m_xTriggerList.Add((Trigger)info.GetValue("Trigger" + i, typeof(Trigger)));
            }

            int iActionCount = info.GetInt32("ActionCount");
            for (int i = 0; i < iActionCount; ++i)
            {
                m_xActionList.Add((Action)info.GetValue("Action" + i, typeof(Action)));
            }

            m_uDay = info.GetUInt32("Day");
            // Enums are stored as int and cast back.
            m_eDayInterpretation = (DayInterpretation_e)info.GetInt32("DayInterpretation");
            m_bIsObjective = info.GetBoolean("IsObjective");
            m_strObjectiveDescription = info.GetString("ObjectiveDescription");
            m_iID = info.GetInt32("ID");
            m_bDoesObjectiveStartActive = info.GetBoolean("ObjectiveStartsActive");
            m_bIsObjectiveDescriptionOverriden = info.GetBoolean("ObjectiveDescriptionOverriden");
            m_eObjectiveType = (ObjectiveType_e)info.GetInt32("ObjectiveType");
            m_bIsObjectiveShowingInHUD = info.GetBoolean("ObjectiveShowingInHUD");
            m_bIsObjectiveIconOverriden = info.GetBoolean("ObjectiveIconOverriden");
            m_strObjectiveIconName = info.GetString("ObjectiveIconName");

            m_bIsClone = true;
        }


        #region Unit Functions

        /// <summary>
        /// Empties both lists and disposes each unit. It runs only from Dispose(true).
        /// </summary>
        private void Cleanup()
        {
            RemoveAllTriggers();
            RemoveAllActions();
        }
        #endregion

        #region Member Functions

        /// <summary>
        /// A negative template index adds nothing and returns null. Otherwise a new non-clone
        /// trigger is added to the end of the list and returned so the caller can set its
        /// parameters. Its position becomes its trigger number in the script.
        /// </summary>
        public Trigger GetNewTrigger(int iTemplateIndex)
        {
            Trigger pNewTrigger = null;

            if (iTemplateIndex >= 0)
            {
                pNewTrigger = new Trigger(iTemplateIndex, false);
                m_xTriggerList.Add(pNewTrigger);
            }

            return pNewTrigger;
        }

        /// <summary>
        /// Same rule as GetNewTrigger: a negative index gives null, otherwise a non-clone action is
        /// added to the end and returned.
        /// </summary>
        public Action GetNewAction(int iTemplateIndex)
        {
            Action pNewAction = null;

            if (iTemplateIndex >= 0)
            {
                pNewAction = new Action(iTemplateIndex, false);
                m_xActionList.Add(pNewAction);
            }

            return pNewAction;
        }

        /// <summary>
        /// Removes the trigger from the list, then disposes it. A null argument does nothing. A
        /// trigger that is not in the list is still disposed.
        /// </summary>
        public void RemoveTrigger(Trigger pTriggerToRemove)
        {
            m_xTriggerList.Remove(pTriggerToRemove);
            if (pTriggerToRemove != null)
            {
                pTriggerToRemove.Dispose();
            }
        }

        /// <summary>
        /// Same as RemoveTrigger: the action is removed from the list, then disposed.
        /// </summary>
        public void RemoveAction(Action pActionToRemove)
        {
            m_xActionList.Remove(pActionToRemove);
            if (pActionToRemove != null)
            {
                pActionToRemove.Dispose();
            }
        }

        /// <summary>
        /// Produces every trigger's progress function, then the single action function, each set
        /// off by newlines. iIndex is the same number WriteHeaderToArchive writes first, and it
        /// names these functions.
        /// </summary>
        public string GenerateScript(int iIndex)
        {
            // This puts the statements in the proper order in the Script.
            return "\n"
                + GenerateProgressFunctionScript(iIndex) + "\n"
                + GenerateActionFunctionScript(iIndex) + "\n";
        }

        /// <summary>
        /// Resolves the description in this order: a TEXT override returns the stored text, and an
        /// IMAGE request with the icon override returns the icon name. Otherwise the value comes
        /// from the single trigger. For example, a TEXT request on an event with one trigger and no
        /// override returns that trigger's text.
        /// </summary>
        public string GetObjectiveDescription(EventUnit.EObjectiveDescriptionType eType)
        {
            if (eType == EventUnit.EObjectiveDescriptionType.TEXT)
            {
                if (m_bIsObjectiveDescriptionOverriden)
                {
                    return m_strObjectiveDescription;
                }
            }
            else if (eType == EventUnit.EObjectiveDescriptionType.IMAGE && m_bIsObjectiveIconOverriden)
            {
                return m_strObjectiveIconName;
            }

            // If there is exactly one trigger:
            if (m_xTriggerList.Count == 1)
            {
                return m_xTriggerList[0].GetObjectiveDescription(eType);
            }
            else if (m_xTriggerList.Count == 0)
            {
                // Warnings appear only for TEXT requests. WriteHeaderToArchive asks for TEXT and
                // then IMAGE, so an objective with the wrong trigger count shows one message on
                // export.
                switch (eType)
                {
                    case EventUnit.EObjectiveDescriptionType.TEXT:
                        MessageBox.Show("WARNING: There are no triggers in the objective being exported. There must be only one trigger in each objective.");
                        break;
                }

                // With no triggers and no override, both TEXT and IMAGE give an empty string.
                return ""; // return no progress description
            }

            switch (eType)
            {
                case EventUnit.EObjectiveDescriptionType.TEXT:
                    MessageBox.Show("WARNING: There are too many triggers in the objective being exported. There must be only one trigger in each objective.");
                    break;
            }

            // With more than one trigger, the first trigger still supplies the description once
            // the warning is shown.
            return m_xTriggerList[0].GetObjectiveDescription(eType);
        }

        /// <summary>
        /// Collects the distinct callback contexts of the triggers in order of first appearance.
        /// Contexts 3, 1, 3 give [3, 1]. An event with no triggers gives an empty list.
        /// </summary>
        public List<int> GenerateCallbackList()
        {
            List<int> pCallbackList = new List<int>();
            if (pCallbackList != null)
            {
                foreach (Trigger pTrigger in m_xTriggerList)
                {
                    int callbackContex = pTrigger.GetTemplateFromIndex().CallbackContext;

                    if (!pCallbackList.Contains(callbackContex))
                    {
                        pCallbackList.Add(callbackContex);
                    }
                }
            }
            return pCallbackList;
        }

        /// <summary>
        /// Returns the smallest positive callback period among the triggers, ignoring zero and
        /// negative periods. Periods 0, 2.5 and 1.0 give 1.0.
        /// </summary>
        public float CalculateCallbackPeriod()
        {
            float fMinimum = float.MaxValue;

            foreach (Trigger pTrigger in m_xTriggerList)
            {
                float fCurrentTrigPeriodCB = pTrigger.GetTemplateFromIndex().CallbackPeriod;

                if (fCurrentTrigPeriodCB > 0.0f && fCurrentTrigPeriodCB < fMinimum)
                {
                    fMinimum = fCurrentTrigPeriodCB;
                }
            }

            // With no triggers, or none with a positive period, float.MaxValue is returned, and
            // WriteHeaderToArchive writes it unchanged.
            return fMinimum;
        }

        /// <summary>
        /// Only an event with exactly one trigger can show ratio components, taken from that
        /// trigger's template. Any other count gives false.
        /// </summary>
        public bool ShouldShowRatioComponents()
        {
            if (m_xTriggerList.Count == 1)
            {
                return m_xTriggerList[0].GetTemplateFromIndex().ShowRatioComponentsInGame;
            }

            return false;
        }

        /// <summary>
        /// Same single-trigger rule as ShouldShowRatioComponents, for the countdown display.
        /// </summary>
        public bool ShouldShowAsCountdown()
        {
            if (m_xTriggerList.Count == 1)
            {
                return m_xTriggerList[0].GetTemplateFromIndex().ShowAsCountdownInGame;
            }

            return false;
        }

        /// <summary>
        /// Returns the first trigger's description, with " (+n)" added for the others. Three
        /// triggers give "description (+2)". An event with no triggers gives "".
        /// </summary>
        public string GenerateConciseTriggerText()
        {
            string szConciseText = "";
            // The enumerator comes back boxed as a ValueType. Casting it to IEnumerator keeps that
            // one boxed copy, so MoveNext and Current act on the same instance.
            IEnumerator pTriggerEnumerator = GetTriggerEnumerator() as IEnumerator;
            if (pTriggerEnumerator != null && pTriggerEnumerator.MoveNext())
            {
                Trigger pTrigger = pTriggerEnumerator.Current as Trigger;

                szConciseText = pTrigger.GenerateDescription();
            }
            if (GetTriggerCount() > 1)
            {
                short iOthers = (short)(GetTriggerCount() - 1);
                szConciseText = szConciseText + " (+" + iOthers.ToString() + ")";
            }
            return szConciseText;
        }

        /// <summary>
        /// Same as GenerateConciseTriggerText, but over the actions.
        /// </summary>
        public string GenerateConciseActionText()
        {
            string szConciseText = "";
            IEnumerator pActionEnumerator = GetActionEnumerator() as IEnumerator;
            if (pActionEnumerator != null && pActionEnumerator.MoveNext())
            {
                Action pAction = pActionEnumerator.Current as Action;

                szConciseText = pAction.GenerateDescription();
            }
            if (GetActionCount() > 1)
            {
                short iOthers = (short)(GetActionCount() - 1);
                szConciseText = szConciseText + " (+" + iOthers.ToString() + ")";
            }
            return szConciseText;
        }

        #endregion

        /// <summary>
        /// Returns the list's struct enumerator boxed as a ValueType. Callers cast it to
        /// IEnumerator. Like any List enumerator, it throws on MoveNext once the list has been
        /// changed.
        /// </summary>
        public ValueType GetTriggerEnumerator()
        {
            return m_xTriggerList.GetEnumerator(); // list.enumerator
        }

        public ValueType GetActionEnumerator()
        {
            return m_xActionList.GetEnumerator(); // list.enumerator
        }

        public int GetTriggerCount()
        {
            return (m_xTriggerList.Count); // int
        }
        public int GetActionCount()
        {
            return (m_xActionList.Count); // int
        }

        /// <summary>
        /// An event counts as valid if it has at least one trigger or at least one action.
        /// </summary>
        public bool IsValidEvent()
        {
            return (m_xTriggerList.Count > 0 || m_xActionList.Count > 0);
        }

        /// <summary>
        /// Takes another event's ID. A null argument leaves the ID unchanged.
        /// </summary>
        public void GetIDFrom(Event pEvent)
        {
            if (pEvent != null)
            {
                m_iID = pEvent.m_iID;
            }
        }

        #region Accessors and Mutators

        /// <summary>
        /// Returns the stored description even when the override flag is off, so it can differ from
        /// what GetObjectiveDescription exports.
        /// </summary>
        public override string ToString()
        {
            return m_strObjectiveDescription;
        }

        #endregion

        #region ICloneable Implementation

        /// <summary>
        /// Goes through the copy constructor, so the result is a clone with the same ID and cloned
        /// units.
        /// </summary>
        public virtual object Clone()
        {
            Event idClone = new Event(this);
            return idClone;
        }

        #endregion

        #region Accessors and Mutators

        /// <summary>
        /// The day number only means something together with DayInterp.
        /// </summary>
        public uint Day
        {
            get { return m_uDay; }
            set { m_uDay = value; }
        }

        /// <summary>
        /// Choosing DAY_INTERP_EVERY also resets the day to 0. Switching back to another mode
        /// leaves it at 0 until Day is set.
        /// </summary>
        public DayInterpretation_e DayInterp
        {
            set
            {
                m_eDayInterpretation = value;

                if (value == DayInterpretation_e.DAY_INTERP_EVERY)
                    m_uDay = 0;
            }

            get { return m_eDayInterpretation; }
        }

        /// <summary>
        /// Returns -1 for DAY_INTERP_EVERY. Otherwise it returns the stored day as an int, so day 4
        /// gives 4.
        /// </summary>
        public int RealDay
        {
            get
            {
                if (m_eDayInterpretation == DayInterpretation_e.DAY_INTERP_EVERY)
                    return -1;

                return (int)m_uDay;
            }
        }

        public bool IsObjective
        {
            get { return m_bIsObjective; }
            set { m_bIsObjective = value; }
        }
        public bool IsObjectiveDescriptionOverriden
        {
            get { return m_bIsObjectiveDescriptionOverriden; }
            set { m_bIsObjectiveDescriptionOverriden = value; }
        }

        public bool DoesObjectiveStartActive
        {
            get { return m_bDoesObjectiveStartActive; }
            set { m_bDoesObjectiveStartActive = value; }
        }

        public string ObjectiveDescription
        {
            get { return m_strObjectiveDescription; }
            set { m_strObjectiveDescription = value; }
        }

        /// <summary>
        /// There is no setter. The ID changes only through the constructors or GetIDFrom.
        /// </summary>
        public int ID
        {
            get { return m_iID; }
        }

        public ObjectiveType_e ObjectiveType
        {
            get { return m_eObjectiveType; }
            set { m_eObjectiveType = value; }
        }

        public bool IsObjectiveShowingInHUD
        {
            get { return m_bIsObjectiveShowingInHUD; }
            set { m_bIsObjectiveShowingInHUD = value; }
        }

        public bool IsObjectiveIconOverriden
        {
            get { return m_bIsObjectiveIconOverriden; }
            set { m_bIsObjectiveIconOverriden = value; }
        }

        public string ObjectiveIconName
        {
            get { return m_strObjectiveIconName; }
            set { m_strObjectiveIconName = value; }
        }

        public bool IsClone
        {
            get { return m_bIsClone; }
            set
            {
                // Passed on to every trigger and action, whose parameters reserve or release their
                // invasion names as ownership moves.
                m_bIsClone = value;
                foreach (Trigger pTrigger in m_xTriggerList)
                {
                    pTrigger.IsClone = value;
                }
                foreach (Action pAction in m_xActionList)
                {
                    pAction.IsClone = value;
                }
            }
        }


        #endregion

        #region ISerializable Implementation

        /// <summary>
        /// Saves the units under indexed keys after their counts and the scalar fields under fixed
        /// keys. The deserializing constructor reads these same keys back. Each Trigger and Action
        /// is stored as an object through its own serialization.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // Written as a short, and the deserializing constructor reads it with GetInt16.
            info.AddValue("Event_Version", (short)9);
            info.AddValue("TriggerCount", m_xTriggerList.Count);

            int i = 0;
            foreach (Trigger T in m_xTriggerList)
            {
                info.AddValue("Trigger" + i, T);    // Method 'info.AddValue' accepts an object
                ++i;
            }

            info.AddValue("ActionCount", m_xActionList.Count);
            i = 0;
            foreach (Action A in m_xActionList)
            {
                info.AddValue("Action" + i, A);
                ++i;
            }

            info.AddValue("Day", m_uDay);
            // Written as an int so the constructor can cast it straight back to
            // DayInterpretation_e.
            info.AddValue("DayInterpretation", (int)m_eDayInterpretation);  // Changed to integer
            info.AddValue("IsObjective", m_bIsObjective);
            info.AddValue("ObjectiveDescription", m_strObjectiveDescription);
            info.AddValue("ID", m_iID);
            info.AddValue("ObjectiveStartsActive", m_bDoesObjectiveStartActive);
            info.AddValue("ObjectiveDescriptionOverriden", m_bIsObjectiveDescriptionOverriden);
            info.AddValue("ObjectiveType", (int)m_eObjectiveType);           // Changed to integer
            info.AddValue("ObjectiveShowingInHUD", m_bIsObjectiveShowingInHUD);

            info.AddValue("ObjectiveIconOverriden", m_bIsObjectiveIconOverriden);
            info.AddValue("ObjectiveIconName", m_strObjectiveIconName);
        }

        #endregion

        /// <summary>
        /// What the game needs besides the script to run this event: iIndex names its script functions
        /// (RunActions{iIndex}, GetProgressOfEvent{iIndex}Trigger{t}), then timing, the callback contexts
        /// and period of its triggers and, for an objective, how it is shown.
        /// </summary>
        public unsafe void WriteHeaderToArchive(VArchive* xSaveArchive, int iIndex)
        {
            // The archive has no keys, so the order of these Do calls is the layout of the header.
            xSaveArchive->Do(iIndex);
            xSaveArchive->Do(m_iID);
            xSaveArchive->Do((int)m_uDay);
            xSaveArchive->Do((int)m_eDayInterpretation);
            // The trigger and action counts tell the game how many
            // GetProgressOfEvent{iIndex}Trigger{t} functions the script defines.
            xSaveArchive->Do(m_xTriggerList.Count);
            xSaveArchive->Do(m_xActionList.Count);

            List<int> xCallbackList = GenerateCallbackList();
            // The count comes before the contexts so a reader knows how many ints follow.
            xSaveArchive->Do(xCallbackList.Count);
            foreach (int iCallbackContext in xCallbackList)
            {
                xSaveArchive->Do(iCallbackContext);
            }
            xSaveArchive->Do(CalculateCallbackPeriod());

            xSaveArchive->Do(m_bIsObjective);
            // The objective block is written only when IsObjective is true, so the fields after it
            // depend on this flag.
            if (m_bIsObjective)
            {
                xSaveArchive->Do((int)m_eObjectiveType);
                xSaveArchive->Do(m_bDoesObjectiveStartActive);
                xSaveArchive->Do(m_bIsObjectiveShowingInHUD);
                xSaveArchive->Do(GetObjectiveDescription(EventUnit.EObjectiveDescriptionType.TEXT));
                xSaveArchive->Do(GetObjectiveDescription(EventUnit.EObjectiveDescriptionType.IMAGE));
                xSaveArchive->Do(ShouldShowRatioComponents());
                xSaveArchive->Do(ShouldShowAsCountdown());
            }
        }

        #region Private Member Functions

        /// <summary>
        /// Always removes the front item before disposing it, so the list never holds a disposed
        /// trigger. Null entries are removed without a call.
        /// </summary>
        private void RemoveAllTriggers()
        {
            while (m_xTriggerList.Count > 0)
            {
                Trigger pTrigger = m_xTriggerList[0];
                m_xTriggerList.RemoveAt(0);
                if (pTrigger != null)
                {
                    pTrigger.Dispose();
                }
            }
        }

        /// <summary>
        /// Same front-first removal as RemoveAllTriggers, for actions.
        /// </summary>
        private void RemoveAllActions()
        {
            while (m_xActionList.Count > 0)
            {
                Action pAction = m_xActionList[0];
                m_xActionList.RemoveAt(0);
                if (pAction != null)
                {
                    pAction.Dispose();
                }
            }
        }

        /// <summary>
        /// One Lua function, Scenario.RunActions{n}(self), with each action's script on a
        /// tab-indented line followed by a blank line. With no actions the body is empty but the
        /// function is still defined.
        /// </summary>
        private string GenerateActionFunctionScript(int iEventIndex)
        {
            // Script for the template functions.
            string szActionScript = "";

            szActionScript += "function Scenario." + GetActionFunctionName(iEventIndex) + "(self)\n";

            foreach (Action pAction in m_xActionList)
            {
                szActionScript += "\t" + pAction.GenerateScript();
                szActionScript += "\n\n";
            }

            szActionScript += "end\n";

            return szActionScript;
        }

        /// <summary>
        /// One Lua function per trigger, named from the event index and the trigger's list
        /// position. Each one sets a local iUniqueID before the trigger's own script. No triggers
        /// gives an empty string.
        /// </summary>
        private string GenerateProgressFunctionScript(int iEventIndex)
        {
            string szProgressScript = "";

            // Iterate through all the triggers:    TRIGGER SCRIPT
            for (int i = 0; i < m_xTriggerList.Count; ++i)
            {
                Trigger pTrigger = m_xTriggerList[i];

                string szProgressName = GetProgressFunctionName(iEventIndex, i);

                szProgressScript += "function Scenario." + szProgressName + "(self)\n";

                // Event 3, trigger 2 gives 3 * 256 + 2 = 770.
                int iUniqueID = iEventIndex * (int)uMAX_TRIGGERS_PER_EVENT + i;
                szProgressScript += "\tlocal iUniqueID = " + iUniqueID + ";\n";

                szProgressScript += "\t" + pTrigger.GenerateScript();

                szProgressScript += "\nend\n";
                szProgressScript += "\n";
            }

            return szProgressScript;
        }


        /// <summary>
        /// Event 5 gives "RunActions5".
        /// </summary>
        private static string GetActionFunctionName(int iIndex)
        {
            return "RunActions" + iIndex;
        }

        /// <summary>
        /// Event 5, trigger 0 gives "GetProgressOfEvent5Trigger0".
        /// </summary>
        private static string GetProgressFunctionName(int iEventIndex, int iTriggerIndex)
        {
            return "GetProgressOfEvent" + iEventIndex + "Trigger" + iTriggerIndex;
        }
        /// <summary>
        /// Event 5 gives "GetProgressOfEvent5", which is the per-trigger name without the Trigger
        /// suffix.
        /// </summary>
        private static string GetMainProgressFunctionName(int iEventIndex)
        {
            return "GetProgressOfEvent" + iEventIndex;
        }

        #endregion


        #region Disposablility

        /// <summary>
        /// Only an explicit Dispose, with bDisposing true, releases the triggers and actions. With
        /// false it does nothing.
        /// </summary>
        protected virtual void Dispose(bool bDisposing)
        {
            if (bDisposing)
            {
                Cleanup();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// List order matters: positions become trigger numbers in script names and unique IDs, and
        /// the serialized keys follow the same order.
        /// </summary>
        private readonly List<Trigger> m_xTriggerList;
        private readonly List<Action> m_xActionList;

        /// <summary>
        /// Read together with m_eDayInterpretation. It is forced to 0 when that is
        /// DAY_INTERP_EVERY.
        /// </summary>
        private uint m_uDay;
        private DayInterpretation_e m_eDayInterpretation;

        private int m_iID;
        private bool m_bIsObjective;
        private bool m_bIsObjectiveDescriptionOverriden;
        private bool m_bDoesObjectiveStartActive;
        private bool m_bIsObjectiveShowingInHUD;
        private bool m_bIsObjectiveIconOverriden;
        /// <summary>
        /// Set to true by the copy and deserializing constructors. Only the IsClone setter clears
        /// it, and that setter also passes the new value to each unit.
        /// </summary>
        private bool m_bIsClone;
        private string m_strObjectiveIconName;
        /// <summary>
        /// Used only when m_bIsObjectiveDescriptionOverriden is set. Otherwise the single trigger
        /// supplies the exported description.
        /// </summary>
        private string m_strObjectiveDescription;
        private ObjectiveType_e m_eObjectiveType;
    }

    #endregion

    #region Special Units (Scenario-Editing Script Functions)

    /// <summary>
    /// Starting amount for each goods index, kept in a fixed array of 28 slots that are all zero by
    /// default.
    /// </summary>
    [Serializable]
    public class StartingGoods : ISerializable
    {
        private const int iGOODS_COUNT = 28;

        protected int[] m_pGoodsList;


        public StartingGoods()
        {
            m_pGoodsList = new int[iGOODS_COUNT];

            for (int i = 0; i < iGOODS_COUNT; ++i)
                m_pGoodsList[i] = 0;
        }

        /// <summary>
        /// Chains to the default constructor first, so slots missing from the stream stay at zero.
        /// </summary>
        public StartingGoods(SerializationInfo info, StreamingContext ctxt)
            : this()
        {
            short v = info.GetInt16("StartingGoods_Version");
            short iCount = info.GetInt16("StartingGoods_Count");

            // Reads min(count, 28) entries. A stored count of 30 reads Goods0 to Goods27 and
            // ignores the rest, and a count of 10 leaves slots 10 to 27 at zero.
            for (int i = 0; i < iCount && i < iGOODS_COUNT; ++i)
            {
                m_pGoodsList[i] = info.GetInt32("Goods" + i);
            }
        }

        /// <summary>
        /// A Lua function giving each starting amount by goods index, which is the script context
        /// index (gold 0, honour 1, wood 2 ... candles 27).
        /// </summary>
        public string GenerateScript()
        {
            string szScript = "function Scenario.GetStartingGoods(self)\n\treturn {";
            for (int i = 0; i < iGOODS_COUNT; ++i)
            {
                szScript += " [" + i + "] = " + m_pGoodsList[i] + ",";
            }
            szScript += " };\nend\n";
            return szScript;
        }


        #region Accessors and Mutators

        /// <summary>
        /// An index outside 0 to 27 is ignored without an error.
        /// </summary>
        public void SetGoods(int iGoodsIndex, int iAmount)
        {
            if (iGoodsIndex >= 0 && iGoodsIndex < iGOODS_COUNT)
            {
                m_pGoodsList[iGoodsIndex] = iAmount;
            }
        }

        /// <summary>
        /// An index outside 0 to 27 reads as 0, the same as an empty slot.
        /// </summary>
        public int GetGoods(int iGoodsIndex)
        {
            if (iGoodsIndex >= 0 && iGoodsIndex < iGOODS_COUNT)
            {
                return (m_pGoodsList[iGoodsIndex]);
            }

            return 0;
        }

        /// <summary>
        /// Sets every slot back to zero, the same as a new instance.
        /// </summary>
        public void Reset()
        {
            for (int i = 0; i < iGOODS_COUNT; ++i)
            {
                m_pGoodsList[i] = 0;
            }
        }

        #endregion


        #region ISerializable Implementation

        /// <summary>
        /// Always writes all 28 slots with count 28, so a save and load keeps every slot.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("StartingGoods_Version", (short)2);
            info.AddValue("StartingGoods_Count", (short)iGOODS_COUNT);

            for (int i = 0; i < iGOODS_COUNT; ++i)
            {
                info.AddValue("Goods" + i, m_pGoodsList[i]);
            }
        }

        #endregion
    }

    /// <summary>
    /// Availability flag for each item index, kept in a fixed array of 1024 that is all available
    /// (true) by default.
    /// </summary>
    [Serializable]
    public class Availability : ISerializable
    {
        private const int iITEM_COUNT = 1024;

        protected bool[] m_pItemList;


        public Availability()
        {
            m_pItemList = new bool[iITEM_COUNT];

            for (int i = 0; i < iITEM_COUNT; ++i)
                m_pItemList[i] = true;
        }

        /// <summary>
        /// Chains to the default constructor, so entries missing from the stream stay available.
        /// </summary>
        public Availability(SerializationInfo info, StreamingContext ctxt)
            : this()
        {
            short v = info.GetInt16("Availability_Version");
            short iCount = info.GetInt16("Availability_Count");

            // Reads min(count, 1024) flags, so extra stored entries are ignored.
            for (int i = 0; i < iCount && i < iITEM_COUNT; ++i)
            {
                m_pItemList[i] = info.GetBoolean("Availability" + i);
            }
        }

        /// <summary>
        /// A Lua function naming the items (by their Bitfield index) that are not available; every
        /// item it does not name is.
        /// </summary>
        public string GenerateScript()
        {
            string szScript = "function Scenario.GetUnavailableItems(self)\n\treturn {";
            for (int i = 0; i < iITEM_COUNT; ++i)
            {
                if (!m_pItemList[i])
                {
                    szScript += " [" + i + "] = true,";
                }
            }
            szScript += " };\nend\n";
            return szScript;
        }


        #region Accessors and Mutators

        /// <summary>
        /// An index outside 0 to 1023 is ignored.
        /// </summary>
        public void EnableItem(int iGoodsIndex, bool bEnable)
        {
            if (iGoodsIndex >= 0 && iGoodsIndex < iITEM_COUNT)
            {
                m_pItemList[iGoodsIndex] = bEnable;
            }
        }

        /// <summary>
        /// An index outside 0 to 1023 reads as false, which is not the in-range default of true.
        /// </summary>
        public bool IsItemEnabled(int iGoodsIndex)
        {
            if (iGoodsIndex >= 0 && iGoodsIndex < iITEM_COUNT)
            {
                return (m_pItemList[iGoodsIndex]);
            }

            return false;
        }

        /// <summary>
        /// Makes every item available again, the same as a new instance.
        /// </summary>
        public void Reset()
        {
            for (int i = 0; i < iITEM_COUNT; ++i)
            {
                m_pItemList[i] = true;
            }
        }

        #endregion


        #region ISerializable Implementation

        /// <summary>
        /// Always writes all 1024 flags, one key each, so a save and load keeps every entry.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("Availability_Version", (short)2);
            info.AddValue("Availability_Count", (short)iITEM_COUNT);

            for (int i = 0; i < iITEM_COUNT; ++i)
            {
                info.AddValue("Availability" + i, m_pItemList[i]);
            }
        }

        #endregion
    }

    #endregion

    #region MapSettings and MapTypeSettings

    /// <summary>
    /// Map-wide settings: map, mission and multiplayer types, freebuild random events, time of day,
    /// weather and map lock. They are saved by ISerializable with a version key and also written
    /// into the archive header.
    /// </summary>
    [Serializable]
    public class MapSettings : ISerializable
    {
        public enum EMapType
        {
            MISSION,
            MULTIPLAYER,
            FREEBUILD,
            HISTORICAL,
        };

        public enum EMultiplayerGameType
        {
            LAST_MAN_STANDING,
            KING_OF_THE_HILL,
            CAPTURE_THE_FLAG,
            CORONATION,
        };

        public enum EMissionType
        {
            MILITARY,
            ECONOMIC,
        };

        /// <summary>
        /// Values of TimeOfDay: the engine's times of day.
        /// </summary>
        public static class EToD
        {
            public const int TOD_DAWN = (int)DayDefinitions.TimeOfDay_e.TOD_DAWN;
            public const int TOD_MIDDAY = (int)DayDefinitions.TimeOfDay_e.TOD_MIDDAY;
            public const int TOD_DUSK = (int)DayDefinitions.TimeOfDay_e.TOD_DUSK;
            public const int TOD_NIGHT = (int)DayDefinitions.TimeOfDay_e.TOD_NIGHT;
        }

        /// <summary>
        /// Values of WeatherCondition: the engine's weather conditions.
        /// </summary>
        public static class EWeatherCondition
        {
            public const int WC_CLEAR = (int)WeatherManager.WeatherConditions_e.WC_CLEAR;
            public const int WC_SUNNY = (int)WeatherManager.WeatherConditions_e.WC_SUNNY;
            public const int WC_RAINY = (int)WeatherManager.WeatherConditions_e.WC_RAINY;
            public const int WC_STORMY = (int)WeatherManager.WeatherConditions_e.WC_STORMY;
        }


        #region ISerializable Functions

        /// <summary>
        /// Reads fields according to the stored version. A field that came after the stream's
        /// version gets a default. A version 3 stream reads TimeOfDay, but weather becomes 0 and
        /// the map is locked.
        /// </summary>
        public MapSettings(SerializationInfo info, StreamingContext ctxt)
        {
            short v = info.GetInt16("MapSettings_Version");


            if (v >= 0)
            {
                // The enums are stored as short, matching the casts in GetObjectData.
                m_eMapType = (EMapType)info.GetInt16("MapType");

                m_bMultiplayerBalanced = info.GetBoolean("MultiplayerBalance");

                m_eMultiplayerGameType = (EMultiplayerGameType)info.GetInt16("MultiplayerGameType");

                m_bFreebuildRandomEventsEnabled = info.GetBoolean("FreebuildRandomEvents");
            }

            if (v >= 2)
            {
                m_eMissionType = (EMissionType)info.GetInt16("MissionType");
            }
            else
            {
                m_eMissionType = EMissionType.MILITARY;
            }

            if (v >= 3)
            {
                m_iTimeOfDay = info.GetInt32("TimeOfDay");
            }
            else
            {
                m_iTimeOfDay = 1;
            }

            if (v >= 4)
            {
                m_iWeatherCondition = info.GetInt32("WeatherCondition");
            }
            else
            {
                m_iWeatherCondition = 0;
            }

            if (v >= 5)
            {
                m_bIsMapLocked = info.GetBoolean("MapLocked");
            }
            else
            {
                // Streams older than version 5 load as locked, while Reset, and so a new
                // MapSettings, leaves the map unlocked.
                m_bIsMapLocked = true;
            }
        }

        #endregion


        public MapSettings()
        {
            Reset();
        }


        /// <summary>
        /// Sets the defaults used by the parameterless constructor. It does not refresh the main
        /// form the way the TimeOfDay and WeatherCondition setters do.
        /// </summary>
        public void Reset()
        {
            m_eMapType = EMapType.MISSION;
            m_eMissionType = EMissionType.MILITARY;
            m_bMultiplayerBalanced = true;
            m_eMultiplayerGameType = EMultiplayerGameType.LAST_MAN_STANDING;
            m_bFreebuildRandomEventsEnabled = false;
            m_iTimeOfDay = 1;
            m_iWeatherCondition = 0;
            m_bIsMapLocked = false;
        }

        public string GenerateScript()
        {
            return null;
        }

        /// <summary>
        /// The map settings as the game reads them from the scenario header.
        /// </summary>
        public unsafe void WriteHeaderToArchive(VArchive* xSaveArchive)
        {
            // Unlike the serialized form, every enum goes into the header as an int. The order of
            // the calls is the header layout.
            xSaveArchive->Do((int)m_eMapType);
            xSaveArchive->Do((int)m_eMissionType);
            xSaveArchive->Do(m_bMultiplayerBalanced);
            xSaveArchive->Do((int)m_eMultiplayerGameType);
            xSaveArchive->Do(m_bFreebuildRandomEventsEnabled);
            xSaveArchive->Do(m_iTimeOfDay);
            xSaveArchive->Do(m_iWeatherCondition);
            xSaveArchive->Do(m_bIsMapLocked);
        }

        #region ISerializable Implementation

        public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // The version tells the deserializing constructor which keys exist. Version 5 means
            // every key below is present.
            info.AddValue("MapSettings_Version", (short)5);
            // Changed to short type
            info.AddValue("MapType", (short)m_eMapType);
            // Changed to short type
            info.AddValue("MissionType", (short)m_eMissionType);
            info.AddValue("MultiplayerBalance", m_bMultiplayerBalanced);
            // Changed to short type
            info.AddValue("MultiplayerGameType", (short)m_eMultiplayerGameType);
            info.AddValue("FreebuildRandomEvents", m_bFreebuildRandomEventsEnabled);
            info.AddValue("TimeOfDay", m_iTimeOfDay);
            info.AddValue("WeatherCondition", m_iWeatherCondition);
            info.AddValue("MapLocked", m_bIsMapLocked);
        }

        #endregion

        #region Accessors and Mutators

        public EMapType MapType
        {
            get { return m_eMapType; }
            set { m_eMapType = value; }
        }

        public EMultiplayerGameType MultiplayerGameType
        {
            get { return m_eMultiplayerGameType; }
            set { m_eMultiplayerGameType = value; }
        }

        public EMissionType MissionType
        {
            get { return m_eMissionType; }
            set { m_eMissionType = value; }
        }

        public bool MultiplayerBalanced
        {
            get { return m_bMultiplayerBalanced; }
            set { m_bMultiplayerBalanced = value; }
        }

        public bool FreebuildRandomEventsEnabled
        {
            get { return m_bFreebuildRandomEventsEnabled; }
            set { m_bFreebuildRandomEventsEnabled = value; }
        }

        public int TimeOfDay
        {
            get { return m_iTimeOfDay; }
            set
            {
                // Wraps into 0 to 3 for non-negative input, so 5 becomes 1. A negative value stays
                // negative, so -1 stays -1. The main form is then told to refresh.
                m_iTimeOfDay = value % 4;
                MainForm.Instance().UpdateTimeOfDay(false);
            }
        }

        public int WeatherCondition
        {
            get { return m_iWeatherCondition; }
            set
            {
                // Same modulo as TimeOfDay, so 6 becomes 2, followed by a refresh of the weather
                // in the main form.
                m_iWeatherCondition = value % 4;
                MainForm.Instance().UpdateWeatherCondition();
            }
        }

        public bool MapLocked
        {
            get { return m_bIsMapLocked; }
            set { m_bIsMapLocked = value; }
        }


        #endregion

        /// <summary>
        /// The deserializing constructor neither wraps these values nor refreshes the form. This
        /// method applies the same modulo as the setters and then refreshes. The class does not
        /// implement IDeserializationCallback, so whoever loads it must call this.
        /// </summary>
        public void OnAfterDeserialization()
        {
            // Time of Day:
            m_iTimeOfDay = m_iTimeOfDay % 4;
            MainForm.Instance().UpdateTimeOfDay(false);

            // Weather Condition:
            m_iWeatherCondition = m_iWeatherCondition % 4;
            MainForm.Instance().UpdateWeatherCondition();
        }

        protected EMapType m_eMapType;
        protected EMultiplayerGameType m_eMultiplayerGameType;
        protected EMissionType m_eMissionType;

        protected int m_iTimeOfDay;
        protected int m_iWeatherCondition;

        protected bool m_bIsMapLocked;

        private bool m_bMultiplayerBalanced;
        private bool m_bFreebuildRandomEventsEnabled;
    }

    /// <summary>
    /// Holds no state. Serializing writes nothing and deserializing reads nothing.
    /// </summary>
    [Serializable]
    public class MapTypeSettings : ISerializable
    {
        #region ISerializable Functions

        public MapTypeSettings(SerializationInfo info, StreamingContext ctxt)
        {
        }

        #endregion

        #region ISerializable Implementation

        public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
        }

        #endregion
    }

    #endregion
}

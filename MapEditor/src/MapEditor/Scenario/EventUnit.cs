using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace MapEditor.Scenario
{
    /// <summary>
    /// Base for scenario event objects which update a given template object held as a member.
    /// </summary>
    [Serializable]
    public abstract class EventUnit : IDisposable
    {
#region Core methods/members

        /// <summary>
        /// Index of the template in the EventUnitTemplatelibary.
        /// </summary>
        protected int m_iTemplateIndex;

        /// <summary>
        /// ID of the template for reserialisation purposes.
        /// </summary>
        protected string m_pID;

        /// <summary>
        /// List of parameters of this event; modified by the graph template which
        /// this container holds as a member.
        /// </summary>
        protected readonly List<Parameter> m_xParamValueList;

        /// <summary>
        /// Indicates whether this event is an invasion.
        /// </summary>
        protected bool m_bIsInvasion;

        /// <summary>
        /// Copy flag; the first copy created will take ownership of any object references.
        /// </summary>
        protected bool m_bIsClone;

        /// <summary>
        /// Used to specify whether an objective description should be
        /// in the form of a string representation or a Unicode ID value
        /// which holds an image.
        /// </summary>
        public enum EObjectiveDescriptionType
        {
            TEXT = 0,
            IMAGE = 1
        };

        /// <summary>
        /// Abstract function to get handle to the template which this object points to.
        /// </summary>
        public abstract EventUnitTemplate GetTemplateFromIndex();

        /// <summary>
        /// Returns an index to this object's template structure in the library.
        /// </summary>
        public abstract int GetTemplateIndexFromID();

        /// <summary>
        /// Constructor.
        /// </summary>
        public EventUnit()
        {
            m_iTemplateIndex = -1;
            m_xParamValueList = new List<Parameter>();
            m_bIsInvasion = false;
            m_bIsClone = false;
        }

        /// <summary>
        /// A new unit of the given template, with one parameter per template parameter at its
        /// default value. A clone takes no invasion names.
        /// </summary>
        protected EventUnit(int iTemplateIndex, bool bIsClone)
            : this()
        {
            m_iTemplateIndex = iTemplateIndex;
            m_bIsClone = bIsClone;

            EventUnitTemplate pTemplate = GetTemplateFromIndex();
            if (pTemplate != null)
            {
                m_pID = pTemplate.ID;
            }
            CreateParameters();
        }

        /// <summary>
        /// Reads what GetObjectData writes; the template is found again by its ID. Parameters the
        /// file does not hold keep their defaults. The unit is a clone until its event is taken
        /// into the scenario.
        /// </summary>
        protected EventUnit(SerializationInfo info, StreamingContext ctxt)
            : this()
        {
            short v = info.GetInt16("EventUnit_Version");
            m_pID = info.GetString("TemplateID");
            m_iTemplateIndex = GetTemplateIndexFromID();
            m_bIsClone = true;
            CreateParameters();

            foreach (Parameter param in m_xParamValueList)
            {
                string pKey = "Param_" + param.Template.Text;
                foreach (SerializationEntry xEntry in info)
                {
                    if (xEntry.Name == pKey)
                    {
                        if (param.IsInvasionNameEditorType() || param.IsInvasionNamePickerType())
                        {
                            param.ValueString = info.GetString(pKey);
                        }
                        else if (param.IsFloatType())
                        {
                            param.ValueFloat = info.GetSingle(pKey);
                        }
                        else if (param.IsOptionPickerType())
                        {
                            param.ValueInt = param.Template.GetIndexOfOptionValue(info.GetString(pKey));
                        }
                        else
                        {
                            param.ValueInt = info.GetInt32(pKey);
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// One parameter per parameter of the template, then the dependencies between them.
        /// </summary>
        private void CreateParameters()
        {
            EventUnitTemplate pTemplate = GetTemplateFromIndex();
            if (pTemplate != null)
            {
                m_bIsInvasion = (pTemplate.Layout == EventUnitTemplate.ELayout.LAYOUT_INVASION);

                List<ParameterTemplate>.Enumerator xIter = (List<ParameterTemplate>.Enumerator)pTemplate.ParamList;
                while (xIter.MoveNext())
                {
                    m_xParamValueList.Add(new Parameter(xIter.Current, m_bIsClone));
                }
            }
            ResolveDependencies();
        }

        /// <summary>
        /// Dispose routine.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                // Each parameter leaves the list before it is disposed, so the list never holds a
                // disposed parameter; disposing releases names owned by non-clone parameters.
                while (m_xParamValueList.Count > 0)
                {
                    Parameter pParam = m_xParamValueList[0];
                    m_xParamValueList.RemoveAt(0);

                    if (pParam != null)
                    {
                        pParam.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Called by users of this class to de-allocate any elements.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
#endregion

#region Script and GUI generation
        /// <summary>
        /// Generates the content for the scripting version of this paramter.
        /// </summary>
        public virtual string GenerateScript()
        {
            // Without a template the script is an empty string.
            string pString = "";
            EventUnitTemplate pTemplate = GetTemplateFromIndex();
            if (pTemplate != null)
            {
                pString = pTemplate.Script;
                List<Parameter>.Enumerator xIter = m_xParamValueList.GetEnumerator();
                while (xIter.MoveNext())
                {
                    Parameter pParam = xIter.Current;
                    // Replacements run in parameter order on the growing string, so a placeholder
                    // containing another's Text, or a generated value containing a later
                    // placeholder, is changed again.
                    pString = pString.Replace(pParam.Template.Text, pParam.GenerateScript());
                }
            }
            return pString;
        }

        /// <summary>
        /// Generates a piece of text for the specified entity.
        /// </summary>
        public virtual string GenerateDescription()
        {
            string pDescription = "";

            EventUnitTemplate pTemplate = GetTemplateFromIndex();
            if (pTemplate != null)
            {
                // Get this unit's summarised description.
                EventUnitTemplate.SummaryDescription pSummaryDesc = pTemplate.SummarisedDescription;
                if (pSummaryDesc != null)
                {
                    // Clone returns the same string instance; strings are immutable, so the
                    // Replace calls below build new strings and the template's text is untouched.
                    pDescription = (string)pSummaryDesc.m_pString.Clone();

                    // Replace variables for the summary string.
                    List<EventUnitTemplate.ReplacementVariable>.Enumerator iter = pSummaryDesc.m_xVariableList.GetEnumerator();
                    while (iter.MoveNext())
                    {
                        EventUnitTemplate.ReplacementVariable variable = iter.Current;

                        // Variable replace using localisation tag.
                        if (variable.ReplacementMethod == EventUnitTemplate.EVariableReplacementMethod.REPLACE_WITH_LOCALISATION_TAG)
                        {
                            // The ReplacementString is a localisation tag; the parameter index is
                            // not read for this method.
                            string pLocalisedVariableReplacementString = LocalisationManager.Instance().GetString(variable.ReplacementString);
                            pDescription = pDescription.Replace(variable.Name, pLocalisedVariableReplacementString);
                        }
                        else
                        {
                            int iParamIndex = variable.ReplacedParamIndex;
                            // An index at or past the parameter count shows a warning box and
                            // leaves the variable name in the text.
                            if (iParamIndex < m_xParamValueList.Count)
                            {
                                // Variable replace using param description.
                                if (variable.ReplacementMethod == EventUnitTemplate.EVariableReplacementMethod.REPLACE_WITH_PARAM_DESCRIPTION)
                                {
                                    Parameter pParam = m_xParamValueList[iParamIndex];
                                    pDescription = pDescription.Replace(variable.Name, pParam.GenerateDescription());
                                }

                                // Variable replace with param value.
                                else if (variable.ReplacementMethod == EventUnitTemplate.EVariableReplacementMethod.REPLACE_WITH_PARAM_VALUE)
                                {
                                    Parameter pParam = m_xParamValueList[iParamIndex];
                                    pDescription = pDescription.Replace(variable.Name, pParam.GenerateStringValue());
                                }
                            }
                            else
                            {
                                // Out of bounds!
                                MessageBox.Show("WARNING: Could not locate a parameter whilst generating the description for a scenario objective.");
                            }
                        }
                    }
                }
            }

            return pDescription;
        }

        /// <summary>
        /// Generates a piece of text for the specified entity.
        /// </summary>
        public string GetObjectiveDescription(EObjectiveDescriptionType eType)
        {
            string pDescription = "";

            EventUnitTemplate pTemplate = GetTemplateFromIndex();
            if (pTemplate != null)
            {
                // Get this unit's summarised description.
                EventUnitTemplate.ObjectiveDescription pObjectiveDesc = pTemplate.ObjectiveDescriptionTemplate;
                if (pObjectiveDesc != null)
                {
                    // TEXT uses the localised string; any other type, IMAGE included, uses the
                    // image ID string.
                    if (eType == EObjectiveDescriptionType.TEXT)
                    {
                        pDescription = (string)pObjectiveDesc.m_pLocalisedString.Clone();
                    }
                    else
                    {
                        pDescription = (string)pObjectiveDesc.m_pImageIDString.Clone();
                    }

                    // Replace variables for the summary string.
                    List<EventUnitTemplate.ReplacementVariable>.Enumerator iter = pObjectiveDesc.m_xVariableList.GetEnumerator();
                    while (iter.MoveNext())
                    {
                        EventUnitTemplate.ReplacementVariable variable = iter.Current;

                        int iParamIndex = variable.ReplacedParamIndex;
                        // An out-of-range index shows a warning box and leaves that variable
                        // untouched; the remaining variables are still replaced.
                        if (iParamIndex < m_xParamValueList.Count)
                        {
                            Parameter pParam = m_xParamValueList[iParamIndex];

                            // Variable replace using param value.
                            if (variable.ReplacementMethod == EventUnitTemplate.EVariableReplacementMethod.REPLACE_WITH_PARAM_VALUE)
                            {
                                // Uses the in-game form, which turns player pickers into player
                                // indices.
                                pDescription = pDescription.Replace(variable.Name, pParam.GenerateStringValueForInGame());
                            }
                            else if (variable.ReplacementMethod == EventUnitTemplate.EVariableReplacementMethod.REPLACE_WITH_PARAM_LOCALISED_TEXT)
                            {
                                // Null from an unsupported parameter removes the variable name,
                                // since string.Replace treats a null replacement as empty.
                                pDescription = pDescription.Replace(variable.Name, pParam.GetLocalisedText());
                            }
                            else if (variable.ReplacementMethod == EventUnitTemplate.EVariableReplacementMethod.REPLACE_WITH_PARAM_IMAGE_ID)
                            {
                                pDescription = pDescription.Replace(variable.Name, pParam.GetImageID());
                            }
                        }
                        else
                        {
                            // Out of bounds!
                            MessageBox.Show("WARNING: Could not locate a parameter whilst generating the description for a scenario objective.");
                        }
                    }
                }
            }

            return pDescription;
        }
#endregion

        /// <summary>
        /// Saves the parameters in a manner that is
        /// consistent with the scenario editor classes.
        /// </summary>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            // Version 4 of the layout written below; a reader can use it to tell how the keys that
            // follow were written.
            info.AddValue("EventUnit_Version", (short)4);

            // Save local members.
            info.AddValue("TemplateID", m_pID);

            // Save an indicator of the number of parameters this object holds.
            info.AddValue("ParamCount", m_xParamValueList.Count);

            // Save the state of the parameters.
            List<Parameter>.Enumerator xParamIter = m_xParamValueList.GetEnumerator();
            // Keys are "Param_" plus the template Text, so Text must be unique per unit;
            // SerializationInfo.AddValue throws on a duplicate name.
            while (xParamIter.MoveNext())
            {
                Parameter param = xParamIter.Current;

                // Parameters without a template are skipped, yet still counted in ParamCount.
                if (param.Template != null)
                {
                    // For parameter types which require us to produce a string value,
                    // store this at save-time and will use this value to populate the parameter
                    // with reference to its value at saving time. Important for preserving the
                    // information in invasion name pickers.
                    if (param.IsInvasionNameEditorType() || param.IsInvasionNamePickerType())
                    {
                        info.AddValue("Param_" + param.Template.Text, param.ValueString);
                    }
                    else
                    {
                        // Floats are saved using the regular methods.
                        if (param.IsFloatType())
                        {
                            info.AddValue("Param_" + param.Template.Text, param.ValueFloat);
                        }
                            
                        // For those parameter types which support double-dispatch, outputs a string version
                        // of the value, not just the int value (which will be out-of-synch in the future).
                        else if (param.IsOptionPickerType())
                        {
                            int iValue = param.ValueInt;
                            info.AddValue("Param_" + param.Template.Text, param.Template.GetOptionValue(iValue));
                        }
                        else
                        {
                            // Integers, booleans and the other pickers are all saved as the raw
                            // int.
                            info.AddValue("Param_" + param.Template.Text, param.ValueInt);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Used to populate any data of the given parameter handle.
        /// </summary>
        public Parameter GetParamHandle(int iIndex)
        {
            // Returns null for any index outside 0..Count-1 instead of throwing.
            if (iIndex < m_xParamValueList.Count && iIndex >= 0)
            {
                return m_xParamValueList[iIndex];
            }
            return null;
        }
            
        /// <summary>
        /// Enumerators for this class.
        /// </summary>
        public ValueType ParamList
        {
            // The List<Parameter>.Enumerator struct is boxed; callers must unbox it, and each
            // unbox makes a separate copy with its own position. It walks the live list, so
            // changing the list invalidates it.
            get { return m_xParamValueList.GetEnumerator(); }
        }

        /// <summary>
        /// General getter for an event unit.
        /// </summary>
        public int TemplateIndex { get { return m_iTemplateIndex; } }

        /// <summary>
        /// Getter/setter.
        /// </summary>
        public bool IsClone
        {
            [return: MarshalAs(UnmanagedType.U1)] get { return m_bIsClone; }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Propagates to every parameter, whose IsClone setter reserves or releases
                // invasion names as ownership moves.
                m_bIsClone = value;
                List<Parameter>.Enumerator iter = m_xParamValueList.GetEnumerator();
                while (iter.MoveNext())
                {
                    Parameter xParam = iter.Current;
                    xParam.IsClone = value;
                }
            }
        }

        /// <summary>
        /// This function should be called after the all of the event units
        /// in this scenario have been loaded into memory. This allows us to resolve
        /// the dependencies between event units during script generation.
        /// </summary>
        protected void ResolveDependencies()
        {
            List<Parameter>.Enumerator iter = m_xParamValueList.GetEnumerator();
            while (iter.MoveNext())
            {
                Parameter param = iter.Current;
                // Each parameter resolves names against this unit's parameters only, and in doing
                // so may mark others as depended on.
                param.ResolveDependencies(m_xParamValueList);
            }
        }
    }
}

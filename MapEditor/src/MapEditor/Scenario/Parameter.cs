using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace MapEditor.Scenario
{
    /// <summary>
    /// The class used to instantiate an event unit. 
    /// </summary>
    public partial class Parameter : IDisposable
    {
#region Core methods/members

        /// <summary>
        /// 'Generic value' variable to represent this parameter's state.
        /// </summary>
        private ParamValue m_xValue;

        /// <summary>
        /// Handle to this parameter's template.
        /// </summary>
        private ParameterTemplate m_pTemplate;

        /// <summary>
        /// 'Double dispatch' member used to allow parameters to be classified into sets
        /// based on their values.
        /// </summary>
        public class Dependency
        {
            public Parameter m_pParameter;
            /// <summary>
            /// The value the referenced parameter must hold for this dependency to be met; compared
            /// with ==.
            /// </summary>
            public ParamValue m_xValue;
        }

        /// <summary>
        /// Each item in the list represents a list of parameterd which must be
        /// satisfied for the event unit to be pushed onto its parent objective.
        /// </summary>
        private readonly List<List<Dependency>> m_xDependencyTree;

        /// <summary>
        /// Used to speed up script generation.
        /// </summary>
        private bool m_bHasOtherParamatersDependant;

        /// <summary>
        /// Whether the object is a clone or not.
        /// </summary>
        private bool m_bIsClone;

        /// <summary>
        /// Boolean get/set.
        /// </summary>
        public bool ValueBoolean
        {
            // Stored in the integer slot: 0 reads as false, any other value as true, and setting
            // writes 1 or 0.
            [return: MarshalAs(UnmanagedType.U1)] get { return (m_xValue.I == 0 ? false : true); }
            [param: MarshalAs(UnmanagedType.U1)] set { m_xValue.I = value ? 1 : 0; }
        }

        /// <summary>
        /// Integer value accessor.
        /// </summary>
        public int ValueInt
        {
            set { m_xValue.I = value; }
            get { return m_xValue.I; }
        }

        /// <summary>
        /// Float value accessor.
        /// </summary>
        public float ValueFloat
        {
            get { return m_xValue.F; }
            set { m_xValue.F = value; }
        }

        /// <summary>
        /// String get/set.
        /// </summary>
        public string ValueString
        {
            get { return m_xValue.S; }
            set
            {
                // Assigning the same string does nothing, so an unchanged name is not released and
                // reserved again.
                if (m_xValue.S != value)
                {
                    // Only a non-clone invasion name editor owns a reservation in the invasion
                    // namespace; clones and other types just store the string.
                    if ((m_pTemplate != null) && (m_pTemplate.ParamType == ParameterTemplate.EParamType.PARAM_INVASION_NAME_EDITOR) &&
                        (! m_bIsClone))
                    {
                        // The old name is released before the new one is reserved, so the
                        // namespace holds one name per owning parameter.
                        ScenarioEditor.Instance().GetInvasionNamespace().ReleaseName(m_xValue.S);
                        m_xValue.S = value;
                        ScenarioEditor.Instance().GetInvasionNamespace().ReserveName(m_xValue.S);
                    }
                    else
                    {
                        m_xValue.S = value;
                    }
                }
            }
        }

        /// <summary>
        /// Getter.
        /// </summary>
        public ParameterTemplate Template
        {
            get { return m_pTemplate; }
        }

        // Flags on checking the state of this parameter.
        public bool IsZero
        {
            // Float parameters test the float slot; every other type, and a parameter with no
            // template, tests the integer slot.
            [return: MarshalAs(UnmanagedType.U1)] get { if (m_pTemplate != null && m_pTemplate.ParamType == ParameterTemplate.EParamType.PARAM_FLOAT) return (m_xValue.F == 0) ? true : false; else return (m_xValue.I == 0) ? true : false; }
        }

        /// <summary>
        /// Parameters which have certain values may produce undesirable descriptions; this flag helps
        /// to determine whether it should be included in a description of this event unit's properties.
        /// </summary>
        public bool ProducesCoherentDescription
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                if (m_pTemplate != null)
                {
                    // Zero values may not produce coherent descriptions.
                    if (m_pTemplate.ParamType == ParameterTemplate.EParamType.PARAM_INT)
                    {
                        return (!IsZero);
                    }

                    // Zero values (i.e. none of the players are selected), are still coherent for this parameter type.
                    if (m_pTemplate.ParamType == ParameterTemplate.EParamType.PARAM_INT_PICKER ||
                        m_pTemplate.ParamType == ParameterTemplate.EParamType.PARAM_OBJECTIVE_PICKER)
                    {
                        return true;
                    }

                    // Option picker types are acceptable regardless of non-zero state (false being 0 value is a valid state)
                    if (IsOptionPickerType())
                    {
                        return true;
                    }
                }
                // No template, or any type not listed above (float, boolean, the player, estate
                // and map marker pickers, invasion names), is left out of descriptions.
                return false;
            }
        }

        /// <summary>
        /// Certain parameters may need to be executed in a definite pre-determined manner;
        /// in scripting, the order of the execution is important.
        /// </summary>
        public bool AreOtherParametersDependentOnThis
        {
            [return: MarshalAs(UnmanagedType.U1)] get { return m_bHasOtherParamatersDependant; }
            [param: MarshalAs(UnmanagedType.U1)] set { m_bHasOtherParamatersDependant = value; }
        }

        /// <summary>
        /// Used in deciding whether we can output a 'with' string for an event unit.
        /// </summary>
        public bool IsDependentOnOtherParameters
        {
            // True once ResolveDependencies has added at least one dependency group.
            [return: MarshalAs(UnmanagedType.U1)] get { return (m_xDependencyTree.Count > 0) ? true : false; }
        }

        /// <summary>
        /// Clones the input object.
        /// </summary>
        public bool IsClone
        {
            [return: MarshalAs(UnmanagedType.U1)] get { return m_bIsClone; }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                // Only a real change of state touches the namespace, so setting the same value
                // twice does not reserve or release twice.
                if (m_bIsClone != value)
                {
                    if (m_pTemplate != null && m_pTemplate.ParamType == ParameterTemplate.EParamType.PARAM_INVASION_NAME_EDITOR)
                    {
                        // Turning a clone into a non-clone makes it the owner, so it reserves its
                        // name; turning an owner into a clone releases the name.
                        if (m_bIsClone == true)
                        {
                            ScenarioEditor.Instance().GetInvasionNamespace().ReserveName(m_xValue.S);
                        }
                        else
                        {
                            ScenarioEditor.Instance().GetInvasionNamespace().ReleaseName(m_xValue.S);
                        }
                    }

                    m_bIsClone = value;
                }
            }
        }

        /// <summary>
        /// Template-type checking functions to closed-off access to the nastier enum data members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsIntType()
        {
            return (m_pTemplate != null) && (m_pTemplate.ParamType == ParameterTemplate.EParamType.PARAM_INT);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsFloatType()
        {
            return (m_pTemplate != null) && (m_pTemplate.ParamType == ParameterTemplate.EParamType.PARAM_FLOAT);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsBooleanType()
        {
            return (m_pTemplate != null) && (m_pTemplate.ParamType == ParameterTemplate.EParamType.PARAM_BOOLEAN);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsIntPickerType()
        {
            return (m_pTemplate != null) && (m_pTemplate.ParamType == ParameterTemplate.EParamType.PARAM_INT_PICKER);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsMapMarkerPickerType()
        {
            return (m_pTemplate != null) && (m_pTemplate.ParamType == ParameterTemplate.EParamType.PARAM_MAP_MARKER_PICKER);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsEstatePickerType()
        {
            return (m_pTemplate != null) && (m_pTemplate.ParamType == ParameterTemplate.EParamType.PARAM_ESTATE_PICKER);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsPlayerPickerType()
        {
            return (m_pTemplate != null) && (m_pTemplate.ParamType == ParameterTemplate.EParamType.PARAM_PLAYER_PICKER);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsHumanPlayerPickerType()
        {
            return (m_pTemplate != null) && (m_pTemplate.ParamType == ParameterTemplate.EParamType.PARAM_HUMAN_PLAYER_PICKER);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsComputerPlayerPickerType()
        {
            return (m_pTemplate != null) && (m_pTemplate.ParamType == ParameterTemplate.EParamType.PARAM_COMPUTER_PLAYER_PICKER);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsObjectivePickerType()
        {
            return (m_pTemplate != null) && (m_pTemplate.ParamType == ParameterTemplate.EParamType.PARAM_OBJECTIVE_PICKER);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsOptionPickerType()
        {
            return (m_pTemplate != null) && (m_pTemplate.ParamType == ParameterTemplate.EParamType.PARAM_OPTION_PICKER);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsInvasionNameEditorType()
        {
            return (m_pTemplate != null) && (m_pTemplate.ParamType == ParameterTemplate.EParamType.PARAM_INVASION_NAME_EDITOR);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsInvasionNamePickerType()
        {
            return (m_pTemplate != null) && (m_pTemplate.ParamType == ParameterTemplate.EParamType.PARAM_INVASION_NAME_PICKER);
        }

        /// <summary>
        /// Dispose routine.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                // Only non-clones release, matching the rule that only they hold a reservation; a
                // clone releasing would free a name its original still uses.
                if (! IsClone)
                {
                    // De-allocate this parameter's memberships if it has any.
                    if (m_pTemplate != null && m_pTemplate.ParamType == ParameterTemplate.EParamType.PARAM_INVASION_NAME_EDITOR)
                    {
                        ScenarioEditor.Instance().GetInvasionNamespace().ReleaseName(m_xValue.S);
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
        public string GenerateScript()
        {
            // Generation continues whatever ReportValidity finds, unless it throws.
            ReportValidity();

            string pStringValue = null;
            if (!IsInvasionNameEditorType() && !IsInvasionNamePickerType())
            {
                // 0.0 is a valid float, so ignore the zero test.
                if (IsFloatType())
                {
                    // Formatted with the current culture, as float.ToString() does by default, so
                    // the decimal separator follows the machine's settings.
                    return m_xValue.F.ToString();
                }

                if (IsOptionPickerType())
                {
                    int iIndex = m_xValue.I;
                    // The stored int is an option index; the script gets the template's value for
                    // that option, not the index.
                    return m_pTemplate.GetOptionValue(iIndex);
                }

                // Boolean values are only acceptable in the lua scripting, but not to be displayed in description.
                if (IsBooleanType())
                {
                    // Any non-zero value is written as the script literal true.
                    if (m_xValue.I == 0) return "false";
                    else return "true";
                }
                    
                // Everything else is an int.
                return m_xValue.I.ToString();
            }
            else
            {
                // Invasion names are emitted as quoted string literals; a stored name North
                // becomes "North".
                pStringValue = m_xValue.S;
            }

            return string.Format("\"{0}\"", pStringValue);
        }

        /// <summary>
        /// Generates a piece of text for the specified value.
        /// </summary>
        public string GenerateDescription()
        {
            // Returns the template's description, not the value; m_pTemplate must be non-null
            // here.
            return m_pTemplate.Description;
        }

        /// <summary>
        /// Used for the actual in-game version of description/content.
        /// </summary>
        public unsafe string GenerateStringValueForInGame()
        {
            // For player parameters, we should return the player index instead of the 
            // player name when outputting the data.
            if (m_pTemplate != null)
            {
                // Player pickers store a player ID; the in-game text needs the player's index,
                // obtained from the native player instance.
                if (m_pTemplate.ParamType == ParameterTemplate.EParamType.PARAM_PLAYER_PICKER || 
                    m_pTemplate.ParamType == ParameterTemplate.EParamType.PARAM_HUMAN_PLAYER_PICKER ||
                    m_pTemplate.ParamType == ParameterTemplate.EParamType.PARAM_COMPUTER_PLAYER_PICKER)
                {
                    int iID = m_xValue.I;
                    // The ID is cast to uint unchecked, so a negative ID such as -1 looks up
                    // player 4294967295.
                    Player pPlayer = PlayerManager.Instance().GetPlayerByID((uint)iID);
                    if (pPlayer != null && pPlayer.NativeInstance != null)
                    {
                        return mmPlayerGetIndex((IntPtr)pPlayer.NativeInstance).ToString();
                    }
                }
            }

            // Non-player types, and players with no match or no native instance, fall back to the
            // plain string value.
            return GenerateStringValue();
        }

        /// <summary>
        /// Returns the localised text element of the given parameter.
        /// </summary>
        public string GetLocalisedText()
        {
            // Only if this type of parameter supports 'double dispatch'.
            if (m_pTemplate != null && m_pTemplate.ParamType == ParameterTemplate.EParamType.PARAM_OPTION_PICKER)
            {
                // The stored int is an option index passed straight to the template.
                int iIndex = m_xValue.I;
                return m_pTemplate.GetOptionLocalisedText(iIndex);
            }

            // Other types show a warning box and return null; string.Replace with a null
            // replacement removes the variable name from the text.
            MessageBox.Show("WARNING: Application is trying to get hold of a 'Localized text ID' of a parameter that doesn't support this feature.");
            return null;
        }

        /// <summary>
        /// Returns the image ID element of the given parameter.
        /// </summary>
        public string GetImageID()
        {
            if (m_pTemplate != null && m_pTemplate.ParamType == ParameterTemplate.EParamType.PARAM_OPTION_PICKER)
            {
                int iIndex = m_xValue.I;
                return m_pTemplate.GetOptionImageID(iIndex);
            }

            // Same fallback as GetLocalisedText: a warning box, then null.
            MessageBox.Show("WARNING: Application is trying to get hold of a 'Localized text ID' of a parameter that doesn't support this feature.");
            return null;
        }
#endregion

#region Factory methods

        /// <summary>
        /// Checks whether this parameter has been set to a valid value for it to be added
        /// as a member of a certain objective's dependencies.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool DoDependenciesPass()
        {
            // Find a set of dependencies which results in a successful pass.
            List<List<Dependency>>.Enumerator iter = m_xDependencyTree.GetEnumerator();
            // Groups are alternatives: the first group whose dependencies all match makes the
            // check pass. With no groups the result is true; with groups and no match it is false.
            while (iter.MoveNext())
            {
                List<Dependency> xDepSet = iter.Current;
			    
			    // Assume that this is a successful evaluation, but set to false if stuff goes wrong.
			    bool bResult = true;
                List<Dependency>.Enumerator iterDeps = xDepSet.GetEnumerator();
                // Within a group every dependency must match; the first mismatch ends that group.
                while (iterDeps.MoveNext())
                {
                    Dependency dep = iterDeps.Current;

				    Parameter pParam = dep.m_pParameter;
				    // A dependency without a parameter is skipped and counts as met;
				    // ResolveDependencies never creates one.
				    if(pParam != null)
				    {
					    // Attempt to find the relevant dependee parameter and check if it satisfies the value.
					    bResult = pParam.m_xValue == dep.m_xValue;
					    if(!bResult)
					    {
						    break;
					    }
				    }
                }
			    // An empty group would also pass, since bResult starts true; ResolveDependencies
			    // never adds one.
			    if(bResult == true)
			    {
				    // The event is dependent on this template being in a certain state; let's test it.
				    return true;
			    }
            }

            // If the template is completely independent of any other templates; it will always satisfy whatever first.
            return (m_xDependencyTree.Count == 0);
        }

        /// <summary>
        /// Given a list of parameters, produces a list of pointers back to these parameters which
        /// define the dependencies of this parameter.
        /// </summary>
        public void ResolveDependencies(List<Parameter> xParameterList)
        {
            // Cleared first so that calling this again rebuilds the groups instead of appending
            // duplicates.
            m_xDependencyTree.Clear();
            if(m_pTemplate != null)
            {
                // Enumerate all dependency lists.
                IEnumerator<List<ParameterTemplate.DependencyTemplate>> iter = m_pTemplate.DependencyGroupTemplateEnum;
                while(iter.MoveNext())
                {
                    // Created lazily, so a group whose dependencies all fail to resolve adds
                    // nothing; if every group is dropped the parameter counts as independent.
                    List<Dependency> pLocalList = null;

                    // Enumerate dependencies within these lists.
                    List<ParameterTemplate.DependencyTemplate>.Enumerator iterDeps = iter.Current.GetEnumerator();
                    while (iterDeps.MoveNext())
                    {
                        ParameterTemplate.DependencyTemplate depTemplate = iterDeps.Current;

					    // Find the parameter which contains this template.
					    Parameter pFound = null;
                        List<Parameter>.Enumerator xFindIter = xParameterList.GetEnumerator();
                        while (xFindIter.MoveNext())
                        {
                            Parameter param = xFindIter.Current;

                            // Names match case-insensitively and the first parameter with a
                            // matching Text wins. Every parameter in the list must have a
                            // template.
                            if (param.m_pTemplate.Text.ToUpper() == depTemplate.m_pParameterName.ToUpper())
                            {
                                pFound = param;
                                break;
                            }
                        }
					    
					    // A dependency naming no parameter in the list is dropped without notice.
					    if(pFound != null && pFound.m_pTemplate != null)
					    {
						    // Create a template for this dependency.
						    Dependency pDependency = new Dependency(); 
						    pDependency.m_pParameter = pFound;
						    // Marks the dependee so script generation can tell other parameters
						    // rely on it; this method only sets the flag, never resets it.
						    pFound.m_bHasOtherParamatersDependant = true;
						    // The required value is kept as text in the template and converted by
						    // the dependee's own template, so it is read according to that
						    // parameter's type.
						    pDependency.m_xValue = pFound.m_pTemplate.ConvertStringToValue(depTemplate.m_pParameterValueString);

						    // Create list if it doesn't already exist.
						    if(pLocalList == null)
						    {
							    pLocalList = new List<Dependency>();
						    }
						    pLocalList.Add(pDependency);
					    }
                    }

                    // Push the dependency list onto the list of dependency groups.
                    if(pLocalList != null)
                    {
                        m_xDependencyTree.Add(pLocalList);
                    }
                }
            }
        }

        /// <summary>
        /// Instance test.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsValueEqualTo(ref ParamValue xValue)
        {
            return m_xValue == xValue;
        }

#endregion

#region Construction, validity and value text

        /// <summary>
        /// A parameter at its template's default value. A new invasion name editor that is not a
        /// clone takes, and reserves, the next free invasion name.
        /// </summary>
        public Parameter(ParameterTemplate pTemplate, [MarshalAs(UnmanagedType.U1)] bool bIsClone)
        {
            m_pTemplate = pTemplate;
            m_xValue = pTemplate.DefaultValue;
            m_xDependencyTree = new List<List<Dependency>>();
            m_bHasOtherParamatersDependant = false;
            m_bIsClone = bIsClone;

            if (IsInvasionNameEditorType() && !m_bIsClone)
            {
                ValueString = ScenarioEditor.Instance().GetInvasionNamespace().GetNextValidName();
            }
        }

        /// <summary>
        /// Warns when the value cannot give a working script: a number outside the template's range,
        /// an option, player or estate that does not exist, or an empty invasion name.
        /// </summary>
        public void ReportValidity()
        {
            bool bValid = true;
            if (m_pTemplate != null)
            {
                switch (m_pTemplate.ParamType)
                {
                    case ParameterTemplate.EParamType.PARAM_INT:
                    case ParameterTemplate.EParamType.PARAM_INT_PICKER:
                        bValid = (m_xValue.I >= m_pTemplate.MinValue.I && m_xValue.I <= m_pTemplate.MaxValue.I);
                        break;
                    case ParameterTemplate.EParamType.PARAM_FLOAT:
                        bValid = (m_xValue.F >= m_pTemplate.MinValue.F && m_xValue.F <= m_pTemplate.MaxValue.F);
                        break;
                    case ParameterTemplate.EParamType.PARAM_OPTION_PICKER:
                        bValid = (m_pTemplate.GetOptionValue(m_xValue.I) != null);
                        break;
                    case ParameterTemplate.EParamType.PARAM_PLAYER_PICKER:
                    case ParameterTemplate.EParamType.PARAM_HUMAN_PLAYER_PICKER:
                    case ParameterTemplate.EParamType.PARAM_COMPUTER_PLAYER_PICKER:
                        bValid = (PlayerManager.Instance().GetPlayerByID((uint)m_xValue.I) != null);
                        break;
                    case ParameterTemplate.EParamType.PARAM_ESTATE_PICKER:
                        bValid = (EstateManager.Instance().GetEstateFromID((uint)m_xValue.I) != null);
                        break;
                    case ParameterTemplate.EParamType.PARAM_INVASION_NAME_EDITOR:
                    case ParameterTemplate.EParamType.PARAM_INVASION_NAME_PICKER:
                        bValid = !string.IsNullOrEmpty(m_xValue.S);
                        break;
                }

                if (!bValid)
                {
                    MessageBox.Show("WARNING: The scenario parameter '" + m_pTemplate.Description + "' does not hold a valid value.");
                }
            }
        }

        /// <summary>
        /// The value as text for descriptions: the option's description, the name of the picked
        /// player or estate, the invasion name, or the number.
        /// </summary>
        public string GenerateStringValue()
        {
            if (m_pTemplate != null)
            {
                switch (m_pTemplate.ParamType)
                {
                    case ParameterTemplate.EParamType.PARAM_FLOAT:
                        return m_xValue.F.ToString();
                    case ParameterTemplate.EParamType.PARAM_OPTION_PICKER:
                        return m_pTemplate.GetOptionDescription(m_xValue.I);
                    case ParameterTemplate.EParamType.PARAM_INVASION_NAME_EDITOR:
                    case ParameterTemplate.EParamType.PARAM_INVASION_NAME_PICKER:
                        return m_xValue.S;
                    case ParameterTemplate.EParamType.PARAM_PLAYER_PICKER:
                    case ParameterTemplate.EParamType.PARAM_HUMAN_PLAYER_PICKER:
                    case ParameterTemplate.EParamType.PARAM_COMPUTER_PLAYER_PICKER:
                        Player pPlayer = PlayerManager.Instance().GetPlayerByID((uint)m_xValue.I);
                        if (pPlayer != null)
                        {
                            return pPlayer.Name;
                        }
                        break;
                    case ParameterTemplate.EParamType.PARAM_ESTATE_PICKER:
                        Estate pEstate = EstateManager.Instance().GetEstateFromID((uint)m_xValue.I);
                        if (pEstate != null)
                        {
                            return pEstate.ToString();
                        }
                        break;
                }
            }

            return m_xValue.I.ToString();
        }
#endregion

#region Native methods

        /// <summary>
        /// Player management.
        /// </summary>
        [DllImport("MMDrone.dll")]
        private static extern uint mmPlayerGetIndex(System.IntPtr pPlayer);
#endregion
    }
}

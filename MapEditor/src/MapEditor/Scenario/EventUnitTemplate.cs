using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Xml;

namespace MapEditor.Scenario
{
    /// <summary>
    /// The template class from which all event units in memory are spawned from.
    /// The 'EventUnit' class is the mechanism for these templates to be instantiated
    /// into concrete units which are part of a scenario.
    /// </summary>
    public class EventUnitTemplate : IDisposable
    {
#region Core methods/members

        /// <summary>
        /// Index of the unit in the templates list. Used to de-serialise this unit.
        /// </summary>
        private int m_iIndex;

        /// <summary>
        /// Unique identification string for this template unit.
        /// </summary>
        private string m_pID;

        /// <summary>
        /// Description of the event which this unit condenses down to a form easily
        /// readable by humans.
        /// </summary>
        private string m_pDescriptionLocalisationTag;

        /// <summary>
        /// String that contains the script representation of this object,
        /// including its parameters.
        /// </summary>
        private string m_pScriptText;

        /// <summary>
        /// 'Concise' version of this event unit's description.
        /// </summary>
        private string m_pConciseDescriptionLocalisationTag;

        /// <summary>
        /// List of parameters for this event unit.
        /// </summary>
        private readonly List<ParameterTemplate> m_xParameterList; 

        /// <summary>
        /// The context for a function to reside in if the script thread is put to sleep
        /// following the execution of this unit. (i.e. when calling the wait() command).
        /// </summary>
        private int m_iCallbackContext;

        /// <summary>
        /// The time in seconds for the function to be called at the next girand cycle
        /// (i.e. the period of runtime) in the script.
        /// </summary>
        private float m_fCallbackPeriod;

        /// <summary>
        /// Defines an enumeration of the different layouts/formats that a template can be given.
        /// </summary>
        public enum ELayout
        {
            LAYOUT_NORMAL = 0,          // Use when general flexibility in location of parameters is required.
            LAYOUT_INVASION = 1,        // Use when a layout involving an 'accumulatively-built function' is required.
            /// <summary>
            /// Not a layout: its value equals the number of real layouts, 2 here, so it can bound
            /// loops or range checks over stored layout values. New layouts go above it.
            /// </summary>
            LAYOUT_COUNT
        };

        /// <summary>
        /// Format which should be followed in both the GUI and the script.
        /// </summary>
        private ELayout m_eLayout;

        /// <summary>
        /// Flag to state whether this event unit should be visible in the ScenarioEditor or not.
        /// Used to suppress visibility of deprecated event units which we don't want AI designers
        /// to call directly; a friendlier event unit should be used instead.
        /// </summary>
        private bool m_bIsVisibleInEditor;
        
        /// <summary>
        /// Describes how an objective should be displayed in game.
        /// </summary>
        private ObjectiveDescription m_pObjectiveDescription;

        /// <summary>
        /// Describes how an instance of this template can be 'summarised'
        /// to display less parameters to the user.
        /// </summary>
        private SummaryDescription m_pSummarisedDescription;

        /// <summary>
        /// Only applicable to 'ratio' objectives (i.e. those which contain the PARAM_RATIO_PICKER
        /// parameter type.
        /// </summary>
        private bool m_bShowRatioComponentsInGame;

        /// <summary>
        /// Only applicable to 'countdowns' objectives (i.e. those which result in a countdown
        /// being shown in the game).
        /// </summary>
        private bool m_bShowAsCountdownInGame;

        /// <summary>
        /// How to replace the variable name within a string.
        /// </summary>
        public enum EVariableReplacementMethod
        {
            /// <summary>
            /// LOCALISATION_TAG replaces the variable with the localised ReplacementString and
            /// ignores the parameter index; every other method reads the parameter at
            /// ReplacedParamIndex.
            /// </summary>
            REPLACE_WITH_LOCALISATION_TAG = 0,
            REPLACE_WITH_PARAM_DESCRIPTION = 1,
            REPLACE_WITH_PARAM_VALUE = 2,
            /// <summary>
            /// Summary descriptions act only on the first three methods, objective descriptions
            /// only on the last three (PARAM_VALUE is shared); a method used where it is not
            /// handled leaves the variable name in the text.
            /// </summary>
            REPLACE_WITH_PARAM_LOCALISED_TEXT = 3,
            REPLACE_WITH_PARAM_IMAGE_ID = 4,
        }

        /// <summary>
        /// Specifies a replacement variable for generating customised description. The
        /// name of the variable must be included within the actual text in the localisation
        /// description.
        /// </summary>
        public class ReplacementVariable
        {
            /// <summary>
            /// Name of the variable to replace in the string.
            /// </summary>
            private string m_pName;

            /// <summary>
            /// How the variable should be handled.
            /// </summary>
            private EVariableReplacementMethod m_eReplacementMethod;

            /// <summary>
            /// Index of the variable in the parameter array that should be used to replace the
            /// variable within the string. Zero-based where negative numbers specify null parameter.
            /// </summary>
            private int m_iReplacedParamIndex;

            /// <summary>
            /// The string to be used to replace the variable name.
            /// </summary>
            private string m_pReplacementString;

            /// <summary>
            /// Constructor.
            /// </summary>
            public ReplacementVariable(string pName, EVariableReplacementMethod eMethod, int iParamIndex, string pReplacementString)
            {
                // Values are kept as given and there are no setters, so a variable never changes
                // after construction. A name that also occurs inside another variable's name is
                // hit by both replacements, in list order.
                m_pName = pName; m_eReplacementMethod = eMethod; m_iReplacedParamIndex = iParamIndex; m_pReplacementString = pReplacementString;
            }

            /// <summary>
            /// Flat accessors.
            /// </summary>
            public string Name { get { return m_pName; } }
            public EVariableReplacementMethod ReplacementMethod { get { return m_eReplacementMethod; } }
            public int ReplacedParamIndex { get { return m_iReplacedParamIndex; } }
            public string ReplacementString { get { return m_pReplacementString; } }
        };

        /// <summary>
        /// Description of the mechanism through which an objective should be
        /// represented in game.
        /// </summary>
        public class ObjectiveDescription
        {
            /// <summary>
            /// Localised tag for this objective's text.
            /// </summary>
            public string m_pLocalisedString;

            /// <summary>
            /// The ID of the image to use in displaying this objective description.
            /// </summary>
            public string m_pImageIDString;

            /// <summary>
            /// List of variables that should be replaced before returning the
            /// localised string to the caller.
            /// </summary>
            public readonly List<ReplacementVariable> m_xVariableList = new List<ReplacementVariable>();
        }

        /// <summary>
        /// Describes how this template can be summarised into a description.
        /// </summary>
        public class SummaryDescription
        {
            /// <summary>
            /// String which represents the summarised description.
            /// </summary>
            public string m_pString;

            /// <summary>
            /// List of variables that should be replaced before returning the
            /// summarised string to the caller.
            /// </summary>
            public readonly List<ReplacementVariable> m_xVariableList = new List<ReplacementVariable>();
        }
#endregion

#region Core methods/members

        /// <summary>
        /// Reads a &lt;trigger&gt; or &lt;action&gt; element of the templates file. Attributes: id,
        /// description and concise_description (localisation tags), callback_context (a script
        /// context name), callback_period (seconds), layout (an ELayout name), visible,
        /// show_ratio_components, show_as_countdown. Children: &lt;script&gt; (its text, with the
        /// parameters' placeholders), &lt;param&gt; (see ParameterTemplate), &lt;summary text=&gt; and
        /// &lt;objective_description text= image_id=&gt;, each with &lt;variable name= method= param=
        /// replacement=&gt; elements (method is an EVariableReplacementMethod name).
        /// </summary>
        public EventUnitTemplate(int iIndex, XmlNode pNode)
        {
            XmlElement pElement = (XmlElement)pNode;
            m_iIndex = iIndex;
            m_pID = pElement.GetAttribute("id");
            m_pDescriptionLocalisationTag = pElement.GetAttribute("description");
            m_pConciseDescriptionLocalisationTag = pElement.GetAttribute("concise_description");
            m_iCallbackContext = ScenarioEditor.Instance().GetContextIndexFromScript(pElement.GetAttribute("callback_context"));
            m_fCallbackPeriod = pElement.HasAttribute("callback_period") ? float.Parse(pElement.GetAttribute("callback_period"), CultureInfo.InvariantCulture) : 0.0f;
            m_eLayout = pElement.HasAttribute("layout") ? (ELayout)Enum.Parse(typeof(ELayout), pElement.GetAttribute("layout")) : ELayout.LAYOUT_NORMAL;
            m_bIsVisibleInEditor = (pElement.GetAttribute("visible") != "false");
            m_bShowRatioComponentsInGame = (pElement.GetAttribute("show_ratio_components") == "true");
            m_bShowAsCountdownInGame = (pElement.GetAttribute("show_as_countdown") == "true");
            m_pScriptText = "";
            m_xParameterList = new List<ParameterTemplate>();

            foreach (XmlNode pChild in pNode.ChildNodes)
            {
                if (pChild.NodeType != XmlNodeType.Element)
                {
                    continue;
                }

                if (pChild.Name == "script")
                {
                    m_pScriptText = pChild.InnerText.Trim();
                }
                else if (pChild.Name == "param")
                {
                    m_xParameterList.Add(new ParameterTemplate(pChild));
                }
                else if (pChild.Name == "summary")
                {
                    m_pSummarisedDescription = new SummaryDescription();
                    m_pSummarisedDescription.m_pString = ((XmlElement)pChild).GetAttribute("text");
                    ReadVariables(pChild, m_pSummarisedDescription.m_xVariableList);
                }
                else if (pChild.Name == "objective_description")
                {
                    m_pObjectiveDescription = new ObjectiveDescription();
                    m_pObjectiveDescription.m_pLocalisedString = ((XmlElement)pChild).GetAttribute("text");
                    m_pObjectiveDescription.m_pImageIDString = ((XmlElement)pChild).GetAttribute("image_id");
                    ReadVariables(pChild, m_pObjectiveDescription.m_xVariableList);
                }
            }
        }

        /// <summary>
        /// Adds the &lt;variable&gt; children of the node to the list. A variable without a param
        /// attribute refers to no parameter (-1).
        /// </summary>
        private static void ReadVariables(XmlNode pNode, List<ReplacementVariable> xVariableList)
        {
            foreach (XmlNode pChild in pNode.ChildNodes)
            {
                if (pChild.NodeType == XmlNodeType.Element && pChild.Name == "variable")
                {
                    XmlElement pVariable = (XmlElement)pChild;
                    xVariableList.Add(new ReplacementVariable(pVariable.GetAttribute("name"),
                        (EVariableReplacementMethod)Enum.Parse(typeof(EVariableReplacementMethod), pVariable.GetAttribute("method")),
                        pVariable.HasAttribute("param") ? int.Parse(pVariable.GetAttribute("param")) : -1,
                        pVariable.GetAttribute("replacement")));
                }
            }
        }

        /// <summary>
        /// String getter.
        /// </summary>
        public string ID
        {
            get { return m_pID; }
        }

        /// <summary>
        /// Fully-descriptive version.
        /// </summary>
        public string Description
        {
            // Looked up through LocalisationManager on every read; the result is not cached here.
            get { return LocalisationManager.Instance().GetString(m_pDescriptionLocalisationTag); }
        }

        /// <summary>
        /// Non-descriptive version of the unit description.
        /// </summary>
        public string ConciseDescription
        {
            get
            {
                // A null or empty concise tag falls back to the full description tag, so a
                // template that defines only one tag still shows text.
                if (! string.IsNullOrEmpty(m_pConciseDescriptionLocalisationTag))
                {
                    return LocalisationManager.Instance().GetString(m_pConciseDescriptionLocalisationTag);
                }
                else
                {
                    return LocalisationManager.Instance().GetString(m_pDescriptionLocalisationTag);
                }
            }
        }

        /// <summary>
        /// String getter.
        /// </summary>
        public string Script
        {
            // Raw script with placeholders; EventUnit.GenerateScript swaps each parameter's
            // template Text for that parameter's generated value.
            get { return m_pScriptText; }
        }

        /// <summary>
        /// Enumerations.
        /// </summary>
        public ValueType ParamList { get { return m_xParameterList.GetEnumerator(); } }
        public int CallbackContext { get { return m_iCallbackContext; } }
        public float CallbackPeriod { get { return m_fCallbackPeriod; } }
        /// <summary>
        /// Returns a reference to the field, so a caller can assign through it and change this
        /// template's layout; the other accessors here only read.
        /// </summary>
        public ref ELayout Layout { get { return ref m_eLayout; } }

        /// <summary>
        /// Getter.
        /// </summary>
        public bool VisibleInEditor
        {
            // The U1 attribute only matters when this getter is reached through interop, where the
            // bool travels as one byte; managed callers see an ordinary bool.
            [return: MarshalAs(UnmanagedType.U1)] get { return m_bIsVisibleInEditor; }
        }

        /// <summary>
        /// Getter.
        /// </summary>
        public bool ShowRatioComponentsInGame
        {
            [return: MarshalAs(UnmanagedType.U1)] get { return m_bShowRatioComponentsInGame; }
        }

        /// <summary>
        /// Getter.
        /// </summary>
        public bool ShowAsCountdownInGame
        {
            [return: MarshalAs(UnmanagedType.U1)] get { return m_bShowAsCountdownInGame; }
        }

        /// <summary>
        /// Object description.
        /// </summary>
        public ObjectiveDescription ObjectiveDescriptionTemplate
        {
            // May be null; EventUnit.GetObjectiveDescription then returns an empty string.
            get { return m_pObjectiveDescription; }
        }

        /// <summary>
        /// Getter.
        /// </summary>
        public int Index
        {
            get { return m_iIndex; }
        }

        /// <summary>
        /// Getter.
        /// </summary>
        public SummaryDescription SummarisedDescription
        {
            // May be null; EventUnit.GenerateDescription then returns an empty string.
            get { return m_pSummarisedDescription; }
        }

        /// <summary>
        /// Returns the description.
        /// </summary>
        public override string ToString()
        {
            // Controls such as ComboBox show items through ToString, so a template placed in one
            // displays its localised description.
            return Description;
        }

        /// <summary>
        /// Dispose routine.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b)
        {
        }

        /// <summary>
        /// Called by users of this class to de-allocate any elements.
        /// </summary>
        public void Dispose()
        {
            // Dispose(bool) does nothing in this class; it is the hook a derived class overrides
            // to free its own resources.
            Dispose(true);
            // Stops a finalizer from running on an object already disposed, including one a
            // derived class may declare.
            GC.SuppressFinalize(this);
        }
#endregion
    }
}

using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Xml;

namespace MapEditor.Scenario
{
    // I and F variables are sharing the same memory
    [StructLayout(LayoutKind.Explicit, Pack=8)]
    public struct ParamValue
    {
        static int iSTRING_BIT_OFFSET = 32;

        [FieldOffset(32)]
        string m_pStr;
        [FieldOffset(0)]
        int m_i;
        [FieldOffset(0)]
        float m_f;

        /// <summary>
        /// this() zeroes every field first, so a value built from a string has I = 0 and F = 0.
        /// </summary>
        public ParamValue(string pStr) : this()
        {
            m_pStr = (pStr == null ? null : pStr);
        }

        public ParamValue(float f) : this()
        {
            m_f = f;
        }

        public ParamValue(int i) : this()
        {
            m_i = i;
        }

        public int I
        {
            // Setting a number clears the string, so S then reads as the empty string.
            set { m_i = value; ResetString(); }
            get { return m_i; }
        }

        public float F
        {
            set { m_f = value; ResetString(); }
            get { return m_f; }
        }

        public string S
        {
            // Setting the string leaves the number in place.
            set { m_pStr = (value == null ? null : value); }
            // A null string reads as "", so S never returns null.
            get { return (m_pStr == null ? "" : m_pStr); }
        }

        /// <summary>
        /// Unboxes its argument, so anything but a boxed ParamValue throws InvalidCastException;
        /// only the numeric bytes are compared, and the strings are not.
        /// </summary>
        public bool op_Equality(ValueType pParamValue)
        {
            return (((ParamValue)pParamValue).m_i == m_i);
        }

        public bool op_Equality(ref ParamValue xParamValue)
        {
            return (xParamValue.m_i == m_i);
        }

        private void ResetString()
        {
            m_pStr = null;
        }

        /// <summary>
        /// Same test as op_Equality: only the shared 4 bytes are compared.
        /// </summary>
        public static bool operator ==(ParamValue xFirst, ParamValue xSecond)
        {
            return xFirst.m_i == xSecond.m_i;
        }

        public static bool operator !=(ParamValue xFirst, ParamValue xSecond)
        {
            return xFirst.m_i != xSecond.m_i;
        }
    }


    public class ParameterTemplate
    {
        /// <summary>
        /// One choice of an option picker; its position in the list is the number an option picker
        /// parameter stores.
        /// </summary>
        public class ParamOption
        {
            public ParamOption(string pDescription, string pValue,
                                string pLocalisedText, string pImageID, bool bNeedsLocalisation)
            {
                m_pDescription = pDescription;
                m_pValue = pValue;
                m_pLocalisedText = pLocalisedText;
                m_pImageID = pImageID;
                m_bNeedsLocalisation = bNeedsLocalisation;
            }

            public string Description
            {
                // With localise="true" the description attribute is a localisation tag, looked up
                // on every read; otherwise the text is shown as written.
                get { return (m_bNeedsLocalisation ? LocalisationManager.Instance().GetString(m_pDescription) : m_pDescription); }
            }

            public string Value
            {
                get { return m_pValue; }
            }

            public string LocalisedText
            {
                get { return m_pLocalisedText; }
            }

            public string ImageID
            {
                get { return m_pImageID; }
            }

            /// <summary>
            /// Anything that shows an option through ToString shows this description.
            /// </summary>
            public override string ToString()
            {
                return Description;
            }

            private string m_pDescription;
            private string m_pValue;
            private string m_pLocalisedText;
            private string m_pImageID;

            private bool m_bNeedsLocalisation;
        }

        public enum EParamType
        {
            PARAM_INT,
            PARAM_FLOAT,
            PARAM_BOOLEAN,
            PARAM_INT_PICKER,
            PARAM_MAP_MARKER_PICKER,
            PARAM_ESTATE_PICKER,
            PARAM_PLAYER_PICKER,
            PARAM_OBJECTIVE_PICKER,
            PARAM_OPTION_PICKER,
            PARAM_INVASION_NAME_EDITOR,
            PARAM_INVASION_NAME_PICKER,
            PARAM_HUMAN_PLAYER_PICKER,
            PARAM_COMPUTER_PLAYER_PICKER,
            PARAM_DUMMY_BUTTON,
            PARAM_COUNT
        };

        /// <summary>
        /// One condition of a dependency group: a parameter name and the value string written for
        /// it.
        /// </summary>
        public class DependencyTemplate
        {
            public string m_pParameterName;
            public string m_pParameterValueString;
        }


        /// <summary>
        /// Reads a &lt;param&gt; element of the templates file: type (an EParamType name), text (the
        /// placeholder in the script), description (a localisation tag), context (a script context
        /// name), default, min, max and increment; &lt;option description= value= localised_text=
        /// image_id= localise=&gt; children, and &lt;dependency_group&gt; children holding
        /// &lt;dependency param= value=&gt; elements.
        /// </summary>
        public ParameterTemplate(XmlNode pNode)
        {
            XmlElement pElement = (XmlElement)pNode;
            // Enum.Parse is case-sensitive here and throws ArgumentException for a name that is
            // not an EParamType.
            m_eType = (EParamType)Enum.Parse(typeof(EParamType), pElement.GetAttribute("type"));
            // GetAttribute gives an empty string for a missing attribute, so these text fields are
            // never null.
            m_pText = pElement.GetAttribute("text");
            m_pDescriptionLocalisationTag = pElement.GetAttribute("description");
            m_iContextIndex = ScenarioEditor.Instance().GetContextIndexFromScript(pElement.GetAttribute("context"));
            m_xOptionList = new List<ParamOption>();
            m_xDependencyTreeTemplate = new List<List<DependencyTemplate>>();

            foreach (XmlNode pChild in pNode.ChildNodes)
            {
                // Children other than option and dependency_group elements, such as text or
                // comments, are skipped.
                if (pChild.NodeType == XmlNodeType.Element && pChild.Name == "option")
                {
                    XmlElement pOption = (XmlElement)pChild;
                    m_xOptionList.Add(new ParamOption(pOption.GetAttribute("description"), pOption.GetAttribute("value"),
                        pOption.GetAttribute("localised_text"), pOption.GetAttribute("image_id"), pOption.GetAttribute("localise") == "true"));
                }
                else if (pChild.NodeType == XmlNodeType.Element && pChild.Name == "dependency_group")
                {
                    List<DependencyTemplate> xGroup = new List<DependencyTemplate>();
                    foreach (XmlNode pDependencyNode in pChild.ChildNodes)
                    {
                        if (pDependencyNode.NodeType == XmlNodeType.Element && pDependencyNode.Name == "dependency")
                        {
                            DependencyTemplate pDependency = new DependencyTemplate();
                            pDependency.m_pParameterName = ((XmlElement)pDependencyNode).GetAttribute("param");
                            pDependency.m_pParameterValueString = ((XmlElement)pDependencyNode).GetAttribute("value");
                            xGroup.Add(pDependency);
                        }
                    }
                    // A group is added even when it holds no dependency elements, so the group
                    // order matches the file.
                    m_xDependencyTreeTemplate.Add(xGroup);
                }
            }

            // Read after the options, because an option picker's default names an option value.
            if (pElement.HasAttribute("default"))
                m_xDefaultValue = ConvertStringToValue(pElement.GetAttribute("default"));
            // Without the attribute the value stays default(ParamValue): I = 0, F = 0 and S empty.
            if (pElement.HasAttribute("min"))
                m_xMinValue = ConvertStringToValue(pElement.GetAttribute("min"));
            if (pElement.HasAttribute("max"))
                m_xMaxValue = ConvertStringToValue(pElement.GetAttribute("max"));
            if (pElement.HasAttribute("increment"))
                m_xIncrement = ConvertStringToValue(pElement.GetAttribute("increment"));
        }

        public string Description
        {
            get { return LocalisationManager.Instance().GetString(m_pDescriptionLocalisationTag); }
        }

        public string Text
        {
            get { return m_pText; }
        }

        /// <summary>
        /// Returned by reference, so a caller can change the value stored in the template in place
        /// rather than a copy.
        /// </summary>
        public ref ParamValue DefaultValue
        {
            get { return ref m_xDefaultValue; }
        }

        public ref ParamValue MinValue
        {
            get { return ref m_xMinValue; }
        }

        public ref ParamValue MaxValue
        {
            get { return ref m_xMaxValue; }
        }

        public ref ParamValue Increment
        {
            get { return ref m_xIncrement; }
        }

        public EParamType ParamType
        {
            get { return m_eType; }
        }

        public int ContextIndex
        {
            get { return m_iContextIndex; }
        }

        /// <summary>
        /// Each read returns a new enumerator over the list the template holds.
        /// </summary>
        public IEnumerator<ParamOption> InputEnumerator
        {
            get { return m_xOptionList.GetEnumerator(); }
        }

        public IEnumerator<List<DependencyTemplate>> DependencyGroupTemplateEnum
        {
            get { return m_xDependencyTreeTemplate.GetEnumerator(); }
        }

        public int GetOptionCount()
        {
            return m_xOptionList.Count;
        }

        public string GetOptionDescription(int iIndex)
        {
            // Out-of-range indices, including -1 from GetIndexOfOptionValue, give null instead of
            // throwing.
            return (iIndex < m_xOptionList.Count && iIndex >= 0 ? m_xOptionList[iIndex].Description : null);
        }

        public string GetOptionValue(int iIndex)
        {
            return (iIndex < m_xOptionList.Count && iIndex >= 0 ? m_xOptionList[iIndex].Value : null);
        }

        public string GetOptionLocalisedText(int iIndex)
        {
            return (iIndex < m_xOptionList.Count && iIndex >= 0 ? m_xOptionList[iIndex].LocalisedText : null);
        }

        public string GetOptionImageID(int iIndex)
        {
            return (iIndex < m_xOptionList.Count && iIndex >= 0 ? m_xOptionList[iIndex].ImageID : null);
        }

        /// <summary>
        /// A linear search using ordinal string equality; with duplicate values the first match
        /// wins, and -1 means no match. For option values "low", "mid" and "high", "mid" gives 1.
        /// </summary>
        public int GetIndexOfOptionValue(string pString)
        {
            int iIndex = 0;

            using (IEnumerator<ParamOption> it = m_xOptionList.GetEnumerator())
            {
                if (it.MoveNext())
                {
                    do
                    {
                        if (it.Current.Value == pString)
                        {
                            return iIndex;
                        }
                        ++iIndex;
                    }
                    while (it.MoveNext());
                }
            }

            return -1;
        }

        public ParamValue ConvertStringToValue(string pValueString)
        {
            ParamValue xValue = new ParamValue();
            // Types without a case here (the two invasion name types, PARAM_DUMMY_BUTTON and
            // PARAM_COUNT) return the zeroed value untouched.
            switch (m_eType)
            {
                case EParamType.PARAM_INT:
                case EParamType.PARAM_INT_PICKER:
                case EParamType.PARAM_MAP_MARKER_PICKER:
                case EParamType.PARAM_ESTATE_PICKER:
                case EParamType.PARAM_PLAYER_PICKER:
                case EParamType.PARAM_OBJECTIVE_PICKER:
                case EParamType.PARAM_HUMAN_PLAYER_PICKER:
                case EParamType.PARAM_COMPUTER_PLAYER_PICKER:
                    // int.Parse throws FormatException or OverflowException for text that is not
                    // an int, such as "1.5".
                    xValue.I = int.Parse(pValueString); break;
                case EParamType.PARAM_FLOAT:
                    xValue.F = float.Parse(pValueString); break;
                case EParamType.PARAM_BOOLEAN:
                    // bool.Parse accepts "true" or "false" in any letter case and stores 1 or 0;
                    // any other text throws FormatException.
                    xValue.I = (bool.Parse(pValueString) == true ? 1 : 0); break;
                case EParamType.PARAM_OPTION_PICKER:
                    // Stores the option's index, not its value string; a value that matches no
                    // option stores -1.
                    xValue.I = GetIndexOfOptionValue(pValueString); break;
            };
            return xValue;
        }


        private string m_pDescriptionLocalisationTag;
        private string m_pText;
        private EParamType m_eType;
        private int m_iContextIndex;
        /// <summary>
        /// readonly fixes only the list references; the constructor fills the lists.
        /// </summary>
        private readonly List<ParamOption> m_xOptionList;
        private readonly List<List<DependencyTemplate>> m_xDependencyTreeTemplate;

        private ParamValue m_xMinValue;
        private ParamValue m_xMaxValue;
        private ParamValue m_xDefaultValue;
        private ParamValue m_xIncrement;
    }
}

/*
 * Keeps the set of invasion names currently reserved, in sorted order. Callers ask
 * GetNextValidName for a free name, then reserve and release names as they are used.
 */
using System;
using System.Collections.Generic;

namespace MapEditor.Scenario
{
    public class InvasionNamespace
    {
        public InvasionNamespace()
        {
        }


        #region Member Functions

        /// <summary>
        /// Returns the boxed set enumerator, which gives names in sorted order.
        /// </summary>
        public ValueType GetNames()
        {
            return m_xInvasionNamesList.GetEnumerator();
        }

        public void Reset()
        {
            m_xInvasionNamesList.Clear();
        }

        /// <summary>
        /// Returns the first INVASION_n not yet reserved, without reserving it. With 0 and 1 taken,
        /// the result is INVASION_2.
        /// </summary>
        public string GetNextValidName()
        {
            string szName;
            int iIndex = 0;

            do
            {
                szName = string.Format("INVASION_{0}", iIndex++);
            }
            while (m_xInvasionNamesList.Contains(szName));

            return szName;
        }

        /// <summary>
        /// Null or empty names always count as not reserved.
        /// </summary>
        public bool IsNameReserved(string pName)
        {
            if (!string.IsNullOrEmpty(pName))
            {
                return m_xInvasionNamesList.Contains(pName);
            }

            return false;
        }

        /// <summary>
        /// Returns false if the name is already reserved.
        /// </summary>
        public bool ReserveName(string pName)
        {
            return m_xInvasionNamesList.Add(pName);
        }

        /// <summary>
        /// Returns false if the name was not reserved.
        /// </summary>
        public bool ReleaseName(string pName)
        {
            return m_xInvasionNamesList.Remove(pName);
        }

        #endregion

        #region Private Member Functions

        private void ReleaseAllNames()
        {
            m_xInvasionNamesList.Clear();
        }

        #endregion

        private readonly SortedSet<string> m_xInvasionNamesList = new SortedSet<string>();
    }
}

/*
 * StyleType holds a display name, a list of decoration entity strings and an index marking which
 * entry is selected. Setting SelectedDecoration looks the value up in the list, stores the
 * position found and passes the same value to the owning DecorationPointShape as its
 * PreviewEntity. Reading the property returns the list entry at the stored index. ToString returns
 * the name.
 */
using static EditorBase.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace EditorBase
    {
        [TypeConverter(typeof(DecorationEntitySelector))]
        public class StyleType:IDisposable
            {
                public StyleType(string strName, DecorationPointShape pOwner)
                    {
                        m_pOwner = pOwner;
                        m_strName= strName;

                        // The list starts empty while the index starts at 0, so SelectedDecoration
                        // can only be read after at least one entry is added or selected.
                        m_pDecorationEntities = new List<string>();
                        m_iSelectedIndex = 0;
                    }


                /// <summary>
                /// Hidden from property grids, so only the selectable entities are shown for
                /// editing.
                /// </summary>
                [Browsable(false)]
                public string Name
                    {
                        get { return m_strName; }
                        set { m_strName = value; }
                    }

                public override string ToString()
                    {
                        return m_strName;
                    }

                public string SelectedDecoration
                    {
                        set
                            {
                                List<string>  pDecorationEntities = m_pDecorationEntities;
                                // FindIndex keeps the first matching position, or -1 when nothing
                                // matches.
                                m_iSelectedIndex = pDecorationEntities.FindIndex(new ItemHolder(value).CompareValues);
                                // The owner is updated with the given value whether or not it was
                                // found in the list.
                                m_pOwner.PreviewEntity = value;
                            }
                        get
                            {
                                return m_pDecorationEntities[m_iSelectedIndex];
                            }
                    }

                public List<string> DecorationEntities
                    {
                        get { return m_pDecorationEntities; }
                        // Assigning a new list leaves the stored index unchanged, so it may then
                        // point past the end of the new list.
                        set { m_pDecorationEntities = value; }
                    }

                private List<string> m_pDecorationEntities;
                private string m_strName;
                int m_iSelectedIndex;
                DecorationPointShape m_pOwner;

                protected virtual void Dispose(bool disposing)
                    {
                        if (disposing)
                            {
                                // The list is disposed only on an explicit Dispose call, and only
                                // if it implements IDisposable.
                                if (m_pDecorationEntities is IDisposable)
                                    {
                                        ((IDisposable)m_pDecorationEntities).Dispose();
                                    }
                            }
                    }

                #region IDisposable Members

                public void Dispose()
                    {
                        Dispose(true);
                        GC.SuppressFinalize(this);
                    }

                #endregion
            }
    }

using System;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;

namespace MapEditor
{
    public class LocalisationManager : IDisposable
    {
        /// <summary>
        /// Built on first use with language -1. After DestroyInstance, the next call builds a fresh
        /// one.
        /// </summary>
        public static LocalisationManager Instance()
        {
            if (sm_pSingleton == null)
            {
                sm_pSingleton = new LocalisationManager();
            }

            return sm_pSingleton;
        }

        /// <summary>
        /// DeInit runs before Dispose, then the reference is dropped. Calling this when no instance
        /// exists does nothing.
        /// </summary>
        public static void DestroyInstance()
        {
            if (sm_pSingleton != null)
            {
                sm_pSingleton.DeInit();
            }

            if (sm_pSingleton != null)
                sm_pSingleton.Dispose();

            sm_pSingleton = null;
        }

        public void DeInit()
        {
            if (m_bIsInitialised == true)
            {
                m_bIsInitialised = false;
            }
        }

        /// <summary>
        /// Always returns 0 to 7. If the dialog is cancelled or returns an index outside that
        /// range, it falls back to 2. It does not change CurrentLanguage; the caller must apply the
        /// result.
        /// </summary>
        public int ManuallySelectLanguage()
        {
            // Show Language selection dialog
            int iLangIndex = 2;
            LanguageSelectionDialog xLanguageSelectionDialog = new LanguageSelectionDialog(m_iCurrentLanguage);
            if (xLanguageSelectionDialog.ShowDialog() == DialogResult.OK)
            {
                iLangIndex = xLanguageSelectionDialog.SelectedLanguageIndex;

                if (iLangIndex <  0 || iLangIndex >= 8)
                {
                    iLangIndex = 2;
                }
            }

            return iLangIndex;
        }

        /// <summary>
        /// -1 from the constructor means no language is chosen yet. The range matches what
        /// ManuallySelectLanguage can return.
        /// </summary>
        public bool HasValidLanguage()
        {
            return m_iCurrentLanguage >= 0 && m_iCurrentLanguage < 8;
        }

        public bool Initialised
        {
            get
            {
                return (m_bIsInitialised);
            }
        }

        public int CurrentLanguage
        {
            get { return m_iCurrentLanguage; }
        }

        public void UpdateLocalisationTags()
        {
            MainForm.Instance().UpdateLocalisationTags();
        }

        /// <summary>
        /// Starts in English. The windows are re-labelled by the caller once its panels exist.
        /// </summary>
        public void Init()
        {
            SetStringTable((int)ELanguages.LANGUAGE_INDEX_ENGLISH);
            m_pEnglishStringTable = m_pCurrentStringTable;
            m_bIsInitialised = true;
        }

        /// <summary>
        /// Switches to the table of an ELanguages index and re-labels every window.
        /// </summary>
        public void LoadLanguage(int iLanguage)
        {
            SetStringTable(iLanguage);
            UpdateLocalisationTags();
        }

        /// <summary>
        /// The text of a tag in the current language, in English when that language's table lacks
        /// it; null when no table has such a tag, or before Init when panels built early ask for
        /// theirs.
        /// </summary>
        public string GetString(string pTag)
        {
            return (m_pCurrentStringTable != null) ? (m_pCurrentStringTable.GetString(pTag) ?? m_pEnglishStringTable.GetString(pTag)) : null;
        }

        private void SetStringTable(int iLanguage)
        {
            m_pCurrentStringTable = new StringTable(NativeGlobals.ResolveDataPath("localisation/" + sm_arrStringTableNames[iLanguage] + ".resx"));
            m_iCurrentLanguage = iLanguage;
        }

        /// <summary>
        /// One language's strings, read from its .resx table in the data folder. The language is
        /// picked by the file, so every culture gets the same table.
        /// </summary>
        private class StringTable : ResourceManager
        {
            private readonly ResourceSet m_pStrings;

            public StringTable(string pFileName)
            {
                m_pStrings = new ResXResourceSet(pFileName);
            }

            protected override ResourceSet InternalGetResourceSet(CultureInfo xCulture, bool bCreateIfNotExists, bool bTryParents)
            {
                return m_pStrings;
            }
        }

        private LocalisationManager()
        {
            m_bIsInitialised = false;
            m_iCurrentLanguage = -1;
        }

        #region member_variables

        private bool m_bIsInitialised;
        private int m_iCurrentLanguage;

        // We keep one localisation manager instance for use accross all windows
        static LocalisationManager sm_pSingleton;

        ResourceManager m_pCurrentStringTable;
        ResourceManager m_pEnglishStringTable;

        // Table file names in ELanguages order.
        static readonly string[] sm_arrStringTableNames = { "czech", "german", "english", "spanish", "french", "italian", "polish", "russian" };
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void ReleaseResources()
        {
        }

        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool b)
        {
            if (b)
            {
                ReleaseResources();
            }
        }

        #endregion
    }
}

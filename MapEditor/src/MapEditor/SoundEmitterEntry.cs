/*
 * Holds one sound emitter's path together with two localisation tags. The display name and comment
 * are resolved from those tags only by UpdateLocalisationTags, using the LocalisationManager
 * singleton, so Name, Comment and ToString return null until a call succeeds while a valid
 * language is set.
 */
using System;
using System.Text;

using EditorBase;

namespace MapEditor
{
    public class SoundEmitterEntry
    {
        /// <summary>
        /// Each tag is kept apart from its resolved text, so the text can be looked up again when
        /// the language changes.
        /// </summary>
        private String m_strLocalisationNameTag;
        private String m_strName;

        private String m_strLocalisationCommentTag;
        private String m_strComment;

        private String m_strPath;

        ///////////////////////////////////////////////////////////////////////////

        public SoundEmitterEntry(String strPath, String strLocalisationNameTag, String strLocalisationCommentTag)
        {
            m_strLocalisationNameTag = strLocalisationNameTag;
            m_strLocalisationCommentTag = strLocalisationCommentTag;

            m_strPath = strPath;
        }

        ///////////////////////////////////////////////////////////////////////////

        public String Name
        {
            get
            {
                return m_strName;
            }
        }

        ///////////////////////////////////////////////////////////////////////////

        public String Comment
        {
            get
            {
                return m_strComment;
            }
        }

        ///////////////////////////////////////////////////////////////////////////

        public string Path
        {
            get
            {
                return m_strPath;
            }
        }

        ///////////////////////////////////////////////////////////////////////////

        public void UpdateLocalisationTags()
        {
            LocalisationManager pInst = LocalisationManager.Instance();
            // Without a valid language the previously resolved strings are kept, and before the
            // first success these are null.
            if (pInst.HasValidLanguage())
            {
                m_strName = pInst.GetString(m_strLocalisationNameTag);
                m_strComment = pInst.GetString(m_strLocalisationCommentTag);
            }
        }

        ///////////////////////////////////////////////////////////////////////////

        public override String ToString()
        {
            // List controls bound to these entries display this value, which is null until the
            // tags have been resolved.
            return (m_strName);
        }
    }
}

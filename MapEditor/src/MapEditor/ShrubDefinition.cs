/*
 * Holds the fixed data for one kind of shrub: entity name, preview image and a scale range. It
 * also holds a display name that stays empty until UpdateLocalisationTag looks up the stored tag
 * in LocalisationManager.
 */
using System.Text;

namespace MapEditor
{
    public class ShrubDefinition
    {
        private string m_pEntityName;
        private string m_pDisplayNameTag;
        private string m_pDisplayName;
        private string m_strPreviewImageName;
        private float m_fMinScale;
        /// <summary>
        /// Both scale values are stored exactly as given, with no check that the minimum is at most
        /// the maximum.
        /// </summary>
        private float m_fMaxScale;

        public ShrubDefinition(string pEntityName, string pDisplayNameTag, string pPreviewImageName, float fMinScale, float fMaxScale)
        {
            this.m_pEntityName = pEntityName;
            this.m_pDisplayNameTag = pDisplayNameTag;
            // Stays empty until UpdateLocalisationTag runs.
            this.m_pDisplayName = "";
            this.m_strPreviewImageName = pPreviewImageName;
            this.m_fMinScale = fMinScale;
            this.m_fMaxScale = fMaxScale;
        }

        public string EntityName { get { return m_pEntityName; } }
        public string DisplayName { get { return m_pDisplayName; } }
        public string PreviewImageName { get { return m_strPreviewImageName; } }
        public float MinScale { get { return m_fMinScale; } }
        public float MaxScale { get { return m_fMaxScale; } }

        public void UpdateLocalisationTag()
        {
            // Each call overwrites the display name with the current lookup, so it can be called
            // again to refresh it.
            m_pDisplayName = LocalisationManager.Instance().GetString(m_pDisplayNameTag);
        }
    }
}

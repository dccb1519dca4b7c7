using System.Drawing;
using System.IO;

namespace MapEditor.Scenario
{
    public class MissionBriefing
    {
        public MissionBriefing()
        {
            m_pSnapshotBitmap = null;
            m_pArtBitmap = null;
        }


        #region Member Functions

        /// <summary>
        /// Only the bitmap references are dropped; they are not disposed, and Description stays
        /// unchanged.
        /// </summary>
        public void Reset()
        {
            m_pSnapshotBitmap = null;
            m_pArtBitmap = null;
        }

        /// <summary>
        /// Takes the description from a briefing text file (plain text, UTF-8 unless it starts with
        /// another byte order mark). Without the file the description stays as it is.
        /// </summary>
        public void LoadDescriptionFromFile(string pFileName)
        {
            if (File.Exists(pFileName))
            {
                m_xDescription = File.ReadAllText(pFileName);
            }
        }

        #endregion

        #region Accessors and Mutators

        public string Description
        {
            get { return m_xDescription; }
            set { m_xDescription = value; }
        }

        public Bitmap SnapshotBitmap
        {
            get { return m_pSnapshotBitmap; }
            set { m_pSnapshotBitmap = value; }
        }

        public Bitmap ArtBitmap
        {
            get { return m_pArtBitmap; }
            set { m_pArtBitmap = value; }
        }
        #endregion

        private string m_xDescription;
        private Bitmap m_pSnapshotBitmap;
        private Bitmap m_pArtBitmap;
    }
}

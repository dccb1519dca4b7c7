/*
 * Keeps a localisation tag and the text looked up for it, refreshed at construction and on each
 * UpdateLocalisationTag call. ToString returns "!?!" when the tag is null, no language is valid,
 * or the lookup returns null.
 */
namespace MapEditor
{
	public class LocalisationUnit
	{
		private string m_pText;

		private string m_pTag;

		public LocalisationUnit(string pTag)
		{
			if (pTag != null)
			{
				this.m_pTag = (string)pTag.Clone();
			}
			else
			{
				this.m_pTag = null;
			}
			this.UpdateLocalisationTag();
		}

		public override string ToString()
		{
			return this.m_pText;
		}

		public void UpdateLocalisationTag()
		{
			this.m_pText = null;
			if (this.m_pTag != null)
			{
				LocalisationManager pManager = LocalisationManager.Instance();
				if (pManager.HasValidLanguage())
				{
					this.m_pText = pManager.GetString(this.m_pTag);
				}
			}
			if (this.m_pText == null)
			{
				this.m_pText = "!?!";
			}
		}
	}
}

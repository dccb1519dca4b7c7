/// <summary>
/// Holds a localisation tag and a definition string, both given to the constructor.
/// </summary>
internal class BuildItemData
{
	public string m_pLocalisationTag;
	public string m_pDefinition;

	public BuildItemData(string pLocalisationTag, string pDefinition)
	{
		m_pLocalisationTag = pLocalisationTag;
		m_pDefinition = pDefinition;
	}
}

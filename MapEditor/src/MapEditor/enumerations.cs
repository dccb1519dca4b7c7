/*
 * Declares the editor's shared enumerations for property types, interface languages, player lists,
 * trebuchet ammunition, sculpting tools and hiding locations.
 */
namespace MapEditor
{
	public enum EPropertyType
	{
		/// <summary>
		/// INVALID sits at -1, outside the 0 to 3 range of the real types.
		/// </summary>
		INVALID = -1,
		BOOLEAN = 0,
		INTEGER = 1,
		FLOAT = 2,
		STRING = 3
	}
	
	/// <summary>
	/// Interface languages; the value is the index LocalisationManager loads and stores.
	/// </summary>
	public enum ELanguages
	{
		LANGUAGE_INDEX_CZECH,
		LANGUAGE_INDEX_GERMAN,
		LANGUAGE_INDEX_ENGLISH,
		LANGUAGE_INDEX_SPANISH,
		LANGUAGE_INDEX_FRENCH,
		LANGUAGE_INDEX_ITALIAN,
		LANGUAGE_INDEX_POLISH,
		LANGUAGE_INDEX_RUSSIAN
	}

	public enum EPlayerListType
	{
		ALL,
		HUMAN,
		COMPUTER
	}

	public enum ETrebuchetWeaponType
	{
		ROCK,
		COW,
		BADGER,
		PIG,
		SHEEP
	}

	/// <summary>
	/// ApplyBrush passes these as integers (Elevate 0 up to Plateau 3), so their order must stay as
	/// it is.
	/// </summary>
	public enum TerrainSculptingTool_e
	{
		Elevate,
		AbsoluteHeight,
		Smooth,
		Plateau,
	}

    public enum EHidingLocation
    {
        LEFT_UPPER,
        LEFT_CENTRE,
        LEFT_LOWER,
        TOP_LEFT,
        TOP_CENTRE,
        TOP_RIGHT,
        RIGHT_UPPER,
        RIGHT_CENTRE,
        RIGHT_LOWER,
        BOTTOM_LEFT,
        BOTTOM_CENTRE,
        BOTTOM_RIGHT,
    }
}

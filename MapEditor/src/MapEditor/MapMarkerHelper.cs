namespace MapEditor
{
    /// <summary>
    /// Names for the map marker colours. The values are the colour numbers of MapMarkerShape.Colour
    /// and of the colour buttons' Tags: 0 blue, 1 green, 2 red, 3 yellow.
    /// </summary>
    public class MapMarkerHelper
    {
        public enum EMapMarkerColours
        {
            EMARKERCOLOURS_BLUE,
            EMARKERCOLOURS_GREEN,
            EMARKERCOLOURS_RED,
            EMARKERCOLOURS_YELLOW
        }
    }
}

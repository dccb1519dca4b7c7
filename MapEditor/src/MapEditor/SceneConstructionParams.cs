/*
 * Holds a single map size setting, chosen from a five-value enum and set to Small by the
 * parameterless constructor.
 */
namespace MapEditor
{
   public class SceneConstructionParams
   {
      public enum EMapSize
      {
         Tiny,
         Small,
         Medium,
         Large,
         XLarge,
      };

      public EMapSize m_eMapSize;

      public SceneConstructionParams()
      {
         m_eMapSize = EMapSize.Small;
      }
   }
}

/*
 * Declares the public FireworksSerializer class, which has no members.
 */
namespace MapEditor
{
    public class FireworksSerializer
    {

    }
}

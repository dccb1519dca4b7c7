/*
 * Defines an empty class whose only member is a constructor that does nothing.
 */
using System.Runtime.Serialization.Formatters.Soap;
using EditorBase;
using System.Windows.Forms;

namespace MapEditor
{
    public class CameraNodesSerializer
    {
        public CameraNodesSerializer()
        {
        }
    }
}

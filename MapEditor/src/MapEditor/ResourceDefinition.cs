using System.Collections.Generic;

namespace MapEditor
{
    /// <summary>
    /// One resource type read from editor_data/resources.xml: the entity models it may be placed as
    /// and the range its placed shapes are scaled in.
    /// </summary>
    public class ResourceDefinition
    {
        public List<string> m_lstModelNames = new List<string>();
        public float m_fMinScale;
        public float m_fMaxScale;
    }
}

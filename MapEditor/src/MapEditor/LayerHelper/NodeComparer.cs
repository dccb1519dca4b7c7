/*
 * Orders nodes with nulls first, then by descending Y, then by descending X within a row.
 */
namespace MapEditor.LayerHelper
{
    using System;
    using System.Collections.Generic;

    public class NodeComparer : IComparer<LocationNode>
    {
        public virtual Int32 Compare (LocationNode pFirstNode, LocationNode pSecondNode)
        {
            if (pFirstNode == null)
            {
                return ((pSecondNode == null)) ? 0 : -1;
            }
            if (pSecondNode == null)
            {
                return 1;
            }
            // Returning 1 when the first Y is smaller places that node later, so (7,3) sorts after
            // (2,5).
            if (pFirstNode.Y < pSecondNode.Y)
            {
                return 1;
            }
            if (pFirstNode.Y == pSecondNode.Y)
            {
                // Within the same row, (2,5) sorts after (4,5).
                if (pFirstNode.X < pSecondNode.X)
                {
                    return 1;
                }
                return ((pFirstNode.X == pSecondNode.X)) ? 0 : -1;
            }
            return -1;
        }
    }
}

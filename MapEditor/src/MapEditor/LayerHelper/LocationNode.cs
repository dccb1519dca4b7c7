/*
 * Represents a tile position as two 16-bit coordinates, with its four adjacent positions, a bounds
 * check against the shared map size, and equality by value.
 */
namespace MapEditor.LayerHelper
{
    using System;

    public class LocationNode : IEquatable<LocationNode>
    {
        private Int16 m_x;
        private Int16 m_y;
        public LocationNode (Int16 x, Int16 y)
        {
            m_x = x;
            m_y = y;
        }
        public Int16 X
        {
            get
            {
                return this.m_x;
            }
        }
        public Int16 Y
        {
            get
            {
                return this.m_y;
            }
        }
        public LocationNode Left ()
        {
            return new LocationNode ((Int16)(m_x - 1), m_y);
        }
        public LocationNode Right ()
        {
            return new LocationNode ((Int16)(m_x + 1), m_y);
        }
        /// <summary>
        /// Up adds one to Y and Down subtracts one, so Y grows upward.
        /// </summary>
        public LocationNode Up ()
        {
            return new LocationNode (m_x, (Int16)(m_y + 1));
        }
        public LocationNode Down ()
        {
            return new LocationNode (m_x, (Int16)(m_y - 1));
        }
        public unsafe bool HasValidPosition ()
        {
            // X and Y must each be at least zero and below the map size read through the shared
            // pointer, so one size bounds both axes.
            return ((m_x >= 0) && (m_x < *Module1.sm_pMapSizeInTiles) && ((m_y >= 0) && (m_y < *Module1.sm_pMapSizeInTiles)));
        }
        public bool IsNeighbourTo (LocationNode pOtherNode)
        {
            // Diagonals count, and so does the node itself: (3,4) against (4,5) gives differences
            // of 1 and 1, so the result is true.
            return (((Math.Abs (pOtherNode.m_x - m_x) <= 1) && (Math.Abs (pOtherNode.m_y - m_y) <= 1)));
        }
        public virtual bool Equals (LocationNode pOther)
        {
            return (((m_x == pOther.m_x) && (m_y == pOther.m_y)));
        }
    }
}

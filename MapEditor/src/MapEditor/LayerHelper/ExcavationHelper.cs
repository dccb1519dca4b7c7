namespace MapEditor.LayerHelper
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using EditorBase;
    using StrongholdBase;

    /// <summary>
    /// What the moat, pitch and river shapes and their managers have in common.
    /// </summary>
    internal static class ExcavationHelper
    {
        /// <summary>
        /// The node list a moat, pitch or river shape saved (NodeCount, then Node_i_X and Node_i_Y), sorted
        /// with NodeComparer.
        /// </summary>
        public static List<LocationNode> ReadNodeList(SerializationInfo info)
        {
            int iNodeCount = info.GetInt32("NodeCount");
            List<LocationNode> pNodeList = new List<LocationNode>(iNodeCount);
            for (int i = 0; i < iNodeCount; ++i)
            {
                pNodeList.Add(new LocationNode(info.GetInt16("Node_" + i + "_X"), info.GetInt16("Node_" + i + "_Y")));
            }
            pNodeList.Sort(new NodeComparer());
            return pNodeList;
        }

        /// <summary>
        /// A manager's answer to changed tiles of its layer: a tile that gained the layer's bit joins the
        /// shape that owns a neighbouring tile (or a new shape), a tile that lost it leaves its shape.
        /// </summary>
        public static unsafe void ApplyAreaChange<T>(Area* pArea, uint uLayer, T[,] pxGrid, Action<T, List<LocationNode>> pAttachNodes, Action<T, LocationNode> pDetachNode) where T : Shape
        {
            if ((pArea->m_uLayerBits & uLayer) == 0)
            {
                return;
            }

            Layer* pLayer = (Layer*)pArea->m_pLayer;
            List<LocationNode> lstAdded = new List<LocationNode>();
            for (int iY = pArea->m_iMinY; iY <= pArea->m_iMaxY; ++iY)
            {
                for (int iX = pArea->m_iMinX; iX <= pArea->m_iMaxX; ++iX)
                {
                    LocationNode pNode = new LocationNode((Int16)iX, (Int16)iY);
                    T pOwner = pxGrid[iX, iY];
                    if ((Layer.GetTile(pLayer, iX, iY) & uLayer) == 0)
                    {
                        if (pOwner != null)
                        {
                            pDetachNode(pOwner, pNode);
                        }
                    }
                    else if (pOwner == null)
                    {
                        lstAdded.Add(pNode);
                    }
                }
            }

            // Tiles claimed in this call, before the shapes register them in the grid. Each pass lets
            // the added tiles next to a shape (or to a tile claimed before) join it; only when a pass
            // claims nothing does the first tile left start a new shape, so added tiles never make a
            // shape of their own beside one they touch, whatever the order they are met in.
            Dictionary<int, T> mapClaimed = new Dictionary<int, T>();
            Dictionary<T, List<LocationNode>> mapNewNodes = new Dictionary<T, List<LocationNode>>();
            bool bCreate = false;
            while (lstAdded.Count > 0)
            {
                List<LocationNode> lstLeft = new List<LocationNode>();
                foreach (LocationNode pNode in lstAdded)
                {
                    T pOwner = FindNeighbourOwner(pxGrid, mapClaimed, pNode.X, pNode.Y);
                    if (pOwner == null && bCreate)
                    {
                        pOwner = (T)ShapeManager.Instance().Create(typeof(T), null, false);
                        bCreate = false;
                    }
                    if (pOwner == null)
                    {
                        lstLeft.Add(pNode);
                        continue;
                    }
                    List<LocationNode> lstNodes;
                    if (!mapNewNodes.TryGetValue(pOwner, out lstNodes))
                    {
                        mapNewNodes[pOwner] = lstNodes = new List<LocationNode>();
                    }
                    mapClaimed[(pNode.Y << 16) | pNode.X] = pOwner;
                    lstNodes.Add(pNode);
                }
                bCreate = lstLeft.Count == lstAdded.Count;
                lstAdded = lstLeft;
            }

            foreach (KeyValuePair<T, List<LocationNode>> kv in mapNewNodes)
            {
                pAttachNodes(kv.Key, kv.Value);
            }
        }

        private static T FindNeighbourOwner<T>(T[,] pxGrid, Dictionary<int, T> mapClaimed, int iX, int iY) where T : Shape
        {
            for (int iNY = iY - 1; iNY <= iY + 1; ++iNY)
            {
                for (int iNX = iX - 1; iNX <= iX + 1; ++iNX)
                {
                    if (iNX < 0 || iNY < 0 || iNX >= pxGrid.GetLength(0) || iNY >= pxGrid.GetLength(1))
                    {
                        continue;
                    }
                    T pOwner;
                    if (pxGrid[iNX, iNY] != null)
                    {
                        return pxGrid[iNX, iNY];
                    }
                    if (mapClaimed.TryGetValue((iNY << 16) | iNX, out pOwner))
                    {
                        return pOwner;
                    }
                }
            }
            return null;
        }
    }
}

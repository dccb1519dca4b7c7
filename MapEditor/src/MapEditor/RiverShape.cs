using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MapEditor
{
    [Serializable]
    public partial class RiverShape : EditorBase.Shape
    {
        /// <summary>
        /// Dig up the new shape in the river grid by marking the tiles which are in the new shape
        /// </summary>
        public void UpdateRiverGrid()
        {
            foreach (LayerHelper.LocationNode node in m_pNodeList)
            {
                RiverLayerManager.Instance().SetExcavationGrid(node, this);
            }
        }

        public List<LayerHelper.LocationNode> GetNodeList()
        {
            return m_pNodeList;
        }

        public void SetNodeList(List<LayerHelper.LocationNode> pNodeList, [MarshalAs(UnmanagedType.U1)] bool bRecalculateRiverHeight, [MarshalAs(UnmanagedType.U1)] bool bModifyTerrain)
        {
            m_pNodeList = pNodeList;

            // Add the new shape in the river grid
            foreach (LayerHelper.LocationNode node in pNodeList)
            {
                RiverLayerManager.Instance().SetExcavationGrid(node, this);
            }

            // Sorting after the grid loop keeps later binary searches in DetachNode valid; the
            // grid marking does not depend on order.
            m_pNodeList.Sort(new LayerHelper.NodeComparer());
            // The node list is sorted before digging so every later lookup sees the same order
            // that DetachNode's binary search relies on.
            DigAllTiles(bRecalculateRiverHeight, bModifyTerrain);

            m_bHasNodeListExpanded = true;
        }

        /// <summary>
        /// Add newly connected nodes to the river shape.
        /// </summary>
        /// <param name="pNodeList"></param>
        public void AttachNodeList(List<LayerHelper.LocationNode> pNodeList)
        {
            // A null list means SetNodeList has never run, so the river height has not been
            // computed yet and must be averaged from these nodes.
            if (m_pNodeList == null)
            {
                // This means the node list has not been initialised
                SetNodeList(pNodeList, true, true);
            }
            else
            {
                m_pNodeList.AddRange(pNodeList);
                // Re-sorting after AddRange is required because DetachNode locates nodes by binary
                // search with the same comparer.
                m_pNodeList.Sort(new LayerHelper.NodeComparer());

                // Only the new nodes are dug, at the existing river height; passing true keeps the
                // height rather than recalculating it.
                DigTiles(pNodeList, true);

                // Update the client river grid with the additional node.
                foreach (LayerHelper.LocationNode node in pNodeList)
                {
                    RiverLayerManager.Instance().SetExcavationGrid(node, this);
                }

                m_bHasNodeListExpanded = true;
            }

        }

        public void AttachNode(LayerHelper.LocationNode pNode)
        {
            List<LayerHelper.LocationNode> pNodeList = new List<LayerHelper.LocationNode>();
            pNodeList.Add(pNode);
            AttachNodeList(pNodeList);
        }

        /// <summary>
        /// The list must already be sorted by NodeComparer; an unsorted list can make BinarySearch
        /// miss a node that is present.
        /// </summary>
        public void DetachNode(LayerHelper.LocationNode pNode)
        {
            // Search the list, using binary search.
            int position = m_pNodeList.BinarySearch(pNode, new LayerHelper.NodeComparer());
            if (position < 0)
            {
                MessageBox.Show("ERROR: attempting to remove a node that the river shape does not have.");
                return;
            }

            List<LayerHelper.LocationNode> pNodeList = new List<LayerHelper.LocationNode>();
            pNodeList.Add(pNode);
            // Passing false restores the terrain under this one tile instead of keeping it dug.
            DigTiles(pNodeList, false);

            // The node is removed only after its tile is restored, so a missing node leaves both
            // the terrain and the list unchanged.
            m_pNodeList.RemoveAt(position);
            // Make sure the river grid no longer has this node
            RiverLayerManager.Instance().SetExcavationGrid(pNode, null);

            m_bHasNodeListShrunk = true;
        }

        public override void Render()
        {
        }

        public override void Update()
        {
            // Detect here if the node list has been shrunk, and if so, check if it is still contiguous.
            if (m_bHasNodeListShrunk)
            {
                // Removing a tile can cut the river into pieces, so connectivity is rechecked only
                // after a shrink.
                List<List<LayerHelper.LocationNode>> pNodeListOfLists = NativeBridge.SplitIntoConnectedNodeLists(m_pNodeList);

                // With exactly one list the shape stays as it is, and only its mesh is rebuilt
                // below.
                if (pNodeListOfLists.Count == 0)
                {
                    // Delete self, no node left
                    EditorBase.ShapeManager.Instance().Remove(this, EditorBase.ShapeRemovalMethod_e.RecycleIntoLimbo);
                }
                else if (pNodeListOfLists.Count > 1)
                {
                    // Each connected piece becomes its own RiverShape, and this shape is then
                    // recycled.
                    foreach (List<LayerHelper.LocationNode> pNodeList in pNodeListOfLists)
                    {
                        // Create a new RiverShape for each node list
                        RiverShape pRiver = EditorBase.ShapeManager.Instance().Create(typeof(RiverShape), null, false) as RiverShape;

                        // Copying the mesh height gives each piece the same river height: the
                        // setter adds back the mesh drop of 60, so a river height of 100 gives a
                        // mesh height of 40, which becomes 100 again.
                        pRiver.Height = GetMeshHeight();
                        // The height is set before SetNodeList and recalculation is turned off, so
                        // the average is not recomputed from each piece's smaller set of tiles.
                        pRiver.SetNodeList(pNodeList, false, true);
                    }

                    // Remove self
                    EditorBase.ShapeManager.Instance().Remove(this, EditorBase.ShapeRemovalMethod_e.RecycleIntoLimbo);
                }
            }

            // The mesh is rebuilt once per Update for any of the three changes, and then all flags
            // are cleared together.
            if (m_bHasHeightChanged || m_bHasNodeListShrunk || m_bHasNodeListExpanded)
            {
                UpdateNativeRiverMesh();

                m_bHasHeightChanged = false;
                m_bHasNodeListShrunk = false;
                m_bHasNodeListExpanded = false;
            }

            // The grid update waits until the grid is initialised; the flag stays set, so the
            // update retries on a later frame.
            if (m_bNeedsToUpdateGrid && (RiverLayerManager.Instance().Initialised))
            {
                UpdateRiverGrid();
                m_bNeedsToUpdateGrid = false;
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);

            // The version number lets the reader know which keys follow; it has to change whenever
            // keys are added or renamed.
            info.AddValue("RiverShape_Version", (short)5);

            // Serialize each x,y pair
            info.AddValue("NodeCount", m_pNodeList.Count);
            int i = 0;

            foreach (LayerHelper.LocationNode node in m_pNodeList)
            {
                string strNodeKey = "Node_" + i;
                info.AddValue(strNodeKey + "_X", node.X);
                info.AddValue(strNodeKey + "_Y", node.Y);
                i++;
            }

            // The stored value is the raw river height, not the mesh height returned by Height.
            info.AddValue("RiverHeight", m_fRiverHeight);
        }

        public override void Init()
        {
            base.Init();
        }

        public override void DeInit()
        {
            base.DeInit();
        }

        [Browsable(false)]
        public bool CanExport { get; set; }

        public unsafe override Int64 GUID
        {
            get
            {
                return NativeBridge.GetTiledMeshGUID(m_pNativeInstance);
            }
            set
            {
                NativeBridge.SetTiledMeshGUID(m_pNativeInstance , value);
            }
        }

        public override string TypeName
        {
            get { return "River"; }
        }

        [Browsable(false)]
        public override EditorBase.Vector3f Scale
        {
            get
            {
                return base.Scale;
            }
            // The setter ignores its value, so a river's scale can never change.
            set
            {
            }
        }

        [Browsable(false)]
        public override EditorBase.Matrix3x3 Rotation
        {
            get
            {
                return base.Rotation;
            }
            set
            {
                base.Rotation = value;
            }
        }

        [Browsable(false)]
        public override EditorBase.Vector3f Position
        {
            get
            {
                return base.Position;
            }
            set
            {
                base.Position = value;
            }
        }

        /// <summary>
        /// Height exposes the mesh surface, which sits 60 below the stored river height. Setting it
        /// only marks the mesh for rebuild and does not dig the terrain again.
        /// </summary>
        public virtual float Height
        {
            get { return GetMeshHeight(); }
            set
            {
                m_fRiverHeight = GetMeshDrop() + value;
                m_bHasHeightChanged = true;
            }
        }

        /// <summary>
        /// Used to specify whether this shape will display in the object tree view.
        /// </summary>
        [Browsable(false)]
        public override bool DisplayInTreeView
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return true; }
        }

        [Browsable(false)]
        public override string TreeViewCategory
        {
            get { return "Rivers"; }
        }

        #region Helper Functions
        private unsafe void ResetNativeRiverMesh()
        {
            if (m_pNativeInstance != null)
            {
                NativeBridge.ResetTiledMesh(m_pNativeInstance);

                UpdateShader();
            }
        }

        private void DigTiles(List<LayerHelper.LocationNode> pNodeList, [MarshalAs(UnmanagedType.U1)] bool bPreserveHeight)
        {
            var pNodeAll = NativeBridge.BuildTileVertexList(pNodeList, 1);
            // Tiles are dug down to river height minus 200, while the surface is drawn at river
            // height minus 60.
            NativeBridge.ModifyTerrainTiles(pNodeAll, 16u, GetDigHeight(), m_fRiverHeight, bPreserveHeight);
        }

        private void DigAllTiles([MarshalAs(UnmanagedType.U1)] bool bRecalculateRiverHeight, [MarshalAs(UnmanagedType.U1)] bool bModifyTerrain)
        {
            if (bRecalculateRiverHeight)
            {
                CalculateRiverHeight();
            }

            if (bModifyTerrain)
            {
                DigTiles(m_pNodeList, true);
            }
        }

        private void CalculateRiverHeight()
        {
            m_fRiverHeight = NativeBridge.CalculateAverageNodeHeight(m_pNodeList);
        }

        // Ensures that when the mesh is modified, it never exposes the area around the tiles which are dug up.
        private float GetDigHeight()
        {
            // Example: a river height of 100 gives a dig height of -100, which is 140 below the
            // mesh at 40.
            return m_fRiverHeight - GetDigDrop();
        }

        // Overlap the dig area with the mesh area, which creates the embankment.
        private float GetMeshHeight()
        {
            return m_fRiverHeight - GetMeshDrop();
        }
        // How far underground the terrain will be excavated.
        private float GetDigDrop()
        {
            return 200.0f;
        }

        // Should be smaller than the dig drop to avoid artifacts!
        private float GetMeshDrop()
        {
            // 60 must stay below the dig drop of 200; otherwise the mesh would sit below the dug
            // floor.
            return 60.0f;
        }
        #endregion Helper Functions


        #region Internal Functions

        private void UpdateShapeName()
        {
            ShapeName = TypeName + "." + GUID;
        }

        #endregion Internal Functions


        #region Dispose
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)]  bool b)
        {
            if (b)
            {
                try
                {
                    UnsafeDispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        #endregion Dispose

        private List<LayerHelper.LocationNode> m_pNodeList;
        private bool m_bHasHeightChanged;
        private bool m_bHasNodeListExpanded;
        private bool m_bHasNodeListShrunk;
        private bool m_bNeedsToUpdateGrid;
        private float m_fRiverHeight;
        private unsafe void* m_pNativeInstance;

        public unsafe RiverShape()
        {
            m_pNativeInstance = NativeBridge.CreateTiledMesh(16u);
            UpdateShapeName();
        }

        /// <summary>
        /// Reads what GetObjectData writes. The terrain was saved dug, so nothing is dug here; the mesh
        /// is built and the tiles are registered in the river grid on the next Update.
        /// </summary>
        public unsafe RiverShape(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
            m_pNativeInstance = NativeBridge.CreateTiledMesh(16u);
            info.GetInt16("RiverShape_Version");
            m_pNodeList = LayerHelper.ExcavationHelper.ReadNodeList(info);
            m_fRiverHeight = info.GetSingle("RiverHeight");
            m_bHasNodeListExpanded = true;
            m_bNeedsToUpdateGrid = true;
        }

        /// <summary>
        /// Covers the river's tiles with a new water mesh.
        /// </summary>
        private unsafe void UpdateNativeRiverMesh()
        {
            ResetNativeRiverMesh();
            NativeBridge.AddTiledMeshTiles(m_pNativeInstance, m_pNodeList);
        }

        /// <summary>
        /// Puts the water surface at the mesh height.
        /// </summary>
        private unsafe void UpdateShader()
        {
            NativeBridge.SetTiledMeshHeight(m_pNativeInstance, GetMeshHeight());
        }

        /// <summary>
        /// Frees the native mesh.
        /// </summary>
        private unsafe void UnsafeDispose()
        {
            if (m_pNativeInstance != null)
            {
                NativeBridge.DestroyTiledMesh(m_pNativeInstance);
                m_pNativeInstance = null;
            }
        }
    }
}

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
    public partial class PitchShape : EditorBase.Shape
    {
        /// <summary>
        /// Dig up the new shape in the pitch grid by marking the tiles which are in the new shape
        /// </summary>
        public void UpdatePitchGrid()
        {
            foreach (LayerHelper.LocationNode node in m_pNodeList)
            {
                PitchLayerManager.Instance().SetExcavationGrid(node, this);
            }
        }

        public List<LayerHelper.LocationNode> GetNodeList()
        {
            return m_pNodeList;
        }

        public void SetNodeList(List<LayerHelper.LocationNode> pNodeList, [MarshalAs(UnmanagedType.U1)] bool bRecalculatePitchHeight, [MarshalAs(UnmanagedType.U1)]bool bModifyTerrain)
        {
            m_pNodeList = pNodeList;

            // Add the new shape in the pitch grid
            foreach (LayerHelper.LocationNode node in pNodeList)
            {
                PitchLayerManager.Instance().SetExcavationGrid(node, this);
            }

            // Sorting after the grid loop keeps later binary searches in DetachNode valid.
            m_pNodeList.Sort(new LayerHelper.NodeComparer());
            DigAllTiles(bRecalculatePitchHeight, bModifyTerrain);

            m_bHasNodeListExpanded = true;
        }

        /// <summary>
        /// Add newly connected nodes to the pitch shape.
        /// </summary>
        /// <param name="pNodeList"></param>
        public void AttachNodeList(List<LayerHelper.LocationNode> pNodeList)
        {
            // A null list means SetNodeList has never run, so the pitch height must be averaged
            // from these nodes.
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

                // Only the new nodes are dug, at the existing pitch height, which is kept rather
                // than recalculated.
                DigTiles(pNodeList, true);

                // Update the client pitch grid with the additional node.
                foreach (LayerHelper.LocationNode node in pNodeList)
                {
                    PitchLayerManager.Instance().SetExcavationGrid(node, this);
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
                MessageBox.Show("ERROR: attempting to remove a node that the pitch shape does not have.");
                return;
            }

            List<LayerHelper.LocationNode> pNodeList = new List<LayerHelper.LocationNode>();
            pNodeList.Add(pNode);
            // Passing false restores the terrain under this one tile instead of keeping it dug.
            DigTiles(pNodeList, false);

            m_pNodeList.RemoveAt(position);
            // Make sure the pitch grid no longer has this node
            PitchLayerManager.Instance().SetExcavationGrid(pNode, null);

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
                // Removing a tile can cut the pitch into pieces, so connectivity is rechecked only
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
                    foreach (List<LayerHelper.LocationNode> pNodeList in pNodeListOfLists)
                    {
                        // Create a new PitchShape for each node list
                        PitchShape pPitch = EditorBase.ShapeManager.Instance().Create(typeof(PitchShape), null, false) as PitchShape;

                        // The setter adds back the drop of 60, so each piece keeps this pitch
                        // height. Example: a pitch height of 100 gives a mesh height of 40, which
                        // becomes 100 again.
                        pPitch.Height = GetMeshHeight();
                        // Recalculation is turned off so the height is not re-averaged from each
                        // piece's smaller set of tiles.
                        pPitch.SetNodeList(pNodeList, false, true);
                    }

                    // Remove self
                    EditorBase.ShapeManager.Instance().Remove(this, EditorBase.ShapeRemovalMethod_e.RecycleIntoLimbo);
                }
            }

            // The mesh is rebuilt once per Update for any of the three changes, and then all flags
            // are cleared together.
            if (m_bHasHeightChanged || m_bHasNodeListShrunk || m_bHasNodeListExpanded)
            {
                UpdateNativePitchMesh();

                m_bHasHeightChanged = false;
                m_bHasNodeListShrunk = false;
                m_bHasNodeListExpanded = false;
            }

            // The grid update waits until the grid is initialised; the flag stays set, so the
            // update retries on a later frame.
            if (m_bNeedsToUpdateGrid && (PitchLayerManager.Instance().Initialised))
            {
                UpdatePitchGrid();
                m_bNeedsToUpdateGrid = false;
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);

            // The version number lets the reader know which keys follow; it has to change whenever
            // keys are added or renamed.
            info.AddValue("PitchShape_Version", (short)2);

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

            info.AddValue("PitchHeight", m_fPitchHeight);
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
                NativeBridge.SetTiledMeshGUID(m_pNativeInstance, value);
            }
        }

        public override string TypeName
        {
            get { return "Pitch"; }
        }

        [Browsable(false)]
        public override EditorBase.Vector3f Scale
        {
            get
            {
                return base.Scale;
            }
            // The setter ignores its value, so a pitch's scale can never change.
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
        /// Height exposes the mesh surface, 60 below the stored pitch height, and setting it only
        /// marks the mesh for rebuild.
        /// </summary>
        public virtual float Height
        {
            get { return GetMeshHeight(); }
            set
            {
                m_fPitchHeight = GetMeshDrop() + value;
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
            get { return "Pitch"; }
        }

        #region Helper Functions

        private unsafe void ResetNativePitchMesh()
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
            // Pitches pass 8u where rivers pass 16u, and both use the same drop values.
            NativeBridge.ModifyTerrainTiles(pNodeAll, 8u, GetDigHeight(), m_fPitchHeight, bPreserveHeight);
        }

        private void DigAllTiles([MarshalAs(UnmanagedType.U1)] bool bRecalculatePitchHeight, [MarshalAs(UnmanagedType.U1)] bool bModifyTerrain)
        {
            if (bRecalculatePitchHeight)
            {
                CalculatePitchHeight();
            }

            if (bModifyTerrain)
            {
                DigTiles(m_pNodeList, true);
            }
        }

        private void CalculatePitchHeight()
        {
            m_fPitchHeight = NativeBridge.CalculateAverageNodeHeight(m_pNodeList);
        }

        // Ensures that when the mesh is modified, it never exposes the area around the tiles which are dug up.
        private float GetDigHeight()
        {
            // Example: a pitch height of 100 gives a dig height of -100, which is 140 below the
            // mesh at 40.
            return m_fPitchHeight - GetDigDrop();
        }

        // Overlap the dig area with the mesh area, which creates the embankment.
        private float GetMeshHeight()
        {
            return m_fPitchHeight - GetMeshDrop();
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
        private float m_fPitchHeight;
        private unsafe void* m_pNativeInstance;

        public unsafe PitchShape()
        {
            m_pNativeInstance = NativeBridge.CreateTiledMesh(8u);
            UpdateShapeName();
        }

        /// <summary>
        /// Reads what GetObjectData writes. The terrain was saved dug, so nothing is dug here; the mesh
        /// is built and the tiles are registered in the pitch grid on the next Update.
        /// </summary>
        public unsafe PitchShape(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
            m_pNativeInstance = NativeBridge.CreateTiledMesh(8u);
            info.GetInt16("PitchShape_Version");
            m_pNodeList = LayerHelper.ExcavationHelper.ReadNodeList(info);
            m_fPitchHeight = info.GetSingle("PitchHeight");
            m_bHasNodeListExpanded = true;
            m_bNeedsToUpdateGrid = true;
        }

        /// <summary>
        /// Covers the pitch's tiles with a new water mesh.
        /// </summary>
        private unsafe void UpdateNativePitchMesh()
        {
            ResetNativePitchMesh();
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

/*
 * Models a moat as a set of terrain tile nodes that are dug into the terrain and covered by a
 * native tiled water mesh. SetNodeList, AttachNodeList and DetachNode change the nodes. They dig
 * the tiles or pass them back to the terrain call, register or unregister tiles in the excavation
 * grid, and keep the list sorted with NodeComparer so that binary search works. They also set
 * dirty flags. Update consumes those flags: after a shrink it splits the moat into connected
 * pieces, then rebuilds the mesh, and it defers grid registration until the helper is initialised.
 * m_fMoatHeight is the base level, and the dig and water heights are derived from it by
 * subtracting fixed drops.
 */
using System;
using System.Collections.Generic;
using EditorBase;
using MapEditor.LayerHelper;
using System.Windows.Forms;

namespace MapEditor
{
    [global::System.Serializable]
    public partial class MoatShape : EditorBase.Shape
    {
        /// <summary>
        /// Registers every node in the excavation grid as owned by this moat; Update calls this
        /// after loading.
        /// </summary>
        public void UpdateMoatGrid()
        {
            foreach (LocationNode pNode in m_pNodeList)
            {
                LayerChangeHelper.Instance().SetExcavationGrid(pNode, this);
            }
        }
        public List<LocationNode> GetNodeList() { return m_pNodeList; }
        public void SetNodeList(List<LocationNode> pNodeList, bool bRecalculateMoatHeight, bool bModifyTerrain)
        {
            // The caller's list object itself is kept, not a copy, so the sorting and later
            // additions below change that list.
            m_pNodeList = pNodeList;
            
            foreach (LocationNode pNode in pNodeList)
            {
                LayerChangeHelper.Instance().SetExcavationGrid(pNode, this);
            }
                
            // The list must stay sorted, because DetachNode locates nodes with BinarySearch using
            // the same comparer.
            m_pNodeList.Sort(new NodeComparer());

            // The height is recalculated, when requested, before any digging, because DigTiles
            // reads m_fMoatHeight.
            DigAllTiles(bRecalculateMoatHeight, bModifyTerrain);


            m_bHasNodeListExpanded = true;
        }
        public void AttachNodeList(List<LocationNode> pNodeList)
        {
            // The first attach adopts the list, averages the node heights and digs every tile.
            if (m_pNodeList == null)
            {
                SetNodeList(pNodeList, true, true);
            }
            else
            {
                m_pNodeList.AddRange(pNodeList);

                m_pNodeList.Sort(new NodeComparer());

                // Only the new nodes are dug, at the existing moat height; the height is not
                // recalculated.
                DigTiles(pNodeList, true);

                foreach (LocationNode pNode in pNodeList)
                {
                    LayerChangeHelper.Instance().SetExcavationGrid(pNode, this);
                }

                m_bHasNodeListExpanded = true;
            }
        }
        public void AttachNode(LocationNode pNode)
        {
            List<LocationNode> l = new List<LocationNode>();
            l.Add(pNode);
            AttachNodeList(l);
        }
        public void DetachNode(LocationNode pNode)
        {
            // A negative index means the node is absent from the sorted list.
            int iIndex = m_pNodeList.BinarySearch(pNode,new NodeComparer());

            if (iIndex < 0)
            {
                System.Windows.Forms.MessageBox.Show("ERROR: attempting to remove a node that the moat shape does not have.");
                return;
            }

            List<LocationNode> l = new List<LocationNode>();
            l.Add(pNode);
            // The node goes to the terrain call with bPreserveHeight false while m_fMoatHeight is
            // still unchanged.
            DigTiles(l, false);
            
            m_pNodeList.RemoveAt(iIndex);
            // A null owner removes the node from the moat's grid registration.
            LayerChangeHelper.Instance().SetExcavationGrid(pNode, null);

            // The connectivity check is deferred to the next Update.
            m_bHasNodeListShrunk = true;
        }
        
        public override void Render()
        {

        }
        
        
        public override void Update()
        {
            if (m_bHasNodeListShrunk)
            {
                // If removing the middle of a three-node line yields two lists, two new moats are
                // created and this one is deleted. With one list, this moat is kept and only its
                // mesh is rebuilt below.
                List<List<LocationNode>> pLL = NativeBridge.SplitIntoConnectedNodeLists(m_pNodeList);
                if (pLL.Count == 0)
                {
                    ShapeManager.Instance().Remove(this, ShapeRemovalMethod_e.Delete);
                }
                else if (pLL.Count > 1)
                {
                    MoatShape pMS;

                    foreach (List<LocationNode> pL in pLL)
                    {
                        pMS = (MoatShape)ShapeManager.Instance().Create(typeof(MoatShape), null, false);
                        // Round trip: a base of 500 gives a mesh height of 440, and the setter
                        // adds 60 back, so the new piece's base is also 500.
                        pMS.Height = this.GetMeshHeight();
                        // Passing false keeps the copied height instead of averaging the piece's
                        // nodes, but the piece's tiles are still dug.
                        pMS.SetNodeList(pL, false, true);
                    }
                    ShapeManager.Instance().Remove(this, ShapeRemovalMethod_e.Delete);
                }
            }
            if (m_bHasHeightChanged || m_bHasNodeListShrunk || m_bHasNodeListExpanded)
            {
                // One mesh rebuild covers any combination of the three flags, which are then all
                // cleared.
                UpdateNativeMoatMesh();
                m_bHasHeightChanged = false;
                m_bHasNodeListShrunk = false;
                m_bHasNodeListExpanded = false;
            }
            // The flag stays set until the helper is initialised, so a later Update retries the
            // registration.
            if (m_bNeedsToUpdateGrid && LayerChangeHelper.Instance().Initialised)
            {
                UpdateMoatGrid();
                m_bNeedsToUpdateGrid = false;
            }
        }

        #region S E R I A L I S A T I O N

        public override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            // The data is read back by the deserialising constructor, which uses GetInt16 for the
            // version and ExcavationHelper.ReadNodeList for the nodes.
            info.AddValue("MoatShape_Version", (short)2);
            info.AddValue("NodeCount", m_pNodeList.Count);
           

            string strNode;
            int i = 0;
            foreach(LocationNode pNode in m_pNodeList)
            {
                // Keys run Node_0_X, Node_0_Y, Node_1_X and so on, in the sorted list order.
                strNode = "Node_" + i;
                info.AddValue(strNode + "_X", pNode.X);
                info.AddValue(strNode + "_Y", pNode.Y);
                ++i;
            }
            info.AddValue("MoatHeight", m_fMoatHeight);
        }

        #endregion

        #region OTHER INHERITED FUNCTIONS
        public override void Init()
        {
            base.Init();
        }
        public override void DeInit()
        {
            base.DeInit();
        }

        #endregion

        #region PROPERTIES
        [System.ComponentModel.Browsable(false)]
        public bool CanExport
        {
            get; set;
        }
 
        /// <summary>
        /// The GUID is stored in the native mesh, not in a managed field.
        /// </summary>
        public override long GUID
        {
            get
            {
                unsafe
                {
                    return NativeBridge.GetTiledMeshGUID(m_pNativeInstance);
                }
            }
            set
            {
                unsafe
                {
                    NativeBridge.SetTiledMeshGUID(m_pNativeInstance, value);
                }
            }
        }
        public override string TypeName
        {
            get { return "Moat"; }
        }
        [System.ComponentModel.Browsable(false)]
        public override EditorBase.Vector3f Scale
        {
            get
            {
                return base.Scale;
            }
            // The value is ignored, so a moat's scale cannot be changed.
            set
            {

            }
        }
        [System.ComponentModel.Browsable(false)]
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
        [System.ComponentModel.Browsable(false)]
        public override Vector3f Position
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



        
        public virtual float Height
        {
            set
            {
                // The value is the water-surface height: setting 440 stores a base of 500, which
                // gives a dig height of 300. Only the mesh is flagged for a rebuild; the terrain
                // is not dug again here.
                m_fMoatHeight = GetMeshDrop() + value;
                m_bHasHeightChanged = true;
                
            }
            get
            {
                return GetMeshHeight();
            }
        }

        #region TreeView
        [global::System.ComponentModel.Browsable(false)]
        public override bool DisplayInTreeView
        {
            get { return true; }
        }
        [global::System.ComponentModel.Browsable(false)]
        public override string TreeViewCategory
        {
            get { return "Moats"; }
        }
        #endregion   
        #endregion

        #region PRIVATE METHODS
        private unsafe void ResetNativeMoatMesh()
        {
            if (m_pNativeInstance != null)
            {
                NativeBridge.ResetTiledMesh(m_pNativeInstance);
                // The reset is followed by reapplying the water height to the mesh.
                UpdateShader();
            }
        }
        private void DigTiles(List<LocationNode> pNodeList, bool bPreserveHeight)
        {

            // The tiles are dug to the base minus 200; for example, a base of 500 digs to 300.
            NativeBridge.ModifyTerrainTiles(NativeBridge.BuildTileVertexList(pNodeList, 1), 128u, GetDigHeight(), m_fMoatHeight, bPreserveHeight);
        }
        private void DigAllTiles(bool bRecalculateMoatHeight, bool bModifyTerrain)
        {
            if (bRecalculateMoatHeight)
            {
                CalculateMoatHeight();
            }
            if (bModifyTerrain)
            {
                DigTiles(m_pNodeList, true);
            }
        }
        private void CalculateMoatHeight()
        {
            // The base height is the average of the node heights, as computed natively.
            m_fMoatHeight = NativeBridge.CalculateAverageNodeHeight(m_pNodeList);
        }
        private float GetDigHeight()
        {
            return (m_fMoatHeight - GetDigDrop());
        }
        private float GetMeshHeight()
        {
            return (m_fMoatHeight - GetMeshDrop());
        }
        private float GetDigDrop()
        {
            return 200.0f;
        }
        private float GetMeshDrop()
        {
            return 60.0f;
        }
        void UpdateShapeName()
        {
            // The name uses the native mesh GUID as it stands at construction.
            ShapeName = TypeName + "." + GUID;
        }
        #endregion
        #region Destructor
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool b)
        {
            if (b)
            {
                try
                {
                    // As with the markers, the event fires before base disposal, and the finally
                    // block keeps base disposal running if a handler throws.
                    if (this.OnMoatShapeDestroyed != null)
                    {
                        this.OnMoatShapeDestroyed(this);
                    }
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
        #endregion

        private List<LocationNode> m_pNodeList;
        private bool m_bHasHeightChanged;
        private bool m_bHasNodeListExpanded;
        private bool m_bHasNodeListShrunk;
        private bool m_bNeedsToUpdateGrid;
        private float m_fMoatHeight;
        private unsafe void* m_pNativeInstance;

        public unsafe MoatShape()
        {
            // m_pNodeList stays null until the first attach; AttachNodeList checks for this and
            // calls SetNodeList instead.
            m_pNativeInstance = NativeBridge.CreateTiledMesh(128u);
            UpdateShapeName();
        }

        /// <summary>
        /// Reads what GetObjectData writes. The terrain was saved dug, so nothing is dug here; the mesh
        /// is built and the tiles are registered in the moat grid on the next Update.
        /// </summary>
        public unsafe MoatShape(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt)
        {
            m_pNativeInstance = NativeBridge.CreateTiledMesh(128u);
            info.GetInt16("MoatShape_Version");
            m_pNodeList = ExcavationHelper.ReadNodeList(info);
            m_fMoatHeight = info.GetSingle("MoatHeight");
            m_bHasNodeListExpanded = true;
            m_bNeedsToUpdateGrid = true;
        }

        /// <summary>
        /// Covers the moat's tiles with a new water mesh.
        /// </summary>
        private unsafe void UpdateNativeMoatMesh()
        {
            ResetNativeMoatMesh();
            // The mesh is rebuilt from scratch from the whole node list, not patched.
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
        /// Raised when the moat is disposed.
        /// </summary>
        public event Action<MoatShape> OnMoatShapeDestroyed;
    }
}

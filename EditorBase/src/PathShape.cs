/*
 * Editor shape for a path built from PathNodeShape objects, where each node's native control point
 * is also registered with a native path object. The list m_arrNodes and the native path grow in
 * the same order, because AddNode and RemoveNode change both and then call UpdateNodeLocks. A new
 * shape gets its native path and three nodes in Init. A deserialized shape gets an empty native
 * path in its constructor and reattaches the restored nodes in OnDeserialization. The selection
 * bounding box is allocated in Init or OnDeserialization and freed on explicit disposal.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;

namespace EditorBase
{
    [Serializable]
    public class PathShape : Shape
    {
        /// <summary>
        /// Native path object; the native add, remove and position calls all go through this
        /// pointer.
        /// </summary>
        protected unsafe VisPath_cl* m_pNativeInstance;

        protected unsafe VisBoundingBox_cl* m_pSelectionBoundingBox;

        /// <summary>
        /// PathNodeShape objects in path order; GetObjectData saves one entry per node.
        /// </summary>
        protected ArrayList m_arrNodes;

        public unsafe PathShape()
        {
            // The native objects are created later, in Init, and not here.
            m_pNativeInstance = null;
            m_pSelectionBoundingBox = null;
            try
            {
                // If creating the list throws, the base part is disposed before the exception is
                // rethrown.
                m_arrNodes = new ArrayList();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Restores the node list and creates an empty native path; the nodes join it in
        /// OnDeserialization, once they are restored themselves (they refer back to the path).
        /// </summary>
        public unsafe PathShape(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
            m_arrNodes = new ArrayList();
            m_pNativeInstance = NativeMethods.VisPath_cl_Construct((VisPath_cl*)NativeMethods.VBaseAlloc_rel(360u), 2, 0, 0);
            // GetObjectData writes the count as a short, so it is read back with GetInt16. A count
            // of 3 reads the keys PathNode0, PathNode1 and PathNode2.
            short iCount = info.GetInt16("PathNodeCount");
            for (int i = 0; i < iCount; i++)
            {
                // Nodes are restored as plain objects and are cast to PathNodeShape only in
                // OnDeserialization.
                m_arrNodes.Add(info.GetValue("PathNode" + i, typeof(object)));
            }
        }

        public override unsafe void Init()
        {
            // Allocates the selection box and fills it inverted: the min corner at float.MaxValue
            // and the corner 16 bytes on at float.MinValue, so it holds no point yet.
            VisBoundingBox_cl* pBox = (VisBoundingBox_cl*)NativeMethods.VBaseAlloc_rel(32u);
            try
            {
                if (pBox != null)
                {
                    *(float*)pBox = float.MaxValue;
                    *(float*)((byte*)pBox + 4) = float.MaxValue;
                    *(float*)((byte*)pBox + 8) = float.MaxValue;
                    *(float*)((byte*)pBox + 12) = 1f;
                    VisVector_cl* pMax = (VisVector_cl*)((byte*)pBox + 16);
                    *(float*)pMax = float.MinValue;
                    *(float*)((byte*)pMax + 4) = float.MinValue;
                    *(float*)((byte*)pMax + 8) = float.MinValue;
                    *(float*)((byte*)pMax + 12) = 1f;
                }
            }
            catch
            {
                // If filling the box throws, it is released before the exception is rethrown.
                NativeMethods.delete(pBox);
                throw;
            }
            m_pSelectionBoundingBox = pBox;
            VisPath_cl* pPathMemory = (VisPath_cl*)NativeMethods.VBaseAlloc_rel(360u);
            try
            {
                // A null allocation leaves m_pNativeInstance null instead of constructing into it.
                m_pNativeInstance = ((pPathMemory != null) ? NativeMethods.VisPath_cl_Construct(pPathMemory, 2, 0, 0) : null);
            }
            catch
            {
                if (pPathMemory != null)
                {
                    NativeMethods.VisPath_cl_DeleteDtor(pPathMemory);
                }
                throw;
            }
            // Every new path starts with three nodes along X at 0, 250 and 500. With three nodes,
            // UpdateNodeLocks leaves them all deletable.
            AddNode(new Vector3f(0f, 0f, 0f));
            AddNode(new Vector3f(250f, 0f, 0f));
            AddNode(new Vector3f(500f, 0f, 0f));
        }

        private unsafe void DeInitNative()
        {
            // Frees the selection box and nulls the field, so a second call does nothing.
            VisBoundingBox_cl* pBox = m_pSelectionBoundingBox;
            if (pBox != null)
            {
                NativeMethods.VBaseDealloc_rel(pBox);
                m_pSelectionBoundingBox = null;
            }
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            // Writes a version tag, the node count as a short and each node under PathNode0,
            // PathNode1 and so on; the deserialization constructor reads the same keys.
            info.AddValue("PathShape_Version", (short)1);
            info.AddValue("PathNodeCount", (short)m_arrNodes.Count);
            for (int i = 0; i < m_arrNodes.Count; i++)
            {
                info.AddValue("PathNode" + i, m_arrNodes[i]);
            }
        }

        public override unsafe void OnDeserialization(object sender)
        {
            // Runs after the whole object graph is restored, so every node is complete. It
            // rebuilds the selection box as Init does, then adds each node's control point to the
            // native path in list order.
            base.OnDeserialization(sender);
            VisBoundingBox_cl* pBox = (VisBoundingBox_cl*)NativeMethods.VBaseAlloc_rel(32u);
            try
            {
                if (pBox != null)
                {
                    *(float*)pBox = float.MaxValue;
                    *(float*)((byte*)pBox + 4) = float.MaxValue;
                    *(float*)((byte*)pBox + 8) = float.MaxValue;
                    *(float*)((byte*)pBox + 12) = 1f;
                    VisVector_cl* pMax = (VisVector_cl*)((byte*)pBox + 16);
                    *(float*)pMax = float.MinValue;
                    *(float*)((byte*)pMax + 4) = float.MinValue;
                    *(float*)((byte*)pMax + 8) = float.MinValue;
                    *(float*)((byte*)pMax + 12) = 1f;
                }
            }
            catch
            {
                NativeMethods.delete(pBox);
                throw;
            }
            m_pSelectionBoundingBox = pBox;
            foreach (PathNodeShape pNode in m_arrNodes)
            {
                NativeMethods.VisPath_cl_AddControlPoint(m_pNativeInstance, pNode.NativeInstance);
            }
            // Reassigning Position runs the setter below, which pushes the restored position into
            // the native path.
            Position = Position;
        }

        public override XmlElement Export(XmlDocument pDocument, XmlElement pParent)
        {
            // Writes an element named after the shape with a pathnodes child, into which each node
            // exports itself in list order.
            XmlElement pElement = pDocument.CreateElement(TypeName.ToLower());
            pElement.SetAttribute("name", m_strShapeName);
            XmlElement pNodesElement = pDocument.CreateElement("pathnodes");
            int count = m_arrNodes.Count;
            for (int i = 0; i < count; i++)
            {
                ((PathNodeShape)m_arrNodes[i]).Export(pDocument, pNodesElement);
            }
            pElement.AppendChild(pNodesElement);
            pParent.AppendChild(pElement);
            return pElement;
        }

        public override string TypeName => "Path";

        [Browsable(false)]
        public unsafe VisPath_cl* NativeInstance => m_pNativeInstance;

        [Browsable(false)]
        public override bool Visible
        {
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                base.Visible = value;
            }
        }

        [Browsable(false)]
        public override unsafe VisBoundingBox_cl* SelectionBoundingBox => m_pSelectionBoundingBox;

        public override unsafe Vector3f Position
        {
            set
            {
                base.Position = value;
                // Keeps the native path at the same position as the editor shape.
                NativeMethods.VisObject3D_cl_SetPosition((VisObject3D_cl*)m_pNativeInstance, value.NativeInstance);
            }
        }

        [Category("Points")]
        [DisplayName("Point Count")]
        [Description("Number of points on the path")]
        public unsafe int NodeCount => *(int*)((byte*)m_pNativeInstance + 304);

        public unsafe void AddNode(Vector3f vPosition)
        {
            // The ShapeManager builds the node with this path as its constructor argument. The
            // node joins the list, gets its position and only then adds its control point to the
            // native path.
            object[] parameters = new object[1] { this };
            PathNodeShape pNode = (PathNodeShape)ShapeManager.Instance().Create(typeof(PathNodeShape), parameters, false);
            m_arrNodes.Add(pNode);
            pNode.Position = vPosition;
            NativeMethods.VisPath_cl_AddControlPoint(m_pNativeInstance, pNode.NativeInstance);
            UpdateNodeLocks();
        }

        /// <summary>
        /// Takes the node off the path; bDestroyShape also removes the node shape from the scene.
        /// </summary>
        public unsafe void RemoveNode(PathNodeShape pNode, bool bDestroyShape)
        {
            // The node leaves both the list and the native path before it is destroyed, and the
            // delete locks are recomputed for the smaller count.
            m_arrNodes.Remove(pNode);
            m_pNativeInstance->RemovePathNode(pNode.NativeInstance);
            UpdateNodeLocks();
            if (bDestroyShape)
            {
                ShapeManager.Instance().Remove(pNode, ShapeRemovalMethod_e.DESTROY_NOW);
            }
        }

        private void UpdateNodeLocks()
        {
            int count = m_arrNodes.Count;
            // With 3 nodes every node may be deleted. After one is deleted, the remaining 2 are
            // locked, so manual deletion never leaves fewer than two.
            bool bCanDelete = count > 2;
            for (int i = 0; i < count; i++)
            {
                ((Shape)m_arrNodes[i]).CanManuallyDelete = bCanDelete;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // On explicit disposal the selection box is freed, and the finally block runs the base
            // disposal even if that throws. Finalization only disposes the base.
            if (disposing)
            {
                try
                {
                    DeInitNative();
                }
                finally
                {
                    base.Dispose(disposing: true);
                }
                return;
            }
            base.Dispose(disposing: false);
        }
    }
}

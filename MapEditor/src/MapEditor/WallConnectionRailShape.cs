/*
 * Keeps a wall rail as a managed list of point shapes mirrored in a native rail object, with the
 * rail's closed flag and embed distance held only on the native side. Both constructors build the
 * point list and the native objects; Init then registers a terrain callback handler, whose terrain
 * changes are handled in OnTerrainChanged by asking each point to re-snap itself. Saving writes
 * the rail settings plus a PointCount and one PointN key per point, and loading re-adds those
 * points through AddPoint before OnDeserialization calls Init. Disposing with true frees the
 * handler, native rail and bounding box.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using MapEditor.TerrainHelper;
using System.Runtime.Serialization;
using EditorBase;

namespace MapEditor
{
    [Serializable()]
    public partial class WallConnectionRailShape : Shape, ITerrainChangeHandler
    {
        [Browsable(false)]
        public bool CanExport
        {
            get { return m_bCanExport; }
            set { m_bCanExport = value; }
        }

        [Browsable(false)]
        public new string ShapeName
        {
            get { return m_strShapeName; }
            set { m_strShapeName = value; }
        }
        
        /// <summary>
        /// ClosedShape and EmbedDistance forward to the native rail, so CreateNativeInstance has to
        /// run before they are read in; if any step throws, base disposal runs and the exception
        /// propagates.
        /// </summary>
        public WallConnectionRailShape(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            // The list is made before any point is loaded, because AddPoint writes into it.
            m_lstPoints = new List<WallConnectionRailPointShape>();
            bool success = false;
            try
            {
                CreateNativeInstance();

                // The version is read only to check the key is present.
                info.GetInt32("WallConnectionRailShape_Version");

                EmbedDistance = info.GetSingle("EmbedDistance");

                ClosedShape = info.GetBoolean("ClosedShape");

                // The count is read again on every pass; it must match the number of PointN keys
                // written.
                for (int i = 0; i < info.GetInt16("PointCount"); ++i)
                {
                    WallConnectionRailPointShape wallPoint = (WallConnectionRailPointShape)info.GetValue("Point" + i, typeof(WallConnectionRailPointShape));

                    // Points are added in key order, so the managed list and the native rail keep
                    // the saved order.
                    AddPoint(wallPoint);
                }
                success = true;
            }
            finally
            {
                if (!success)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// A new rail starts with no points and no terrain handler until Init is called.
        /// </summary>
        public WallConnectionRailShape()
        {
            m_lstPoints = new List<WallConnectionRailPointShape>();
            bool success = false;
            try
            {
                CreateNativeInstance();
                success = true;
            }
            finally
            {
                if (!success)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Each pointer is nulled after it is freed, so a repeated call frees nothing twice; the
        /// point shapes in m_lstPoints are not disposed here.
        /// </summary>
        private unsafe void OnDestroy()
        {
            if (m_pCallbackHandler != null)
            {
                TerrainCallbackHandler.Destroy(m_pCallbackHandler);
                m_pCallbackHandler = null;
            }
            if (m_pNativeInstance != null)
            {
                Module1.delete(m_pNativeInstance);
                m_pNativeInstance = null;
            }
            if (m_pBoundingBox != null)
            {
                Module1.delete(m_pBoundingBox);
                m_pBoundingBox = null;
            }
        }

        public override unsafe void Init()
        {
            base.Init();

            // Register this shape to receive notification of terrain changes
            if (m_pCallbackHandler == null)
            {
                // Registers only once; a second Init keeps the handler it already has.
                TerrainCallbackHandler* pHandler = (TerrainCallbackHandler*)Module1.VBaseAlloc_rel(sizeof(TerrainCallbackHandler));
                try
                {
                    // The handler is built in place in the allocated memory with this rail passed
                    // in, and is stored only if construction returns.
                    m_pCallbackHandler = Module1.TerrainCallbackHandler_TerrainCallbackHandler(pHandler, this);
                }
                catch
                {
                    // Memory allocated here is freed if wrapping it fails, and the exception still
                    // propagates.
                    Module1.delete(pHandler);
                    throw;
                }
            }
        }


        /// <summary>
        /// The terrain data is not inspected; every point re-snaps, and points with DropToGround
        /// off stay put. For example, a point at (10, 20, 5) over ground of height 8 moves to (10,
        /// 20, 8).
        /// </summary>
        public virtual unsafe void OnTerrainChanged(StrongholdBase.TerrainModifiedDataObject* pTerrainData)
        {
            foreach (WallConnectionRailPointShape pPoint in m_lstPoints)
            {
                pPoint.OnTerrainModified();
            }
        }

        public override void GetObjectData( SerializationInfo info, StreamingContext ctxt )
        {
            base.GetObjectData( info, ctxt );

            // The loading constructor only checks that this key exists; it does not branch on the
            // number.
            info.AddValue( "WallConnectionRailShape_Version", 1 );

            info.AddValue( "Position", Position );

            info.AddValue( "EmbedDistance", EmbedDistance );

            info.AddValue( "ClosedShape", ClosedShape );

            // The count is saved as Int16, so more than 32767 points would not round-trip.
            info.AddValue( "PointCount", (Int16)m_lstPoints.Count );

            // Keys run Point0 to Point(n-1) in list order; three points give Point0, Point1 and
            // Point2 with PointCount 3.
            int i = 0;
            foreach (WallConnectionRailPointShape pPoint in m_lstPoints)
            {
                info.AddValue( "Point" + i, pPoint );

                ++i;
            }
        }

        public override void OnDeserialization( Object sender )
        {
            base.OnDeserialization(sender);

            // Init runs after load so loaded rails get terrain callbacks like new ones.
            Init();

            return;
        }

        public unsafe void AddPoint(WallConnectionRailPointShape pPoint)
        {
            m_lstPoints.Add(pPoint);
            pPoint.OwnerRail = this;

            Module1.WallConnectionRail_AddPoint(m_pNativeInstance, pPoint.GetNativeInstance());
        }

        /// <summary>
        /// Removing a point that is not in the list leaves the list unchanged, because the result
        /// of List.Remove is ignored.
        /// </summary>
        public unsafe void RemovePoint(WallConnectionRailPointShape pPoint)
        {
            // The native rail drops the point first, then the managed list. The point's OwnerRail
            // is left as it was.
            Module1.WallConnectionRail_RemovePoint(m_pNativeInstance, pPoint.GetNativeInstance());

            m_lstPoints.Remove(pPoint);
        }

        /// <summary>
        /// There is no managed copy of this value, so it can only be read or set while the native
        /// rail exists.
        /// </summary>
        public unsafe bool ClosedShape
        {
            get { return Module1.WallConnectionRail_IsClosedShape(m_pNativeInstance); }
            set { Module1.WallConnectionRail_SetClosedShape(m_pNativeInstance, value); }
        }

        public unsafe float EmbedDistance
        {
            get { return Module1.WallConnectionRail_GetEmbedDistance(m_pNativeInstance); }
            set { Module1.WallConnectionRail_SetEmbedDistance(m_pNativeInstance, value); }
        }

        unsafe private void CreateNativeInstance()
        {
            // The box starts empty and inverted, with min at the largest float and max at the
            // smallest, so the first point it is grown by becomes both min and max.
            VisBoundingBox_cl* pBoundingBox = (VisBoundingBox_cl*)Module1.VBaseAlloc_rel(sizeof(VisBoundingBox_cl));
            try
            {
                // Initialise the bounding box
                pBoundingBox->m_vMin.x = Single.MaxValue;
                pBoundingBox->m_vMin.y = Single.MaxValue;
                pBoundingBox->m_vMin.z = Single.MaxValue;
                pBoundingBox->m_vMin.w = 1f;

                pBoundingBox->m_vMax.x = Single.MinValue;
                pBoundingBox->m_vMax.y = Single.MinValue;
                pBoundingBox->m_vMax.z = Single.MinValue;
                pBoundingBox->m_vMax.w = 1f;

                // Stored only once every field is set, so the member never refers to a
                // half-initialised box.
                m_pBoundingBox = pBoundingBox;
            }
            catch
            {
                Module1.delete(pBoundingBox);
                throw;
            }

            // If the native constructor throws, its raw memory is freed, but the bounding box made
            // above stays in m_pBoundingBox.
            StrongholdBase.WallConnectionRail* pNewInstance = (StrongholdBase.WallConnectionRail*)Module1.VBaseAlloc_rel(sizeof(StrongholdBase.WallConnectionRail));
            try
            {
                m_pNativeInstance = Module1.WallConnectionRail_WallConnectionRail(pNewInstance);
            }
            catch
            {
                Module1.delete(pNewInstance);
                throw;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose( bool b )
        {
            // Native memory is freed only on the disposing path; the finalizer path calls
            // base.Dispose(false) and leaves OnDestroy unrun.
            if ( b )
            {
                try
                {
                    OnDestroy();
                }
                finally
                {
                    base.Dispose( true );
                }
            }
            else
            {
                base.Dispose( false );
            }
        }
    }

    public partial class WallConnectionRailShape
    {
        /// <summary>
        /// Kept in the same order as the native rail's points; AddPoint and RemovePoint update both
        /// sides together.
        /// </summary>
        private List<WallConnectionRailPointShape> m_lstPoints;
        private unsafe TerrainCallbackHandler* m_pCallbackHandler;
        private unsafe VisBoundingBox_cl* m_pBoundingBox;
        private unsafe StrongholdBase.WallConnectionRail* m_pNativeInstance;

        /// <summary>
        /// Rails and their point shapes appear under the same "Wall Rails" tree view category.
        /// </summary>
        [Browsable(false)]
        public override bool DisplayInTreeView
        {
            get { return true; }
        }

        [Browsable(false)]
        public override string TreeViewCategory
        {
            get { return "Wall Rails"; }
        }

        public override string TypeName
        {
            get { return "WallConnectionRail"; }
        }
    }
}

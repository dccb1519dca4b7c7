/*
 * Editor shape for a point on a wall connection rail. It owns a native rail point and a pin
 * entity, both allocated in native memory when the shape is built. Setting Position updates the
 * base shape, the pin and the native point together, and when DropToGround is on,
 * OnTerrainModified snaps the point's height to the terrain or water below. The shape saves its
 * position and drop flag under version 2, and saved data older than that loads with the flag off.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using EditorBase;
using System.ComponentModel;

namespace MapEditor
{
    [Serializable()]
    public partial class WallConnectionRailPointShape : Shape
    {
        [Browsable(false)]
        public bool CanExport
        {
            get { return m_bCanExport; }
            set { m_bCanExport = value; }
        }

        /// <summary>
        /// Hides the base ShapeName with this class's stored name and keeps it out of the property
        /// grid.
        /// </summary>
        [Browsable(false)]
        public new string ShapeName
        {
            get { return m_strShapeName; }
            set { m_strShapeName = value; }
        }
        
        public WallConnectionRailPointShape(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {
            bool success = false;
            try
            {
                // The native point must exist before Position is assigned, because the Position
                // setter writes into it and into the pin.
                CreateNativeInstance();

                // Only data of version 2 or later holds DropToGround.
                Int32 majorVersion = info.GetInt32("WallConnectionRailPointShape_Version");

                Position = (Vector3f)info.GetValue("Position", typeof(Vector3f));

                if (majorVersion >= 2)
                {
                    DropToGround = info.GetBoolean("DropToGround");
                }
                else
                {
                    // Assigning through the property calls OnTerrainModified, which does nothing
                    // while the flag is off.
                    DropToGround = false;
                }
                success = true;
            }
            finally
            {
                // On any failure the base shape is disposed and the exception propagates.
                if (!success)
                {
                    base.Dispose(true);
                }
            }
        }

        public WallConnectionRailPointShape()
        {
            // New points drop to the ground by default. The field is set directly, so no height
            // lookup runs before the native point exists.
            m_bDropToGround = true;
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

        public override void GetObjectData( SerializationInfo info, StreamingContext ctxt )
        {
            base.GetObjectData( info, ctxt );

            // The version is written as an int, and the loading constructor reads it with
            // GetInt32.
            info.AddValue( "WallConnectionRailPointShape_Version", 2 );

            info.AddValue( "Position", Position );

            info.AddValue( "DropToGround", DropToGround );
        }

        /// <summary>
        /// Native memory is freed only on an explicit Dispose; the finally disposes the base shape
        /// even if freeing throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose( bool b )
        {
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

        unsafe private void OnDestroy()
        {
            // Frees the native rail point and nulls the pointer, so a repeated call and
            // OnTerrainModified both see it gone.
            if ( m_pNativeInstance != null )
            {
                Module1.VBaseDealloc_rel( m_pNativeInstance );
                m_pNativeInstance = null;
            }
        }

        public unsafe StrongholdBase.WallConnectionRailPoint* GetNativeInstance()
        {
            return m_pNativeInstance;
        }

        /// <summary>
        /// Only the setter is overridden; the getter comes from the base shape.
        /// </summary>
        public override unsafe Vector3f Position
        {
            set
            {
                // The base position is stored first, and the pin and the native point then receive
                // the same vector.
                base.Position = value;

                // update the pin entity's position
                Natives.VisObject3D_cl_SetPosition(m_pPinEntity, value.NativeInstance);

                *(VisVector_cl*)m_pNativeInstance = *value.NativeInstance;
            }
        }

        public bool DropToGround
        {
            get
            {
                return m_bDropToGround;
            }
            set
            {
                m_bDropToGround = value;

                // Turning the flag on snaps the point to the ground at once.
                OnTerrainModified();
            }
        }

        /// <summary>
        /// The rail this point belongs to; the point itself only stores the reference.
        /// </summary>
        public WallConnectionRailShape OwnerRail
        {
            get { return m_oOwnerRail; }
            set { m_oOwnerRail = value; }
        }
    }

    public partial class WallConnectionRailPointShape
    {
        private unsafe StrongholdBase.WallConnectionRailPoint* m_pNativeInstance;
        private unsafe VisObject3D_cl* m_pPinEntity;
        private WallConnectionRailShape m_oOwnerRail;
        private bool m_bDropToGround;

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
            get { return "WallConnectionRailPoint"; }
        }

        /// <summary>
        /// Creates the native rail point, whose position is its first four floats, and the pin that
        /// shows it.
        /// </summary>
        private unsafe void CreateNativeInstance()
        {
            m_pNativeInstance = (StrongholdBase.WallConnectionRailPoint*)Module1.VBaseAlloc_rel(sizeof(StrongholdBase.WallConnectionRailPoint));
            m_pPinEntity = (VisObject3D_cl*)Module1.VBaseAlloc_rel(sizeof(VisObject3D_cl));
        }

        /// <summary>
        /// A point that drops to the ground is moved up or down to the terrain or water height
        /// below it; X and Y stay the same.
        /// </summary>
        public unsafe void OnTerrainModified()
        {
            if (m_bDropToGround && m_pNativeInstance != null)
            {
                // Copies the current position, replaces only Z with the ground or water height
                // there, and assigns it back through Position so that the pin and the native point
                // follow.
                Vector3f vPosition = new Vector3f(Position);
                vPosition.Z = SimInterface.getTerrainHeightOrWater(SimInterface.getRoot(), vPosition.NativeInstance, 0);
                Position = vPosition;
            }
        }
    }
}

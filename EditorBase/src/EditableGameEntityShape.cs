/*
 * Holds the editable settings of a game entity and moves them through three paths: binary
 * serialization (GetObjectData and the matching constructor), XML export, and property-grid
 * editing through the attributed properties. The settings are class, script, model, default
 * animation, hull and ragdoll files, type groups, the think-function flag and the wall-snap
 * options. Each path calls the base class first, so base state is written or read before this
 * class's own fields. The wall-snap options live in one struct; the grid shows its integer codes
 * as names and the export writes them as numbers.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms.Design;
using System.Xml;

namespace EditorBase
{
    [Serializable]
    public class EditableGameEntityShape : GameEntityShape
    {
        /// <summary>
        /// Wall-snap options kept together so they serialize as one value under the key m_wallSnap.
        /// Because it is a struct, the properties below assign its fields through m_wallSnap itself
        /// rather than through a copy.
        /// </summary>
        [Serializable]
        public struct WallSnap_t
        {
            /// <summary>
            /// Snap mode code: 0 Disabled, 1 Center, 2 Bounding Box, as mapped by WallSnapType.
            /// </summary>
            public int m_iType;

            /// <summary>
            /// Connection point code: 0 None, 1 Up, 2 Down, 3 Up and Down, as mapped by
            /// WallSnapConnectionPoints.
            /// </summary>
            public int m_iConnectionPointType;

            public bool m_bWallGap;

            /// <summary>
            /// How far the entity embeds into a wall; exported as text under embed_offset.
            /// </summary>
            public float m_fEmbedOffset;
        }

        protected string m_strClass;

        protected string m_strScript;

        protected string m_strModel;

        protected string m_strAutoAnimation;

        protected string m_strHullFilename;

        protected string m_strRagdollFilename;

        protected string m_strTypeGroups;

        protected bool m_bThinkFunctionEnabled;

        protected WallSnap_t m_wallSnap;

        protected FootprintShape m_pFootprintShape;

        public EditableGameEntityShape()
        {
        }

        /// <summary>
        /// Deserialization constructor. The base restores its own state first, then each field is
        /// read back by the same key GetObjectData wrote. A key renamed in one place must be
        /// renamed in the other, or reading throws for the missing name.
        /// </summary>
        public EditableGameEntityShape(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
            m_strClass = info.GetString("m_strClass");
            m_strScript = info.GetString("m_strScript");
            m_strModel = info.GetString("m_strModel");
            m_strHullFilename = info.GetString("m_strHullFilename");
            m_strRagdollFilename = info.GetString("m_strRagdollFilename");
            m_strTypeGroups = info.GetString("m_strTypeGroups");
            m_bThinkFunctionEnabled = info.GetBoolean("m_bThinkFunctionEnabled");
            // GetValue returns object, so the stored struct is unboxed with a cast to WallSnap_t.
            m_wallSnap = (WallSnap_t)info.GetValue("m_wallSnap", typeof(WallSnap_t));
            m_strAutoAnimation = info.GetString("m_strAutoAnimation");
        }

        private void Cleanup()
        {
        }

        public override void Init()
        {
            base.Init();
        }

        /// <summary>
        /// Writes base data first, then a version number and each field under its own name; the
        /// wall-snap struct goes in as a single value.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
            // The version is stored as a short with the value 6, under a key named for this class.
            info.AddValue("EditableGameEntityShape_Version", (short)6);
            info.AddValue("m_strClass", m_strClass);
            info.AddValue("m_strScript", m_strScript);
            info.AddValue("m_strModel", m_strModel);
            info.AddValue("m_strHullFilename", m_strHullFilename);
            info.AddValue("m_strRagdollFilename", m_strRagdollFilename);
            info.AddValue("m_strTypeGroups", m_strTypeGroups);
            info.AddValue("m_bThinkFunctionEnabled", m_bThinkFunctionEnabled);
            info.AddValue("m_wallSnap", m_wallSnap);
            info.AddValue("m_strAutoAnimation", m_strAutoAnimation);
        }

        /// <summary>
        /// Adds this entity's settings to the element that base.Export returns. The class and
        /// groups become attributes, followed by model, auto_animation, scripting, physics,
        /// thinkfunction and wallsnap child elements in that order.
        /// </summary>
        public override XmlElement Export(XmlDocument pDocument, XmlElement pParent)
        {
            pParent = base.Export(pDocument, pParent);
            pParent.SetAttribute("class", m_strClass);
            pParent.SetAttribute("groups", m_strTypeGroups);
            XmlElement pElementModel = pDocument.CreateElement("model");
            pElementModel.SetAttribute("name", m_strModel);
            pParent.AppendChild(pElementModel);
            XmlElement pElementAutoAnimation = pDocument.CreateElement("auto_animation");
            pElementAutoAnimation.SetAttribute("name", m_strAutoAnimation);
            pParent.AppendChild(pElementAutoAnimation);
            XmlElement pElementScripting = pDocument.CreateElement("scripting");
            pElementScripting.SetAttribute("path", m_strScript);
            pParent.AppendChild(pElementScripting);
            XmlElement pElementPhysics = pDocument.CreateElement("physics");
            pElementPhysics.SetAttribute("hull", m_strHullFilename);
            pElementPhysics.SetAttribute("ragdoll", m_strRagdollFilename);
            pParent.AppendChild(pElementPhysics);
            XmlElement pElementThinkFunction = pDocument.CreateElement("thinkfunction");
            // Convert.ToString of a bool gives "True" or "False".
            pElementThinkFunction.SetAttribute("enabled", Convert.ToString(m_bThinkFunctionEnabled));
            pParent.AppendChild(pElementThinkFunction);
            // AppendChild on a node already under pParent removes it and appends it again at the
            // end. The repeated calls below therefore still leave a single wallsnap element
            // carrying all four attributes.
            XmlElement pElementWallSnap = pDocument.CreateElement("wallsnap");
            pElementWallSnap.SetAttribute("type", Convert.ToString(m_wallSnap.m_iType));
            pParent.AppendChild(pElementWallSnap);
            pElementWallSnap.SetAttribute("connection_points", Convert.ToString(m_wallSnap.m_iConnectionPointType));
            pParent.AppendChild(pElementWallSnap);
            // The gap flag goes through Convert.ToInt16 first, so it is written as "1" or "0"
            // rather than "True" or "False" as in thinkfunction.
            pElementWallSnap.SetAttribute("wall_gap", Convert.ToString(Convert.ToInt16(m_wallSnap.m_bWallGap)));
            pParent.AppendChild(pElementWallSnap);
            // Convert.ToString formats the float with the current culture, so 0.5 is written as
            // "0.5" or "0,5" depending on that culture.
            pElementWallSnap.SetAttribute("embed_offset", Convert.ToString(m_wallSnap.m_fEmbedOffset));
            pParent.AppendChild(pElementWallSnap);
            return pParent;
        }

        public override string TypeName => "Generic";

        /// <summary>
        /// Hidden from the property grid and marked read-only there, yet the setter stays public
        /// for code.
        /// </summary>
        [ReadOnly(true)]
        [Description("Sets the base class of the entity.  Only modify this if your entity requires the use of a custom class provided by the programming team.")]
        [Browsable(false)]
        [Category("General")]
        public string Class
        {
            get
            {
                return m_strClass;
            }
            set
            {
                m_strClass = value;
            }
        }

        [Category("General")]
        [Description("Sets the model of the entity.")]
        [TypeConverter(typeof(ModelConverter))]
        public string Model { get => m_strModel; set => m_strModel = value; }

        [DisplayName("Auto Animation")]
        [Description("Sets the default animation to play.")]
        [Category("General")]
        public string AutoAnimation
        {
            get
            {
                return m_strAutoAnimation;
            }
            set
            {
                m_strAutoAnimation = value;
            }
        }

        [Category("General")]
        [DisplayName("Type Groups")]
        [Description("Groups which this entity are a part of.  Comma(,) delimited.")]
        public string TypeGroups
        {
            get
            {
                return m_strTypeGroups;
            }
            set
            {
                m_strTypeGroups = value;
            }
        }

        /// <summary>
        /// Get-only, so the grid shows it with no way to assign it; within this class m_strScript
        /// is set only by deserialization.
        /// </summary>
        [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
        [Category("Scripting")]
        [Description("Sets the script file which this entity will use.")]
        public string Script => m_strScript;

        [DisplayName("Hull Filename")]
        [TypeConverter(typeof(PhysicsConverter))]
        [Category("Physics")]
        [Description("Sets the physics file which this entity will use as a collision mesh.")]
        public string HullFilename
        {
            get
            {
                return m_strHullFilename;
            }
            set
            {
                m_strHullFilename = value;
            }
        }

        [DisplayName("Ragdoll Filename")]
        [TypeConverter(typeof(PhysicsConverter))]
        [Description("Sets the ragdoll file for this entity.")]
        [Category("Physics")]
        public string RagdollFilename
        {
            get
            {
                return m_strRagdollFilename;
            }
            set
            {
                m_strRagdollFilename = value;
            }
        }

        [Description("Sets whether or not the ThinkFunction is enabled for this entity. Entities that are used purely for decoration (ie. trees, rocks) should have this disabled.")]
        [Category("ThinkFunction")]
        [DisplayName("ThinkFunction Enabled")]
        public bool ThinkFunctionEnabled
        {
            // U1 marshals the bool as a single byte.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_bThinkFunctionEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_bThinkFunctionEnabled = value;
            }
        }

        [TypeConverter(typeof(WallSnapTypeConverter))]
        [Category("Wall Snap")]
        [Description("Determines how this entity will snap to walls.")]
        [DisplayName("Type")]
        public string WallSnapType
        {
            get
            {
                // Codes outside 0–2 display as "Disabled" but keep their stored value; a
                // deserialized 5, for example, shows "Disabled" and stays 5 until a name is set.
                switch (m_wallSnap.m_iType)
                {
                    case 0:
                        return "Disabled";
                    case 1:
                        return "Center";
                    case 2:
                        return "Bounding Box";
                    default:
                        return "Disabled";
                }
            }
            set
            {
                // Each known name sets its code. Any other string, including null, matches none of
                // the tests and leaves the code unchanged.
                if (value == "Disabled")
                {
                    m_wallSnap.m_iType = 0;
                }
                if (value == "Center")
                {
                    m_wallSnap.m_iType = 1;
                }
                if (value == "Bounding Box")
                {
                    m_wallSnap.m_iType = 2;
                }
            }
        }

        [DisplayName("Connection Points")]
        [Category("Wall Snap")]
        [Description("Sets the number of wall-snap connection points.")]
        [TypeConverter(typeof(WallSnapConnectionPointTypeConverter))]
        public string WallSnapConnectionPoints
        {
            get
            {
                // Codes outside 0–3 show as "None" without being changed.
                switch (m_wallSnap.m_iConnectionPointType)
                {
                    case 0:
                        return "None";
                    case 1:
                        return "Up";
                    case 2:
                        return "Down";
                    case 3:
                        return "Up and Down";
                    default:
                        return "None";
                }
            }
            set
            {
                // "Up and Down" maps to 3; an unknown string leaves m_iConnectionPointType as it
                // was.
                if (value == "None")
                {
                    m_wallSnap.m_iConnectionPointType = 0;
                }
                if (value == "Up")
                {
                    m_wallSnap.m_iConnectionPointType = 1;
                }
                if (value == "Down")
                {
                    m_wallSnap.m_iConnectionPointType = 2;
                }
                if (value == "Up and Down")
                {
                    m_wallSnap.m_iConnectionPointType = 3;
                }
            }
        }

        [DisplayName("Gap")]
        [Description("Determines whether there is a gap between the wall and the entity.")]
        [Category("Wall Snap")]
        public bool WallSnapGap
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_wallSnap.m_bWallGap;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                m_wallSnap.m_bWallGap = value;
            }
        }

        [DisplayName("Embed Offset")]
        [Category("Wall Snap")]
        [Description("Sets how far this entity will embed into a wall.")]
        public float WallSnapEmbedOffset
        {
            get
            {
                return m_wallSnap.m_fEmbedOffset;
            }
            set
            {
                m_wallSnap.m_fEmbedOffset = value;
            }
        }

        /// <summary>
        /// Hidden from the grid; returns the definition name held by the base class.
        /// </summary>
        [Browsable(false)]
        public string DefinitionName => m_strDefinitionName;

        /// <summary>
        /// Cleanup runs only on explicit disposal, and the finally makes base.Dispose(true) run
        /// even if Cleanup throws. On finalization only base.Dispose(false) runs.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Cleanup();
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
    }
}

// Stand-in for the editor's native camera pieces (the native engine is absent): the scrolling camera
// controller that orbits a target point (Editor.Helper.ScrollingCamController, reached through
// IntPtr.AsNative<T>()) and the main CameraSystem (12 bytes), which keeps the list of camera nodes and the
// startup node. Nothing is rendered; they keep the camera state the editor sets, and the camera system
// writes its nodes to a file of the map folder and reads them back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace Editor.Helper
{
    /// <summary>A managed view of a native object reached through a pointer.</summary>
    public abstract class NativeObject
    {
        protected IntPtr m_pNative;

        public bool IsNull
        {
            get { return m_pNative == IntPtr.Zero; }
        }

        internal void Attach(IntPtr pNative)
        {
            m_pNative = pNative;
        }
    }

    public static class NativeHelpers
    {
        public static T AsNative<T>(this IntPtr pNative) where T : NativeObject, new()
        {
            T obj = new T();
            obj.Attach(pNative);
            return obj;
        }
    }

    /// <summary>
    /// Camera that looks at a target point from a distance, turned by a yaw about the height (Z) axis and
    /// tilted down by a pitch. Block: target x,y,z,w at 0, distance +16, yaw +20, pitch +24 (degrees),
    /// do-zooming flag +28.
    /// </summary>
    public unsafe partial class ScrollingCamController : NativeObject
    {
        private const float MIN_DISTANCE = 200f, MAX_DISTANCE = 20000f, MIN_PITCH = 5f, MAX_PITCH = 89f;

        [StructLayout(LayoutKind.Explicit, Size = 32)]
        private struct State
        {
            [FieldOffset(0)] public VisVector_cl m_vTarget;
            [FieldOffset(16)] public float m_fDistance;
            [FieldOffset(20)] public float m_fYaw;
            [FieldOffset(24)] public float m_fPitch;
            [FieldOffset(28)] public int m_bDoZooming;
        }

        /// <summary>The controller created last: the one of the scene being shown.</summary>
        public static IntPtr Current { get; private set; }

        /// <summary>A controller looking at the origin from 3000 units, pitched 45 degrees; it becomes Current.</summary>
        public static IntPtr Create()
        {
            State* pState = (State*)NativeHeap.Alloc(sizeof(State));
            pState->m_vTarget.w = 1f;
            pState->m_fDistance = 3000f;
            pState->m_fPitch = 45f;
            Current = (IntPtr)pState;
            return Current;
        }

        /// <summary>
        /// The ground point under a pixel of a view of the given size, the view seen from straight above the
        /// target (turned by the yaw, a 90-degree field of view across its height); returns the world units
        /// one pixel spans. The point's height is the target's.
        /// </summary>
        public float GetGroundPosition(int iMouseX, int iMouseY, int iViewWidth, int iViewHeight, VisVector_cl* pResult)
        {
            float fUnitsPerPixel = 2f * Native->m_fDistance / Math.Max(iViewHeight, 1);
            float fRight = (iMouseX - iViewWidth * 0.5f) * fUnitsPerPixel;
            float fUp = (iViewHeight * 0.5f - iMouseY) * fUnitsPerPixel;
            double dYaw = Native->m_fYaw * Math.PI / 180.0;
            float fCos = (float)Math.Cos(dYaw), fSin = (float)Math.Sin(dYaw);
            pResult->x = Native->m_vTarget.x + fRight * fCos - fUp * fSin;
            pResult->y = Native->m_vTarget.y + fRight * fSin + fUp * fCos;
            pResult->z = Native->m_vTarget.z;
            pResult->w = 1f;
            return fUnitsPerPixel;
        }

        private State* Native
        {
            get { return (State*)m_pNative; }
        }

        public VisVector_cl* Target
        {
            get { return &Native->m_vTarget; }
        }

        public float Distance
        {
            get { return Native->m_fDistance; }
            set { Native->m_fDistance = Math.Max(MIN_DISTANCE, Math.Min(MAX_DISTANCE, value)); }
        }

        public float Yaw
        {
            get { return Native->m_fYaw; }
        }

        public float Pitch
        {
            get { return Native->m_fPitch; }
        }

        /// <summary>Turns the camera around the target by the angle in degrees.</summary>
        public void RotateCamera(float fDegrees)
        {
            float fYaw = (Native->m_fYaw + fDegrees) % 360f;
            Native->m_fYaw = fYaw < 0f ? fYaw + 360f : fYaw;
        }

        /// <summary>Tilts the view towards or away from the ground by the angle in degrees.</summary>
        public void RotateTarget(float fDegrees)
        {
            Native->m_fPitch = Math.Max(MIN_PITCH, Math.Min(MAX_PITCH, Native->m_fPitch + fDegrees));
        }

        public void SetDoZooming(bool bDoZooming)
        {
            Native->m_bDoZooming = bDoZooming ? 1 : 0;
        }

        /// <summary>Moves the camera towards (negative) or away from (positive) the target, in percent of the distance.</summary>
        public void ZoomCamera(float fPercent)
        {
            Distance = Native->m_fDistance * (1f + fPercent / 100f);
        }
    }
}

/// <summary>
/// The main camera system: handle of its camera node list at 0, startup node index at +4 (-1 for none),
/// initialised flag at +8.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 12)]
public unsafe partial struct CameraSystem
{
    /// <summary>A saved camera: target point, distance, yaw and pitch (degrees).</summary>
    public class Node
    {
        public float X, Y, Z, Distance, Yaw, Pitch;
    }

    [FieldOffset(0)] public int m_iNodesHandle;
    [FieldOffset(4)] public int m_iStartupNode;
    [FieldOffset(8)] public int m_bInitialised;

    public void Construct()
    {
        m_iNodesHandle = 0;
        m_iStartupNode = -1;
        m_bInitialised = 0;
    }

    public void Init()
    {
        fixed (int* piHandle = &m_iNodesHandle)
            NativeTable.Set(piHandle, new List<Node>());
        m_iStartupNode = -1;
        m_bInitialised = 1;
    }

    public void Destroy()
    {
        NativeTable.Remove(m_iNodesHandle);
        m_iNodesHandle = 0;
        m_iStartupNode = -1;
        m_bInitialised = 0;
    }

    public List<Node> Nodes
    {
        get { return (List<Node>)NativeTable.Get(m_iNodesHandle); }
    }

    /// <summary>Writes the startup node index and the nodes to the file.</summary>
    public void SaveToFile(string strFile)
    {
        using (BinaryWriter xWriter = new BinaryWriter(File.Create(strFile)))
        {
            xWriter.Write(m_iStartupNode);
            xWriter.Write(Nodes.Count);
            foreach (Node pNode in Nodes)
            {
                xWriter.Write(pNode.X);
                xWriter.Write(pNode.Y);
                xWriter.Write(pNode.Z);
                xWriter.Write(pNode.Distance);
                xWriter.Write(pNode.Yaw);
                xWriter.Write(pNode.Pitch);
            }
        }
    }

    /// <summary>Replaces the nodes and the startup node with those of a file written by SaveToFile.</summary>
    public void LoadFromFile(string strFile)
    {
        using (BinaryReader xReader = new BinaryReader(File.OpenRead(strFile)))
        {
            m_iStartupNode = xReader.ReadInt32();
            Nodes.Clear();
            for (int i = xReader.ReadInt32(); i > 0; i--)
            {
                Node pNode = new Node();
                pNode.X = xReader.ReadSingle();
                pNode.Y = xReader.ReadSingle();
                pNode.Z = xReader.ReadSingle();
                pNode.Distance = xReader.ReadSingle();
                pNode.Yaw = xReader.ReadSingle();
                pNode.Pitch = xReader.ReadSingle();
                Nodes.Add(pNode);
            }
        }
    }
}

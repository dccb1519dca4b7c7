// Stand-in for the native functions the MapEditor namespace reaches through NativeMethods (the native
// engine is absent): allocation, the main camera system, the world and its root object, screen metrics
// (user32 GetSystemMetrics, which Mono's user32 lacks: App.config maps it to the NativeShim library), the
// user data folder and the announcement callback handler.
using System.Runtime.InteropServices;

namespace MapEditor
{
    static unsafe partial class NativeMethods
    {
        private static int* s_pWorld;

        public static void* VBaseAlloc_rel(long lSize)
        {
            return NativeHeap.Alloc(lSize);
        }

        public static void VBaseDealloc_rel(void* pBlock)
        {
            NativeHeap.Free(pBlock);
        }

        public static void VBaseDealloc(void* pBlock)
        {
            NativeHeap.Free(pBlock);
        }

        [DllImport("user32.dll")]
        public static extern int GetSystemMetrics(int iIndex);

        public static string GetUserDataDirectory()
        {
            return NativeGlobals.UserDataDirectory;
        }

        public static CameraSystem* ConstructCameraSystem(CameraSystem* pCameraSystem)
        {
            pCameraSystem->Construct();
            return pCameraSystem;
        }

        public static void InitCameraSystem(CameraSystem* pCameraSystem)
        {
            pCameraSystem->Init();
        }

        public static void DestroyCameraSystem(CameraSystem* pCameraSystem)
        {
            pCameraSystem->Destroy();
        }

        /// <summary>The one world of the editor; its block holds the root object (4-byte pointer) at 0.</summary>
        public static void* GetWorld()
        {
            if (s_pWorld == null)
            {
                VisObject3D_cl* pRoot = (VisObject3D_cl*)NativeHeap.Alloc(sizeof(VisObject3D_cl));
                pRoot->m_vPosition.w = 1f;
                s_pWorld = (int*)NativeHeap.Alloc(16);
                *s_pWorld = (int)pRoot;
            }
            return s_pWorld;
        }

        public static void* GetWorldRootObject(void* pWorld)
        {
            return (void*)*(int*)pWorld;
        }

        /// <summary>Without a renderer nothing hides anything: the object is marked visible to every view.</summary>
        public static void RecomputeVisibility(VisObject3D_cl* pObject)
        {
            pObject->m_uiVisibleBitmask = 0xFFFFFFFFu;
        }

        /// <summary>Constructs the handler bound to the form: its GCHandle sits at +4.</summary>
        public static AnnouncementCallbackHandler* ConstructAnnouncementCallbackHandler(AnnouncementCallbackHandler* pHandler, MainForm pForm)
        {
            pHandler->Construct(pForm);
            return pHandler;
        }
    }
}

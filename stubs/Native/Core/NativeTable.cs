// Stand-in helper (the native engine is absent): native stand-in objects that must hold managed state (a
// string, a list, a stream) keep it here, under an int handle stored in the native block.
using System.Collections.Generic;

public static class NativeTable
{
    private static readonly object s_lock = new object();
    private static readonly Dictionary<int, object> s_mapObjects = new Dictionary<int, object>();
    private static int s_iNextHandle = 1;

    /// <summary>Stores the object and returns its handle (never 0).</summary>
    public static int Add(object obj)
    {
        lock (s_lock)
        {
            int iHandle = s_iNextHandle++;
            s_mapObjects[iHandle] = obj;
            return iHandle;
        }
    }

    /// <summary>The object kept under the handle, or null (handle 0 or released).</summary>
    public static object Get(int iHandle)
    {
        lock (s_lock)
        {
            object obj;
            return s_mapObjects.TryGetValue(iHandle, out obj) ? obj : null;
        }
    }

    /// <summary>Replaces the object under *piHandle, creating the handle when it is still 0.</summary>
    public static unsafe void Set(int* piHandle, object obj)
    {
        lock (s_lock)
        {
            if (*piHandle == 0)
                *piHandle = s_iNextHandle++;
            s_mapObjects[*piHandle] = obj;
        }
    }

    public static void Remove(int iHandle)
    {
        lock (s_lock)
        {
            s_mapObjects.Remove(iHandle);
        }
    }
}

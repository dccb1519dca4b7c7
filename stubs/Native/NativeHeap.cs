// Stand-in for the engine's native allocator (VBaseAlloc_rel / VBaseDealloc_rel): not the engine's code.
// The editor keeps native pointers in 4-byte fields (*(int*)), so every block is handed out from one
// region mapped below 2 GiB, zeroed, on 64-bit Mono as on 32-bit. The size word sits in the last 8 bytes of
// each block's 16-byte header, so a pointer-sized store just past a block's end does not hit it.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public static unsafe class NativeHeap
{
    [DllImport("libc", SetLastError = true)]
    private static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

    private const int PROT_READ = 1, PROT_WRITE = 2;
    private const int MAP_PRIVATE = 0x02, MAP_ANONYMOUS = 0x20, MAP_NORESERVE = 0x4000, MAP_32BIT = 0x40;
    private const long REGION_SIZE = 512L * 1024 * 1024;
    private const int HEADER = 16;

    private static readonly object s_lock = new object();
    private static byte* s_pBase;
    private static long s_lUsed;
    private static readonly Dictionary<long, Stack<long>> s_mapFree = new Dictionary<long, Stack<long>>();

    private static void Reserve()
    {
        int flags = MAP_PRIVATE | MAP_ANONYMOUS | MAP_NORESERVE;
        IntPtr p = new IntPtr(-1);
        if (RuntimeInformation.ProcessArchitecture == Architecture.X64)
        {
            p = mmap(IntPtr.Zero, (UIntPtr)REGION_SIZE, PROT_READ | PROT_WRITE, flags | MAP_32BIT, -1, IntPtr.Zero);
        }
        // Elsewhere (and where MAP_32BIT failed) ask for the region at low addresses, one hint at a time.
        for (long hint = 0x10000000L; !Fits(p) && hint < 0x70000000L; hint += 0x4000000L)
        {
            p = mmap(new IntPtr(hint), (UIntPtr)REGION_SIZE, PROT_READ | PROT_WRITE, flags, -1, IntPtr.Zero);
        }
        if (!Fits(p))
            throw new OutOfMemoryException("no address space below 2 GiB for the native stand-in");
        s_pBase = (byte*)p;
    }

    private static bool Fits(IntPtr p)
    {
        long l = p.ToInt64();
        return l != -1 && l != 0 && l + REGION_SIZE < 0x80000000L;
    }

    /// <summary>Zeroed block of at least lSize bytes, 16-byte aligned, whose address fits an int.</summary>
    public static void* Alloc(long lSize)
    {
        long lRounded = (Math.Max(lSize, 1) + 15) & ~15L;
        lock (s_lock)
        {
            if (s_pBase == null)
                Reserve();
            byte* p;
            Stack<long> free;
            if (s_mapFree.TryGetValue(lRounded, out free) && free.Count > 0)
            {
                p = s_pBase + free.Pop();
            }
            else
            {
                if (s_lUsed + lRounded + HEADER > REGION_SIZE)
                    throw new OutOfMemoryException("native stand-in heap exhausted");
                p = s_pBase + s_lUsed + HEADER;
                s_lUsed += lRounded + HEADER;
            }
            *(long*)(p - 8) = lRounded;
            for (long i = 0; i < lRounded; i += 8)
                *(long*)(p + i) = 0;
            return p;
        }
    }

    public static void Free(void* pBlock)
    {
        if (pBlock == null)
            return;
        lock (s_lock)
        {
            byte* p = (byte*)pBlock;
            if (s_pBase == null || p < s_pBase || p >= s_pBase + REGION_SIZE)
                return;
            long lRounded = *(long*)(p - 8);
            if (lRounded <= 0)
                return;
            *(long*)(p - 8) = 0;
            Stack<long> free;
            if (!s_mapFree.TryGetValue(lRounded, out free))
                s_mapFree[lRounded] = free = new Stack<long>();
            free.Push(p - s_pBase);
        }
    }
}

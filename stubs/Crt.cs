// Stand-in for the C runtime, the Win32 kernel calls and the C++/CLI start-up library that
// Module1 imports: one arena of memory mapped below 2 GiB (Module1 keeps pointers in ints),
// the allocator over it, the checked copies, pointer encoding, the last-error value, ANSI to
// wide conversion, and the module load exceptions and unload registration.
using System;
using System.Collections.Generic;
using InteropServices = System.Runtime.InteropServices;

public static unsafe partial class Native
{
    private const long ArenaSize = 256L << 20;
    private static byte* arena;
    private static long arenaUsed;
    private static readonly Dictionary<int, int> blockSizes = new Dictionary<int, int>();
    private static readonly Dictionary<int, Stack<int>> freeBlocks = new Dictionary<int, Stack<int>>();
    private static readonly object arenaLock = new object();
    private static uint lastError;
    private static readonly nint pointerCookie = (nint)(new Random().Next() | 1) << 4;

    [InteropServices.DllImport("libc", EntryPoint = "mmap")]
    private static extern void* mmap(void* address, nuint length, int protection, int flags, int fd, nint offset);

    /// <summary>Maps the arena at the first free fixed address from 256 MiB on.</summary>
    private static void MapArena()
    {
        const int protReadWrite = 3, mapPrivateAnonymous = 0x22, mapFixedNoReplace = 0x100000;
        for (long address = 0x10000000L; address + ArenaSize <= 0x80000000L; address += ArenaSize)
        {
            void* mapped = mmap((void*)address, (nuint)ArenaSize, protReadWrite, mapPrivateAnonymous | mapFixedNoReplace, -1, 0);
            if ((long)mapped == address)
            {
                arena = (byte*)mapped;
                return;
            }
        }
        throw new OutOfMemoryException("no address below 2 GiB is free for the arena");
    }

    /// <summary>Allocates a zeroed block of the arena; freed blocks of the same size are reused.</summary>
    public static void* Allocate(long size)
    {
        if (size < 0 || size > int.MaxValue)
        {
            return null;
        }
        int rounded = (int)((Math.Max(size, 1) + 7) & ~7L);
        lock (arenaLock)
        {
            if (arena == null)
            {
                MapArena();
            }
            int block;
            if (freeBlocks.TryGetValue(rounded, out Stack<int> reusable) && reusable.Count > 0)
            {
                block = reusable.Pop();
            }
            else
            {
                if (arenaUsed + rounded + 8 > ArenaSize)
                {
                    return null;
                }
                block = (int)((long)arena + arenaUsed + 8);
                arenaUsed += rounded + 8;
            }
            blockSizes[block] = rounded;
            Zero((void*)block, rounded);
            return (void*)block;
        }
    }

    public static void Zero(void* p, long count)
    {
        for (long index = 0; index < count; index++)
        {
            ((byte*)p)[index] = 0;
        }
    }

    public static void Release(void* p)
    {
        if (p == null)
        {
            return;
        }
        lock (arenaLock)
        {
            if (!blockSizes.TryGetValue((int)p, out int size))
            {
                return;
            }
            blockSizes.Remove((int)p);
            if (!freeBlocks.TryGetValue(size, out Stack<int> stack))
            {
                freeBlocks[size] = stack = new Stack<int>();
            }
            stack.Push((int)p);
        }
    }

    public static int BlockSize(void* p)
    {
        lock (arenaLock)
        {
            return blockSizes.TryGetValue((int)p, out int size) ? size : 0;
        }
    }

    public static void* @new(uint _Size) => Allocate(_Size);
    public static void* NewArray(uint _NewSize) => Allocate(_NewSize);
    public static void* malloc(uint _Size) => Allocate(_Size);
    public static void* GdipAlloc(uint size) => Allocate(size);
    public static void* calloc(uint _NumOfElements, uint _SizeOfElements) => Allocate((long)_NumOfElements * _SizeOfElements);
    public static void free(void* _Memory) => Release(_Memory);
    public static void delete(void* p) => Release(p);
    public static void DeleteArray(void* p) => Release(p);
    public static void GdipFree(void* ptr) => Release(ptr);

    /// <summary>Resizes a block to count × size bytes, the added bytes zeroed.</summary>
    public static void* _recalloc(void* memblock, uint _Count, uint _Size)
    {
        void* grown = Allocate((long)_Count * _Size);
        if (grown != null && memblock != null)
        {
            Buffer.MemoryCopy(memblock, grown, (long)_Count * _Size, Math.Min(BlockSize(memblock), (long)_Count * _Size));
            Release(memblock);
        }
        return grown;
    }

    /// <summary>memcpy_s and memmove_s (overlap-safe): 0 on success, 22 for a null pointer, 34 when the target is too small.</summary>
    public static int memcpy_s(void* _S1, uint _S1max, void* _S2, uint _N) => CheckedCopy(_S1, _S1max, _S2, _N);
    public static int memmove_s(void* _S1, uint _S1max, void* _S2, uint _N) => CheckedCopy(_S1, _S1max, _S2, _N);

    private static int CheckedCopy(void* target, uint targetSize, void* source, uint count)
    {
        if (count == 0)
        {
            return 0;
        }
        if (target == null)
        {
            return 22;
        }
        if (source == null || targetSize < count)
        {
            Zero(target, (int)targetSize);
            return source == null ? 22 : 34;
        }
        if (target > source && (byte*)target < (byte*)source + count)
        {
            for (long index = count - 1; index >= 0; index--)
            {
                ((byte*)target)[index] = ((byte*)source)[index];
            }
            return 0;
        }
        Buffer.MemoryCopy(source, target, targetSize, count);
        return 0;
    }

    public static int lstrlenA(sbyte* lpString)
    {
        int length = 0;
        while (lpString != null && lpString[length] != 0)
        {
            length++;
        }
        return length;
    }

    public static int atoi(sbyte* _String)
    {
        int.TryParse(Ansi(_String).Trim(), out int value);
        return value;
    }

    public static int InterlockedExchange(int* @Target, int @Value) => System.Threading.Interlocked.Exchange(ref *@Target, @Value);

    public static uint GetLastError() => lastError;

    public static void SetLastError(uint error) => lastError = error;

    /// <summary>
    /// Converts code-page text to UTF-16. A null output asks for the size; an output shorter than
    /// the text fails with error 122 (ERROR_INSUFFICIENT_BUFFER); an unknown code page with 87.
    /// </summary>
    public static int MultiByteToWideChar(uint CodePage, uint dwFlags, sbyte* lpMultiByteStr, int cbMultiByte, char* lpWideCharStr, int cchWideChar)
    {
        System.Text.Encoding encoding;
        try
        {
            encoding = CodePage == 0 ? System.Text.Encoding.Default : System.Text.Encoding.GetEncoding((int)CodePage);
        }
        catch (Exception exception) when (exception is ArgumentException || exception is NotSupportedException)
        {
            lastError = 87;
            return 0;
        }
        int bytes = cbMultiByte < 0 ? lstrlenA(lpMultiByteStr) + 1 : cbMultiByte;
        int needed = encoding.GetCharCount((byte*)lpMultiByteStr, bytes);
        if (cchWideChar == 0)
        {
            return needed;
        }
        if (cchWideChar < needed)
        {
            lastError = 122;
            return 0;
        }
        return encoding.GetChars((byte*)lpMultiByteStr, bytes, lpWideCharStr, cchWideChar);
    }

    public static void* _encode_pointer(void* Ptr) => (void*)((nint)Ptr ^ pointerCookie);
    public static void* _decode_pointer(void* Ptr) => (void*)((nint)Ptr ^ pointerCookie);

    /// <summary>The C runtime's end: flushes the standard streams.</summary>
    public static void _cexit()
    {
        Console.Out.Flush();
        Console.Error.Flush();
    }

    public static void ThrowModuleLoadException(string errorMessage) => throw new ModuleLoadException(errorMessage);
    public static void ThrowModuleLoadException(string errorMessage, Exception innerException) => throw new ModuleLoadException(errorMessage, innerException);

    public static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
    {
        throw new ModuleLoadException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    /// <summary>Runs handler when the application domain unloads or the process exits.</summary>
    public static void RegisterModuleUninitializer(EventHandler handler)
    {
        AppDomain.CurrentDomain.DomainUnload += handler;
        AppDomain.CurrentDomain.ProcessExit += handler;
    }

    /// <summary>Reads a NUL-terminated ANSI string of the arena.</summary>
    public static string Ansi(sbyte* chars) => chars == null ? null : new string(chars);

    /// <summary>Copies a string into a new NUL-terminated block of the arena.</summary>
    public static sbyte* NewAnsi(string value)
    {
        byte[] bytes = System.Text.Encoding.Default.GetBytes(value ?? "");
        sbyte* chars = (sbyte*)Allocate(bytes.Length + 1);
        InteropServices.Marshal.Copy(bytes, 0, (IntPtr)chars, bytes.Length);
        return chars;
    }
}

/// <summary>The load failure of a C++/CLI module, with the failure nested in it where there is one.</summary>
public sealed class ModuleLoadException : Exception
{
    public ModuleLoadException(string message, Exception inner = null, Exception nested = null) : base(message, inner)
    {
        Nested = nested;
    }

    public Exception Nested { get; }
}

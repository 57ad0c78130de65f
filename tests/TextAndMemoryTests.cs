/*
 * Checks the text and memory helpers against raw ints at fixed positions in zeroed calloc blocks.
 * These helpers are buffers that switch between inline and heap storage, chained allocation
 * blocks, and checked arithmetic and copies. The checks also map status codes to MfcException
 * kinds and codes. The last test answers accessibility queries from a live form view during a
 * session.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

public unsafe class TextAndMemoryTests
{
    private static ATL.CA2WEX* Convert(string text, uint codePage)
    {
        // A zeroed 260-byte block. The converted text pointer sits at 0 and the inline buffer
        // starts at 4.
        var conversion = (ATL.CA2WEX*)Module1.calloc(1, 260);
        Module1.WideConversionInit(conversion, text == null ? null : Module1.Text(text), codePage);
        return conversion;
    }

    [Fact]
    public void WideConversionUsesTheInlineBufferOrTheHeap()
    {
        // "abc" fits inline, so the pointer equals the block address plus 4.
        ATL.CA2WEX* small = Convert("abc", 0);
        Assert.Equal((int)small + 4, *(int*)small);
        Assert.Equal("abc", new string((char*)*(int*)small));
        string text = "Grüße " + new string('z', 200);
        // Over 200 characters move to the heap. Code page 65001 is UTF-8, so the umlauts come
        // through intact.
        ATL.CA2WEX* large = Convert(text, 65001);
        Assert.NotEqual((int)large + 4, *(int*)large);
        Assert.Equal(text, new string((char*)*(int*)large));
        Module1.WideConversionDestroy(large);
        // Null input leaves a null pointer.
        Assert.Equal(0, *(int*)Convert(null, 0));
        // An unknown code page surfaces as an MfcException carrying 0x80070057.
        var failure = Assert.Throws<MfcException>(() => Convert("abc", 12345));
        Assert.Equal(unchecked((int)0x80070057), failure.Code);
    }

    [Fact]
    public void ConvAllocMemoryGrowsOnTheHeapAndFallsBackInline()
    {
        var inline = (char*)Module1.calloc(128, 2);
        var slot = (char**)Module1.calloc(1, 8);
        *(int*)slot = (int)inline;
        // 200 characters exceed the 128-character inline buffer, so the slot moves to a heap
        // buffer.
        Module1.ConvAllocMemory(slot, 200, inline, 128);
        char* buffer = (char*)*(int*)slot;
        Assert.True(buffer != inline);
        buffer[199] = 'q';
        // Growing to 300 keeps the contents, as the q at index 199 shows.
        Module1.ConvAllocMemory(slot, 300, inline, 128);
        Assert.Equal('q', ((char*)*(int*)slot)[199]);
        // A request of 50 fits inline again, so the slot points back at the inline buffer.
        Module1.ConvAllocMemory(slot, 50, inline, 128);
        Assert.Equal((int)inline, *(int*)slot);
        Assert.Throws<MfcException>(() => Module1.ConvAllocMemory(slot, -1, inline, 128));
    }

    [Fact]
    public void SafeAllocateChainsItsBlocksAndRejectsWrappingSizes()
    {
        var head = (ATL._ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager*)Module1.calloc(1, 4);
        // Each block has an 8-byte header in front of the returned pointer. The head points at the
        // newest header, and each header's first int points at the one before it.
        void* first = Module1.SafeAllocate(head, 16);
        void* second = Module1.SafeAllocate(head, 16);
        Assert.Equal((int)second - 8, *(int*)head);
        Assert.Equal((int)first - 8, *(int*)((nint)second - 8));
        // 0xFFFFFFFA plus the 8-byte header wraps to 2 in 32 bits, so the size is rejected rather
        // than allocating a tiny block.
        Assert.Equal(unchecked((int)0x80070057), Assert.Throws<MfcException>(() => Module1.SafeAllocate(head, 0xFFFFFFFA)).Code);
        Module1.ReleaseAllocation((void*)((nint)second - 8));
    }

    [Fact]
    public void CheckedArithmeticAndCopiesMapTheirStatus()
    {
        uint sum = 7;
        // 0xFFFFFFF0 + 0x20 = 0x100000010, which is past 32 bits, so the add fails and leaves sum
        // at 7.
        Assert.Equal(unchecked((int)0x80070057), Module1.CheckedAdd(&sum, 0xFFFFFFF0, 0x20));
        Assert.Equal(7u, sum);
        Assert.Equal(0, Module1.CheckedAdd(&sum, 2, 3));
        Assert.Equal(5u, sum);
        byte* bytes = (byte*)Module1.calloc(8, 1);
        for (byte index = 0; index < 8; index++)
        {
            bytes[index] = index;
        }
        // Moving 0, 1, 2, 3 one byte to the right over themselves gives 0, 0, 1, 2, 3, and byte 5
        // keeps its 5.
        Module1.CheckedMemmove(bytes + 1, 7, bytes, 4);
        Assert.Equal(new byte[] { 0, 0, 1, 2, 3, 5 }, new[] { bytes[0], bytes[1], bytes[2], bytes[3], bytes[4], bytes[5] });
        // Bytes 4 and 5 now hold 3 and 5, so byte 0 becomes 3.
        Module1.CheckedMemcpy(bytes, 8, bytes + 4, 2);
        Assert.Equal(3, bytes[0]);
        // A 4-byte copy into a 2-byte destination, and a null source, both raise
        // CInvalidArgException.
        Assert.Equal("CInvalidArgException", Assert.Throws<MfcException>(() => Module1.CheckedMemcpy(bytes, 2, bytes + 4, 4)).Kind);
        Assert.Equal("CInvalidArgException", Assert.Throws<MfcException>(() => Module1.CheckedMemcpy(bytes, 8, null, 4)).Kind);
    }

    [Fact]
    public void HResultsBecomeMfcExceptions()
    {
        Assert.Equal("CMemoryException", Assert.Throws<MfcException>(() => Module1.ThrowHResult(unchecked((int)0x8007000E))).Kind);
        // A 0 status still throws, carrying code 0.
        Assert.Equal(0, Assert.Throws<MfcException>(() => Module1.ThrowHResult(0)).Code);
        Native.SetLastError(5);
        // Error 5 becomes 0x80070000 | 5 = 0x80070005, which reads as -2147024891 in an int.
        Assert.Equal(-2147024891, Assert.Throws<MfcException>(() => Module1.ThrowLastWin32()).Code);
    }

    [Fact]
    public void GuidsAndStringsCompare()
    {
        var left = (_GUID*)Module1.calloc(1, 16);
        var right = (_GUID*)Module1.calloc(1, 16);
        // Only Data1 is set and all else is zero, so the GUIDs are equal. A differing last Data4
        // byte makes them unequal, whichever side holds the larger value.
        left->Data1 = right->Data1 = 0x12345678;
        Assert.Equal(1, Module1.IsEqualGUID(left, right));
        right->Data4[7] = 1;
        Assert.Equal(0, Module1.IsEqualGUID(left, right));
        left->Data4[7] = 2;
        Assert.Equal(0, Module1.IsEqualGUID(left, right));
        var text = Module1.ConstructString((MfcString*)Module1.@new(4));
        var other = Module1.ConstructString((MfcString*)Module1.@new(4));
        Native.SetStr(text, "pictures");
        // The comparison is case-sensitive, so "Pictures" does not match.
        Assert.True(Module1.StringEquals(text, Module1.Text("pictures")));
        Assert.False(Module1.StringEquals(text, Module1.Text("Pictures")));
        Assert.True(Module1.StringNotEquals(text, other));
        Module1.AssignString(other, text);
        Assert.False(Module1.StringNotEquals(text, other));
    }

    [Fact]
    public void HandlesAndMethodTokensResolve()
    {
        var slot = (HandleSlot*)Module1.calloc(1, 4);
        // An empty slot yields null, and a slot holding a GCHandle pointer yields that handle.
        Assert.Null(Module1.HandleSlotGet(slot));
        GCHandle handle = GCHandle.Alloc("target");
        *(int*)slot = (int)GCHandle.ToIntPtr(handle);
        Assert.Equal("target", ((GCHandle)Module1.HandleSlotGet(slot)).Target);
        handle.Free();
        var method = typeof(Module1).GetMethod("GetRunEmail", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
        // The metadata token resolves to the same entry point that reflection reports for
        // GetRunEmail.
        Assert.Equal(method.MethodHandle.GetFunctionPointer(), Module1.ResolveMethodToken((IntPtr)method.MetadataToken));
    }

    [Fact]
    public void AccessibilityAnswersFromTheFormViewsWindows()
    {
        Session.NewProfile();
        int named = -1, hit = -1, missed = -1;
        string name = null;
        int* values = (int*)Module1.calloc(8, 4);
        var children = (tagVARIANT*)Module1.calloc(2, 16);
        Session.Run(new Action(() =>
        {
            var view = (CFormView*)Session.View;
            Session.FindWindow(w => w.Id == 1056).Text = "Message";
            Module1.FormViewGetAccessibleChildCount(view, values);
            char** text = (char**)Module1.calloc(1, 8);
            // vt 3 is VT_I4, so lVal names child 2. Its name is the text just set on edit 1056.
            named = Module1.FormViewGetAccessibleName(view, new tagVARIANT { vt = 3, lVal = 2 }, text);
            name = new string(*text);
            Module1.FormViewGetAccessibleLocation(view, values + 1, values + 2, values + 3, values + 4, new tagVARIANT { vt = 3, lVal = 5 });
            // The point (20, 40) hits child 2 and returns S_OK with a VT_I4 child id. A point
            // outside the view returns S_FALSE and VT_EMPTY.
            hit = Module1.FormViewAccessibleHitTest(view, 20, 40, children);
            missed = Module1.FormViewAccessibleHitTest(view, 2000, 2000, children + 1);
        }));
        Assert.Equal(5, values[0]);
        Assert.Equal(0, named);
        Assert.Equal("Message", name);
        // Child 5 lies at left 0 and top 130, with a width of 512.
        Assert.Equal((0, 130, 512), (values[1], values[2], values[3]));
        Assert.Equal((0, 2), (hit, children[0].lVal));
        Assert.Equal((1, 0), (missed, (int)children[1].vt));
    }
}

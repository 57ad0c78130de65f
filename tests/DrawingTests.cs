/*
 * Runs the drawing helpers against real GDI and GDI+ objects, with memory taken from zeroed calloc
 * blocks. Dib and Image build a 2 x 2 image whose pixels read 1, 2 / 3, 4. Target selects a 4 x 4
 * DIB into a memory DC, so a blit can be read back pixel by pixel. The tests cover blits and the
 * image's DC borrowing, the DC cache, image teardown, GDI+ status recording and resource loading.
 * They also run control helpers inside a live session, where each action runs while the program
 * waits for its next input line.
 */
using System;
using Xunit;

public unsafe class DrawingTests
{
    /// <summary>
    /// Builds a 32-bit DIB section and hands back its pixel pointer. The negative height makes it
    /// top-down, so bits[0] is the top-left pixel and each row of width pixels follows the row
    /// above it.
    /// </summary>
    private static HBITMAP__* Dib(int width, int height, out uint* bits)
    {
        var info = (tagBITMAPINFO*)Module1.calloc(1, (uint)sizeof(tagBITMAPINFO));
        *info = new tagBITMAPINFO { biSize = 40, biWidth = width, biHeight = -height, biPlanes = 1, biBitCount = 32 };
        void* pixels;
        HBITMAP__* bitmap = Module1.CreateDIBSection(null, info, 0, &pixels, null, 0);
        bits = (uint*)pixels;
        return bitmap;
    }

    /// <summary>A CImage over a 2 x 2 DIB holding 1, 2 / 3, 4.</summary>
    private static ATL.CImage* Image()
    {
        // The zeroed 48-byte block gets its fields at the byte positions the helpers read: the
        // bitmap handle at 4, the pixel pointer at 8, and a width and height of 2 at 12 and 16.
        var image = (ATL.CImage*)Module1.calloc(1, 48);
        *(int*)((nint)image + 4) = (int)Dib(2, 2, out uint* bits);
        *(int*)((nint)image + 8) = (int)bits;
        *(int*)((nint)image + 12) = 2;
        *(int*)((nint)image + 16) = 2;
        *(int*)((nint)image + 20) = 8;
        // Writing 1 to 4 in top-down row order gives the 1, 2 / 3, 4 layout that the blit checks
        // expect.
        for (uint index = 0; index < 4; index++)
        {
            bits[index] = index + 1;
        }
        return image;
    }

    private static HDC__* Target(out uint* bits)
    {
        // Because the 4 x 4 DIB is selected into this DC, whatever is drawn into it lands in bits,
        // at four pixels per row.
        HDC__* dc = Module1.CreateCompatibleDC(null);
        Module1.SelectObject(dc, Dib(4, 4, out bits));
        return dc;
    }

    [Fact]
    public void ImageBlitsCopyItsPixelsThroughACachedDC()
    {
        ATL.CImage* image = Image();
        HDC__* dc = Target(out uint* bits);
        // Copying the 2 x 2 image to (1, 1) of the 4 x 4 target puts 1 and 2 at indices 5 and 6 in
        // row 1, and 3 and 4 at 9 and 10 in row 2; the border stays 0.
        Assert.Equal(1, Module1.ImageBitBlt(image, dc, 1, 1, 2, 2, 0, 0, 0xCC0020));
        Assert.Equal(new uint[] { 0, 0, 0, 0, 0, 1, 2, 0, 0, 3, 4, 0 }, new[] { bits[0], bits[1], bits[2], bits[3], bits[4], bits[5], bits[6], bits[7], bits[8], bits[9], bits[10], bits[11] });
        // The DC fields at 36 and 40 read zero again after the blit, so ImageBitBlt gives back the
        // DC it borrowed.
        Assert.Equal(0, *(int*)((nint)image + 36));
        Assert.Equal(0, *(int*)((nint)image + 40));
        // Stretching onto the full 4 x 4 target turns each source pixel into a 2 x 2 block, so
        // rows 1 and 3 read 1, 1, 2, 2 and 3, 3, 4, 4.
        Assert.Equal(1, Module1.ImageStretchBlt(image, dc, 0, 0, 4, 4, 0xCC0020));
        Assert.Equal(new uint[] { 1, 1, 2, 2 }, new[] { bits[4], bits[5], bits[6], bits[7] });
        Assert.Equal(new uint[] { 3, 3, 4, 4 }, new[] { bits[12], bits[13], bits[14], bits[15] });
        // Borrowing nests. Two gets need two releases before the DC at 36 is cleared, and a later
        // get hands out that same DC again.
        HDC__* first = Module1.ImageGetDC(image);
        Module1.ImageGetDC(image);
        Module1.ImageReleaseDC(image);
        Assert.Equal((int)first, *(int*)((nint)image + 36));
        Module1.ImageReleaseDC(image);
        Assert.Equal(0, *(int*)((nint)image + 36));
        Assert.Equal((int)first, (int)Module1.ImageGetDC(image));
    }

    [Fact]
    public void TheDCCacheHandsOutItsDCsOnceThenMakesNewOnes()
    {
        // A zeroed four-int cache that holds one DC, in its third slot.
        int* cache = (int*)Module1.calloc(4, 4);
        cache[2] = (int)Module1.CreateCompatibleDC(null);
        int cached = cache[2];
        // The cached DC is handed out once and its slot is cleared. The next request therefore
        // creates a fresh DC, which differs from the first.
        Assert.Equal(cached, (int)Module1.DCCacheGetDC((ATL.CImage.CDCCache*)cache));
        Assert.Equal(0, cache[2]);
        int made = (int)Module1.DCCacheGetDC((ATL.CImage.CDCCache*)cache);
        Assert.NotEqual(0, made);
        Assert.NotEqual(cached, made);
    }

    [Fact]
    public void DestroyClearsTheImageAndDeletesItsBitmapOnce()
    {
        ATL.CImage* image = Image();
        int bitmap = *(int*)((nint)image + 4);
        Module1.ImageDestroy(image);
        // Destroy zeroes the width and writes -1 to the field at 32.
        Assert.Equal(0, *(int*)((nint)image + 12));
        Assert.Equal(-1, *(int*)((nint)image + 32));
        // DeleteObject returns 0 here, showing that ImageDestroy already deleted the bitmap. The
        // second ImageDestroy must then run on the cleared image without error.
        Assert.Equal(0, Module1.DeleteObject((void*)bitmap));
        Module1.ImageDestroy(image);
    }

    [Fact]
    public void GdiPlusWrappersRecordTheirFailures()
    {
        Gdiplus.GpBitmap* native;
        // A native 2 x 2 bitmap is wrapped by hand. The Bitmap wrapper keeps the native pointer at
        // 4 and its last status at 8; the Graphics wrapper keeps its native pointer at 0 and its
        // last status at 4.
        Assert.Equal(Gdiplus.Status.Ok, Module1.GdipCreateBitmapFromScan0(2, 2, 0, 0x26200A, null, &native));
        var bitmap = (Gdiplus.Bitmap*)Module1.calloc(1, 12);
        *(int*)((nint)bitmap + 4) = (int)native;
        var graphics = (Gdiplus.Graphics*)Module1.calloc(1, 8);
        Gdiplus.GpGraphics* context;
        Module1.GdipGetImageGraphicsContext((Gdiplus.GpImage*)native, &context);
        *(int*)graphics = (int)context;

        // A null image fails with InvalidParameter, status 2, and the wrapper records it. The
        // following successful draw leaves that record in place, so the field still reads 2.
        Assert.Equal(Gdiplus.Status.InvalidParameter, Module1.GraphicsDrawImage(graphics, null, 0, 0));
        Assert.Equal(Gdiplus.Status.Ok, Module1.GraphicsDrawImage(graphics, (Gdiplus.Image*)bitmap, 1, 1));
        Assert.Equal(2, *(int*)((nint)graphics + 4));
        var palette = (Gdiplus.ColorPalette*)Module1.calloc(1, 12);
        // A 4-byte buffer cannot hold the palette, and the InvalidParameter result is recorded on
        // the bitmap.
        Assert.Equal(Gdiplus.Status.InvalidParameter, Module1.ImageGetPalette((Gdiplus.Image*)bitmap, palette, 4));
        Assert.Equal(2, *(int*)((nint)bitmap + 8));
        var data = (Gdiplus.BitmapData*)Module1.calloc(1, 24);
        // The first lock succeeds. Locking again without an unlock fails with Win32Error, status
        // 7, which the bitmap records.
        Assert.Equal(Gdiplus.Status.Ok, Module1.BitmapLockBits(bitmap, null, 1, 0x26200A, data));
        Assert.Equal(Gdiplus.Status.Win32Error, Module1.BitmapLockBits(bitmap, null, 1, 0x26200A, data));
        Assert.Equal(7, *(int*)((nint)bitmap + 8));
        // GraphicsDestroy deletes the native graphics, so a second delete of the same pointer is
        // rejected.
        Module1.GraphicsDestroy(graphics);
        Assert.Equal(Gdiplus.Status.InvalidParameter, Module1.GdipDeleteGraphics(context));
    }

    [Fact]
    public void BitmapResourcesFailToLoadAsWin32Does()
    {
        var bitmap = (CBitmap*)Module1.calloc(1, 8);
        // Loading resource 130 fails, sets last error 1814 and leaves the handle at 4 zero.
        Assert.Equal(0, Module1.LoadBitmapResource(bitmap, 130));
        Assert.Equal(1814u, Module1.GetLastError());
        Assert.Equal(0, *(int*)((nint)bitmap + 4));
    }

    [Fact]
    public void ControlHelpersWorkOnTheRunningWindows()
    {
        Session.NewProfile();
        int oldImage = -1, newImage = -1, tab = 0, tabWindow = -1, oldPosition = -1, count = -1, next = -2, visible = -1;
        // The steps add two pictures and select the second. The action then reaches into the live
        // sheet: the view holds the sheet pointer at 320, and the option button sits at 308 inside
        // the sheet.
        string[] screens = Session.Screens(Session.Run("command 32771", "a.jpg", "command 32771", "b.jpg", "select 1051 1", new Action(() =>
        {
            var sheet = (CPropertySheet*)*(int*)((nint)Session.View + 320);
            var option = (CButton*)((nint)sheet + 308);
            // Both setters return the previous image, so StaticSetBitmap sees the 9 that
            // ButtonSetBitmap just set on the same control.
            oldImage = (int)Module1.ButtonSetBitmap(option, (HBITMAP__*)9);
            newImage = (int)Module1.StaticSetBitmap((CStatic*)option, (HBITMAP__*)10);
            tab = (int)Module1.GetTabControl(sheet);
            tabWindow = Session.FindWindow(w => w.Class == "Tab").Object;
            Module1.SetProgressPos((CProgressCtrl*)option, 40);
            // SetProgressPos returns the prior position, so setting 50 after 40 yields 40.
            oldPosition = Module1.SetProgressPos((CProgressCtrl*)option, 50);
            var list = Module1.PageList(Session.View, 392);
            count = Module1.GetItemCount(list);
            // Starting from index -1, the search covers the whole list and finds item 1, the one
            // the select step chose.
            next = Module1.GetNextListItem(list, -1, 0x10002);
            visible = Module1.EnsureVisible(list, 2, 0);
            Module1.DisableWnd((CWnd*)option);
            CWnd* splitter = (CWnd*)((nint)Session.Frame + 880);
            // The splitter is shrunk and a timer message is posted. The screen printed for the
            // next step shows the splitter back at the full 1024 x 768 client size.
            Module1.MoveWindow(splitter, 0, 0, 10, 10, 0);
            Module1.PostWndMessage((CWnd*)Session.Frame, Module1.WM_TIMER, 1, 0);
        }), "page 0"));
        Assert.Equal(0, oldImage);
        Assert.Equal(9, newImage);
        Assert.Equal(tabWindow, tab);
        Assert.Equal(40, oldPosition);
        Assert.Equal(2, count);
        Assert.Equal(1, next);
        Assert.Equal(0, visible);
        string last = screens[screens.Length - 1];
        Assert.Contains("disabled", Session.Line(last, "Button id=1130"));
        Assert.StartsWith("Splitter id=59648 shown 0,0 1024x768", Session.Line(last, "Splitter"));
    }
}

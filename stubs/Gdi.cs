// Stand-in for GDI and GDI+: 32-bit DIB sections whose pixels lie in the arena, memory DCs
// that select them, BitBlt and StretchBlt copying real pixels, and GDI+ bitmaps, graphics,
// palettes and locked bits over the same pixels. Handles are small numbers.
using System;
using System.Collections.Generic;

public static unsafe partial class Native
{
    private sealed class Bitmap
    {
        public int Width, Height, Bits, Locked;
        public bool Owned;
    }

    private static readonly Dictionary<int, Bitmap> bitmaps = new Dictionary<int, Bitmap>();
    private static readonly Dictionary<int, int> dcs = new Dictionary<int, int>();
    private static readonly Dictionary<int, int> graphics = new Dictionary<int, int>();
    private static int nextGdiHandle = 0x100;
    public const uint SRCCOPY = 0xCC0020, SRCPAINT = 0xEE0086, SRCAND = 0x8800C6, SRCINVERT = 0x660046;

    private static int NewBitmap(int width, int height, int bits, bool owned)
    {
        int handle = nextGdiHandle++;
        bitmaps[handle] = new Bitmap { Width = width, Height = height, Bits = bits, Owned = owned };
        return handle;
    }

    /// <summary>A top-down or bottom-up 32-bit DIB; its bits are returned through ppvBits.</summary>
    public static HBITMAP__* CreateDIBSection(HDC__* hdc, tagBITMAPINFO* pbmi, uint usage, void** ppvBits, void* hSection, uint offset)
    {
        // Only 32 bits per pixel is accepted, where GDI also makes DIB sections of 1, 4, 8, 16 and
        // 24 bits.
        if (pbmi == null || pbmi->biBitCount != 32 || pbmi->biWidth <= 0 || pbmi->biHeight == 0)
        {
            SetLastError(87);
            return null;
        }
        // Rows are read top-down whatever the sign of biHeight, where GDI stores a bottom-up DIB
        // (positive height) with its bottom row first in memory.
        int height = Math.Abs(pbmi->biHeight);
        void* bits = Allocate((long)pbmi->biWidth * height * 4);
        if (bits == null)
        {
            SetLastError(8);
            return null;
        }
        if (ppvBits != null)
        {
            *ppvBits = bits;
        }
        return (HBITMAP__*)NewBitmap(pbmi->biWidth, height, (int)bits, true);
    }

    /// <summary>A memory DC holding a 1 x 1 bitmap until another is selected.</summary>
    public static HDC__* CreateCompatibleDC(HDC__* hdc)
    {
        int handle = nextGdiHandle++;
        // The first bitmap here is 32-bit, where GDI gives a new memory DC a 1 x 1 monochrome
        // bitmap.
        dcs[handle] = NewBitmap(1, 1, (int)Allocate(4), true);
        return (HDC__*)handle;
    }

    /// <summary>Selects a bitmap into a DC and returns the one it held; null for anything else.</summary>
    public static void* SelectObject(HDC__* hdc, void* h)
    {
        // Pens, brushes, fonts and other objects give null here, where GDI selects them too.
        if (!dcs.TryGetValue((int)hdc, out int old) || !bitmaps.ContainsKey((int)h))
        {
            return null;
        }
        dcs[(int)hdc] = (int)h;
        return (void*)old;
    }

    public static int DeleteDC(HDC__* hdc) => dcs.Remove((int)hdc) ? 1 : 0;

    /// <summary>Deletes a bitmap that no DC holds.</summary>
    public static int DeleteObject(void* ho)
    {
        if (!bitmaps.TryGetValue((int)ho, out Bitmap bitmap) || dcs.ContainsValue((int)ho))
        {
            return 0;
        }
        if (bitmap.Owned)
        {
            Release((void*)bitmap.Bits);
        }
        bitmaps.Remove((int)ho);
        return 1;
    }

    private static uint* Pixel(Bitmap bitmap, int x, int y) => x < 0 || y < 0 || x >= bitmap.Width || y >= bitmap.Height ? null : (uint*)bitmap.Bits + (long)y * bitmap.Width + x;

    private static int Blit(int target, int xDest, int yDest, int wDest, int hDest, int source, int xSrc, int ySrc, int wSrc, int hSrc, uint rop)
    {
        if (!dcs.TryGetValue(target, out int targetBitmap) || !dcs.TryGetValue(source, out int sourceBitmap) || wDest == 0 || hDest == 0)
        {
            return 0;
        }
        Bitmap to = bitmaps[targetBitmap], from = bitmaps[sourceBitmap];
        for (int y = 0; y < Math.Abs(hDest); y++)
        {
            for (int x = 0; x < Math.Abs(wDest); x++)
            {
                uint* pixel = Pixel(to, xDest + x, yDest + y);
                uint* read = Pixel(from, xSrc + x * wSrc / wDest, ySrc + y * hSrc / hDest);
                if (pixel == null || read == null)
                {
                    continue;
                }
                // Only four raster operations are drawn and any other code returns 0, where GDI
                // takes every ternary raster operation.
                switch (rop)
                {
                    case SRCCOPY: *pixel = *read; break;
                    case SRCPAINT: *pixel |= *read; break;
                    case SRCAND: *pixel &= *read; break;
                    case SRCINVERT: *pixel ^= *read; break;
                    default: return 0;
                }
            }
        }
        return 1;
    }

    public static int BitBlt(HDC__* hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, HDC__* hdcSrc, int nXSrc, int nYSrc, uint dwRop) =>
        Blit((int)hdcDest, nXDest, nYDest, nWidth, nHeight, (int)hdcSrc, nXSrc, nYSrc, nWidth, nHeight, dwRop);

    public static int StretchBlt(HDC__* hdcDest, int xDest, int yDest, int wDest, int hDest, HDC__* hdcSrc, int xSrc, int ySrc, int wSrc, int hSrc, uint rop) =>
        Blit((int)hdcDest, xDest, yDest, wDest, hDest, (int)hdcSrc, xSrc, ySrc, wSrc, hSrc, rop);

    /// <summary>A GDI+ bitmap over scan0's pixels (32 bpp formats only), or its own pixels for a null scan0.</summary>
    public static Gdiplus.Status GdipCreateBitmapFromScan0(int width, int height, int stride, int format, byte* scan0, Gdiplus.GpBitmap** bitmap)
    {
        if (width <= 0 || height <= 0 || ((format >> 8) & 0xFF) != 32 || (scan0 != null && stride != width * 4))
        {
            return Gdiplus.Status.InvalidParameter;
        }
        int bits = scan0 != null ? (int)scan0 : (int)Allocate((long)width * height * 4);
        *bitmap = (Gdiplus.GpBitmap*)NewBitmap(width, height, bits, scan0 == null);
        return Gdiplus.Status.Ok;
    }

    public static Gdiplus.Status GdipGetImageGraphicsContext(Gdiplus.GpImage* image, Gdiplus.GpGraphics** result)
    {
        if (!bitmaps.ContainsKey((int)image))
        {
            return Gdiplus.Status.InvalidParameter;
        }
        int handle = nextGdiHandle++;
        graphics[handle] = (int)image;
        *result = (Gdiplus.GpGraphics*)handle;
        return Gdiplus.Status.Ok;
    }

    public static Gdiplus.Status GdipDeleteGraphics(Gdiplus.GpGraphics* graphicsHandle) => graphics.Remove((int)graphicsHandle) ? Gdiplus.Status.Ok : Gdiplus.Status.InvalidParameter;

    /// <summary>Draws an image at its own size onto the graphics' bitmap.</summary>
    public static Gdiplus.Status GdipDrawImageI(Gdiplus.GpGraphics* graphicsHandle, Gdiplus.GpImage* image, int x, int y)
    {
        if (!graphics.TryGetValue((int)graphicsHandle, out int target) || !bitmaps.TryGetValue((int)image, out Bitmap from) || !bitmaps.TryGetValue(target, out Bitmap to))
        {
            return Gdiplus.Status.InvalidParameter;
        }
        if (from.Locked != 0 || to.Locked != 0)
        {
            return Gdiplus.Status.ObjectBusy;
        }
        // Pixels are copied as they stand, where GDI+ blends a source that has an alpha channel
        // over the target.
        for (int row = 0; row < from.Height; row++)
        {
            for (int col = 0; col < from.Width; col++)
            {
                uint* pixel = Pixel(to, x + col, y + row);
                if (pixel != null)
                {
                    *pixel = *Pixel(from, col, row);
                }
            }
        }
        return Gdiplus.Status.Ok;
    }

    /// <summary>32-bit images have no palette: an empty one, if size holds its 8-byte header.</summary>
    public static Gdiplus.Status GdipGetImagePalette(Gdiplus.GpImage* image, Gdiplus.ColorPalette* palette, int size)
    {
        if (!bitmaps.ContainsKey((int)image) || palette == null || size < 8)
        {
            return Gdiplus.Status.InvalidParameter;
        }
        palette->Flags = 0;
        palette->Count = 0;
        return Gdiplus.Status.Ok;
    }

    /// <summary>Locks a rectangle of the bitmap's pixels; a locked bitmap refuses another lock.</summary>
    public static Gdiplus.Status GdipBitmapLockBits(Gdiplus.GpBitmap* bitmap, Gdiplus.Rect* rect, uint flags, int format, Gdiplus.BitmapData* lockedBitmapData)
    {
        if (!bitmaps.TryGetValue((int)bitmap, out Bitmap locked) || lockedBitmapData == null)
        {
            return Gdiplus.Status.InvalidParameter;
        }
        Gdiplus.Rect area = rect != null ? *rect : new Gdiplus.Rect { Width = locked.Width, Height = locked.Height };
        if (area.X < 0 || area.Y < 0 || area.Width <= 0 || area.Height <= 0 || area.X + area.Width > locked.Width || area.Y + area.Height > locked.Height)
        {
            return Gdiplus.Status.InvalidParameter;
        }
        if (locked.Locked != 0)
        {
            return Gdiplus.Status.Win32Error;
        }
        // The format argument is only recorded, where GDI+ converts the locked pixels to the
        // format asked for.
        locked.Locked = 1;
        *lockedBitmapData = new Gdiplus.BitmapData { Width = area.Width, Height = area.Height, Stride = locked.Width * 4, PixelFormat = format, Scan0 = (int)Pixel(locked, area.X, area.Y) };
        return Gdiplus.Status.Ok;
    }
}

// Stand-in declarations of the host types that Module1 names: MFC, ATL, Win32, GDI and GDI+
// objects, as 32-bit sized structs (pointers are ints into the stand-in's arena). Only the
// fields that the stand-in itself reads carry names; Module1 reads the rest by offset.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)] public struct MfcString { public int Chars; }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct CObject { public int Vptr; }
[StructLayout(LayoutKind.Sequential, Size = 84)] public struct CWnd { }
[StructLayout(LayoutKind.Sequential, Size = 88)] public struct CView { }
[StructLayout(LayoutKind.Sequential, Size = 152)] public struct CScrollView { }
[StructLayout(LayoutKind.Sequential, Size = 152)] public struct CFormView { }
[StructLayout(LayoutKind.Sequential, Size = 244)] public struct CHtmlView { }
[StructLayout(LayoutKind.Sequential, Size = 116)] public struct CDialog { }
[StructLayout(LayoutKind.Sequential, Size = 136)] public struct CPropertyPage { }
[StructLayout(LayoutKind.Sequential, Size = 308)] public struct CPropertySheet { }
[StructLayout(LayoutKind.Sequential, Size = 880)] public struct CFrameWnd { }
[StructLayout(LayoutKind.Sequential, Size = 200)] public struct CDialogBar { }
[StructLayout(LayoutKind.Sequential, Size = 84)] public struct CListCtrl { }
[StructLayout(LayoutKind.Sequential, Size = 84)] public struct CButton { }
[StructLayout(LayoutKind.Sequential, Size = 84)] public struct CStatic { }
[StructLayout(LayoutKind.Sequential, Size = 84)] public struct CTabCtrl { }
[StructLayout(LayoutKind.Sequential, Size = 84)] public struct CProgressCtrl { }
[StructLayout(LayoutKind.Sequential, Size = 84)] public struct CStatusBarCtrl { }
[StructLayout(LayoutKind.Sequential, Size = 164)] public struct CToolBar { }
[StructLayout(LayoutKind.Sequential, Size = 160)] public struct CStatusBar { }
[StructLayout(LayoutKind.Sequential, Size = 220)] public struct CSplitterWnd
{
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct CRowColInfo { public int nMinSize, nIdealSize, nCurSize; }
}
[StructLayout(LayoutKind.Sequential, Size = 128)] public struct CDocument { }
[StructLayout(LayoutKind.Sequential, Size = 200)] public struct CWinApp { }
[StructLayout(LayoutKind.Sequential, Size = 128)] public struct CDocTemplate { }
[StructLayout(LayoutKind.Sequential, Size = 128)] public struct CSingleDocTemplate { }
[StructLayout(LayoutKind.Sequential, Size = 40)] public struct CCommandLineInfo { }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct CDataExchange { public int SaveAndValidate, DlgWnd, LastControl, LastIsEdit; }
[StructLayout(LayoutKind.Sequential, Size = 32)] public struct CArchive { }
[StructLayout(LayoutKind.Sequential, Size = 32)] public struct CRuntimeClass { }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct AFX_MSGMAP { public int BaseMap, Entries; }
[StructLayout(LayoutKind.Sequential, Size = 200)] public struct CFileDialog { }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct CGdiObject { }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct CBitmap { }
[StructLayout(LayoutKind.Sequential, Size = 92)] public struct CPaintDC { }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct CStdioFile { }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct CSyncObject { }
[StructLayout(LayoutKind.Sequential, Size = 20)] public struct CSemaphore { }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct CEvent { }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct CSingleLock { }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct CDumpContext { }
[StructLayout(LayoutKind.Sequential, Size = 28)] public struct CFileException { }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct COccManager { }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct AFX_EXCEPTION_LINK { }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct AFX_MODULE_STATE { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct IDispatch { }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct HWND__ { public int unused; }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct HDC__ { public int unused; }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct HBITMAP__ { public int unused; }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct HINSTANCE__ { public int unused; }
[StructLayout(LayoutKind.Sequential, Size = 4)] public struct HPALETTE__ { public int unused; }
[StructLayout(LayoutKind.Sequential, Size = 32)] public struct _iobuf { }
[StructLayout(LayoutKind.Sequential, Size = 24)] public struct _RTL_CRITICAL_SECTION { }
[StructLayout(LayoutKind.Sequential, Size = 12)] public struct _SECURITY_ATTRIBUTES { }
[StructLayout(LayoutKind.Sequential, Size = 8)] public struct _EXCEPTION_POINTERS { }
[StructLayout(LayoutKind.Sequential, Size = 400)] public struct WSAData { }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct RKVALID { }
public enum RKRETURN { }
public struct tagRECT { public int left, top, right, bottom; }
public struct tagPOINT { public int x, y; }
public struct CPoint { public int x, y; }
public struct tagSIZE { public int cx, cy; }
public struct tagMINMAXINFO { public tagPOINT ptReserved, ptMaxSize, ptMaxPosition, ptMinTrackSize, ptMaxTrackSize; }
public struct tagCREATESTRUCTA { public int lpCreateParams, hInstance, hMenu, hwndParent, cy, cx, y, x, style, lpszName, lpszClass, dwExStyle; }
public struct tagNMHDR { public int hwndFrom; public uint idFrom; public int code; }
[StructLayout(LayoutKind.Sequential, Size = 16)] public struct tagVARIANT { public ushort vt; public ushort r1, r2, r3; public int lVal; }
public unsafe struct _GUID { public uint Data1; public ushort Data2, Data3; public fixed byte Data4[8]; }
public struct tagRGBQUAD { public byte rgbBlue, rgbGreen, rgbRed, rgbReserved; }
/// <summary>
/// BITMAPINFOHEADER's fields sit inline here rather than in a nested bmiHeader member, followed by
/// one color entry, which gives the same layout as GDI's BITMAPINFO.
/// </summary>
public struct tagBITMAPINFO { public int biSize, biWidth, biHeight; public ushort biPlanes, biBitCount; public int biCompression, biSizeImage, biXPelsPerMeter, biYPelsPerMeter, biClrUsed, biClrImportant; public tagRGBQUAD bmiColors; }
[StructLayout(LayoutKind.Sequential, Size = 44)] public struct tagWINDOWPLACEMENT { }

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct CSimpleStringA { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct CSimpleStringW { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct CStringW { }
    [StructLayout(LayoutKind.Sequential, Size = 260)] public struct CA2WEX { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct IAtlStringMgr { }
    [StructLayout(LayoutKind.Sequential, Size = 48)] public struct CImage
    {
        [StructLayout(LayoutKind.Sequential, Size = 16)] public struct CDCCache { }
    }
}

namespace ATL._ATL_SAFE_ALLOCA_IMPL
{
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct CAtlSafeAllocBufferManager
    {
        [StructLayout(LayoutKind.Sequential, Size = 8)] public struct CAtlSafeAllocBufferNode { }
    }
}

namespace Gdiplus
{
    /// <summary>
    /// Only the first eight of GDI+'s Status values are declared, numbered 0 to 7 as in GDI+; GDI+
    /// has more, such as WrongState and FileNotFound.
    /// </summary>
    public enum Status { Ok, GenericError, InvalidParameter, OutOfMemory, ObjectBusy, InsufficientBuffer, NotImplemented, Win32Error }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct GpImage { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct GpBitmap { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] public struct GpGraphics { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct Image { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] public struct Bitmap { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct Graphics { }
    public struct Rect { public int X, Y, Width, Height; }
    public struct BitmapData { public int Width, Height, Stride, PixelFormat, Scan0, Reserved; }
    public struct ColorPalette { public int Flags, Count, Entry0; }
    [StructLayout(LayoutKind.Sequential, Size = 76)] public struct ImageCodecInfo { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] public struct EncoderParameters { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] public struct GdiplusStartupInput { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] public struct GdiplusStartupOutput { }
}

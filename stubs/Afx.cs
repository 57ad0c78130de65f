// Stand-in for MFC's runtime-class records of its base classes, its exceptions (managed
// exceptions here), CArchive over a file with MFC's count and string encodings, CSingleLock,
// the resource lookup, modeless dialog creation and CWnd's accessibility members answered
// from the window records.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

/// <summary>An MFC exception (CInvalidArgException, CMemoryException, COleException, CArchiveException).</summary>
public sealed class MfcException : Exception
{
    public MfcException(string kind, int code = 0) : base(kind + (code != 0 ? " " + code : ""))
    {
        Kind = kind;
        Code = code;
    }

    public string Kind { get; }
    public int Code { get; }
}

public static unsafe partial class Native
{
    private static readonly Dictionary<string, int> baseClasses = new Dictionary<string, int>();
    private static readonly Dictionary<int, FileStream> archives = new Dictionary<int, FileStream>();

    private static CRuntimeClass* BaseRuntimeClass(string name, int size)
    {
        if (!baseClasses.TryGetValue(name, out int record))
        {
            record = (int)Allocate(sizeof(CRuntimeClass));
            *(int*)record = (int)NewAnsi(name);
            *(int*)(record + 4) = size;
            baseClasses[name] = record;
        }
        return (CRuntimeClass*)record;
    }

    public static CRuntimeClass* GetDialogClass() => BaseRuntimeClass("CDialog", sizeof(CDialog));
    public static CRuntimeClass* GetDocumentClass() => BaseRuntimeClass("CDocument", sizeof(CDocument));
    public static CRuntimeClass* GetFormViewClass() => BaseRuntimeClass("CFormView", sizeof(CFormView));
    public static CRuntimeClass* GetFrameWndClass() => BaseRuntimeClass("CFrameWnd", sizeof(CFrameWnd));
    public static CRuntimeClass* GetHtmlViewClass() => BaseRuntimeClass("CHtmlView", sizeof(CHtmlView));
    public static CRuntimeClass* GetPropertyPageClass() => BaseRuntimeClass("CPropertyPage", sizeof(CPropertyPage));
    public static CRuntimeClass* GetPropertySheetClass() => BaseRuntimeClass("CPropertySheet", sizeof(CPropertySheet));

    private static void Throw(MfcException exception) => throw exception;

    public static void AfxThrowInvalidArgException() => Throw(new MfcException("CInvalidArgException"));
    public static void AfxThrowMemoryException() => Throw(new MfcException("CMemoryException"));
    public static void AfxThrowOleException(int sc) => Throw(new MfcException("COleException", sc));
    public static void AfxThrowArchiveException(int cause, sbyte* lpszArchiveName) => Throw(new MfcException("CArchiveException", cause));

    /// <summary>
    /// Ends a TRY block. MFC exceptions are managed exceptions here, which unwind by themselves,
    /// so there is no exception link left to pop.
    /// </summary>
    public static void AfxTryCleanup()
    {
    }

    /// <summary>A CArchive on a file; mode 1 loads (offset 24), 0 stores.</summary>
    public static CArchive* ConstructArchive(CArchive* @this, string path, int mode)
    {
        Zero(@this, sizeof(CArchive));
        *(int*)((nint)@this + 24) = mode;
        archives[(int)@this] = new FileStream(path, (mode & 1) != 0 ? FileMode.Open : FileMode.Create);
        return @this;
    }

    public static void CloseArchive(CArchive* @this)
    {
        archives[(int)@this].Dispose();
        archives.Remove((int)@this);
    }

    public static uint ArchiveRead(CArchive* @this, void* lpBuf, uint nMax)
    {
        byte[] buffer = new byte[nMax];
        int read = 0, chunk;
        while (read < nMax && (chunk = archives[(int)@this].Read(buffer, read, (int)nMax - read)) > 0)
        {
            read += chunk;
        }
        if (read > 0)
        {
            System.Runtime.InteropServices.Marshal.Copy(buffer, 0, (IntPtr)lpBuf, read);
        }
        return (uint)read;
    }

    public static void ArchiveWrite(CArchive* @this, void* lpBuf, uint nMax)
    {
        if (nMax == 0)
        {
            return;
        }
        byte[] buffer = new byte[nMax];
        System.Runtime.InteropServices.Marshal.Copy((IntPtr)lpBuf, buffer, 0, (int)nMax);
        archives[(int)@this].Write(buffer, 0, (int)nMax);
    }

    private static ulong ReadValue(CArchive* archive, int bytes)
    {
        ulong value = 0;
        if (ArchiveRead(archive, &value, (uint)bytes) != bytes)
        {
            AfxThrowArchiveException(3, null);
        }
        return value;
    }

    private static void WriteValue(CArchive* archive, ulong value, int bytes) => ArchiveWrite(archive, &value, (uint)bytes);

    /// <summary>MFC's count: a WORD, or 0xFFFF and a DWORD, or 0xFFFF, 0xFFFFFFFF and a QWORD.</summary>
    public static uint ReadCount(CArchive* @this)
    {
        ulong count = ReadValue(@this, 2);
        if (count == 0xFFFF)
        {
            count = ReadValue(@this, 4);
            if (count == 0xFFFFFFFF)
            {
                count = ReadValue(@this, 8);
            }
        }
        return (uint)count;
    }

    public static void WriteCount(CArchive* @this, uint dwValue)
    {
        if (dwValue < 0xFFFF)
        {
            WriteValue(@this, dwValue, 2);
            return;
        }
        WriteValue(@this, 0xFFFF, 2);
        WriteValue(@this, dwValue, 4);
    }

    /// <summary>CStrings as MFC stores them: a length (a byte, or 0xFF and a WORD, or 0xFF, 0xFFFF and a DWORD), then the characters.</summary>
    public static void SerializeStringElements(CArchive* ar, MfcString* pElements, int nCount)
    {
        bool loading = (*(int*)((nint)ar + 24) & 1) != 0;
        for (int index = 0; index < nCount; index++)
        {
            if (loading)
            {
                ulong length = ReadValue(ar, 1);
                length = length == 0xFF ? ReadValue(ar, 2) : length;
                length = length == 0xFFFF ? ReadValue(ar, 4) : length;
                byte[] chars = new byte[length];
                fixed (byte* target = chars)
                {
                    if (length > 0 && ArchiveRead(ar, target, (uint)length) != length)
                    {
                        AfxThrowArchiveException(3, null);
                    }
                }
                SetStr(pElements + index, System.Text.Encoding.Default.GetString(chars));
                continue;
            }
            byte[] text = System.Text.Encoding.Default.GetBytes(Str(pElements + index));
            if (text.Length < 0xFF)
            {
                WriteValue(ar, (ulong)text.Length, 1);
            }
            else if (text.Length < 0xFFFE)
            {
                WriteValue(ar, 0xFF, 1);
                WriteValue(ar, (ulong)text.Length, 2);
            }
            else
            {
                WriteValue(ar, 0xFF, 1);
                WriteValue(ar, 0xFFFF, 2);
                WriteValue(ar, (ulong)text.Length, 4);
            }
            fixed (byte* source = text)
            {
                ArchiveWrite(ar, source, (uint)text.Length);
            }
        }
    }

    /// <summary>CSingleLock {sync object 0, acquired 4}: unlocking releases a held lock.</summary>
    public static int UnlockSingleLock(CSingleLock* @this)
    {
        *(int*)((nint)@this + 4) = 0;
        return 1;
    }

    /// <summary>The program's own module holds its resources: handle 1.</summary>
    public static HINSTANCE__* AfxFindResourceHandle(sbyte* lpszName, sbyte* lpszType) => (HINSTANCE__*)1;

    /// <summary>The program ships no bitmap resources: the load fails with ERROR_RESOURCE_NAME_NOT_FOUND.</summary>
    public static HBITMAP__* LoadBitmapA(HINSTANCE__* hInstance, sbyte* lpBitmapName)
    {
        SetLastError(1814);
        return null;
    }

    /// <summary>CGdiObject::Attach: the handle at offset 4; a null handle fails.</summary>
    public static int AttachGdiObject(CGdiObject* @this, void* hObject)
    {
        if (hObject == null)
        {
            return 0;
        }
        *(int*)((nint)@this + 4) = (int)hObject;
        return 1;
    }

    /// <summary>A modeless dialog from an integer-resource template, initialized; 0 without such a template.</summary>
    public static int CreateDialog(CDialog* @this, sbyte* lpszTemplateName, CWnd* pParentWnd)
    {
        uint id = (uint)(nint)lpszTemplateName;
        if (!dialogTemplates.ContainsKey(id))
        {
            return 0;
        }
        Wnd dialog = CreateWindow(@this, "Dialog", WindowOf(pParentWnd), 0, 0, 0, 300, 200, true, false);
        CreateControls(dialog, id);
        InitDialog(@this);
        return 1;
    }

    private const int E_INVALIDARG = unchecked((int)0x80070057);

    private static Wnd AccessibleChild(CWnd* wnd, tagVARIANT child)
    {
        Wnd self = WindowOf(wnd);
        if (self == null || child.vt != 3 || child.lVal < 0 || child.lVal > self.Children.Count)
        {
            return null;
        }
        return child.lVal == 0 ? self : self.Children[child.lVal - 1];
    }

    public static int GetAccessibleChildCount(CWnd* @this) => WindowOf(@this)?.Children.Count ?? 0;

    /// <summary>Children are simple elements: S_FALSE with no object, E_INVALIDARG past them.</summary>
    public static int GetAccessibleChild(CWnd* @this, tagVARIANT varChild, IDispatch** ppdispChild)
    {
        *ppdispChild = null;
        return AccessibleChild(@this, varChild) == null ? E_INVALIDARG : 1;
    }

    /// <summary>The element's text as a wide string of the arena.</summary>
    public static int GetAccessibleName(CWnd* @this, tagVARIANT varChild, char** pszName)
    {
        Wnd element = AccessibleChild(@this, varChild);
        if (element == null)
        {
            return E_INVALIDARG;
        }
        char* name = (char*)Allocate((element.Text.Length + 1) * 2);
        for (int index = 0; index < element.Text.Length; index++)
        {
            name[index] = element.Text[index];
        }
        *pszName = name;
        return 0;
    }

    private static (int x, int y) ScreenOrigin(Wnd wnd) => wnd.Parent == null || !wnd.Parent.Children.Contains(wnd) ? (wnd.X, wnd.Y) : (ScreenOrigin(wnd.Parent).x + wnd.X, ScreenOrigin(wnd.Parent).y + wnd.Y);

    public static int GetAccessibleLocation(CWnd* @this, tagVARIANT varChild, int* pxLeft, int* pyTop, int* pcxWidth, int* pcyHeight)
    {
        Wnd element = AccessibleChild(@this, varChild);
        if (element == null)
        {
            return E_INVALIDARG;
        }
        (*pxLeft, *pyTop) = ScreenOrigin(element);
        *pcxWidth = element.Width;
        *pcyHeight = element.Height;
        return 0;
    }

    /// <summary>The visible child under a screen point (VT_I4 child number), the window itself (0), or S_FALSE outside.</summary>
    public static int AccessibleHitTest(CWnd* @this, int xLeft, int yTop, tagVARIANT* pvarChild)
    {
        Wnd self = WindowOf(@this);
        bool Inside(Wnd w) => ScreenOrigin(w) is var o && xLeft >= o.x && yTop >= o.y && xLeft < o.x + w.Width && yTop < o.y + w.Height;
        *pvarChild = default;
        if (self == null || !Inside(self))
        {
            return 1;
        }
        int hit = self.Children.FindIndex(c => c.Visible && Inside(c));
        pvarChild->vt = 3;
        pvarChild->lVal = hit + 1;
        return 0;
    }
}

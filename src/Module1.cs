/*
 * Bridges managed and native code for the picture-emailing desktop tool. A long table of native
 * imports (MFC, ATL, GDI+, Win32 and the C runtime) is wrapped by small helpers that reach into
 * native objects through fixed byte offsets, with every pointer handled as a 32-bit int. Dialog,
 * list and page handlers climb three parent windows to reach the form view, then show or hide its
 * controls according to GetRunEmail. Archive helpers write a count and then raw fixed-size
 * records. The last block runs module start-up and shutdown: a failure message is staged in a GC
 * handle cell before each risky step, a shared counter userCount tracks users, and exit lists are
 * allocated before any callback is registered on them.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;

#pragma warning disable 626
internal partial class Module1
{
    /// <summary>
    /// Unmanaged process entry point with no managed body. PreserveSig keeps its native signature,
    /// and STAThread makes the starting thread a single-threaded apartment.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [STAThread]
    public extern static uint _WinMainCRTStartup();
    
    /// <summary>
    /// Once-only guard for DomainUnload: Interlocked.Exchange sets it to 1, and only the caller
    /// that saw 0 runs the exit callback. ResetAppExitGuard puts it back to 0.
    /// FixedAddressValueType keeps this static, and the ones after it, at one address for the
    /// module's lifetime, so native code can hold pointers to them.
    /// </summary>
    [FixedAddressValueType]
    internal static int appExitGuard;
    
    /// <summary>
    /// Among the methods here, only ResetCoreProgress writes this marker, always setting it to
    /// Uninitialized.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State coreProgressState;
    
    /// <summary>
    /// Cleared by ResetCppModuleLoaded. No method here sets it to true.
    /// </summary>
    [FixedAddressValueType]
    internal static bool cppModuleLoaded;
    
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State domainProgressState;
    
    /// <summary>
    /// DomainUnload does nothing unless this is nonzero. After ResetExitCallbackEnabled stores 0,
    /// unload notifications are ignored.
    /// </summary>
    [FixedAddressValueType]
    internal static int exitCallbackEnabled;
    
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State registrationProgressState;
    
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress.State unloadProgressState;
    
    /// <summary>
    /// Capacity of the app-domain exit list, in entries. _initatexit_app_domain sets it to 32,
    /// which matches its 128-byte allocation at four bytes per entry.
    /// </summary>
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    
    /// <summary>
    /// Start of the app-domain exit list, kept in the encoded form returned by _encode_pointer. The
    /// end pointer starts equal to it, which marks the list as empty.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    
    /// <summary>
    /// Holds a GC handle value as an int. HandleSlotGet turns a nonzero value back into a GCHandle
    /// and returns null for zero.
    /// </summary>
    [FixedAddressValueType]
    internal static HandleSlot handleSlot;
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static sbyte* GetString(ATL.CSimpleStringA* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void ReleaseSimpleString(ATL.CSimpleStringA* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int GetSimpleStringLength(ATL.CSimpleStringA* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static MfcString* ConstructString(MfcString* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static MfcString* ConstructString(MfcString* @this, sbyte* lpsz);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroyString(MfcString* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static MfcString* AssignString(MfcString* @this, MfcString* stringSrc);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int CompareStringNoCase(MfcString* @this, sbyte* lpsz);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int InsertString(MfcString* @this, int nIndex, sbyte* psz);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int CompareString(MfcString* @this, sbyte* lpsz);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static void AfxThrowInvalidArgException();
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CWnd* GetDlgItem(CWnd* @this, int nID);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CFrameWnd* GetParentFrame(CWnd* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int ShowWindow(CWnd* @this, int nCmdShow);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CWnd* GetParentWnd(CWnd* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int UpdateData(CWnd* @this, int bSaveAndValidate);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DDX_Text(CDataExchange* pDX, int nIDC, MfcString* value);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static void AfxThrowOleException(int sc);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DDV_MaxChars(CDataExchange* pDX, MfcString* value, int nChars);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void delete(void* p);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CRuntimeClass* GetDialogClass();
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CDialog* ConstructDialog(CDialog* @this, uint nIDTemplate, CWnd* pParentWnd);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int CreateDialog(CDialog* @this, sbyte* lpszTemplateName, CWnd* pParentWnd);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int DialogOnInitDialog(CDialog* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroyDialog(CDialog* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static uint GetLastError();
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int InterlockedExchange(int* @Target, int @Value);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int MultiByteToWideChar(uint CodePage, uint dwFlags, sbyte* lpMultiByteStr, int cbMultiByte, char* lpWideCharStr, int cchWideChar);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DeleteArray(void* p);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void* _recalloc(void* memblock, uint _Count, uint _Size);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static void AfxThrowMemoryException();
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CView* GetActiveView(CFrameWnd* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static int _resetstkoflw();
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void* malloc(uint _Size);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void* calloc(uint _NumOfElements, uint _SizeOfElements);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void free(void* _Memory);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int EnableWindow(HWND__* hWnd, int bEnable);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int lstrlenA(sbyte* lpString);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe extern static bool IsSimpleStringEmpty(ATL.CSimpleStringA* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static MfcString* ConstructString(MfcString* @this, MfcString* stringSrc);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static MfcString* AssignString(MfcString* @this, sbyte* lpsz);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static MfcString* StringLeft(MfcString* @this, MfcString* result, int nCount);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int printf(sbyte* _Format);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void FormatSimpleString(ATL.CSimpleStringA* @this, sbyte* text, int textLength, sbyte* locale, int localeLength);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static MfcString* ConstructString(MfcString* @this, ATL.IAtlStringMgr* pStringMgr);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static ATL.IAtlStringMgr* GetStringManager(MfcString* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void* @new(uint _Size);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CWnd* ConstructWnd(CWnd* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CWnd* WndFromHandle(HWND__* hWndTemp);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroyWnd(CWnd* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CRuntimeClass* GetPropertyPageClass();
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CPropertyPage* ConstructPropertyPage(CPropertyPage* @this, uint nIDTemplate, uint nIDCaption, uint nIDHeaderTitle);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int PropertyPageOnSetActive(CPropertyPage* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroyPropertyPage(CPropertyPage* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static HWND__* GetParent(HWND__* hWndChild);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int GetClientRect(HWND__* hWnd, tagRECT* lpRect);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int SendMessageA(HWND__* hWnd, uint Msg, uint wParam, int lParam);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int DoModal(CDialog* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int SetActivePage(CPropertySheet* @this, int nPage);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int AfxMessageBox(sbyte* lpszText, uint nType, uint nIDHelp);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DDX_Control(CDataExchange* pDX, int nIDC, CWnd* pWnd);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int SetItemState(CListCtrl* @this, int nItem, uint nMask, uint nState);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static MfcString* GetItemText(CListCtrl* @this, MfcString* rString, int nItem, int nSubItem);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int SetItemText(CListCtrl* @this, int nItem, int nSubItem, sbyte* lpszText);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int DeleteItem(CListCtrl* @this, int nItem);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int GetItemStateValue(CListCtrl* @this, int nItem, int nState);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int InsertItem(CListCtrl* @this, uint nMask, int nIndex, sbyte* lpszText, uint nState, uint nStateMask, int nImage, int lParam);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int InsertItemWithState(CListCtrl* @this, int nItem, sbyte* lpszText, int nImage, int nState, int nStateMask);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroyListCtrl(CListCtrl* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static uint ReadCount(CArchive* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void WriteCount(CArchive* @this, uint dwValue);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static int __CxxQueryExceptionSize();
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int __CxxDetectRethrow(void* pExcept);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static void AfxTryCleanup();
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void SerializeStringElements(CArchive* ar, MfcString* pElements, int nCount);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int memcpy_s(void* _S1, uint _S1max, void* _S2, uint _N);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void __CxxUnregisterExceptionObject(void* info, int inExceptionBlock);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int __CxxExceptionFilter(void* ptrs, void* pExcept, int handlerType, void* throwInfo);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static AFX_EXCEPTION_LINK* ConstructExceptionLink(AFX_EXCEPTION_LINK* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CStdioFile* ConstructStdioFile(CStdioFile* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static void Sleep(uint dwMilliseconds);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int __CxxRegisterExceptionObject(void* ptrs, void* pExcept);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int PostMessageA(HWND__* hWnd, uint Msg, uint wParam, int lParam);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void* NewArray(uint _NewSize);
    
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int AfxSocketInit(WSAData* lpwsaData);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int GetWindowPlacement(CWnd* @this, tagWINDOWPLACEMENT* lpwndpl);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int SetWindowShowState(CWnd* @this, int nCmdShow);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void AfxEnableControlContainer(COccManager* pOccManager);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void SetColumnInfo(CSplitterWnd* @this, int col, int cxIdeal, int cxMin);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CRuntimeClass* GetFormViewClass();
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CWinApp* ConstructWinApp(CWinApp* @this, sbyte* lpszAppName);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void LoadStdProfileSettings(CWinApp* @this, uint nMaxMRU);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void SetRegistryKey(CWinApp* @this, sbyte* lpszRegistryKey);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void AddDocTemplate(CWinApp* @this, CDocTemplate* pTemplate);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void ParseCommandLine(CWinApp* @this, CCommandLineInfo* pParamInfo);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int ProcessShellCommand(CWinApp* @this, CCommandLineInfo* pParamInfo);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroyWinApp(CWinApp* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CSingleDocTemplate* ConstructSingleDocTemplate(CSingleDocTemplate* @this, uint nIDResource, CRuntimeClass* pDocClass, CRuntimeClass* pFrameClass, CRuntimeClass* pViewClass);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static int GetSystemMetrics(int nIndex);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int UpdateWindow(HWND__* hWnd);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CCommandLineInfo* ConstructCommandLineInfo(CCommandLineInfo* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroyCommandLineInfo(CCommandLineInfo* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int DeleteFromString(MfcString* @this, int nIndex, int nCount);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int FindInString(MfcString* @this, sbyte ch, int iStart);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int FindInString(MfcString* @this, sbyte* lpsz, int iStart);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static MfcString* StringMid(MfcString* @this, MfcString* result, int nStart);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static char* GetWideString(ATL.CSimpleStringW* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static ATL.CStringW* ConstructWideString(ATL.CStringW* @this, char* lpstrBuffer);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroyWideString(ATL.CStringW* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int CompareWideString(ATL.CStringW* @this, char* lpstrBuffer);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static ATL.CStringW* CombineWideString(ATL.CStringW* @this, ATL.CStringW* rString, char* pstrBuffer, int* pnValue);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static uint ArchiveRead(CArchive* @this, void* lpBuf, uint nMax);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void ArchiveWrite(CArchive* @this, void* lpBuf, uint nMax);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CRuntimeClass* GetDocumentClass();
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CDocument* ConstructDocument(CDocument* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int DocumentOnNewDocument(CDocument* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroyDocument(CDocument* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DeleteCriticalSection(_RTL_CRITICAL_SECTION* lpCriticalSection);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int strcat_s(sbyte* _Dst, uint _SizeInBytes, sbyte* _Src);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int DeleteDC(HDC__* hdc);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static HBITMAP__* CreateDIBSection(HDC__* hdc, tagBITMAPINFO* pbmi, uint usage, void** ppvBits, void* hSection, uint offset);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int StretchBlt(HDC__* hdcDest, int xDest, int yDest, int wDest, int hDest, HDC__* hdcSrc, int xSrc, int ySrc, int wSrc, int hSrc, uint rop);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static uint SetDIBColorTable(HDC__* hdc, uint iStart, uint cEntries, tagRGBQUAD* prgbq);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void EnterCriticalSection(_RTL_CRITICAL_SECTION* lpCriticalSection);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CSingleLock* ConstructSingleLock(CSingleLock* @this, CSyncObject* pObject, int bInitialLock);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int LockSingleLock(CSingleLock* @this, uint dwTimeOut);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int UnlockSingleLock(CSingleLock* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int strcpy_s(sbyte* _Dst, uint _SizeInBytes, sbyte* _Src);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int DeleteObject(void* ho);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void* SelectObject(HDC__* hdc, void* h);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CSemaphore* ConstructSemaphore(CSemaphore* @this, int lInitialCount, int lMaxCount, sbyte* pstrName, _SECURITY_ATTRIBUTES* lpsaAttributes);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroySemaphore(CSemaphore* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static HDC__* CreateCompatibleDC(HDC__* hdc);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void LeaveCriticalSection(_RTL_CRITICAL_SECTION* lpCriticalSection);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void WriteFileString(CStdioFile* @this, sbyte* lpsz);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static sbyte* ReadFileString(CStdioFile* @this, sbyte* lpsz, uint nMax);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void CloseFile(CStdioFile* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static ulong GetFileLength(CStdioFile* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int OpenFile(CStdioFile* @this, sbyte* lpszFileName, uint nOpenFlags, CFileException* pError);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroyStdioFile(CStdioFile* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void AbortFile(CStdioFile* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void AfxThrowArchiveException(int cause, sbyte* lpszArchiveName);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static sbyte* PathFindExtensionA(sbyte* pszPath);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int SetStretchBltMode(HDC__* hdc, int mode);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static char* PathFindExtensionW(char* pszPath);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static Gdiplus.Status GdiplusStartup(uint* token, Gdiplus.GdiplusStartupInput* input, Gdiplus.GdiplusStartupOutput* output);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static Gdiplus.Status GdipGetImageWidth(Gdiplus.GpImage* image, uint* width);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static Gdiplus.Status GdipCloneImage(Gdiplus.GpImage* image, Gdiplus.GpImage** cloneImage);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static Gdiplus.Status GdipBitmapLockBits(Gdiplus.GpBitmap* bitmap, Gdiplus.Rect* rect, uint flags, int format, Gdiplus.BitmapData* lockedBitmapData);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static Gdiplus.Status GdipSaveImageToFile(Gdiplus.GpImage* image, char* filename, _GUID* clsidEncoder, Gdiplus.EncoderParameters* encoderParams);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static Gdiplus.Status GdipGetImagePaletteSize(Gdiplus.GpImage* image, int* size);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static Gdiplus.Status GdipGetImageEncoders(uint numEncoders, uint size, Gdiplus.ImageCodecInfo* encoders);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static Gdiplus.Status GdipCreateBitmapFromHBITMAP(HBITMAP__* hbm, HPALETTE__* hpal, Gdiplus.GpBitmap** bitmap);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static Gdiplus.Status GdipCreateBitmapFromFile(char* filename, Gdiplus.GpBitmap** bitmap);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static Gdiplus.Status GdipDisposeImage(Gdiplus.GpImage* image);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static Gdiplus.Status GdipGetImageEncodersSize(uint* numEncoders, uint* size);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void* GdipAlloc(uint size);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static Gdiplus.Status GdipDrawImageI(Gdiplus.GpGraphics* graphics, Gdiplus.GpImage* image, int x, int y);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static Gdiplus.Status GdipBitmapUnlockBits(Gdiplus.GpBitmap* bitmap, Gdiplus.BitmapData* lockedBitmapData);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static Gdiplus.Status GdipGetImageGraphicsContext(Gdiplus.GpImage* image, Gdiplus.GpGraphics** graphics);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static Gdiplus.Status GdipDeleteGraphics(Gdiplus.GpGraphics* graphics);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static Gdiplus.Status GdipCreateBitmapFromScan0(int width, int height, int stride, int format, byte* scan0, Gdiplus.GpBitmap** bitmap);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static Gdiplus.Status GdipGetImagePixelFormat(Gdiplus.GpImage* image, int* format);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static Gdiplus.Status GdipGetImagePalette(Gdiplus.GpImage* image, Gdiplus.ColorPalette* palette, int size);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static Gdiplus.Status GdipGetImageHeight(Gdiplus.GpImage* image, uint* height);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void GdipFree(void* ptr);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static void GdiplusShutdown(uint token);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int GetObjectA(void* h, int c, void* pv);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int memmove_s(void* _S1, uint _S1max, void* _S2, uint _N);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static void exit(int _Code);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int strncpy_s(sbyte* _Dst, uint _SizeInBytes, sbyte* _Src, uint _MaxCount);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int SetWindowPos(CWnd* @this, CWnd* pWndInsertAfter, int x, int y, int nWidth, int nHeight, uint nFlags);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void GetWndClientRect(CWnd* @this, tagRECT* lpRect);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int GetAccessibleChildCount(CWnd* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int GetAccessibleChild(CWnd* @this, tagVARIANT varChild, IDispatch** ppdispChild);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int GetAccessibleName(CWnd* @this, tagVARIANT varChild, char** pszName);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int GetAccessibleLocation(CWnd* @this, tagVARIANT varChild, int* pxLeft, int* pyTop, int* pcxWidth, int* pcyHeight);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int AccessibleHitTest(CWnd* @this, int xLeft, int yTop, tagVARIANT* pvarChild);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int DefaultWindowProc(CWnd* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static HINSTANCE__* AfxFindResourceHandle(sbyte* lpszName, sbyte* lpszType);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int fclose(_iobuf* _Stream);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int GetWindowRect(HWND__* hWnd, tagRECT* lpRect);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static uint GetModuleFileNameA(HINSTANCE__* hModule, sbyte* lpFilename, uint nSize);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int AttachGdiObject(CGdiObject* @this, void* hObject);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int DeleteGdiObject(CGdiObject* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static HBITMAP__* LoadBitmapA(HINSTANCE__* hInstance, sbyte* lpBitmapName);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CEvent* ConstructEvent(CEvent* @this, int bInitiallyOwn, int bManualReset, sbyte* lpszName, _SECURITY_ATTRIBUTES* lpsaAttribute);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroyEvent(CEvent* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int ResetEvent(void* hEvent);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static AFX_MODULE_STATE* AfxGetModuleState();
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroyStatic(CStatic* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static uint fread(void* _Buffer, uint _ElementSize, uint _ElementCount, _iobuf* _Stream);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CPropertyPage* GetActivePage(CPropertySheet* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int GetPageCount(CPropertySheet* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int GetPageIndex(CPropertySheet* @this, CPropertyPage* pPage);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static _iobuf* fopen(sbyte* _Filename, sbyte* _Mode);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void SetScrollSizes(CScrollView* @this, int nMapMode, tagSIZE sizeTotal, tagSIZE* sizePage, tagSIZE* sizeLine);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int @remove(sbyte* _Filename);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int atoi(sbyte* _String);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CFormView* ConstructFormView(CFormView* @this, uint nIDTemplate);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroyFormView(CFormView* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void FormViewOnInitialUpdate(CFormView* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int SetListItem(CListCtrl* @this, int nItem, int nSubItem, uint dwMask, sbyte* lpszText, int nLen, uint nMask, uint nState, int nImage);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void SetToolBarImages(CToolBar* @this, int nCount, uint nWidth, uint nHeight, int nIDBitmap);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int SetEvent(void* hEvent);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroyButton(CButton* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DDX_Check(CDataExchange* pDX, int nIDC, int* value);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int BitBlt(HDC__* hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, HDC__* hdcSrc, int nXSrc, int nYSrc, uint dwRop);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DialogOnOK(CDialog* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static int rand();
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int InvalidateRect(HWND__* hWnd, tagRECT* lpRect, int bErase);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CPaintDC* ConstructPaintDC(CPaintDC* @this, CWnd* pWnd);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroyPaintDC(CPaintDC* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int GetCursorPos(tagPOINT* lpPoint);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CFileDialog* ConstructFileDialog(CFileDialog* @this, int bOpenFileDialog, sbyte* lpszDefExt, sbyte* lpszFileName, uint dwFlags, sbyte* lpszFilter, CWnd* pParentWnd, uint dwSize);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroyFileDialog(CFileDialog* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int FileDialogDoModal(CFileDialog* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static MfcString* GetFileDialogPathName(CFileDialog* @this, MfcString* rFileName);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DDX_Radio(CDataExchange* pDX, int nIDC, int* value);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int ScrollViewOnScroll(CScrollView* @this, uint nScrollCode, uint nPos, int bDoScroll);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CWnd* GetPane(CSplitterWnd* @this, int nRow, int nCol);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void SetActiveView(CFrameWnd* @this, CView* pNewView, int bNotify);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void FormViewOnActivateView(CFormView* @this, int bActivate, CView* pActivateView, CView* pDeactiveView);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CHtmlView* ConstructHtmlView(CHtmlView* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CRuntimeClass* GetHtmlViewClass();
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void Navigate(CHtmlView* @this, sbyte* lpszURL, uint dwFlags, sbyte* lpszTargetFrameName, sbyte* lpszHeaders, void* lpvPostData, uint dwPostDataLen);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroyHtmlView(CHtmlView* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void HtmlViewOnInitialUpdate(CHtmlView* @this);
    
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static RKRETURN RegKeyFileValidate(sbyte* compressedKey, sbyte* szOEMStr, sbyte* szDateStr, uint dwFlags, sbyte* lpszed, ushort lasterr, RKVALID* prkv);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int SetWindowPlacement(CWnd* @this, tagWINDOWPLACEMENT* lpwndpl);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int IsZoomed(HWND__* hWnd);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int CreateStatusBarCtrl(CStatusBarCtrl* @this, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, uint nID);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CDialogBar* ConstructDialogBar(CDialogBar* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroyDialogBar(CDialogBar* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void SetRowInfo(CSplitterWnd* @this, int row, int cyIdeal, int cyMin);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CRuntimeClass* GetFrameWndClass();
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CFrameWnd* ConstructFrameWnd(CFrameWnd* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void LoadFrameMenu(CFrameWnd* @this, uint nMenuResource);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroyFrameWnd(CFrameWnd* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int FrameWndPreCreateWindow(CFrameWnd* @this, tagCREATESTRUCTA* cs);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int FrameWndOnCreate(CFrameWnd* @this, tagCREATESTRUCTA* lpCreateStruct);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void RecalcFrameLayout(CFrameWnd* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void FrameWndOnSize(CFrameWnd* @this, uint nType, int cx, int cy);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static MfcString* GetProfileString(CWinApp* @this, MfcString* result, sbyte* lpszSection, sbyte* lpszEntry, sbyte* lpszDefault);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int WriteProfileString(CWinApp* @this, sbyte* lpszSection, sbyte* lpszEntry, sbyte* lpszValue);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CToolBar* ConstructToolBar(CToolBar* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int LoadToolBar(CToolBar* @this, sbyte* lpszResourceName);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int SetToolBarButtons(CToolBar* @this, uint* pnID, int nIDCount);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroyToolBar(CToolBar* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CStatusBar* ConstructStatusBar(CStatusBar* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroyStatusBar(CStatusBar* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void MoveWindow(CWnd* @this, int x, int y, int nWidth, int nHeight, int bRepaint);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroyStatusBarCtrl(CStatusBarCtrl* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroyProgressCtrl(CProgressCtrl* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int ShowResourceMessage(CWnd* @this, uint nIDPrompt, int nType, int* pnResult);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CRuntimeClass* GetPropertySheetClass();
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CPropertySheet* ConstructPropertySheet(CPropertySheet* @this, uint nIDCaption, CWnd* pParentWnd, uint iSelectPage);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void AddPage(CPropertySheet* @this, CPropertyPage* pPage);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroyPropertySheet(CPropertySheet* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.StdCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static HWND__* GetCapture();
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static CSplitterWnd* ConstructSplitterWnd(CSplitterWnd* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void SplitterRecalcLayout(CSplitterWnd* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void DestroySplitterWnd(CSplitterWnd* @this);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.ThisCall, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void SplitterOnLButtonDown(CSplitterWnd* @this, uint nFlags, CPoint point);
    
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void* _getFiberPtrId();
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static void _amsg_exit(int p0);
    
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static void __security_init_cookie();
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static void ThrowModuleLoadException(string errorMessage, System.Exception innerException);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static void ThrowModuleLoadException(string errorMessage);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static void AbortModuleLoad();
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static void RegisterModuleUninitializer(System.EventHandler handler);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static void _cexit();
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public extern static void terminate();
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void* _encode_pointer(void* Ptr);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void* _decode_pointer(void* Ptr);
    
    [DllImport("", EntryPoint="", CallingConvention=CallingConvention.Cdecl, SetLastError=true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity()]
    public unsafe extern static void* _encoded_null();
    
    /// <summary>
    /// Turns an HRESULT into an MFC exception. The single value -2147024882 goes to
    /// AfxThrowMemoryException; every other value, zero included, goes to AfxThrowOleException with
    /// hr. Both throw, so callers such as ConvAllocMemory and WideConversionInit treat a call here
    /// as never returning.
    /// </summary>
    internal static void ThrowHResult(int hr)
    {
        if (hr == -2147024882)
        {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }
    
    internal static void ThrowLastWin32()
    {
        // Folds a Win32 error into an HRESULT. A value that is zero or negative as an int passes
        // through unchanged; otherwise the low 16 bits are kept and OR'd with 0x80070000. Example:
        // error 5 becomes 0x80070005, which is -2147024891 as an int. An error of 0 yields hr 0,
        // and that still reaches AfxThrowOleException.
        uint error = GetLastError();
        uint result = ((int)error <= 0) ? error : ((error & 65535u) | 2147942400u);
        ThrowHResult((int)result);
    }
    
    /// <summary>
    /// Empty bodies: serializing, validating and dumping a plain CObject do nothing here.
    /// </summary>
    internal unsafe static void ObjectSerialize(CObject* @this, CArchive* ar)
    {
    }
    
    internal unsafe static void ObjectAssertValid(CObject* @this)
    {
    }
    
    internal unsafe static void ObjectDump(CObject* @this, CDumpContext* dc)
    {
    }
    
    internal unsafe static void WndDoDataExchange(CWnd* @this, CDataExchange* pDX)
    {
    }
    
    /// <summary>
    /// Throughout this class the int at offset 32 of a CWnd is used as its window handle. Passing 0
    /// to EnableWindow disables input to the window; passing 1, as EnableWnd does, enables it.
    /// </summary>
    internal unsafe static void DisableWnd(CWnd* @this)
    {
        EnableWindow((HWND__*)*(int*)((nint)@this + 32), 0);
    }
    
    internal unsafe static void EnableWnd(CWnd* @this)
    {
        EnableWindow((HWND__*)*(int*)((nint)@this + 32), 1);
    }
    
    /// <summary>
    /// The numeric template ID is cast to ushort and then to a pointer, which is the
    /// integer-resource form a template name may take. IDs above 65535 lose their high bits: 70000
    /// becomes 4464.
    /// </summary>
    internal unsafe static int CreateDialog(CDialog* @this, uint nIDTemplate, CWnd* pParentWnd)
    {
        return CreateDialog(@this, (sbyte*)(ushort)nIDTemplate, pParentWnd);
    }
    
    internal unsafe static CRuntimeClass* EmailConfirmDlgGetRuntimeClass()
    {
        return GetDialogClass();
    }
    
    /// <summary>
    /// Exchanges three string fields with edit controls 1100, 1103 and 1108. Each DDV_MaxChars
    /// follows the DDX_Text it limits, because MFC applies the limit to the control just exchanged.
    /// The field at offset 116 is held to 200 characters, the one at 124 to 400, and the one at 120
    /// has no limit.
    /// </summary>
    internal unsafe static void EmailConfirmDlgDoDataExchange(CEmailConfirmDlg* @this, CDataExchange* pDX)
    {
        MfcString* emailTo = (MfcString*)((nint)@this + 116);
        DDX_Text(pDX, 1100, emailTo);
        DDV_MaxChars(pDX, emailTo, 200);
        DDX_Text(pDX, 1103, (MfcString*)((nint)@this + 120));
        MfcString* emailData = (MfcString*)((nint)@this + 124);
        DDX_Text(pDX, 1108, emailData);
        DDV_MaxChars(pDX, emailData, 400);
    }
    
    internal unsafe static AFX_MSGMAP* EmailConfirmDlgGetMessageMap(CEmailConfirmDlg* @this)
    {
        return EmailConfirmDlgGetThisMessageMap();
    }
    
    internal unsafe static void* SafeAllocate(ATL._ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager* @this, uint nRequestedSize)
    {
        uint totalSize = 0;
        // Rejects sizes that would wrap when the 8-byte header is added. For 0xFFFFFFFA the
        // headroom is 5, which is less than 8, so ThrowHResult raises an exception instead of a
        // tiny block being malloc'd.
        if (uint.MaxValue - nRequestedSize >= 8u)
        {
            totalSize = nRequestedSize + 8u;
        }
        else
        {
            ThrowHResult(-2147024809);
        }
        ATL._ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager.CAtlSafeAllocBufferNode* node = (ATL._ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager.CAtlSafeAllocBufferNode*)malloc(totalSize);
        // When malloc fails, null is returned before the list is touched, so the head still names
        // the previous node.
        if (node == null)
        {
            return null;
        }
        *(int*)node = *(int*)@this;
        *(int*)@this = (int)node;
        return (void*)((nint)node + 8);
    }
    
    /// <summary>
    /// True only when CompareString reports 0 for the string and the character buffer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool StringEquals(MfcString* str1, sbyte* psz2)
    {
        return CompareString(str1, psz2) == 0;
    }
    
    /// <summary>
    /// Writes tLeft + tRight to ptResult and returns 0 only when the sum fits in 32 bits. Otherwise
    /// it returns the negative HRESULT and leaves ptResult untouched. Example: 0xFFFFFFF0 + 0x20
    /// fails, because MaxValue - 0xFFFFFFF0 is 15, which is below 32.
    /// </summary>
    internal unsafe static int CheckedAdd(uint* ptResult, uint tLeft, uint tRight)
    {
        if (uint.MaxValue - tLeft < tRight)
        {
            return -2147024809;
        }
        *(int*)ptResult = (int)(tLeft + tRight);
        return 0;
    }
    
    internal unsafe static void ReleaseAllocation(void* p)
    {
        delete(p);
    }
    
    /// <summary>
    /// Inserts a text-only item at nItem. It passes mask 1 and zeros for state, state mask, image
    /// and lParam to the full overload, and returns that overload's result.
    /// </summary>
    internal unsafe static int InsertItem(CListCtrl* @this, int nItem, sbyte* lpszItem)
    {
        return InsertItem(@this, 1u, nItem, lpszItem, 0u, 0u, 0, 0);
    }
    
    /// <summary>
    /// Sends message 4108 to the list window with nItem as wParam. The flags are cast to ushort
    /// before becoming lParam, so only their low 16 bits survive: 0x10002 arrives as 2.
    /// </summary>
    internal unsafe static int GetNextListItem(CListCtrl* @this, int nItem, int nFlags)
    {
        return SendMessageA((HWND__*)*(int*)((nint)@this + 32), 4108u, (uint)nItem, (ushort)nFlags);
    }
    
    internal unsafe static CObject* CreateEmailRecipientPage()
    {
        CEmailRecipientPage* memory = (CEmailRecipientPage*)@new(220u);
        bool constructed = false;
        CEmailRecipientPage* page;
        try
        {
            page = (memory != null) ? EmailRecipientPageConstruct(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&ReleaseAllocation, (void*)memory);
            }
        }
        return (CObject*)page;
    }
    
    internal unsafe static CRuntimeClass* EmailRecipientPageGetRuntimeClass()
    {
        return GetPropertyPageClass();
    }
    
    /// <summary>
    /// Binds list control 1062 to the member at offset 136. Since a window's handle sits 32 bytes
    /// into it, the handle the handlers read at offset 168 (136 + 32) belongs to this list.
    /// </summary>
    internal unsafe static void EmailRecipientPageDoDataExchange(CEmailRecipientPage* @this, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1062, (CWnd*)((nint)@this + 136));
    }
    
    internal unsafe static AFX_MSGMAP* EmailRecipientPageGetMessageMap(CEmailRecipientPage* @this)
    {
        return EmailRecipientPageGetThisMessageMap();
    }
    
    /// <summary>
    /// Climbs three parents from the page window (sheet, frame, then form view), wrapping each with
    /// WndFromHandle. It then sends message 4108 with start index -1 (uint.MaxValue) and flag 2 to
    /// the list at offset 168. A result other than -1 means an item matched: the subject control is
    /// shown and, while GetRunEmail returns 1, the sheet at view offset 320 moves to page 1.
    /// Because ShowSubjectControl only hides during a run, that show takes effect only when the run
    /// value is 0. No match hides the control. pResult is always set to 0.
    /// </summary>
    internal unsafe static void EmailRecipientPageOnItemChanged(CEmailRecipientPage* @this, tagNMHDR* pNMHDR, int* pResult)
    {
        CWnd* sheet = WndFromHandle(GetParent((HWND__*)*(int*)((nint)@this + 32)));
        CWnd* frame = WndFromHandle(GetParent((HWND__*)*(int*)((nint)sheet + 32)));
        FormView* view = (FormView*)WndFromHandle(GetParent((HWND__*)*(int*)((nint)frame + 32)));
        if (SendMessageA((HWND__*)*(int*)((nint)@this + 168), 4108u, uint.MaxValue, 2) != -1)
        {
            ShowSubjectControl(view, 1);
            if (GetRunEmail() == 1)
            {
                SetActivePage((CPropertySheet*)*(int*)((nint)view + 320), 1);
            }
        }
        else
        {
            ShowSubjectControl(view, 0);
        }
        *pResult = 0;
    }
    
    /// <summary>
    /// Hides the subject control on the form view three parents up, then calls the base
    /// OnSetActive. The base result is returned, so the sheet still decides whether activation
    /// succeeds.
    /// </summary>
    internal unsafe static int EmailRecipientPageOnSetActive(CEmailRecipientPage* @this)
    {
        CWnd* sheet = WndFromHandle(GetParent((HWND__*)*(int*)((nint)@this + 32)));
        CWnd* frame = WndFromHandle(GetParent((HWND__*)*(int*)((nint)sheet + 32)));
        ShowSubjectControl((FormView*)WndFromHandle(GetParent((HWND__*)*(int*)((nint)frame + 32))), 0);
        return PropertyPageOnSetActive((CPropertyPage*)@this);
    }
    
    /// <summary>
    /// Maps memcpy_s status codes to MFC exceptions. Codes 0 and 80 return normally, 12 raises a
    /// memory exception, and 22, 34 or any other nonzero code raise an invalid-argument exception.
    /// </summary>
    internal unsafe static void CheckedMemcpy(void* _S1, uint _S1max, void* _S2, uint _N)
    {
        switch (memcpy_s(_S1, _S1max, _S2, _N))
        {
            case 0:
            case 80:
                return;
            case 12:
                AfxThrowMemoryException();
                AfxThrowInvalidArgException();
                AfxThrowInvalidArgException();
                break;
            case 22:
            case 34:
                AfxThrowInvalidArgException();
                AfxThrowInvalidArgException();
                break;
            default:
                AfxThrowInvalidArgException();
                break;
        }
    }
    
    internal unsafe static void ExceptionLinkDestroy(AFX_EXCEPTION_LINK* @this)
    {
        AfxTryCleanup();
    }
    
    /// <summary>
    /// Posts rather than sends, so it returns without waiting for the target window to handle the
    /// message. It returns PostMessageA's result.
    /// </summary>
    internal unsafe static int PostWndMessage(CWnd* @this, uint message, uint wParam, int lParam)
    {
        return PostMessageA((HWND__*)*(int*)((nint)@this + 32), message, wParam, lParam);
    }
    
    /// <summary>
    /// Sends message 4100 with zero wParam and lParam to the list window at offset 32 and returns
    /// the reply as the item count.
    /// </summary>
    internal unsafe static int GetItemCount(CListCtrl* @this)
    {
        return SendMessageA((HWND__*)*(int*)((nint)@this + 32), 4100u, 0u, 0);
    }
    
    /// <summary>
    /// As in GetNextListItem, bPartialOK is cut to its low 16 bits before it becomes lParam.
    /// </summary>
    internal unsafe static int EnsureVisible(CListCtrl* @this, int nItem, int bPartialOK)
    {
        return SendMessageA((HWND__*)*(int*)((nint)@this + 32), 4115u, (uint)nItem, (ushort)bPartialOK);
    }
    
    internal unsafe static void SerializeStringArray(StringArray* @this, CArchive* p)
    {
        if ((*(int*)((nint)p + 24) & 1) == 0)
        {
            WriteCount(p, (uint)(*(int*)((nint)@this + 8)));
        }
        else
        {
            uint count = ReadCount(p);
            StringArraySetSize(@this, (int)count, -1);
        }
        SerializeStringElements(p, (MfcString*)*(int*)((nint)@this + 4), *(int*)((nint)@this + 8));
    }
    
    internal unsafe static AFX_MSGMAP* EpeAppGetMessageMap(CEpeApp* @this)
    {
        return EpeAppGetThisMessageMap();
    }
    
    internal unsafe static void AboutDlgDestroy(CAboutDlg* @this)
    {
        DestroyDialog((CDialog*)@this);
    }
    
    internal unsafe static void AboutDlgDoDataExchange(CAboutDlg* @this, CDataExchange* pDX)
    {
    }
    
    internal unsafe static AFX_MSGMAP* AboutDlgGetMessageMap(CAboutDlg* @this)
    {
        return AboutDlgGetThisMessageMap();
    }
    
    /// <summary>
    /// Two-pointer delete with an empty body: it frees nothing.
    /// </summary>
    internal unsafe static void delete(void* e, void* p)
    {
    }
    
    /// <summary>
    /// Compares the two GUIDs as 16 signed bytes and returns 1 only when all of them match. A byte
    /// of rguid1 below its partner returns 0 at once. A byte above it fails the loop test, which
    /// also ends in 0. The distance between the two pointers lets one cursor walk both: rguid1's
    /// byte is read at cursor + offset. Identical GUIDs reach remaining == 1 on the sixteenth byte
    /// and return 1.
    /// </summary>
    internal unsafe static int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
    {
        uint remaining = 16u;
        _GUID* cursor = rguid2;
        sbyte left = *(sbyte*)rguid1;
        sbyte right = *(sbyte*)rguid2;
        if (left < right)
        {
            return 0;
        }
        int offset = (int)((nint)rguid1 - (nint)rguid2);
        while (left <= right)
        {
            if (remaining == 1u)
            {
                return 1;
            }
            remaining = remaining - 1u;
            cursor = (_GUID*)((nint)cursor + 1);
            left = *(sbyte*)(offset + (nint)cursor);
            right = *(sbyte*)cursor;
            if (left < right)
            {
                break;
            }
        }
        return 0;
    }
    
    /// <summary>
    /// Same status mapping as CheckedMemcpy, applied to memmove_s, which also copies correctly when
    /// source and destination overlap.
    /// </summary>
    internal unsafe static void CheckedMemmove(void* _S1, uint _S1max, void* _S2, uint _N)
    {
        switch (memmove_s(_S1, _S1max, _S2, _N))
        {
            case 0:
            case 80:
                return;
            case 12:
                AfxThrowMemoryException();
                AfxThrowInvalidArgException();
                AfxThrowInvalidArgException();
                break;
            case 22:
            case 34:
                AfxThrowInvalidArgException();
                AfxThrowInvalidArgException();
                break;
            default:
                AfxThrowInvalidArgException();
                break;
        }
    }
    
    /// <summary>
    /// The document's modified flag is the int at offset 72. SetModifiedFlag stores any int there
    /// and IsModified returns it unchanged, so callers should test for nonzero rather than for
    /// exactly 1.
    /// </summary>
    internal unsafe static int IsModified(CDocument* @this)
    {
        return *(int*)((nint)@this + 72);
    }
    
    internal unsafe static void SetModifiedFlag(CDocument* @this, int bModified)
    {
        *(int*)((nint)@this + 72) = bModified;
    }
    
    /// <summary>
    /// Destroying the lock object unlocks it, so a lock held through this object does not outlive
    /// it.
    /// </summary>
    internal unsafe static void SingleLockDestroy(CSingleLock* @this)
    {
        UnlockSingleLock(@this);
    }
    
    /// <summary>
    /// Registers DestroyTheApp on the module exit list through _atexit_m. That list has to exist
    /// first, which _initatexit_m arranges.
    /// </summary>
    internal unsafe static void RegisterExitHandler()
    {
        _atexit_m((delegate*<void>)&DestroyTheApp);
    }
    
    internal unsafe static void GdiplusDelete(void* in_pVoid)
    {
        GdipFree(in_pVoid);
    }
    
    internal unsafe static void GraphicsDestroy(Gdiplus.Graphics* @this)
    {
        GdipDeleteGraphics((Gdiplus.GpGraphics*)*(int*)@this);
    }
    
    /// <summary>
    /// A null image is passed to GDI+ as a null native image instead of being read through;
    /// otherwise the native handle at image offset 4 is used. A non-Ok status is stored in the int
    /// at offset 4 of the Graphics object and returned. A successful draw leaves any earlier stored
    /// failure in place.
    /// </summary>
    internal unsafe static Gdiplus.Status GraphicsDrawImage(Gdiplus.Graphics* @this, Gdiplus.Image* image, int x, int y)
    {
        Gdiplus.GpImage* nativeImage = (image != null) ? (Gdiplus.GpImage*)*(int*)((nint)image + 4) : null;
        Gdiplus.Status status = GdipDrawImageI((Gdiplus.GpGraphics*)*(int*)@this, nativeImage, x, y);
        if ((int)status != 0)
        {
            *(int*)((nint)@this + 4) = (int)status;
            return status;
        }
        return Gdiplus.Status.Ok;
    }
    
    /// <summary>
    /// Same pattern for an Image: the native image is at offset 4, and a failing status is recorded
    /// at offset 8 before being returned.
    /// </summary>
    internal unsafe static Gdiplus.Status ImageGetPalette(Gdiplus.Image* @this, Gdiplus.ColorPalette* palette, int size)
    {
        Gdiplus.Status status = GdipGetImagePalette((Gdiplus.GpImage*)*(int*)((nint)@this + 4), palette, size);
        if ((int)status != 0)
        {
            *(int*)((nint)@this + 8) = (int)status;
            return status;
        }
        return Gdiplus.Status.Ok;
    }
    
    /// <summary>
    /// Locks bits of the native bitmap at offset 4. On failure the status is saved at offset 8 and
    /// returned, and lockedBitmapData holds nothing to unlock.
    /// </summary>
    internal unsafe static Gdiplus.Status BitmapLockBits(Gdiplus.Bitmap* @this, Gdiplus.Rect* rect, uint flags, int format, Gdiplus.BitmapData* lockedBitmapData)
    {
        Gdiplus.Status status = GdipBitmapLockBits((Gdiplus.GpBitmap*)*(int*)((nint)@this + 4), rect, flags, format, lockedBitmapData);
        if ((int)status != 0)
        {
            *(int*)((nint)@this + 8) = (int)status;
            return status;
        }
        return Gdiplus.Status.Ok;
    }
    
    /// <summary>
    /// Tries four cached DC slots, four bytes apart. InterlockedExchange takes each slot and
    /// empties it in one atomic step, so two threads never receive the same cached DC. The first
    /// non-null DC is returned. When all four slots are empty, CreateCompatibleDC(null) makes a new
    /// memory DC compatible with the screen.
    /// </summary>
    internal unsafe static HDC__* DCCacheGetDC(ATL.CImage.CDCCache* @this)
    {
        ATL.CImage.CDCCache* slot = @this;
        for (int index = 0; index < 4; index++)
        {
            HDC__* dc = (HDC__*)InterlockedExchange((int*)slot, 0);
            if (dc != null)
            {
                return dc;
            }
            slot = (ATL.CImage.CDCCache*)((nint)slot + 4);
        }
        return CreateCompatibleDC(null);
    }
    
    /// <summary>
    /// Does nothing when the bitmap handle at offset 4 is zero, so a second call has no effect.
    /// Otherwise it clears the bits pointer, width, height, pitch and the other cached fields, sets
    /// offset 32 to -1, and deletes the bitmap last. The handle used for the delete was copied
    /// before the fields were zeroed.
    /// </summary>
    internal unsafe static void ImageDestroy(ATL.CImage* @this)
    {
        uint bitmap = (uint)(*(int*)((nint)@this + 4));
        if (bitmap != 0u)
        {
            *(int*)((nint)@this + 4) = 0;
            *(int*)((nint)@this + 8) = 0;
            *(int*)((nint)@this + 12) = 0;
            *(int*)((nint)@this + 16) = 0;
            *(int*)((nint)@this + 24) = 0;
            *(int*)((nint)@this + 20) = 0;
            *(int*)((nint)@this + 32) = -1;
            *(sbyte*)((nint)@this + 29) = 0;
            *(sbyte*)((nint)@this + 28) = 0;
            DeleteObject((void*)bitmap);
        }
    }
    
    /// <summary>
    /// Bits, width, height and pitch are read straight from offsets 8, 12, 16 and 20. All read 0
    /// after ImageDestroy.
    /// </summary>
    internal unsafe static void* ImageGetBits(ATL.CImage* @this)
    {
        return (void*)*(int*)((nint)@this + 8);
    }
    
    internal unsafe static int ImageGetHeight(ATL.CImage* @this)
    {
        return *(int*)((nint)@this + 16);
    }
    
    internal unsafe static int ImageGetPitch(ATL.CImage* @this)
    {
        return *(int*)((nint)@this + 20);
    }
    
    internal unsafe static int ImageGetWidth(ATL.CImage* @this)
    {
        return *(int*)((nint)@this + 12);
    }
    
    internal unsafe static int ImageStretchBlt(ATL.CImage* @this, HDC__* hDestDC, int xDest, int yDest, int nDestWidth, int nDestHeight, uint dwROP)
    {
        int height = *(int*)((nint)@this + 16);
        int width = *(int*)((nint)@this + 12);
        ImageGetDC(@this);
        int result = StretchBlt(hDestDC, xDest, yDest, nDestWidth, nDestHeight, (HDC__*)*(int*)((nint)@this + 36), 0, 0, width, height, dwROP);
        ImageReleaseDC(@this);
        return result;
    }
    
    /// <summary>
    /// Same allocate-then-construct pattern as CreateEmailRecipientPage, with 376 bytes and
    /// EpeDocConstruct as the constructor step.
    /// </summary>
    internal unsafe static CObject* CreateEpeDoc()
    {
        CEpeDoc* memory = (CEpeDoc*)@new(376u);
        bool constructed = false;
        CEpeDoc* document;
        try
        {
            document = (memory != null) ? EpeDocConstruct(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&ReleaseAllocation, (void*)memory);
            }
        }
        return (CObject*)document;
    }
    
    internal unsafe static CRuntimeClass* EpeDocGetRuntimeClass()
    {
        return GetDocumentClass();
    }
    
    internal unsafe static AFX_MSGMAP* EpeDocGetMessageMap(CEpeDoc* @this)
    {
        return EpeDocGetThisMessageMap();
    }
    
    /// <summary>
    /// Document serialization has an empty body, so saving and opening through the archive write
    /// and read nothing here.
    /// </summary>
    internal unsafe static void EpeDocSerialize(CEpeDoc* @this, CArchive* ar)
    {
    }
    
    internal unsafe static CEmailRecipient* EmailRecipientAssign(CEmailRecipient* @this, CEmailRecipient* p)
    {
        AssignString((MfcString*)((nint)@this + 4), (MfcString*)((nint)p + 4));
        AssignString((MfcString*)((nint)@this + 8), (MfcString*)((nint)p + 8));
        AssignString((MfcString*)((nint)@this + 12), (MfcString*)((nint)p + 12));
        AssignString((MfcString*)((nint)@this + 16), (MfcString*)((nint)p + 16));
        return @this;
    }
    
    /// <summary>
    /// Copies the strings at offsets 8, 12, 24 and 28, and the 8-byte value at offset 16 as raw
    /// bits. Offsets 0 through 7 keep their old contents.
    /// </summary>
    internal unsafe static CPicture* PictureAssign(CPicture* @this, CPicture* p)
    {
        AssignString((MfcString*)((nint)@this + 8), (MfcString*)((nint)p + 8));
        AssignString((MfcString*)((nint)@this + 12), (MfcString*)((nint)p + 12));
        *(long*)((nint)@this + 16) = *(long*)((nint)p + 16);
        AssignString((MfcString*)((nint)@this + 24), (MfcString*)((nint)p + 24));
        AssignString((MfcString*)((nint)@this + 28), (MfcString*)((nint)p + 28));
        return @this;
    }
    
    /// <summary>
    /// Frees the buffer only when it is not the inline one at offset 4, because that one is part of
    /// the object itself. A null pointer also differs from offset 4, and free(null) does nothing.
    /// </summary>
    internal unsafe static void WideConversionDestroy(ATL.CA2WEX* @this)
    {
        char* buffer = (char*)*(int*)@this;
        if ((nint)buffer != (nint)@this + 4)
        {
            free((void*)buffer);
        }
    }
    
    /// <summary>
    /// Converts an ANSI string in the given code page to wide characters. A null input stores a
    /// null buffer pointer and returns. The length counts the terminator, so "abc" gives 4, which
    /// fits the 128-character inline buffer at offset 4; ConvAllocMemory chooses inline or heap
    /// storage.
    /// </summary>
    internal unsafe static void WideConversionInit(ATL.CA2WEX* @this, sbyte* psz, uint nCodePage)
    {
        if (psz == null)
        {
            *(int*)@this = 0;
            return;
        }
        int length = lstrlenA(psz) + 1;
        ConvAllocMemory((char**)@this, length, (char*)((nint)@this + 4), 128);
        // The first attempt assumes one output character per input byte. If it fails with error
        // 122, the required size is queried with a null buffer, the buffer is resized, and the
        // conversion is retried. Any other failure, or a failed retry, ends in ThrowLastWin32.
        if (MultiByteToWideChar(nCodePage, 0u, psz, length, (char*)*(int*)@this, length) == 0)
        {
            if (GetLastError() == 122u)
            {
                int required = MultiByteToWideChar(nCodePage, 0u, psz, length, null, 0);
                ConvAllocMemory((char**)@this, required, (char*)((nint)@this + 4), 128);
                if (MultiByteToWideChar(nCodePage, 0u, psz, length, (char*)*(int*)@this, required) != 0)
                {
                    return;
                }
            }
            ThrowLastWin32();
        }
    }
    
    /// <summary>
    /// Returns the address of element nIndex in the buffer at offset 4, using a 4-byte stride. An
    /// index below 0, or at or beyond the count at offset 8, raises an invalid-argument exception.
    /// With a count of 3, index 2 gives buffer + 8 and index 3 throws.
    /// </summary>
    internal unsafe static MfcString* StringArrayElementAt(StringArray* @this, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((nint)@this + 8))
        {
            return (MfcString*)(nIndex * 4 + *(int*)((nint)@this + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }
    
    /// <summary>
    /// 32-byte stride, so index 2 is buffer + 64. Same bounds rule against the count at offset 8.
    /// </summary>
    internal unsafe static CPicture* PictureArrayElementAt(PictureArray* @this, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((nint)@this + 8))
        {
            return (CPicture*)(nIndex * 32 + *(int*)((nint)@this + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }
    
    internal unsafe static void SerializePictureArray(PictureArray* @this, CArchive* p)
    {
        if ((*(int*)((nint)p + 24) & 1) == 0)
        {
            WriteCount(p, (uint)(*(int*)((nint)@this + 8)));
        }
        else
        {
            uint count = ReadCount(p);
            PictureArraySetSize(@this, (int)count, -1);
        }
        SerializePictureElements(p, (CPicture*)*(int*)((nint)@this + 4), *(int*)((nint)@this + 8));
    }
    
    /// <summary>
    /// 20-byte stride, so index 3 is buffer + 60.
    /// </summary>
    internal unsafe static CEmailRecipient* RecipientArrayElementAt(RecipientArray* @this, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((nint)@this + 8))
        {
            return (CEmailRecipient*)(nIndex * 20 + *(int*)((nint)@this + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }
    
    /// <summary>
    /// Same store/load split again, with RecipientArraySetSize sizing the target before the
    /// 20-byte records are moved.
    /// </summary>
    internal unsafe static void SerializeRecipientArray(RecipientArray* @this, CArchive* p)
    {
        if ((*(int*)((nint)p + 24) & 1) == 0)
        {
            WriteCount(p, (uint)(*(int*)((nint)@this + 8)));
        }
        else
        {
            uint count = ReadCount(p);
            RecipientArraySetSize(@this, (int)count, -1);
        }
        SerializeRecipientElements(p, (CEmailRecipient*)*(int*)((nint)@this + 4), *(int*)((nint)@this + 8));
    }
    
    /// <summary>
    /// Chooses storage for nLength wide characters and keeps the inline buffer whenever nLength
    /// fits in nFixedBufferLength. Starting from a heap buffer, a larger request reallocates with
    /// _recalloc, and a request that fits frees the heap block and falls back to the inline buffer.
    /// Starting from the inline buffer, a larger request callocs a new block; otherwise nothing
    /// changes. With a 128-character buffer, 200 calls calloc(200, 2) for 400 bytes, and a later 50
    /// frees that block.
    /// </summary>
    internal unsafe static void ConvAllocMemory(char** ppBuff, int nLength, char* pszFixedBuffer, int nFixedBufferLength)
    {
        // Null pointers and negative lengths are rejected before the current buffer pointer is
        // read.
        if (ppBuff == null)
        {
            ThrowHResult(-2147024809);
        }
        if (nLength < 0)
        {
            ThrowHResult(-2147024809);
        }
        if (pszFixedBuffer == null)
        {
            ThrowHResult(-2147024809);
        }
        uint current = (uint)(*(int*)ppBuff);
        if ((int)current != (nint)pszFixedBuffer)
        {
            if (nLength > nFixedBufferLength)
            {
                char* buffer = (char*)_recalloc((void*)current, (uint)nLength, 2u);
                if (buffer == null)
                {
                    ThrowHResult(-2147024882);
                }
                *(int*)ppBuff = (int)buffer;
            }
            else
            {
                free((void*)current);
                *(int*)ppBuff = (int)pszFixedBuffer;
            }
        }
        else if (nLength > nFixedBufferLength)
        {
            *(int*)ppBuff = (int)calloc((uint)nLength, 2u);
        }
        else
        {
            *(int*)ppBuff = (int)pszFixedBuffer;
        }
        // Every path ends here: a zero pointer raises the memory exception, which also covers a
        // failed calloc.
        if (*(int*)ppBuff == 0)
        {
            ThrowHResult(-2147024882);
        }
    }
    
    /// <summary>
    /// Moves elements as raw 32-byte records, with no per-field serialization. A nonzero count with
    /// a null buffer is rejected, and a count of 0 does nothing.
    /// </summary>
    internal unsafe static void SerializePictureElements(CArchive* ar, CPicture* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        uint remaining = (uint)nCount;
        CPicture* cursor = pElements;
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            while (remaining > 0u)
            {
                // Chunks are capped at 67108863 elements, so the byte count (67108863 * 32 =
                // 2147483616) stays below 2^31 and the int cast used to advance the cursor stays
                // positive.
                uint chunk = (remaining < 67108863u) ? remaining : 67108863u;
                uint bytes = chunk * 32u;
                ArchiveWrite(ar, (void*)cursor, bytes);
                remaining = remaining - chunk;
                cursor = (CPicture*)((int)bytes + (nint)cursor);
            }
        }
        else
        {
            while (remaining > 0u)
            {
                uint chunk = (remaining < 67108863u) ? remaining : 67108863u;
                uint bytes = chunk * 32u;
                // A short read raises an archive exception with cause 3 and stops the loop.
                if (ArchiveRead(ar, (void*)cursor, bytes) != bytes)
                {
                    AfxThrowArchiveException(3, null);
                    break;
                }
                remaining = remaining - chunk;
                cursor = (CPicture*)((int)bytes + (nint)cursor);
            }
        }
    }
    
    internal unsafe static void SerializeRecipientElements(CArchive* ar, CEmailRecipient* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        uint remaining = (uint)nCount;
        CEmailRecipient* cursor = pElements;
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            while (remaining > 0u)
            {
                // With 20-byte records, a cap of 107374182 elements keeps each chunk at no more
                // than 2147483640 bytes, just under 2^31.
                uint chunk = (remaining < 107374182u) ? remaining : 107374182u;
                uint bytes = chunk * 20u;
                ArchiveWrite(ar, (void*)cursor, bytes);
                remaining = remaining - chunk;
                cursor = (CEmailRecipient*)((int)bytes + (nint)cursor);
            }
        }
        else
        {
            while (remaining > 0u)
            {
                uint chunk = (remaining < 107374182u) ? remaining : 107374182u;
                uint bytes = chunk * 20u;
                if (ArchiveRead(ar, (void*)cursor, bytes) != bytes)
                {
                    AfxThrowArchiveException(3, null);
                    break;
                }
                remaining = remaining - chunk;
                cursor = (CEmailRecipient*)((int)bytes + (nint)cursor);
            }
        }
    }
    
    /// <summary>
    /// Same allocate-then-construct pattern: 220 bytes, ERPageConstruct as the constructor step.
    /// </summary>
    internal unsafe static CObject* CreateERPage()
    {
        CERPage* memory = (CERPage*)@new(220u);
        bool constructed = false;
        CERPage* page;
        try
        {
            page = (memory != null) ? ERPageConstruct(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&ReleaseAllocation, (void*)memory);
            }
        }
        return (CObject*)page;
    }
    
    internal unsafe static CRuntimeClass* ERPageGetRuntimeClass()
    {
        return GetPropertyPageClass();
    }
    
    /// <summary>
    /// List control 1069 is bound at offset 136, so its handle is the one read at offset 168 in the
    /// item-changed handler.
    /// </summary>
    internal unsafe static void ERPageDoDataExchange(CERPage* @this, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1069, (CWnd*)((nint)@this + 136));
    }
    
    internal unsafe static AFX_MSGMAP* ERPageGetMessageMap(CERPage* @this)
    {
        return ERPageGetThisMessageMap();
    }
    
    /// <summary>
    /// Only switches pages. When the list at offset 168 reports a match, the sheet at view offset
    /// 320 moves to page 2, whether or not a run is active. Unlike the other pages' handlers,
    /// nothing is shown or hidden. pResult is set to 0.
    /// </summary>
    internal unsafe static void ERPageOnItemChanged(CERPage* @this, tagNMHDR* pNMHDR, int* pResult)
    {
        CWnd* sheet = WndFromHandle(GetParent((HWND__*)*(int*)((nint)@this + 32)));
        CWnd* frame = WndFromHandle(GetParent((HWND__*)*(int*)((nint)sheet + 32)));
        FormView* view = (FormView*)WndFromHandle(GetParent((HWND__*)*(int*)((nint)frame + 32)));
        if (SendMessageA((HWND__*)*(int*)((nint)@this + 168), 4108u, uint.MaxValue, 2) != -1)
        {
            SetActivePage((CPropertySheet*)*(int*)((nint)view + 320), 2);
        }
        *pResult = 0;
    }
    
    /// <summary>
    /// The resource ID is cut to 16 bits and passed as a pointer in integer-resource form. That
    /// value is used both to find the module holding a resource of type 2 and to load the bitmap
    /// from it. The loaded handle is attached to the CBitmap, and AttachGdiObject's result is
    /// returned; a failed load gives it a null handle.
    /// </summary>
    internal unsafe static int LoadBitmapResource(CBitmap* @this, uint nIDResource)
    {
        ushort resourceId = (ushort)nIDResource;
        return AttachGdiObject((CGdiObject*)@this, (void*)LoadBitmapA(AfxFindResourceHandle((sbyte*)resourceId, (sbyte*)2), (sbyte*)resourceId));
    }
    
    internal unsafe static int SendWndMessage(CWnd* @this, uint message, uint wParam, int lParam)
    {
        return SendMessageA((HWND__*)*(int*)((nint)@this + 32), message, wParam, lParam);
    }
    
    /// <summary>
    /// Sends message 247 with the bitmap handle as lParam and returns the reply cast to a bitmap
    /// handle.
    /// </summary>
    internal unsafe static HBITMAP__* ButtonSetBitmap(CButton* @this, HBITMAP__* hBitmap)
    {
        return (HBITMAP__*)SendMessageA((HWND__*)*(int*)((nint)@this + 32), 247u, 0u, (int)hBitmap);
    }
    
    /// <summary>
    /// Sends message 1140 to the sheet window and wraps the returned handle through WndFromHandle.
    /// </summary>
    internal unsafe static CTabCtrl* GetTabControl(CPropertySheet* @this)
    {
        return (CTabCtrl*)WndFromHandle((HWND__*)SendMessageA((HWND__*)*(int*)((nint)@this + 32), 1140u, 0u, 0));
    }
    
    /// <summary>
    /// The accessibility members forward to the CWnd implementations on the same object. The
    /// location call moves varChild to the first position that the CWnd method expects.
    /// </summary>
    internal unsafe static int FormViewGetAccessibleChild(CFormView* @this, tagVARIANT varChild, IDispatch** ppdispChild)
    {
        return GetAccessibleChild((CWnd*)@this, varChild, ppdispChild);
    }
    
    /// <summary>
    /// Writes the child count and returns 0 regardless of the count.
    /// </summary>
    internal unsafe static int FormViewGetAccessibleChildCount(CFormView* @this, int* pcountChildren)
    {
        *pcountChildren = GetAccessibleChildCount((CWnd*)@this);
        return 0;
    }
    
    internal unsafe static int FormViewGetAccessibleName(CFormView* @this, tagVARIANT varChild, char** pszName)
    {
        return GetAccessibleName((CWnd*)@this, varChild, pszName);
    }
    
    internal unsafe static int FormViewGetAccessibleLocation(CFormView* @this, int* pxLeft, int* pyTop, int* pcxWidth, int* pcyHeight, tagVARIANT varChild)
    {
        return GetAccessibleLocation((CWnd*)@this, varChild, pxLeft, pyTop, pcxWidth, pcyHeight);
    }
    
    internal unsafe static int FormViewAccessibleHitTest(CFormView* @this, int xLeft, int yTop, tagVARIANT* pvarChild)
    {
        return AccessibleHitTest((CWnd*)@this, xLeft, yTop, pvarChild);
    }
    
    /// <summary>
    /// The new position goes in wParam and lParam is 0.
    /// </summary>
    internal unsafe static int SetProgressPos(CProgressCtrl* @this, int nPos)
    {
        return SendMessageA((HWND__*)*(int*)((nint)@this + 32), 1026u, (uint)nPos, 0);
    }
    
    /// <summary>
    /// Same allocate-then-construct pattern, with 728 bytes and FormViewConstruct.
    /// </summary>
    internal unsafe static CObject* CreateFormView()
    {
        FormView* memory = (FormView*)@new(728u);
        bool constructed = false;
        FormView* view;
        try
        {
            view = (memory != null) ? FormViewConstruct(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&ReleaseAllocation, (void*)memory);
            }
        }
        return (CObject*)view;
    }
    
    internal unsafe static CRuntimeClass* FormViewGetRuntimeClass()
    {
        return GetFormViewClass();
    }
    
    /// <summary>
    /// Binds four controls to members at offsets 152, 236, 560 and 644. These are the same offsets
    /// that ShowSubjectControl, ShowEmailTextControl, ShowAttachmentsControl and ShowMessageControl
    /// pass to ShowWindow.
    /// </summary>
    internal unsafe static void FormViewDoDataExchange(FormView* @this, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1055, (CWnd*)((nint)@this + 152));
        DDX_Control(pDX, 1056, (CWnd*)((nint)@this + 236));
        DDX_Control(pDX, 1106, (CWnd*)((nint)@this + 560));
        DDX_Control(pDX, 1107, (CWnd*)((nint)@this + 644));
    }
    
    internal unsafe static AFX_MSGMAP* FormViewGetMessageMap(FormView* @this)
    {
        return FormViewGetThisMessageMap();
    }
    
    /// <summary>
    /// Visibility rule shared by all six Show helpers. When GetRunEmail() returns 0, any state is
    /// applied. When it returns 1, only hiding (state 0) goes through. Any other value leaves the
    /// control alone. So during a run a control can be hidden but not shown again: state 5 with run
    /// value 1 does nothing.
    /// </summary>
    internal unsafe static void ShowEmailTextControl(FormView* @this, int state)
    {
        if (GetRunEmail() == 0 || (GetRunEmail() == 1 && state == 0))
        {
            ShowWindow((CWnd*)((nint)@this + 236), state);
        }
    }
    
    /// <summary>
    /// The control at offset 152, under the same rule; the page handlers call this one most.
    /// </summary>
    internal unsafe static void ShowSubjectControl(FormView* @this, int state)
    {
        if (GetRunEmail() == 0 || (GetRunEmail() == 1 && state == 0))
        {
            ShowWindow((CWnd*)((nint)@this + 152), state);
        }
    }
    
    /// <summary>
    /// The control at offset 560, under the same run rule.
    /// </summary>
    internal unsafe static void ShowAttachmentsControl(FormView* @this, int state)
    {
        if (GetRunEmail() == 0 || (GetRunEmail() == 1 && state == 0))
        {
            ShowWindow((CWnd*)((nint)@this + 560), state);
        }
    }
    
    /// <summary>
    /// The control at offset 644, under the same run rule.
    /// </summary>
    internal unsafe static void ShowMessageControl(FormView* @this, int state)
    {
        if (GetRunEmail() == 0 || (GetRunEmail() == 1 && state == 0))
        {
            ShowWindow((CWnd*)((nint)@this + 644), state);
        }
    }
    
    /// <summary>
    /// The options controls live inside the property sheet whose pointer is at view offset 320, at
    /// offsets 308 and 528 within that sheet, so the sheet has to exist before these run.
    /// </summary>
    internal unsafe static void ShowOptionsFirstControl(FormView* @this, int state)
    {
        if (GetRunEmail() == 0 || (GetRunEmail() == 1 && state == 0))
        {
            ShowWindow((CWnd*)(*(int*)((nint)@this + 320) + 308), state);
        }
    }
    
    internal unsafe static void ShowOptionsSecondControl(FormView* @this, int state)
    {
        if (GetRunEmail() == 0 || (GetRunEmail() == 1 && state == 0))
        {
            ShowWindow((CWnd*)(*(int*)((nint)@this + 320) + 528), state);
        }
    }
    
    /// <summary>
    /// Stores the three page states at view offsets 520, 524 and 528 with no range check.
    /// </summary>
    internal unsafe static void SetFirstPageState(FormView* @this, int state)
    {
        *(int*)((nint)@this + 520) = state;
    }
    
    internal unsafe static void SetSecondPageState(FormView* @this, int state)
    {
        *(int*)((nint)@this + 524) = state;
    }
    
    internal unsafe static void SetThirdPageState(FormView* @this, int state)
    {
        *(int*)((nint)@this + 528) = state;
    }
    
    /// <summary>
    /// Only sets the run value to 0 through SetRunEmail. After that the Show helpers accept any
    /// state again.
    /// </summary>
    internal unsafe static void StopEmailRun(FormView* @this)
    {
        SetRunEmail(0);
    }
    
    internal unsafe static void FormViewOnSize(FormView* @this, uint nType, int cx, int cy)
    {
        DefaultWindowProc((CWnd*)@this);
        FormViewLayoutSheet(@this, cx, cy, 0);
    }
    
    internal unsafe static void SettingsDlgDestroy(CSettingsDlg* @this)
    {
        DestroyDialog((CDialog*)@this);
    }
    
    internal unsafe static void FormViewOnUpdate(FormView* @this)
    {
    }
    
    /// <summary>
    /// Compares str1 with str2's character buffer. Any nonzero CompareString result, in either
    /// direction, counts as unequal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool StringNotEquals(MfcString* str1, MfcString* str2)
    {
        return CompareString(str1, GetString((ATL.CSimpleStringA*)str2)) != 0;
    }
    
    internal unsafe static CRuntimeClass* FVEmailRecipEntryGetRuntimeClass()
    {
        return GetDialogClass();
    }
    
    /// <summary>
    /// Checkbox 1094 goes to the int at offset 116, and edits 1095 and 1097 go to the strings at
    /// 120 and 124. No length limits are applied.
    /// </summary>
    internal unsafe static void FVEmailRecipEntryDoDataExchange(CFVEmailRecipEntry* @this, CDataExchange* pDX)
    {
        DDX_Check(pDX, 1094, (int*)((nint)@this + 116));
        DDX_Text(pDX, 1095, (MfcString*)((nint)@this + 120));
        DDX_Text(pDX, 1097, (MfcString*)((nint)@this + 124));
    }
    
    internal unsafe static AFX_MSGMAP* FVEmailRecipEntryGetMessageMap(CFVEmailRecipEntry* @this)
    {
        return FVEmailRecipEntryGetThisMessageMap();
    }
    
    internal unsafe static void FVEmailRecipEntryOnChange(CFVEmailRecipEntry* @this)
    {
    }
    
    internal unsafe static void FVEmailRecipEntryOnUpdate(CFVEmailRecipEntry* @this)
    {
    }
    
    /// <summary>
    /// Sends message 370 with the bitmap handle as lParam and returns the reply as a bitmap handle.
    /// </summary>
    internal unsafe static HBITMAP__* StaticSetBitmap(CStatic* @this, HBITMAP__* hBitmap)
    {
        return (HBITMAP__*)SendMessageA((HWND__*)*(int*)((nint)@this + 32), 370u, 0u, (int)hBitmap);
    }
    
    /// <summary>
    /// Same ImageGetDC/ImageReleaseDC bracketing and source DC at offset 36 as ImageStretchBlt,
    /// but copies at 1:1 scale from (xSrc, ySrc) and reads no size from the image.
    /// </summary>
    internal unsafe static int ImageBitBlt(ATL.CImage* @this, HDC__* hDestDC, int xDest, int yDest, int nDestWidth, int nDestHeight, int xSrc, int ySrc, uint dwROP)
    {
        ImageGetDC(@this);
        int result = BitBlt(hDestDC, xDest, yDest, nDestWidth, nDestHeight, (HDC__*)*(int*)((nint)@this + 36), xSrc, ySrc, dwROP);
        ImageReleaseDC(@this);
        return result;
    }
    
    /// <summary>
    /// Exchanges two strings (116 and 120), a checkbox (124), two bound controls (140 and 224) and
    /// a radio group. The zero-based index of the chosen radio button lands in the int at offset
    /// 308. Both strings carry 950-character limits.
    /// </summary>
    internal unsafe static void FVPictureEntryDoDataExchange(CFVPictureEntry* @this, CDataExchange* pDX)
    {
        MfcString* thumbnailSize = (MfcString*)((nint)@this + 116);
        DDX_Text(pDX, 1058, thumbnailSize);
        DDV_MaxChars(pDX, thumbnailSize, 950);
        MfcString* continuousText = (MfcString*)((nint)@this + 120);
        DDX_Text(pDX, 1098, continuousText);
        DDV_MaxChars(pDX, continuousText, 950);
        DDX_Check(pDX, 1057, (int*)((nint)@this + 124));
        DDX_Control(pDX, 1117, (CWnd*)((nint)@this + 140));
        DDX_Control(pDX, 1119, (CWnd*)((nint)@this + 224));
        DDX_Radio(pDX, 1121, (int*)((nint)@this + 308));
    }
    
    internal unsafe static AFX_MSGMAP* FVPictureEntryGetMessageMap(CFVPictureEntry* @this)
    {
        return FVPictureEntryGetThisMessageMap();
    }
    
    internal unsafe static void FVPictureEntryOnUpdate(CFVPictureEntry* @this)
    {
    }
    
    /// <summary>
    /// Same allocate-then-construct pattern, with 244 bytes and HtmlDisplayConstruct.
    /// </summary>
    internal unsafe static CObject* CreateHtmlDisplay()
    {
        CHtmlDisplay* memory = (CHtmlDisplay*)@new(244u);
        bool constructed = false;
        CHtmlDisplay* display;
        try
        {
            display = (memory != null) ? HtmlDisplayConstruct(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&ReleaseAllocation, (void*)memory);
            }
        }
        return (CObject*)display;
    }
    
    internal unsafe static CRuntimeClass* HtmlDisplayGetRuntimeClass()
    {
        return GetHtmlViewClass();
    }
    
    internal unsafe static void HtmlDisplayDoDataExchange(CHtmlDisplay* @this, CDataExchange* pDX)
    {
    }
    
    internal unsafe static AFX_MSGMAP* HtmlDisplayGetMessageMap(CHtmlDisplay* @this)
    {
        return HtmlDisplayGetThisMessageMap();
    }
    
    /// <summary>
    /// Makes the pane at row 0, column 0 of the splitter embedded at frame offset 880 the frame's
    /// active view, then lets the base handler run with the original arguments.
    /// </summary>
    internal unsafe static void HtmlDisplayOnActivateView(CHtmlDisplay* @this, int bActivate, CView* pActivateView, CView* pDeactiveView)
    {
        CFrameWnd* frame = GetParentFrame((CWnd*)@this);
        SetActiveView(frame, (CView*)GetPane((CSplitterWnd*)((nint)frame + 880), 0, 0), 1);
        FormViewOnActivateView((CFormView*)@this, bActivate, pActivateView, pDeactiveView);
    }
    
    /// <summary>
    /// Scrolling also moves the active view to pane (0,0) first. The base scroll handler's result
    /// is returned.
    /// </summary>
    internal unsafe static int HtmlDisplayOnScroll(CHtmlDisplay* @this, uint nScrollCode, uint nPos, int bDoScroll)
    {
        CFrameWnd* frame = GetParentFrame((CWnd*)@this);
        SetActiveView(frame, (CView*)GetPane((CSplitterWnd*)((nint)frame + 880), 0, 0), 1);
        return ScrollViewOnScroll((CScrollView*)@this, nScrollCode, nPos, bDoScroll);
    }
    
    /// <summary>
    /// Same allocate-then-construct pattern, with 1104 bytes and MainFrameConstruct.
    /// </summary>
    internal unsafe static CObject* CreateMainFrame()
    {
        CMainFrame* memory = (CMainFrame*)@new(1104u);
        bool constructed = false;
        CMainFrame* frame;
        try
        {
            frame = (memory != null) ? MainFrameConstruct(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&ReleaseAllocation, (void*)memory);
            }
        }
        return (CObject*)frame;
    }
    
    internal unsafe static CRuntimeClass* MainFrameGetRuntimeClass()
    {
        return GetFrameWndClass();
    }
    
    internal unsafe static AFX_MSGMAP* MainFrameGetMessageMap(CMainFrame* @this)
    {
        return MainFrameGetThisMessageMap();
    }
    
    /// <summary>
    /// Fills cs from screen metrics. The height at offset 16 gets GetSystemMetrics(1) and the width
    /// at 20 gets GetSystemMetrics(0). The positions at 24 and 28 are half the gap between each
    /// metric and the size just stored. Both come from the same metrics, so a 1920 x 1080 screen
    /// gives a 1920 x 1080 window at (0, 0). Returns 1 only if the base PreCreateWindow succeeds.
    /// </summary>
    internal unsafe static int MainFramePreCreateWindow(CMainFrame* @this, tagCREATESTRUCTA* cs)
    {
        int screenHeight = GetSystemMetrics(1);
        int screenWidth = GetSystemMetrics(0);
        *(int*)((nint)cs + 16) = GetSystemMetrics(1);
        int width = GetSystemMetrics(0);
        *(int*)((nint)cs + 20) = width;
        *(int*)((nint)cs + 24) = (screenHeight - *(int*)((nint)cs + 16)) / 2;
        *(int*)((nint)cs + 28) = (screenWidth - width) / 2;
        return (FrameWndPreCreateWindow((CFrameWnd*)@this, cs) != 0) ? 1 : 0;
    }
    
    /// <summary>
    /// Sets the two ints at offsets 24 and 28 of the MINMAXINFO, its minimum tracking size, to 300
    /// before default processing. This asks Windows to keep the frame at least 300 x 300 pixels
    /// when it is resized by dragging.
    /// </summary>
    internal unsafe static void MainFrameOnGetMinMaxInfo(CMainFrame* @this, tagMINMAXINFO* lpMMI)
    {
        *(int*)((nint)lpMMI + 24) = 300;
        *(int*)((nint)lpMMI + 28) = 300;
        DefaultWindowProc((CWnd*)@this);
    }
    
    /// <summary>
    /// Each timer tick runs default processing and then recomputes the frame layout, so bars and
    /// views are repositioned on every tick.
    /// </summary>
    internal unsafe static void MainFrameOnTimer(CMainFrame* @this, uint nIDEvent)
    {
        DefaultWindowProc((CWnd*)@this);
        RecalcFrameLayout((CFrameWnd*)@this);
    }
    
    internal unsafe static AFX_MSGMAP* MeterBarGetMessageMap(CMeterBar* @this)
    {
        return MeterBarGetThisMessageMap();
    }
    
    internal unsafe static CRuntimeClass* MyPropertySheetGetRuntimeClass()
    {
        return GetPropertySheetClass();
    }
    
    internal unsafe static AFX_MSGMAP* MyPropertySheetGetMessageMap(MyPropertySheet* @this)
    {
        return MyPropertySheetGetThisMessageMap();
    }
    
    /// <summary>
    /// Same allocate-then-construct pattern, with 220 bytes and PicturesPageConstruct.
    /// </summary>
    internal unsafe static CObject* CreatePicturesPage()
    {
        CPicturesPage* memory = (CPicturesPage*)@new(220u);
        bool constructed = false;
        CPicturesPage* page;
        try
        {
            page = (memory != null) ? PicturesPageConstruct(memory) : null;
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                ___CxxCallUnwindDelDtor(&ReleaseAllocation, (void*)memory);
            }
        }
        return (CObject*)page;
    }
    
    internal unsafe static CRuntimeClass* PicturesPageGetRuntimeClass()
    {
        return GetPropertyPageClass();
    }
    
    internal unsafe static void PicturesPageDoDataExchange(CPicturesPage* @this, CDataExchange* pDX)
    {
        // List control 1051 is bound at offset 136, so its handle is the one read at offset 168
        // below.
        DDX_Control(pDX, 1051, (CWnd*)((nint)@this + 136));
    }
    
    internal unsafe static AFX_MSGMAP* PicturesPageGetMessageMap(CPicturesPage* @this)
    {
        return PicturesPageGetThisMessageMap();
    }
    
    /// <summary>
    /// Works like the recipient page's handler but drives three controls. A match shows the
    /// subject, attachments and message controls and, during a run (GetRunEmail() == 1), selects
    /// sheet page 0. No match hides all three. Because the Show helpers only hide during a run, the
    /// show calls take effect only when the run value is 0.
    /// </summary>
    internal unsafe static void PicturesPageOnItemChanged(CPicturesPage* @this, tagNMHDR* pNMHDR, int* pResult)
    {
        CWnd* sheet = WndFromHandle(GetParent((HWND__*)*(int*)((nint)@this + 32)));
        CWnd* frame = WndFromHandle(GetParent((HWND__*)*(int*)((nint)sheet + 32)));
        FormView* view = (FormView*)WndFromHandle(GetParent((HWND__*)*(int*)((nint)frame + 32)));
        if (SendMessageA((HWND__*)*(int*)((nint)@this + 168), 4108u, uint.MaxValue, 2) != -1)
        {
            ShowSubjectControl(view, 1);
            ShowAttachmentsControl(view, 1);
            ShowMessageControl(view, 1);
            if (GetRunEmail() == 1)
            {
                SetActivePage((CPropertySheet*)*(int*)((nint)view + 320), 0);
            }
        }
        else
        {
            ShowSubjectControl(view, 0);
            ShowAttachmentsControl(view, 0);
            ShowMessageControl(view, 0);
        }
        *pResult = 0;
    }
    
    /// <summary>
    /// Hides all three form-view controls before the base OnSetActive. Whatever the list's
    /// selection, the page opens with them hidden until an item change shows them.
    /// </summary>
    internal unsafe static int PicturesPageOnSetActive(CPicturesPage* @this)
    {
        CWnd* sheet = WndFromHandle(GetParent((HWND__*)*(int*)((nint)@this + 32)));
        CWnd* frame = WndFromHandle(GetParent((HWND__*)*(int*)((nint)sheet + 32)));
        FormView* view = (FormView*)WndFromHandle(GetParent((HWND__*)*(int*)((nint)frame + 32)));
        ShowSubjectControl(view, 0);
        ShowAttachmentsControl(view, 0);
        ShowMessageControl(view, 0);
        return PropertyPageOnSetActive((CPropertyPage*)@this);
    }
    
    internal unsafe static CRuntimeClass* RegistrationCodeGetRuntimeClass()
    {
        return GetDialogClass();
    }
    
    /// <summary>
    /// One code field from edit 1124 into offset 116, limited to 50 characters.
    /// </summary>
    internal unsafe static void RegistrationCodeDoDataExchange(CRegistrationCode* @this, CDataExchange* pDX)
    {
        MfcString* registrationCode = (MfcString*)((nint)@this + 116);
        DDX_Text(pDX, 1124, registrationCode);
        DDV_MaxChars(pDX, registrationCode, 50);
    }
    
    internal unsafe static AFX_MSGMAP* RegistrationCodeGetMessageMap(CRegistrationCode* @this)
    {
        return RegistrationCodeGetThisMessageMap();
    }
    
    /// <summary>
    /// Two radio groups. The ints at 116 and 120 each hold the zero-based index of the selected
    /// button in their group.
    /// </summary>
    internal unsafe static void SettingsDlgDoDataExchange(CSettingsDlg* @this, CDataExchange* pDX)
    {
        DDX_Radio(pDX, 1046, (int*)((nint)@this + 116));
        DDX_Radio(pDX, 1112, (int*)((nint)@this + 120));
    }
    
    internal unsafe static AFX_MSGMAP* SettingsDlgGetMessageMap(CSettingsDlg* @this)
    {
        return SettingsDlgGetThisMessageMap();
    }
    
    /// <summary>
    /// Finds the document through the parent frame's active view, reading the pointer at offset 84
    /// of that view. The values from EpeDocGetFirstOption and EpeDocGetSecondOption are copied
    /// into the two radio fields, and UpdateData(0) pushes them into the controls. Returning 1
    /// lets the dialog place the default focus.
    /// </summary>
    internal unsafe static int SettingsDlgOnInitDialog(CSettingsDlg* @this)
    {
        DialogOnInitDialog((CDialog*)@this);
        CEpeDoc* document = (CEpeDoc*)*(int*)((nint)GetActiveView(GetParentFrame((CWnd*)@this)) + 84);
        *(int*)((nint)@this + 116) = EpeDocGetFirstOption(document);
        *(int*)((nint)@this + 120) = EpeDocGetSecondOption(document);
        UpdateData((CWnd*)@this, 0);
        return 1;
    }
    
    /// <summary>
    /// UpdateData(1) has to run before EpeDocSetFirstOption and EpeDocSetSecondOption; otherwise
    /// they would receive the values loaded at init instead of the user's choices. After both are
    /// stored, EpeDocSaveOptions(document) runs, and only then does the base OnOK close the dialog.
    /// </summary>
    internal unsafe static void SettingsDlgOnOK(CSettingsDlg* @this)
    {
        CEpeDoc* document = (CEpeDoc*)*(int*)((nint)GetActiveView(GetParentFrame((CWnd*)@this)) + 84);
        UpdateData((CWnd*)@this, 1);
        EpeDocSetFirstOption(document, *(int*)((nint)@this + 116));
        EpeDocSetSecondOption(document, *(int*)((nint)@this + 120));
        EpeDocSaveOptions(document);
        DialogOnOK((CDialog*)@this);
    }
    
    internal unsafe static void SettingsDlgOnFirstOption(CSettingsDlg* @this)
    {
    }
    
    internal unsafe static void SettingsDlgOnSecondOption(CSettingsDlg* @this)
    {
    }
    
    /// <summary>
    /// Each DDV_MaxChars follows its DDX_Text. The limits are 50 characters for the server address,
    /// sender and copy-to fields, 24 for the password, and 5 for the port, which is enough for any
    /// value up to 65535. Checkbox 1126 fills the int at offset 136.
    /// </summary>
    internal unsafe static void SetupEmailDlgDoDataExchange(CSetupEmailDlg* @this, CDataExchange* pDX)
    {
        MfcString* smtpAddress = (MfcString*)((nint)@this + 116);
        DDX_Text(pDX, 1038, smtpAddress);
        DDV_MaxChars(pDX, smtpAddress, 50);
        MfcString* sender = (MfcString*)((nint)@this + 120);
        DDX_Text(pDX, 1039, sender);
        DDV_MaxChars(pDX, sender, 50);
        MfcString* password = (MfcString*)((nint)@this + 124);
        DDX_Text(pDX, 1044, password);
        DDV_MaxChars(pDX, password, 24);
        MfcString* copyTo = (MfcString*)((nint)@this + 128);
        DDX_Text(pDX, 1046, copyTo);
        DDV_MaxChars(pDX, copyTo, 50);
        MfcString* port = (MfcString*)((nint)@this + 132);
        DDX_Text(pDX, 1092, port);
        DDV_MaxChars(pDX, port, 5);
        DDX_Check(pDX, 1126, (int*)((nint)@this + 136));
    }
    
    internal unsafe static AFX_MSGMAP* SetupEmailDlgGetMessageMap(CSetupEmailDlg* @this)
    {
        return SetupEmailDlgGetThisMessageMap();
    }
    
    internal unsafe static void SetupEmailDlgOnFirstHandler(CSetupEmailDlg* @this)
    {
    }
    
    internal unsafe static void SetupEmailDlgOnSecondHandler(CSetupEmailDlg* @this)
    {
    }
    
    internal unsafe static AFX_MSGMAP* SplitterWndExtGetMessageMap(CSplitterWndExt* @this)
    {
        return SplitterWndExtGetThisMessageMap();
    }
    
    /// <summary>
    /// Any nonzero value locks the splitter. SplitterOnMouseAction checks the same offset, 220.
    /// </summary>
    internal unsafe static void SplitterSetLock(CSplitterWndExt* @this, int bLock)
    {
        *(int*)((nint)@this + 220) = bLock;
    }
    
    /// <summary>
    /// While locked, returns 0 without default processing, so the mouse message is dropped and the
    /// splitter bars cannot be dragged. When unlocked, the message falls through to
    /// DefaultWindowProc.
    /// </summary>
    internal unsafe static int SplitterOnMouseAction(CSplitterWndExt* @this, CPoint point)
    {
        if (*(int*)((nint)@this + 220) != 0)
        {
            return 0;
        }
        return DefaultWindowProc((CWnd*)@this);
    }
    
    /// <summary>
    /// Runs the same clamp over the row table (pointer at offset 144, count at 132) and then the
    /// column table (pointer at 148, count at 128), whose entries are 12 bytes apart, and
    /// recalculates the layout at the end. Each pass works on its own entry and the next one: it
    /// subtracts any positive overflow from the entry's offset-4 value and then raises that value
    /// to at least the entry's offset-0 value.
    /// </summary>
    internal unsafe static void SplitterClampPanes(CSplitterWndExt* @this)
    {
        CSplitterWnd.CRowColInfo* rowInfo = (CSplitterWnd.CRowColInfo*)*(int*)((nint)@this + 144);
        CSplitterWnd.CRowColInfo* rowCursor = rowInfo;
        int rowIndex = 0;
        // The loop runs only with two or more entries, and only while the entry of the pass has an
        // offset-8 value above -1. It makes count - 1 passes.
        if (0 < *(int*)((nint)@this + 132) - 1)
        {
            int rowIdeal = *(int*)((nint)rowInfo + 8);
            while (rowIdeal > -1)
            {
                rowCursor = (CSplitterWnd.CRowColInfo*)((nint)rowCursor + 12);
                int current = *(int*)((nint)rowInfo + 4);
                // overflow = next[0] - next[8] - entry[8] + entry[4]. Example: with entry {0:10,
                // 4:200, 8:150} and next {0:400, 8:100}, overflow is 400 - 100 - 150 + 200 = 350.
                // Offset 4 drops to -150 and is then raised to the minimum, 10. With next {0:50,
                // 8:300}, overflow is -200 and nothing changes.
                int overflow = *(int*)rowCursor - *(int*)((nint)rowCursor + 8) - rowIdeal + current;
                if (overflow > 0)
                {
                    *(int*)((nint)rowInfo + 4) = current - overflow;
                }
                int adjusted = *(int*)((nint)rowInfo + 4);
                int minimum = *(int*)rowInfo;
                *(int*)((nint)rowInfo + 4) = (adjusted > minimum) ? adjusted : minimum;
                rowIndex = rowIndex + 1;
                if (rowIndex >= *(int*)((nint)@this + 132) - 1)
                {
                    break;
                }
                rowInfo = rowCursor;
                rowIdeal = *(int*)((nint)rowInfo + 8);
            }
        }
        // The column pass mirrors the row pass, with its own table pointer at offset 148 and count
        // at offset 128.
        CSplitterWnd.CRowColInfo* columnInfo = (CSplitterWnd.CRowColInfo*)*(int*)((nint)@this + 148);
        CSplitterWnd.CRowColInfo* columnCursor = columnInfo;
        int columnIndex = 0;
        if (0 < *(int*)((nint)@this + 128) - 1)
        {
            int columnIdeal = *(int*)((nint)columnInfo + 8);
            while (columnIdeal > -1)
            {
                columnCursor = (CSplitterWnd.CRowColInfo*)((nint)columnCursor + 12);
                int current = *(int*)((nint)columnInfo + 4);
                int overflow = *(int*)columnCursor - *(int*)((nint)columnCursor + 8) - columnIdeal + current;
                if (overflow > 0)
                {
                    *(int*)((nint)columnInfo + 4) = current - overflow;
                }
                int adjusted = *(int*)((nint)columnInfo + 4);
                int minimum = *(int*)columnInfo;
                *(int*)((nint)columnInfo + 4) = (adjusted > minimum) ? adjusted : minimum;
                columnIndex = columnIndex + 1;
                if (columnIndex >= *(int*)((nint)@this + 128) - 1)
                {
                    break;
                }
                columnInfo = columnCursor;
                columnIdeal = *(int*)((nint)columnInfo + 8);
            }
        }
        // Recalculating after both passes makes the splitter lay out its panes from the adjusted
        // values.
        SplitterRecalcLayout((CSplitterWnd*)@this);
    }
    
    /// <summary>
    /// Returns true when the DLL-main reason was never recorded (uint.MaxValue), when a vcclrit
    /// reason was recorded, or when the DLL-main reason is anything other than 0 or 1. Only a
    /// recorded reason of 0 or 1 with no vcclrit reason gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShouldRunNativeInit()
    {
        if (__native_dllmain_reason == uint.MaxValue)
        {
            return true;
        }
        if (__native_vcclrit_reason != uint.MaxValue)
        {
            return true;
        }
        return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
    }
    
    /// <summary>
    /// Ignores cookie and returns 0. Its only work is a GC.KeepAlive call on a freshly boxed int.
    /// </summary>
    internal unsafe static int KeepAliveCallback(void* cookie)
    {
        System.GC.KeepAlive(int.MaxValue);
        return 0;
    }
    
    /// <summary>
    /// True when HasPerProcess() holds and perProcessInitialized is false, or when HasNative()
    /// holds, nativeInitialized is false and native startup is still uninitialized.
    /// NativeExitCallback clears perProcessInitialized and nativeInitialized, so after it runs,
    /// this test depends only on HasPerProcess, HasNative and the startup state.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool NeedsModuleInitialization()
    {
        return (HasPerProcess() && !perProcessInitialized) || (HasNative() && !nativeInitialized && __native_startup_state == __enative_startup_state.__uninitialized);
    }
    
    /// <summary>
    /// The reset helpers only write their static back to its starting value. None of them depends
    /// on another having run.
    /// </summary>
    internal static void ResetExitCallbackEnabled()
    {
        exitCallbackEnabled = 0;
    }
    
    internal static void ResetAppExitGuard()
    {
        appExitGuard = 0;
    }
    
    internal static void ResetCppModuleLoaded()
    {
        cppModuleLoaded = false;
    }
    
    internal static void ResetRegistrationProgress()
    {
        registrationProgressState = CrtImplementationDetails.Progress.State.Uninitialized;
    }
    
    internal static void ResetDomainProgress()
    {
        domainProgressState = CrtImplementationDetails.Progress.State.Uninitialized;
    }
    
    internal static void ResetUnloadProgress()
    {
        unloadProgressState = CrtImplementationDetails.Progress.State.Uninitialized;
    }
    
    internal static void ResetCoreProgress()
    {
        coreProgressState = CrtImplementationDetails.Progress.State.Uninitialized;
    }
    
    /// <summary>
    /// The failure message is stored in the handle cell before InitializeNativeAndPerProcess runs.
    /// If InitializeNativeAndPerProcess throws, the catch in LanguageSupportInitialize reads this
    /// exact text through GCHandleCellGet. Each step overwrites the message left by the step before
    /// it.
    /// </summary>
    internal unsafe static void InitializeDefaultDomain(CrtImplementationDetails.LanguageSupport* pLanguageSupport)
    {
        GCHandleCellAssign((GCHandleCell*)pLanguageSupport, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeNativeAndPerProcess();
    }
    
    /// <summary>
    /// Stages its own message, then registers DomainUnload so that it runs when the domain unloads.
    /// </summary>
    [DebuggerStepThrough()]
    internal unsafe static void InitializeUninitializer(CrtImplementationDetails.LanguageSupport* pLanguageSupport)
    {
        GCHandleCellAssign((GCHandleCell*)pLanguageSupport, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(new System.EventHandler(DomainUnload));
    }
    
    internal static void InvokeAppExitCallback()
    {
        _app_exit_callback();
    }
    
    /// <summary>
    /// Runs _exit_callback, then clears perProcessInitialized. Only when nativeStartedHere is set
    /// does it call _cexit and set native startup back to uninitialized; clearing nativeStartedHere
    /// afterwards means a repeat call does not run _cexit again. nativeInitialized is cleared in
    /// every case, and the return value is always 0.
    /// </summary>
    internal unsafe static int NativeExitCallback(void* cookie)
    {
        _exit_callback();
        perProcessInitialized = false;
        if (nativeStartedHere)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.__uninitialized;
            nativeStartedHere = false;
        }
        nativeInitialized = false;
        return 0;
    }
    
    /// <summary>
    /// Does nothing unless exitCallbackEnabled is nonzero. Interlocked.Exchange on appExitGuard
    /// lets exactly one caller through, even when unload notifications race. That caller decrements
    /// the user count, userCount, and runs _app_exit_callback. It then runs
    /// UninitializeDefaultDomain only if its own decrement brought userCount to 0.
    /// </summary>
    [PrePrepareMethod()]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void DomainUnload(object source, System.EventArgs arguments)
    {
        if (exitCallbackEnabled != 0 && System.Threading.Interlocked.Exchange(ref appExitGuard, 1) == 0)
        {
            bool lastUser = System.Threading.Interlocked.Decrement(ref userCount) == 0;
            _app_exit_callback();
            if (lastUser)
            {
                UninitializeDefaultDomain();
            }
        }
    }
    
    /// <summary>
    /// Undoes the increment made by LanguageSupportInitialize: it decrements userCount, runs the
    /// app exit callback, and runs UninitializeDefaultDomain if the count reached 0. An exception
    /// raised here is rethrown as a nested load exception carrying both the original innerException
    /// and the new one, so neither is lost. The parameterless catch covers exceptions that are not
    /// System.Exception by passing null.
    /// </summary>
    [DebuggerStepThrough()]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void LanguageSupportCleanup(CrtImplementationDetails.LanguageSupport* pLanguageSupport, System.Exception innerException)
    {
        try
        {
            bool lastUser = System.Threading.Interlocked.Decrement(ref userCount) == 0;
            InvokeAppExitCallback();
            if (lastUser)
            {
                UninitializeDefaultDomain();
            }
        }
        catch (System.Exception exception)
        {
            ThrowNestedModuleLoadException(innerException, exception);
        }
        catch
        {
            ThrowNestedModuleLoadException(innerException, null);
        }
    }
    
    /// <summary>
    /// Stages a generic failure message, then increments userCount inside the finally of a
    /// constrained region. That way the increment and the incremented flag are set together and
    /// cannot be split by an asynchronous abort. LanguageSupportInitializeCore then does the main
    /// work. On any exception, cleanup runs only if the increment happened, which keeps userCount
    /// balanced. The load then fails with whatever message was staged last, including ones set by
    /// deeper steps.
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough()]
    internal unsafe static void LanguageSupportInitialize(CrtImplementationDetails.LanguageSupport* pLanguageSupport)
    {
        bool incremented = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            GCHandleCellAssign((GCHandleCell*)pLanguageSupport, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                System.Threading.Interlocked.Increment(ref userCount);
                incremented = true;
            }
            LanguageSupportInitializeCore(pLanguageSupport);
        }
        catch (System.Exception innerException)
        {
            if (incremented)
            {
                LanguageSupportCleanup(pLanguageSupport, innerException);
            }
            ThrowModuleLoadException(GCHandleCellGet((GCHandleCell*)pLanguageSupport), innerException);
        }
        catch
        {
            if (incremented)
            {
                LanguageSupportCleanup(pLanguageSupport, null);
            }
            ThrowModuleLoadException(GCHandleCellGet((GCHandleCell*)pLanguageSupport), null);
        }
    }
    
    /// <summary>
    /// Gives the language-support object its handle cell for staged messages.
    /// LanguageSupportDestroy frees that cell.
    /// </summary>
    internal unsafe static CrtImplementationDetails.LanguageSupport* LanguageSupportConstruct(CrtImplementationDetails.LanguageSupport* pLanguageSupport)
    {
        GCHandleCellConstruct((GCHandleCell*)pLanguageSupport);
        return pLanguageSupport;
    }
    
    internal unsafe static void LanguageSupportDestroy(CrtImplementationDetails.LanguageSupport* pLanguageSupport)
    {
        GCHandleCellDestroy((GCHandleCell*)pLanguageSupport);
    }
    
    /// <summary>
    /// Allocates a normal GC handle with a null target and stores its value as an int in the cell.
    /// GCHandleCellAssign later points it at message strings.
    /// </summary>
    [DebuggerStepThrough()]
    internal unsafe static GCHandleCell* GCHandleCellConstruct(GCHandleCell* cell)
    {
        System.IntPtr pointer = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)cell = (int)pointer.ToPointer();
        return cell;
    }
    
    /// <summary>
    /// Frees the handle and then writes 0, so a later read of the cell sees 0 rather than a freed
    /// handle value.
    /// </summary>
    [DebuggerStepThrough()]
    internal unsafe static void GCHandleCellDestroy(GCHandleCell* cell)
    {
        System.IntPtr pointer = new System.IntPtr(*(int*)cell);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Free();
        *(int*)cell = 0;
    }
    
    /// <summary>
    /// Replaces the handle's target with the message. The cell itself keeps the same handle value.
    /// </summary>
    [DebuggerStepThrough()]
    internal unsafe static GCHandleCell* GCHandleCellAssign(GCHandleCell* cell, string message)
    {
        System.IntPtr pointer = new System.IntPtr(*(int*)cell);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        handle.Target = message;
        return cell;
    }
    
    /// <summary>
    /// Reads the target back as a string. If no message was ever assigned, the result is null.
    /// </summary>
    internal unsafe static string GCHandleCellGet(GCHandleCell* cell)
    {
        System.IntPtr pointer = new System.IntPtr(*(int*)cell);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (string)handle.Target;
    }
    
    /// <summary>
    /// Registers ResetDomainStatics on the app-domain exit list, which _initatexit_app_domain has
    /// to have created.
    /// </summary>
    internal unsafe static void RegisterAppDomainExit()
    {
        _atexit_m_appdomain((delegate*<void>)&ResetDomainStatics);
    }
    
    /// <summary>
    /// Checks IsNativeStartupDone, runs RunNativeStartup if it is false, and returns a second
    /// IsNativeStartupDone result. A false return means startup is still not done after the
    /// attempt.
    /// </summary>
    [DebuggerStepThrough()]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnsureNativeStartup()
    {
        if (!IsNativeStartupDone())
        {
            RunNativeStartup();
        }
        return IsNativeStartupDone();
    }
    
    /// <summary>
    /// Allocates 128 bytes, room for 32 four-byte entries. The encoded pointer is stored as both
    /// begin (__onexitbegin_m) and end (__onexitend_m), and capacity 32 goes into __exit_list_size;
    /// equal begin and end mean an empty list. Returns 1 only when native startup succeeded;
    /// otherwise nothing is allocated and 0 is returned.
    /// </summary>
    [DebuggerStepThrough()]
    internal unsafe static int _initatexit_m()
    {
        int result = 0;
        if (EnsureNativeStartup())
        {
            System.IntPtr memory = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            __onexitbegin_m = (delegate*<void>*)_encode_pointer(memory.ToPointer());
            __onexitend_m = __onexitbegin_m;
            __exit_list_size = 32u;
            result = 1;
        }
        return result;
    }
    
    /// <summary>
    /// Same set-up for the app-domain list, except that it returns 1 even when native startup
    /// failed and no list was created.
    /// </summary>
    [DebuggerStepThrough()]
    internal unsafe static int _initatexit_app_domain()
    {
        if (EnsureNativeStartup())
        {
            System.IntPtr memory = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(memory.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }
    
    /// <summary>
    /// A zero slot returns null. Any other value is turned back into a GCHandle and boxed as a
    /// ValueType, so the caller has to unbox it.
    /// </summary>
    [DebuggerStepThrough()]
    internal unsafe static System.ValueType HandleSlotGet(HandleSlot* slot)
    {
        uint handle = (uint)(*(int*)slot);
        if (handle != 0u)
        {
            System.IntPtr pointer = new System.IntPtr(handle);
            return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(pointer);
        }
        return null;
    }
    
    /// <summary>
    /// Takes the module that defines CrtImplementationDetails.ThisModule, the one that method
    /// tokens are resolved against.
    /// </summary>
    [DebuggerStepThrough()]
    internal static System.ModuleHandle GetThisModuleHandle()
    {
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }
    
    /// <summary>
    /// The pointer argument carries a metadata method token, not an address. It is cast to int,
    /// resolved against this module, and the method's native entry point is returned as a function
    /// pointer. A token that does not belong to this module makes ResolveMethodHandle throw.
    /// </summary>
    [DebuggerStepThrough()]
    internal unsafe static delegate*<void*> ResolveMethodToken(delegate*<void*> methodToken)
    {
        System.ModuleHandle module = GetThisModuleHandle();
        System.RuntimeMethodHandle method = module.ResolveMethodHandle((int)(void*)methodToken);
        System.IntPtr pointer = method.GetFunctionPointer();
        return (delegate*<void*>)pointer.ToPointer();
    }
}
#pragma warning restore 626

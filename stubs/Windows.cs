// Stand-in for the Win32 window manager and MFC's message plumbing: windows as records
// (class, parent, control ID, visibility, enabled state, text, size, list items and
// selection), the vtables of the MFC base classes, message-map dispatch, default processing,
// command routing, and the messages that Module1 sends to windows and list controls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

/// <summary>The vtable slots, in the stand-in's order. Kind holds the MFC base class.</summary>
public enum Slot { Kind, GetMessageMap, DoDataExchange, OnInitDialog, OnOK, OnCancel, OnSetActive, PreCreateWindow, OnCreateClient, OnInitialUpdate, OnActivateView, OnScroll, RecalcLayout, Count }

public enum BaseClass { None, Wnd, Dialog, PropertyPage, PropertySheet, FrameWnd, View, FormView, HtmlView, SplitterWnd, DialogBar, Document, WinApp }

/// <summary>Handler signatures of message-map entries.</summary>
public enum AfxSig { vv, notify, vwii, vMMI, vw, iPoint }

[StructLayout(LayoutKind.Explicit, Size = 32)]
public unsafe struct AFX_MSGMAP_ENTRY
{
    [FieldOffset(0)] public uint nMessage;
    [FieldOffset(4)] public uint nCode;
    [FieldOffset(8)] public uint nID;
    [FieldOffset(12)] public uint nLastID;
    [FieldOffset(16)] public AfxSig nSig;
    [FieldOffset(24)] public void* pfn;
}

/// <summary>A window of the stand-in's window manager.</summary>
public sealed class Wnd
{
    public int Handle, Object, Id, X, Y, Width, Height, Limit, Check, Selected = -1, ScrollPos, ActivePage = -1, Image, Position;
    public string Class, Text = "";
    public bool Visible, Enabled = true, Group, Destroyed;
    public Wnd Parent;
    public readonly List<Wnd> Children = new List<Wnd>();
    public readonly List<List<string>> Items = new List<List<string>>();
}

public static unsafe partial class Native
{
    public const uint WM_SIZE = 5, WM_GETMINMAXINFO = 36, WM_NOTIFY = 78, WM_COMMAND = 273, WM_TIMER = 275, WM_LBUTTONDOWN = 513;
    private static readonly List<Wnd> windows = new List<Wnd> { null };
    private static readonly Dictionary<BaseClass, int> baseVtables = new Dictionary<BaseClass, int>();
    private static readonly Dictionary<BaseClass, int> baseMaps = new Dictionary<BaseClass, int>();
    private static readonly Stack<(Wnd window, uint message, uint wParam, int lParam)> currentMessages = new Stack<(Wnd, uint, uint, int)>();
    private static readonly Queue<(int handle, uint message, uint wParam, int lParam)> postedMessages = new Queue<(int, uint, uint, int)>();

    public static Wnd Window(int handle) => handle > 0 && handle < windows.Count && !windows[handle].Destroyed ? windows[handle] : null;
    public static Wnd WindowOf(void* wnd) => wnd == null ? null : Window(*(int*)((nint)wnd + 32));
    public static int LowWord(int value) => (short)(value & 0xFFFF);
    public static int HighWord(int value) => (short)((value >> 16) & 0xFFFF);

    /// <summary>Creates a window record; an object's HWND (offset 32) is set to it.</summary>
    public static Wnd CreateWindow(void* obj, string className, Wnd parent, int id, int x, int y, int width, int height, bool visible, bool child = true)
    {
        var wnd = new Wnd { Handle = windows.Count, Object = (int)obj, Class = className, Parent = parent, Id = id, X = x, Y = y, Width = width, Height = height, Visible = visible };
        windows.Add(wnd);
        if (child && parent != null)
        {
            parent.Children.Add(wnd);
        }
        if (obj != null)
        {
            *(int*)((nint)obj + 32) = wnd.Handle;
        }
        return wnd;
    }

    public static void DestroyWindow(Wnd wnd)
    {
        if (wnd == null)
        {
            return;
        }
        foreach (Wnd child in wnd.Children.ToList())
        {
            DestroyWindow(child);
        }
        // This stub sends no WM_DESTROY or WM_NCDESTROY, unlike Windows, so no message-map handler
        // sees the window go away.
        wnd.Destroyed = true;
        wnd.Parent?.Children.Remove(wnd);
        if (wnd.Object != 0 && *(int*)(wnd.Object + 32) == wnd.Handle)
        {
            *(int*)(wnd.Object + 32) = 0;
        }
    }

    /// <summary>A vtable of the stand-in's slots copied from another, or empty for a base class.</summary>
    public static int NewVtable(int baseVtable)
    {
        nint* table = (nint*)Allocate((int)Slot.Count * 8);
        if (baseVtable != 0)
        {
            Buffer.MemoryCopy((void*)baseVtable, table, (int)Slot.Count * 8, (int)Slot.Count * 8);
        }
        return (int)table;
    }

    public static void SetSlot(int vtable, Slot slot, void* function) => ((nint*)vtable)[(int)slot] = (nint)function;

    /// <summary>The function in an object's slot, or 0 where the base class's own behaviour holds.</summary>
    public static nint SlotOf(void* obj, Slot slot)
    {
        int vtable = obj == null ? 0 : *(int*)obj;
        return vtable == 0 ? 0 : ((nint*)vtable)[(int)slot];
    }

    public static BaseClass KindOf(void* obj) => (BaseClass)SlotOf(obj, Slot.Kind);

    /// <summary>Gives a newly constructed MFC object its base class's vtable.</summary>
    public static void SetBaseVtable(void* obj, BaseClass kind)
    {
        if (!baseVtables.TryGetValue(kind, out int vtable))
        {
            vtable = NewVtable(0);
            SetSlot(vtable, Slot.Kind, (void*)(int)kind);
            baseVtables[kind] = vtable;
        }
        *(int*)obj = vtable;
    }

    private static BaseClass BaseOf(BaseClass kind)
    {
        switch (kind)
        {
            case BaseClass.Dialog: case BaseClass.PropertySheet: case BaseClass.FrameWnd: case BaseClass.View: case BaseClass.SplitterWnd: case BaseClass.DialogBar:
                return BaseClass.Wnd;
            case BaseClass.PropertyPage:
                return BaseClass.Dialog;
            case BaseClass.FormView:
                return BaseClass.View;
            case BaseClass.HtmlView:
                return BaseClass.FormView;
            default:
                return BaseClass.None;
        }
    }

    /// <summary>The message map of an MFC base class: no entries of its own, chained to its base.</summary>
    public static AFX_MSGMAP* BaseMap(BaseClass kind)
    {
        if (kind == BaseClass.None)
        {
            return null;
        }
        if (!baseMaps.TryGetValue(kind, out int map))
        {
            AFX_MSGMAP* created = (AFX_MSGMAP*)Allocate(sizeof(AFX_MSGMAP));
            created->BaseMap = (int)BaseMap(BaseOf(kind));
            created->Entries = (int)Allocate(sizeof(AFX_MSGMAP_ENTRY));
            baseMaps[kind] = map = (int)created;
        }
        return (AFX_MSGMAP*)map;
    }

    private static AFX_MSGMAP* MapOf(void* obj)
    {
        nint getter = SlotOf(obj, Slot.GetMessageMap);
        return getter != 0 ? ((delegate*<void*, AFX_MSGMAP*>)getter)(obj) : BaseMap(KindOf(obj));
    }

    /// <summary>
    /// Walks the object's message map and then its base maps for an entry of the message and
    /// calls its handler by the entry's signature.
    /// </summary>
    public static bool TryHandle(void* obj, uint message, uint wParam, int lParam, out int result)
    {
        result = 0;
        for (AFX_MSGMAP* map = obj == null ? null : MapOf(obj); map != null; map = (AFX_MSGMAP*)map->BaseMap)
        {
            for (AFX_MSGMAP_ENTRY* entry = (AFX_MSGMAP_ENTRY*)map->Entries; entry->pfn != null; entry++)
            {
                if (entry->nMessage != message)
                {
                    continue;
                }
                if (message == WM_COMMAND && (entry->nCode != (wParam >> 16) || (wParam & 0xFFFF) < entry->nID || (wParam & 0xFFFF) > entry->nLastID))
                {
                    continue;
                }
                if (message == WM_NOTIFY && ((uint)((tagNMHDR*)lParam)->code != entry->nCode || ((tagNMHDR*)lParam)->idFrom < entry->nID || ((tagNMHDR*)lParam)->idFrom > entry->nLastID))
                {
                    continue;
                }
                switch (entry->nSig)
                {
                    case AfxSig.vv: ((delegate*<void*, void>)entry->pfn)(obj); break;
                    case AfxSig.notify:
                        int* notifyResult = (int*)Allocate(4);
                        ((delegate*<void*, tagNMHDR*, int*, void>)entry->pfn)(obj, (tagNMHDR*)lParam, notifyResult);
                        result = *notifyResult;
                        Release(notifyResult);
                        break;
                    case AfxSig.vwii: ((delegate*<void*, uint, int, int, void>)entry->pfn)(obj, wParam, LowWord(lParam), HighWord(lParam)); break;
                    case AfxSig.vMMI: ((delegate*<void*, tagMINMAXINFO*, void>)entry->pfn)(obj, (tagMINMAXINFO*)lParam); break;
                    case AfxSig.vw: ((delegate*<void*, uint, void>)entry->pfn)(obj, wParam); break;
                    case AfxSig.iPoint: result = ((delegate*<void*, CPoint, int>)entry->pfn)(obj, new CPoint { x = LowWord(lParam), y = HighWord(lParam) }); break;
                }
                return true;
            }
        }
        return false;
    }

    /// <summary>Sends a message to a window: its message map first, else default processing.</summary>
    public static int Dispatch(Wnd wnd, uint message, uint wParam, int lParam)
    {
        if (wnd == null)
        {
            return 0;
        }
        currentMessages.Push((wnd, message, wParam, lParam));
        try
        {
            return TryHandle((void*)wnd.Object, message, wParam, lParam, out int result) ? result : DefaultProc(wnd, message, wParam, lParam);
        }
        finally
        {
            currentMessages.Pop();
        }
    }

    /// <summary>What Windows and the MFC base classes do with a message that no map handles.</summary>
    private static int DefaultProc(Wnd wnd, uint message, uint wParam, int lParam)
    {
        void* obj = (void*)wnd.Object;
        switch (KindOf(obj), message)
        {
            case (BaseClass.FrameWnd, WM_SIZE):
                RecalcFrameLayout((CFrameWnd*)obj);
                return 0;
            case (BaseClass.SplitterWnd, WM_SIZE):
                RecalcLayout((CSplitterWnd*)obj);
                return 0;
            case (BaseClass.PropertySheet, WM_SIZE):
                SetBounds(wnd.Children.FirstOrDefault(c => c.Id == TabControlId), 0, 0, wnd.Width, TabHeight);
                foreach (int page in SheetPages((CPropertySheet*)obj))
                {
                    SetBounds(WindowOf((void*)page), 0, TabHeight, wnd.Width, Math.Max(0, wnd.Height - TabHeight));
                }
                return 0;
            case (BaseClass.SplitterWnd, WM_LBUTTONDOWN):
                TrackSplitter((CSplitterWnd*)obj);
                return 0;
            case (BaseClass.Dialog, WM_COMMAND):
            case (BaseClass.PropertyPage, WM_COMMAND):
                if (wParam == 1 || wParam == 2)
                {
                    nint handler = SlotOf(obj, wParam == 1 ? Slot.OnOK : Slot.OnCancel);
                    if (handler != 0)
                    {
                        ((delegate*<void*, void>)handler)(obj);
                    }
                    else if (wParam == 1)
                    {
                        DialogOnOK((CDialog*)obj);
                    }
                    else
                    {
                        EndDialog((CDialog*)obj, 2);
                    }
                }
                return 0;
            default:
                return 0;
        }
    }

    /// <summary>Default processing of the message that the window is handling now.</summary>
    public static int DefaultWindowProc(CWnd* @this)
    {
        foreach (var current in currentMessages)
        {
            if (current.window.Object == (int)@this)
            {
                return DefaultProc(current.window, current.message, current.wParam, current.lParam);
            }
        }
        return 0;
    }

    /// <summary>Routes a command as MFC does: frame, active view, document, application.</summary>
    public static bool RouteCommand(CFrameWnd* frame, uint id)
    {
        void* view = GetActiveView(frame);
        // This stub tries the frame before the active view. MFC's CFrameWnd::OnCmdMsg instead
        // offers the command to the active view first, which passes it on to its document, and
        // only then to the frame and the application.
        void*[] targets = { frame, view, view == null ? null : (void*)*(int*)((nint)view + 84), (void*)application };
        foreach (void* target in targets)
        {
            if (target != null && TryHandle(target, WM_COMMAND, id, 0, out _))
            {
                return true;
            }
        }
        return false;
    }

    public static void ConstructWndBase(void* @this, BaseClass kind, int size)
    {
        Zero(@this, size);
        SetBaseVtable(@this, kind);
    }

    public static CWnd* ConstructWnd(CWnd* @this)
    {
        ConstructWndBase(@this, BaseClass.Wnd, sizeof(CWnd));
        return @this;
    }

    /// <summary>The window's object; a window with none gets a plain CWnd that stays attached.</summary>
    public static CWnd* WndFromHandle(HWND__* hWndTemp)
    {
        Wnd wnd = Window((int)hWndTemp);
        if (wnd == null)
        {
            return null;
        }
        if (wnd.Object == 0)
        {
            CWnd* attached = ConstructWnd((CWnd*)Allocate(sizeof(CWnd)));
            wnd.Object = (int)attached;
            *(int*)((nint)attached + 32) = wnd.Handle;
        }
        return (CWnd*)wnd.Object;
    }

    public static HWND__* GetParent(HWND__* hWndChild) => (HWND__*)(Window((int)hWndChild)?.Parent?.Handle ?? 0);

    public static CWnd* GetDlgItem(CWnd* @this, int nID)
    {
        Wnd child = WindowOf(@this)?.Children.FirstOrDefault(c => c.Id == nID);
        return child == null ? null : WndFromHandle((HWND__*)child.Handle);
    }

    /// <summary>Shows or hides; returns whether the window was visible before.</summary>
    public static int ShowWindow(CWnd* @this, int nCmdShow)
    {
        Wnd wnd = WindowOf(@this);
        if (wnd == null)
        {
            return 0;
        }
        bool was = wnd.Visible;
        wnd.Visible = nCmdShow != 0;
        return was ? 1 : 0;
    }

    /// <summary>Enables or disables; returns nonzero when the window was disabled before.</summary>
    public static int EnableWindow(HWND__* hWnd, int bEnable)
    {
        Wnd wnd = Window((int)hWnd);
        if (wnd == null)
        {
            return 0;
        }
        bool wasDisabled = !wnd.Enabled;
        wnd.Enabled = bEnable != 0;
        return wasDisabled ? 1 : 0;
    }

    /// <summary>
    /// This stub paints nothing and sends no WM_PAINT; it only reports whether the handle is live.
    /// Windows sends WM_PAINT when the window has an update region.
    /// </summary>
    public static int UpdateWindow(HWND__* hWnd) => Window((int)hWnd) != null ? 1 : 0;

    public static int GetClientRect(HWND__* hWnd, tagRECT* lpRect)
    {
        Wnd wnd = Window((int)hWnd);
        if (wnd == null)
        {
            return 0;
        }
        *lpRect = new tagRECT { right = wnd.Width, bottom = wnd.Height };
        return 1;
    }

    /// <summary>Moves a window; a changed size sends it WM_SIZE.</summary>
    public static void SetBounds(Wnd wnd, int x, int y, int width, int height)
    {
        if (wnd == null)
        {
            return;
        }
        bool resized = wnd.Width != width || wnd.Height != height;
        wnd.X = x;
        wnd.Y = y;
        wnd.Width = width;
        wnd.Height = height;
        if (resized)
        {
            Dispatch(wnd, WM_SIZE, 0, (height << 16) | (width & 0xFFFF));
        }
    }

    /// <summary>
    /// This stub ignores bRepaint and sends no WM_MOVE or WM_WINDOWPOSCHANGED, unlike Windows. Only
    /// a change of size sends WM_SIZE, through SetBounds.
    /// </summary>
    public static void MoveWindow(CWnd* @this, int x, int y, int nWidth, int nHeight, int bRepaint) => SetBounds(WindowOf(@this), x, y, nWidth, nHeight);

    public const int LVM_GETITEMCOUNT = 4100, LVM_GETNEXTITEM = 4108, LVM_ENSUREVISIBLE = 4115, LVNI_SELECTED = 2;
    public const int BM_SETIMAGE = 247, STM_SETIMAGE = 370, PBM_SETPOS = 1026, PSM_GETTABCONTROL = 1140, TabControlId = 12320;

    /// <summary>
    /// The list, image, progress and sheet messages act on the window's record (an image or
    /// position message returns the old one); every other message is dispatched.
    /// </summary>
    public static int SendMessageA(HWND__* hWnd, uint Msg, uint wParam, int lParam)
    {
        Wnd wnd = Window((int)hWnd);
        if (wnd == null)
        {
            return 0;
        }
        switch (Msg)
        {
            case LVM_GETITEMCOUNT:
                return wnd.Items.Count;
            case LVM_GETNEXTITEM:
                // Only LVNI_SELECTED is honoured, and at most one item is selected. With other
                // flags this stub gives -1, unlike the list view, which returns the next item
                // after wParam that meets them.
                return (lParam & LVNI_SELECTED) != 0 && wnd.Selected > (int)wParam && wnd.Selected < wnd.Items.Count ? wnd.Selected : -1;
            case LVM_ENSUREVISIBLE:
                return (int)wParam >= 0 && (int)wParam < wnd.Items.Count ? 1 : 0;
            case BM_SETIMAGE:
            case STM_SETIMAGE:
                (wnd.Image, lParam) = (lParam, wnd.Image);
                return lParam;
            // This stub does not clamp the position, unlike the progress bar, which keeps it
            // inside its range (0 to 100 by default). The old position is returned, as in Windows.
            case PBM_SETPOS:
                (wnd.Position, wParam) = ((int)wParam, (uint)wnd.Position);
                return (int)wParam;
            case PSM_GETTABCONTROL:
                return wnd.Children.FirstOrDefault(c => c.Id == TabControlId)?.Handle ?? 0;
            default:
                return Dispatch(wnd, Msg, wParam, lParam);
        }
    }

    /// <summary>Queues a message; the input loop delivers the queue after each line.</summary>
    public static int PostMessageA(HWND__* hWnd, uint Msg, uint wParam, int lParam)
    {
        if (Window((int)hWnd) == null)
        {
            return 0;
        }
        postedMessages.Enqueue(((int)hWnd, Msg, wParam, lParam));
        return 1;
    }

    public static void DeliverPostedMessages()
    {
        while (postedMessages.Count > 0)
        {
            var posted = postedMessages.Dequeue();
            SendMessageA((HWND__*)posted.handle, posted.message, posted.wParam, posted.lParam);
        }
    }

    /// <summary>CListCtrl::InsertItem: the item's text at nIndex (clamped to the end); returns its index.</summary>
    public static int InsertItem(CListCtrl* @this, uint nMask, int nIndex, sbyte* lpszText, uint nState, uint nStateMask, int nImage, int lParam)
    {
        Wnd list = WindowOf(@this);
        if (list == null || nIndex < 0)
        {
            return -1;
        }
        int index = Math.Min(nIndex, list.Items.Count);
        // This stub ignores nState, nStateMask, nImage and lParam, unlike CListCtrl, which stores
        // the state, image and item data with the item.
        list.Items.Insert(index, new List<string> { (nMask & 1) != 0 ? Ansi(lpszText) : "" });
        if (list.Selected >= index)
        {
            list.Selected++;
        }
        return index;
    }

    public static int SetItemText(CListCtrl* @this, int nItem, int nSubItem, sbyte* lpszText)
    {
        Wnd list = WindowOf(@this);
        if (list == null || nItem < 0 || nItem >= list.Items.Count || nSubItem < 0)
        {
            return 0;
        }
        while (list.Items[nItem].Count <= nSubItem)
        {
            list.Items[nItem].Add("");
        }
        list.Items[nItem][nSubItem] = Ansi(lpszText);
        return 1;
    }

    /// <summary>Clicks item index of a list (-1: empty space) and notifies its parent.</summary>
    public static void SelectListItem(Wnd list, int index)
    {
        list.Selected = index >= 0 && index < list.Items.Count ? index : -1;
        tagNMHDR* header = (tagNMHDR*)Allocate(sizeof(tagNMHDR));
        *header = new tagNMHDR { hwndFrom = list.Handle, idFrom = (uint)list.Id, code = -101 };
        Dispatch(list.Parent, WM_NOTIFY, (uint)list.Id, (int)header);
        Release(header);
    }
}

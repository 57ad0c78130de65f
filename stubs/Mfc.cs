// Stand-in for MFC's application framework: the application and its single-document
// template, the frame with its layout, the splitter, the views, the property sheet and its
// pages, dialogs with their data exchange and modal loop, the message box, the file dialog,
// and the profile (an INI file at PROGRAM_PROFILE, by default ~/.program.ini).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 16)]
public struct CCreateContext { public int NewViewClass, CurrentDoc, NewDocTemplate, LastView; }

/// <summary>MFC's CUserException: a failed DDV, which UpdateData turns into a 0 result.</summary>
public sealed class UserException : Exception { }

public static unsafe partial class Native
{
    public const int TabHeight = 24, PaneFirst = 0xE900;
    private static int application;
    private static readonly Dictionary<int, (int doc, int frame, int view)> docTemplates = new Dictionary<int, (int, int, int)>();
    private static readonly List<int> appTemplates = new List<int>();
    private static readonly Dictionary<uint, (string caption, string[] controls)> dialogTemplates = new Dictionary<uint, (string, string[])>();
    private static readonly Dictionary<int, List<int>> sheetPages = new Dictionary<int, List<int>>();
    private static readonly Dictionary<int, Wnd[,]> splitterPanes = new Dictionary<int, Wnd[,]>();
    private static readonly Dictionary<int, int> activeViews = new Dictionary<int, int>();
    private static readonly Dictionary<int, string> fileDialogPaths = new Dictionary<int, string>();
    private static readonly List<Wnd> openDialogs = new List<Wnd>();
    private static readonly List<string> messageBoxes = new List<string>();
    private static int dragTarget;

    /// <summary>Registers a dialog template of the program: controls as "Class:ID" or "Class:ID:group".</summary>
    public static void AddTemplate(uint id, string caption, params string[] controls) => dialogTemplates[id] = (caption, controls);

    /// <summary>Creates a template's controls in a window, one under the other.</summary>
    private static void CreateControls(Wnd parent, uint templateId)
    {
        if (!dialogTemplates.TryGetValue(templateId, out var template))
        {
            return;
        }
        parent.Text = template.caption;
        int y = 10;
        foreach (string control in template.controls)
        {
            string[] parts = control.Split(':');
            Wnd created = CreateWindow(null, parts[0], parent, int.Parse(parts[1]), 10, y, 200, 20, true);
            created.Group = parts.Length > 2;
            y += 24;
        }
    }

    public static CWinApp* ConstructWinApp(CWinApp* @this, sbyte* lpszAppName)
    {
        // lpszAppName is ignored, where MFC's CWinApp keeps it as the application's name.
        ConstructWndBase(@this, BaseClass.WinApp, sizeof(CWinApp));
        application = (int)@this;
        return @this;
    }

    public static void DestroyWinApp(CWinApp* @this)
    {
        if (application == (int)@this)
        {
            application = 0;
        }
        *(int*)@this = 0;
    }

    /// <summary>The application's main window, m_pMainWnd at offset 28.</summary>
    public static CWnd* GetMainWnd(CWinApp* app) => (CWnd*)*(int*)((nint)app + 28);

    public static CSingleDocTemplate* ConstructSingleDocTemplate(CSingleDocTemplate* @this, uint nIDResource, CRuntimeClass* pDocClass, CRuntimeClass* pFrameClass, CRuntimeClass* pViewClass)
    {
        docTemplates[(int)@this] = ((int)pDocClass, (int)pFrameClass, (int)pViewClass);
        return @this;
    }

    public static void AddDocTemplate(CWinApp* @this, CDocTemplate* pTemplate) => appTemplates.Add((int)pTemplate);

    /// <summary>CCommandLineInfo: the shell command at offset 4 (0: new file).</summary>
    public static CCommandLineInfo* ConstructCommandLineInfo(CCommandLineInfo* @this)
    {
        Zero(@this, sizeof(CCommandLineInfo));
        return @this;
    }

    /// <summary>
    /// The process's command line is never read and the info always asks for a new file, where
    /// MFC's ParseCommandLine parses the arguments into it.
    /// </summary>
    public static void ParseCommandLine(CWinApp* @this, CCommandLineInfo* pParamInfo) => *(int*)((nint)pParamInfo + 4) = 0;

    /// <summary>A new file: the first template opens a new document in a new frame.</summary>
    public static int ProcessShellCommand(CWinApp* @this, CCommandLineInfo* pParamInfo)
    {
        // Only the new-file command is handled, with the first registered template, where MFC also
        // opens files, prints and runs the other shell commands.
        return *(int*)((nint)pParamInfo + 4) == 0 && appTemplates.Count > 0 && OpenNewDocument(@this, appTemplates[0]) ? 1 : 0;
    }

    private static string ClassName(int runtimeClass) => Ansi((sbyte*)*(int*)runtimeClass);

    private static void* CreateObject(int runtimeClass) => ((delegate*<CObject*>)*(nint*)(runtimeClass + 16))();

    private static bool OpenNewDocument(CWinApp* app, int template)
    {
        var classes = docTemplates[template];
        void* doc = CreateObject(classes.doc);
        DocumentOnNewDocument((CDocument*)doc);
        void* frame = CreateObject(classes.frame);
        *(int*)((nint)app + 28) = (int)frame;
        tagCREATESTRUCTA* cs = (tagCREATESTRUCTA*)Allocate(sizeof(tagCREATESTRUCTA));
        // A new frame starts at 400 x 400 at the origin, where MFC lets Windows choose the default
        // size and place.
        cs->cx = cs->cy = 400;
        nint preCreate = SlotOf(frame, Slot.PreCreateWindow);
        if ((preCreate != 0 ? ((delegate*<void*, tagCREATESTRUCTA*, int>)preCreate)(frame, cs) : FrameWndPreCreateWindow((CFrameWnd*)frame, cs)) == 0)
        {
            return false;
        }
        Wnd frameWnd = CreateWindow(frame, ClassName(classes.frame), null, 0, cs->x, cs->y, cs->cx, cs->cy, false);
        CCreateContext* context = (CCreateContext*)Allocate(sizeof(CCreateContext));
        *context = new CCreateContext { NewViewClass = classes.view, CurrentDoc = (int)doc, NewDocTemplate = template };
        nint createClient = SlotOf(frame, Slot.OnCreateClient);
        // A frame that does not override OnCreateClient fails to open here, where MFC's
        // CFrameWnd::OnCreateClient creates the context's view itself.
        if (createClient == 0 || ((delegate*<void*, tagCREATESTRUCTA*, CCreateContext*, int>)createClient)(frame, cs, context) == 0)
        {
            DestroyWindow(frameWnd);
            return false;
        }
        Dispatch(frameWnd, WM_SIZE, 0, (frameWnd.Height << 16) | frameWnd.Width);
        Wnd first = Descendants(frameWnd).FirstOrDefault(w => w.Id == PaneFirst && IsView((void*)w.Object));
        if (first != null)
        {
            SetActiveView((CFrameWnd*)frame, (CView*)first.Object, 1);
        }
        foreach (Wnd view in Descendants(frameWnd).Where(w => IsView((void*)w.Object)).ToList())
        {
            // Every view without an OnInitialUpdate override gets the form view's, which loads the
            // controls through UpdateData(0), where CView's base calls OnUpdate.
            nint update = SlotOf((void*)view.Object, Slot.OnInitialUpdate);
            if (update != 0)
            {
                ((delegate*<void*, void>)update)((void*)view.Object);
            }
            else
            {
                FormViewOnInitialUpdate((CFormView*)view.Object);
            }
        }
        return true;
    }

    public static IEnumerable<Wnd> Descendants(Wnd wnd)
    {
        foreach (Wnd child in wnd.Children)
        {
            yield return child;
            foreach (Wnd below in Descendants(child))
            {
                yield return below;
            }
        }
    }

    private static bool IsView(void* obj)
    {
        BaseClass kind = KindOf(obj);
        return kind == BaseClass.View || kind == BaseClass.FormView || kind == BaseClass.HtmlView;
    }

    public static CDocument* ConstructDocument(CDocument* @this)
    {
        ConstructWndBase(@this, BaseClass.Document, sizeof(CDocument));
        return @this;
    }

    public static int DocumentOnNewDocument(CDocument* @this)
    {
        *(int*)((nint)@this + 72) = 0;
        // Only the int at offset 72 is cleared, where MFC's OnNewDocument also calls
        // DeleteContents.
        return 1;
    }

    public static CFrameWnd* ConstructFrameWnd(CFrameWnd* @this)
    {
        ConstructWndBase(@this, BaseClass.FrameWnd, sizeof(CFrameWnd));
        return @this;
    }

    public static int FrameWndPreCreateWindow(CFrameWnd* @this, tagCREATESTRUCTA* cs) => cs != null && cs->cx > 0 && cs->cy > 0 ? 1 : 0;

    /// <summary>The frame's client (the pane-first child) fills the frame.</summary>
    public static void RecalcFrameLayout(CFrameWnd* @this)
    {
        Wnd frame = WindowOf(@this);
        // Control bars are not laid out, where MFC's RecalcLayout places toolbars and status bars
        // first and gives the client the room left.
        SetBounds(frame?.Children.FirstOrDefault(c => c.Id == PaneFirst), 0, 0, frame?.Width ?? 0, frame?.Height ?? 0);
    }

    public static CView* GetActiveView(CFrameWnd* @this) => (CView*)(@this != null && activeViews.TryGetValue((int)@this, out int view) ? view : 0);

    /// <summary>The frame of a window: the first frame among it and its parents.</summary>
    public static CFrameWnd* GetParentFrame(CWnd* @this)
    {
        for (Wnd wnd = WindowOf(@this)?.Parent; wnd != null; wnd = wnd.Parent)
        {
            if (KindOf((void*)wnd.Object) == BaseClass.FrameWnd)
            {
                return (CFrameWnd*)wnd.Object;
            }
        }
        return null;
    }

    /// <summary>
    /// Makes a view the frame's active one; with bNotify the old view hears its deactivation
    /// and the new one its activation, through OnActivateView.
    /// </summary>
    public static void SetActiveView(CFrameWnd* @this, CView* pNewView, int bNotify)
    {
        CView* old = GetActiveView(@this);
        if (old == pNewView)
        {
            return;
        }
        activeViews[(int)@this] = (int)pNewView;
        if (bNotify == 0)
        {
            return;
        }
        if (old != null)
        {
            ActivateView(old, 0, pNewView, old);
        }
        if (pNewView != null)
        {
            ActivateView(pNewView, 1, pNewView, old);
        }
    }

    private static void ActivateView(CView* view, int activate, CView* activated, CView* deactivated)
    {
        nint handler = SlotOf(view, Slot.OnActivateView);
        if (handler != 0)
        {
            ((delegate*<void*, int, CView*, CView*, void>)handler)(view, activate, activated, deactivated);
        }
        else
        {
            FormViewOnActivateView((CFormView*)view, activate, activated, deactivated);
        }
    }

    private static int focusWindow;

    /// <summary>CView::OnActivateView: the activated view takes the focus.</summary>
    public static void FormViewOnActivateView(CFormView* @this, int bActivate, CView* pActivateView, CView* pDeactiveView)
    {
        if (bActivate != 0 && pActivateView == (CView*)@this)
        {
            focusWindow = *(int*)((nint)@this + 32);
        }
    }

    /// <summary>One line (10 pixels) up (code 0) or down (code 1); returns 1 when the position moved.</summary>
    public static int ScrollViewOnScroll(CScrollView* @this, uint nScrollCode, uint nPos, int bDoScroll)
    {
        Wnd view = WindowOf(@this);
        // Only codes 0 and 1 move, by 10 pixels vertically, with no upper bound. MFC's OnScroll
        // takes the horizontal code from the low byte and the vertical one from the high byte,
        // also handles pages, the thumb and the ends, and takes the line size from SetScrollSizes.
        if (view == null || nScrollCode > 1)
        {
            return 0;
        }
        int position = Math.Max(0, view.ScrollPos + (nScrollCode == 1 ? 10 : -10));
        if (position == view.ScrollPos)
        {
            return 0;
        }
        if (bDoScroll != 0)
        {
            view.ScrollPos = position;
        }
        return 1;
    }

    /// <summary>CFormView: the template ID at offset 140.</summary>
    public static CFormView* ConstructFormView(CFormView* @this, uint nIDTemplate)
    {
        ConstructWndBase(@this, BaseClass.FormView, sizeof(CFormView));
        *(int*)((nint)@this + 140) = (int)nIDTemplate;
        return @this;
    }

    public static CHtmlView* ConstructHtmlView(CHtmlView* @this)
    {
        ConstructWndBase(@this, BaseClass.HtmlView, sizeof(CHtmlView));
        return @this;
    }

    public static void FormViewOnInitialUpdate(CFormView* @this) => UpdateData((CWnd*)@this, 0);

    public static CSplitterWnd* ConstructSplitterWnd(CSplitterWnd* @this)
    {
        ConstructWndBase(@this, BaseClass.SplitterWnd, sizeof(CSplitterWnd));
        return @this;
    }

    /// <summary>
    /// CSplitterWnd::CreateStatic: the splitter window as the parent's pane-first child, its
    /// column count at 128, row count at 132 and row and column info at 144 and 148, whose
    /// current sizes are -1 until the first layout.
    /// </summary>
    public static int CreateStatic(CSplitterWnd* @this, CWnd* pParentWnd, int nRows, int nCols)
    {
        Wnd parent = WindowOf(pParentWnd);
        if (parent == null || nRows < 1 || nCols < 1)
        {
            return 0;
        }
        CreateWindow(@this, "Splitter", parent, PaneFirst, 0, 0, 0, 0, true);
        *(int*)((nint)@this + 128) = nCols;
        *(int*)((nint)@this + 132) = nRows;
        *(int*)((nint)@this + 144) = (int)Allocate(12 * nRows);
        *(int*)((nint)@this + 148) = (int)Allocate(12 * nCols);
        for (int index = 0; index < Math.Max(nRows, nCols); index++)
        {
            if (index < nRows)
            {
                RowInfo(@this, index)->nCurSize = -1;
            }
            if (index < nCols)
            {
                ColumnInfo(@this, index)->nCurSize = -1;
            }
        }
        splitterPanes[(int)@this] = new Wnd[nRows, nCols];
        return 1;
    }

    private static CSplitterWnd.CRowColInfo* ColumnInfo(CSplitterWnd* splitter, int col) => (CSplitterWnd.CRowColInfo*)*(int*)((nint)splitter + 148) + col;
    private static CSplitterWnd.CRowColInfo* RowInfo(CSplitterWnd* splitter, int row) => (CSplitterWnd.CRowColInfo*)*(int*)((nint)splitter + 144) + row;

    /// <summary>CSplitterWnd::CreateView: a view of the class for the context's document in pane (row, col).</summary>
    public static int CreateView(CSplitterWnd* @this, int row, int col, CRuntimeClass* pViewClass, tagSIZE sizeInit, CCreateContext* pContext)
    {
        // The document goes straight to offset 84 with no AddView, where MFC's view creation adds
        // the view to the document's list of views.
        void* view = CreateObject((int)pViewClass);
        if (view == null)
        {
            return 0;
        }
        *(int*)((nint)view + 84) = pContext == null ? 0 : pContext->CurrentDoc;
        Wnd pane = CreateWindow(view, ClassName((int)pViewClass), WindowOf(@this), PaneFirst + row * 16 + col, 0, 0, 0, 0, true);
        if (KindOf(view) == BaseClass.FormView)
        {
            CreateControls(pane, (uint)*(int*)((nint)view + 140));
            pane.Text = "";
        }
        splitterPanes[(int)@this][row, col] = pane;
        ColumnInfo(@this, col)->nIdealSize = sizeInit.cx;
        RowInfo(@this, row)->nIdealSize = sizeInit.cy;
        return 1;
    }

    public static void SetColumnInfo(CSplitterWnd* @this, int col, int cxIdeal, int cxMin)
    {
        ColumnInfo(@this, col)->nIdealSize = cxIdeal;
        ColumnInfo(@this, col)->nMinSize = cxMin;
    }

    public static CWnd* GetPane(CSplitterWnd* @this, int nRow, int nCol)
    {
        Wnd pane = splitterPanes.TryGetValue((int)@this, out Wnd[,] panes) && nRow >= 0 && nCol >= 0 && nRow < panes.GetLength(0) && nCol < panes.GetLength(1) ? panes[nRow, nCol] : null;
        return pane == null ? null : (CWnd*)pane.Object;
    }

    /// <summary>The splitter's RecalcLayout through its vtable, the base one where none overrides it.</summary>
    private static void RecalcLayout(CSplitterWnd* splitter)
    {
        nint handler = SlotOf(splitter, Slot.RecalcLayout);
        if (handler != 0)
        {
            ((delegate*<void*, void>)handler)(splitter);
        }
        else
        {
            SplitterRecalcLayout(splitter);
        }
    }

    /// <summary>
    /// Lays the panes out: each column but the last takes its ideal size as far as room is left,
    /// the last the rest; rows alike. The sizes given go to the current sizes.
    /// </summary>
    public static void SplitterRecalcLayout(CSplitterWnd* @this)
    {
        // Panes meet edge to edge with no splitter bars or borders, and nMinSize is not applied,
        // where MFC leaves room for the bars and collapses a pane below its minimum.
        Wnd splitter = WindowOf(@this);
        if (splitter == null || !splitterPanes.TryGetValue((int)@this, out Wnd[,] panes))
        {
            return;
        }
        CSplitterWnd.CRowColInfo* columns = ColumnInfo(@this, 0), rows = RowInfo(@this, 0);
        int[] xs = Lay(splitter.Width, *(int*)((nint)@this + 128), columns);
        int[] ys = Lay(splitter.Height, *(int*)((nint)@this + 132), rows);
        for (int row = 0; row < panes.GetLength(0); row++)
        {
            for (int col = 0; col < panes.GetLength(1); col++)
            {
                SetBounds(panes[row, col], xs[col], ys[row], columns[col].nCurSize, rows[row].nCurSize);
            }
        }
    }

    private static int[] Lay(int room, int count, CSplitterWnd.CRowColInfo* info)
    {
        int[] starts = new int[count];
        int used = 0;
        for (int index = 0; index < count; index++)
        {
            starts[index] = used;
            info[index].nCurSize = index == count - 1 ? Math.Max(0, room - used) : Math.Max(0, Math.Min(info[index].nIdealSize, room - used));
            used += info[index].nCurSize;
        }
        return starts;
    }

    /// <summary>The default drag of the splitter bar: the first column's ideal size goes to the drag's end.</summary>
    private static void TrackSplitter(CSplitterWnd* splitter)
    {
        ColumnInfo(splitter, 0)->nIdealSize = dragTarget;
        RecalcLayout(splitter);
    }

    public static CPropertySheet* ConstructPropertySheet(CPropertySheet* @this, uint nIDCaption, CWnd* pParentWnd, uint iSelectPage)
    {
        // The caption and iSelectPage are ignored, where MFC starts the sheet on page iSelectPage.
        ConstructWndBase(@this, BaseClass.PropertySheet, sizeof(CPropertySheet));
        sheetPages[(int)@this] = new List<int>();
        return @this;
    }

    public static void AddPage(CPropertySheet* @this, CPropertyPage* pPage) => sheetPages[(int)@this].Add((int)pPage);

    public static List<int> SheetPages(CPropertySheet* sheet) => sheetPages.TryGetValue((int)sheet, out List<int> pages) ? pages : new List<int>();

    /// <summary>
    /// CPropertySheet::Create as a child: the sheet fills the parent, with its tab control; each
    /// page is created hidden with its template's controls and initialized; page 0 is activated.
    /// </summary>
    public static int CreatePropertySheet(CPropertySheet* @this, CWnd* pParentWnd)
    {
        Wnd parent = WindowOf(pParentWnd);
        if (parent == null)
        {
            return 0;
        }
        Wnd sheet = CreateWindow(@this, "PropertySheet", parent, 0, 0, 0, parent.Width, parent.Height, true);
        CreateWindow(null, "Tab", sheet, TabControlId, 0, 0, sheet.Width, TabHeight, true);
        // Every page is created and initialized here, where Windows creates a page's dialog only
        // when that page is first shown.
        foreach (int page in SheetPages(@this))
        {
            Wnd pageWnd = CreateWindow((void*)page, "Page", sheet, 0, 0, TabHeight, sheet.Width, Math.Max(0, sheet.Height - TabHeight), false);
            CreateControls(pageWnd, (uint)*(int*)(page + 84));
            InitDialog((CDialog*)page);
        }
        return SetActivePage(@this, 0);
    }

    /// <summary>
    /// Activates a page: its OnSetActive decides; the old page is hidden and the new one shown.
    /// </summary>
    public static int SetActivePage(CPropertySheet* @this, int nPage)
    {
        Wnd sheet = WindowOf(@this);
        List<int> pages = SheetPages(@this);
        if (sheet == null || nPage < 0 || nPage >= pages.Count)
        {
            return 0;
        }
        void* page = (void*)pages[nPage];
        nint handler = SlotOf(page, Slot.OnSetActive);
        if ((handler != 0 ? ((delegate*<void*, int>)handler)(page) : PropertyPageOnSetActive((CPropertyPage*)page)) == 0)
        {
            return 0;
        }
        // The old page gets no OnKillActive, where MFC calls it first and keeps the old page when
        // its data fails to save.
        if (sheet.ActivePage >= 0 && sheet.ActivePage != nPage)
        {
            WindowOf((void*)pages[sheet.ActivePage]).Visible = false;
        }
        WindowOf(page).Visible = true;
        sheet.ActivePage = nPage;
        return 1;
    }

    /// <summary>CPropertyPage: CDialog's layout, with the page's template ID at 84.</summary>
    public static CPropertyPage* ConstructPropertyPage(CPropertyPage* @this, uint nIDTemplate, uint nIDCaption, uint nIDHeaderTitle)
    {
        ConstructWndBase(@this, BaseClass.PropertyPage, sizeof(CPropertyPage));
        *(int*)((nint)@this + 84) = (int)nIDTemplate;
        return @this;
    }

    /// <summary>CPropertyPage::OnSetActive: later activations (flag at 100) refresh the controls from the members.</summary>
    public static int PropertyPageOnSetActive(CPropertyPage* @this)
    {
        if (*(int*)((nint)@this + 100) == 0)
        {
            *(int*)((nint)@this + 100) = 1;
            return 1;
        }
        return UpdateData((CWnd*)@this, 0);
    }

    /// <summary>CDialog: the template ID at 84, the parent at 88, the modal result at 92 and its end flag at 96.</summary>
    public static CDialog* ConstructDialog(CDialog* @this, uint nIDTemplate, CWnd* pParentWnd)
    {
        ConstructWndBase(@this, BaseClass.Dialog, sizeof(CDialog));
        *(int*)((nint)@this + 84) = (int)nIDTemplate;
        *(int*)((nint)@this + 88) = (int)pParentWnd;
        return @this;
    }

    public static void DestroyDialog(CDialog* @this) => DestroyWindow(WindowOf(@this));

    private static int InitDialog(CDialog* dialog)
    {
        nint handler = SlotOf(dialog, Slot.OnInitDialog);
        return handler != 0 ? ((delegate*<void*, int>)handler)(dialog) : DialogOnInitDialog(dialog);
    }

    public static int DialogOnInitDialog(CDialog* @this) => UpdateData((CWnd*)@this, 0);

    public static void DialogOnOK(CDialog* @this)
    {
        if (UpdateData((CWnd*)@this, 1) != 0)
        {
            EndDialog(@this, 1);
        }
    }

    public static void EndDialog(CDialog* dialog, int result)
    {
        *(int*)((nint)dialog + 92) = result;
        *(int*)((nint)dialog + 96) = 1;
    }

    /// <summary>
    /// Runs a dialog modally over its parent (the main window where it has none): its window
    /// and controls, OnInitDialog, then input lines until OK or Cancel ends it; end of input
    /// cancels. Returns the result.
    /// </summary>
    public static int DoModal(CDialog* @this)
    {
        CWnd* owner = (CWnd*)*(int*)((nint)@this + 88);
        Wnd ownerWnd = WindowOf(owner) ?? WindowOf(GetMainWnd((CWinApp*)application));
        Wnd dialog = CreateWindow(@this, "Dialog", ownerWnd, 0, 0, 0, 300, 200, true, false);
        CreateControls(dialog, (uint)*(int*)((nint)@this + 84));
        *(int*)((nint)@this + 96) = 0;
        openDialogs.Add(dialog);
        try
        {
            InitDialog(@this);
            while (*(int*)((nint)@this + 96) == 0)
            {
                PrintScreen();
                // Console lines take the place of the message loop, each one run as a command
                // until the end flag at offset 96 is set.
                string line = Console.In.ReadLine();
                if (line == null)
                {
                    EndDialog(@this, 2);
                    break;
                }
                Execute(line);
            }
        }
        finally
        {
            openDialogs.Remove(dialog);
            DestroyWindow(dialog);
        }
        return *(int*)((nint)@this + 92);
    }

    /// <summary>MFC's UpdateData: DoDataExchange in the direction asked; a failed DDV gives 0.</summary>
    public static int UpdateData(CWnd* @this, int bSaveAndValidate)
    {
        CDataExchange* exchange = (CDataExchange*)Allocate(sizeof(CDataExchange));
        exchange->SaveAndValidate = bSaveAndValidate;
        exchange->DlgWnd = (int)@this;
        try
        {
            nint handler = SlotOf(@this, Slot.DoDataExchange);
            if (handler != 0)
            {
                ((delegate*<void*, CDataExchange*, void>)handler)(@this, exchange);
            }
            return 1;
        }
        catch (UserException)
        {
            return 0;
        }
        finally
        {
            Release(exchange);
        }
    }

    private static Wnd Control(CDataExchange* pDX, int nIDC)
    {
        Wnd control = WindowOf((void*)pDX->DlgWnd)?.Children.FirstOrDefault(c => c.Id == nIDC);
        if (control == null)
        {
            throw new InvalidOperationException("no control " + nIDC + " in the dialog");
        }
        pDX->LastControl = control.Handle;
        pDX->LastIsEdit = control.Class == "Edit" ? 1 : 0;
        return control;
    }

    public static void DDX_Control(CDataExchange* pDX, int nIDC, CWnd* pWnd)
    {
        Wnd control = Control(pDX, nIDC);
        if (*(int*)((nint)pWnd + 32) == 0)
        {
            control.Object = (int)pWnd;
            *(int*)((nint)pWnd + 32) = control.Handle;
        }
    }

    public static void DDX_Text(CDataExchange* pDX, int nIDC, MfcString* value)
    {
        Wnd control = Control(pDX, nIDC);
        if (pDX->SaveAndValidate != 0)
        {
            SetStr(value, control.Text);
        }
        else
        {
            control.Text = Str(value);
        }
    }

    public static void DDX_Check(CDataExchange* pDX, int nIDC, int* value)
    {
        Wnd control = Control(pDX, nIDC);
        if (pDX->SaveAndValidate != 0)
        {
            *value = control.Check;
        }
        else
        {
            control.Check = *value;
        }
    }

    /// <summary>The radio group from nIDC on: the index of the checked button, -1 for none.</summary>
    public static void DDX_Radio(CDataExchange* pDX, int nIDC, int* value)
    {
        Wnd first = Control(pDX, nIDC);
        // The group is searched for backwards from nIDC, where MFC requires nIDC to be the group's
        // first button.
        List<Wnd> group = RadioGroup(first);
        if (pDX->SaveAndValidate != 0)
        {
            *value = group.FindIndex(button => button.Check != 0);
        }
        else
        {
            for (int index = 0; index < group.Count; index++)
            {
                group[index].Check = index == *value ? 1 : 0;
            }
        }
    }

    private static List<Wnd> RadioGroup(Wnd button)
    {
        List<Wnd> siblings = button.Parent.Children;
        int start = siblings.IndexOf(button);
        while (start > 0 && !siblings[start].Group && siblings[start - 1].Class == "Radio")
        {
            start--;
        }
        var group = new List<Wnd> { siblings[start] };
        for (int index = start + 1; index < siblings.Count && siblings[index].Class == "Radio" && !siblings[index].Group; index++)
        {
            group.Add(siblings[index]);
        }
        return group;
    }

    /// <summary>
    /// On load, limits the control exchanged last to nChars; on save, a longer value shows the
    /// message box and fails the exchange.
    /// </summary>
    public static void DDV_MaxChars(CDataExchange* pDX, MfcString* value, int nChars)
    {
        if (pDX->SaveAndValidate == 0)
        {
            Wnd last = Window(pDX->LastControl);
            if (last != null && pDX->LastIsEdit != 0)
            {
                last.Limit = nChars;
            }
        }
        else if (Str(value).Length > nChars)
        {
            sbyte* message = NewAnsi("Enter no more than " + nChars + " characters.");
            AfxMessageBox(message, 48, 0);
            Release(message);
            throw new UserException();
        }
    }

    /// <summary>Shows a message box (on the next screen) and answers OK.</summary>
    public static int AfxMessageBox(sbyte* lpszText, uint nType, uint nIDHelp)
    {
        // nType is ignored and the answer is always 1 (IDOK), where MFC's box returns the button
        // pressed, such as IDYES or IDNO.
        messageBoxes.Add(Ansi(lpszText));
        return 1;
    }

    public static CFileDialog* ConstructFileDialog(CFileDialog* @this, int bOpenFileDialog, sbyte* lpszDefExt, sbyte* lpszFileName, uint dwFlags, sbyte* lpszFilter, CWnd* pParentWnd, uint dwSize)
    {
        // Only the file name is kept, and the open or save kind, default extension, flags and
        // filter are ignored, where the common dialog adds the default extension to a name typed
        // without one.
        fileDialogPaths[(int)@this] = Ansi(lpszFileName) ?? "";
        return @this;
    }

    public static void DestroyFileDialog(CFileDialog* @this) => fileDialogPaths.Remove((int)@this);

    /// <summary>The next input line is the chosen file; an empty line (or none) cancels.</summary>
    public static int FileDialogDoModal(CFileDialog* @this)
    {
        Console.Out.WriteLine("file dialog: type the file name, or an empty line to cancel");
        string line = Console.In.ReadLine();
        if (string.IsNullOrEmpty(line))
        {
            return 2;
        }
        fileDialogPaths[(int)@this] = Path.GetFullPath(line);
        return 1;
    }

    public static MfcString* GetFileDialogPathName(CFileDialog* @this, MfcString* rFileName)
    {
        rFileName->Chars = (int)NewAnsi(fileDialogPaths[(int)@this]);
        return rFileName;
    }

    private static string ProfilePath => Environment.GetEnvironmentVariable("PROGRAM_PROFILE") is string path && path.Length > 0
        ? path : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".program.ini");

    private static List<string> ProfileLines() => File.Exists(ProfilePath) ? File.ReadAllLines(ProfilePath).ToList() : new List<string>();

    /// <summary>The index of a section's entry line, and where the section's lines end.</summary>
    private static (int entry, int end) FindEntry(List<string> lines, string section, string entry)
    {
        int start = lines.FindIndex(l => l.Trim().Equals("[" + section + "]", StringComparison.OrdinalIgnoreCase));
        if (start < 0)
        {
            return (-1, -1);
        }
        int end = start + 1;
        while (end < lines.Count && !lines[end].TrimStart().StartsWith("["))
        {
            end++;
        }
        int found = lines.FindIndex(start + 1, end - start - 1, l => l.Split('=')[0].Trim().Equals(entry, StringComparison.OrdinalIgnoreCase));
        return (found, end);
    }

    public static MfcString* GetProfileString(CWinApp* @this, MfcString* result, sbyte* lpszSection, sbyte* lpszEntry, sbyte* lpszDefault)
    {
        List<string> lines = ProfileLines();
        int entry = FindEntry(lines, Ansi(lpszSection), Ansi(lpszEntry)).entry;
        string value = entry >= 0 ? lines[entry].Substring(lines[entry].IndexOf('=') + 1).Trim() : Ansi(lpszDefault) ?? "";
        result->Chars = (int)NewAnsi(value);
        return result;
    }

    public static int WriteProfileString(CWinApp* @this, sbyte* lpszSection, sbyte* lpszEntry, sbyte* lpszValue)
    {
        List<string> lines = ProfileLines();
        string section = Ansi(lpszSection), entry = Ansi(lpszEntry);
        (int found, int end) = FindEntry(lines, section, entry);
        // A null value writes an empty entry, where Windows deletes the entry when the value is
        // null.
        string line = entry + "=" + Ansi(lpszValue);
        if (found >= 0)
        {
            lines[found] = line;
        }
        else if (end >= 0)
        {
            lines.Insert(end, line);
        }
        else
        {
            lines.Add("[" + section + "]");
            lines.Add(line);
        }
        File.WriteAllLines(ProfilePath, lines);
        return 1;
    }

    /// <summary>CWnd::Create for a child control of the given window class and ID.</summary>
    public static int CreateWnd(CWnd* @this, string className, CWnd* pParentWnd, int nID)
    {
        Wnd parent = WindowOf(pParentWnd);
        // Every control is 100 x 20 at the parent's origin, where MFC's Create takes the rectangle
        // from its caller.
        return parent == null ? 0 : CreateWindow(@this, className, parent, nID, 0, 0, 100, 20, true).Handle;
    }
}

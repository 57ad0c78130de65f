/// <summary>
/// The start that the native entry point made, and the parts of the program that its classes
/// are joined by: the application, its document template, the frame's client, the form view's
/// property sheet, the dialogs with their commands, and the dialog templates.
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// This resource ID is passed to the single-document template in EpeAppInitInstance.
    /// </summary>
    internal const uint IDR_MAINFRAME = 128u;
    /// <summary>
    /// Each dialog ID here is the key under which RegisterTemplates stores a control list.
    /// ConstructDialog and CreateDialog look templates up by the same value, so the numbers must
    /// match in both places.
    /// </summary>
    internal const uint IDD_ABOUTBOX = 100u, IDD_FORMVIEW = 101u, IDD_PICTURES = 102u, IDD_RECIPIENTS = 103u, IDD_ER = 104u;
    internal const uint IDD_SETTINGS = 105u, IDD_SETUP_EMAIL = 106u, IDD_EMAIL_CONFIRM = 107u, IDD_REGISTRATION_CODE = 108u;
    internal const uint IDD_PICTURE_ENTRY = 109u, IDD_RECIPIENT_ENTRY = 110u;
    internal const uint ID_ADD_PICTURES = 32771u, ID_ADD_RECIPIENT = 32772u, ID_SETTINGS = 32773u, ID_SETUP_EMAIL = 32774u;
    internal const uint ID_EMAIL_CONFIRM = 32775u, ID_REGISTRATION_CODE = 32776u, ID_PICTURE_ENTRY = 32777u, ID_APP_ABOUT = 57664u;
    /// <summary>
    /// IDC_SHEET_FRAME equals the form template's Static:1054, the container the property sheet is
    /// created in. The two option IDs name the buttons that FormViewInitialUpdate creates as
    /// children of the sheet.
    /// </summary>
    internal const int IDC_SHEET_FRAME = 1054, IDC_OPTIONS_FIRST = 1130, IDC_OPTIONS_SECOND = 1131;

    /// <summary>The form's controls stand above this line; the sheet's container fills the rest.</summary>
    internal const int SheetTop = 130;

    /// <summary>
    /// The steps run in a fixed order: language support first, then RegisterTemplates so any dialog
    /// finds its template, then the app. The app's address goes into the theApp global before
    /// InitInstance runs.
    /// </summary>
    [System.STAThread]
    internal unsafe static int Main()
    {
        CrtImplementationDetails.LanguageSupport* support = (CrtImplementationDetails.LanguageSupport*)@new((uint)sizeof(CrtImplementationDetails.LanguageSupport));
        LanguageSupportConstruct(support);
        LanguageSupportInitialize(support);
        RegisterTemplates();
        CEpeApp* app = EpeAppConstruct((CEpeApp*)@new((uint)sizeof(CEpeApp)));
        // The address is stored as a 32-bit int, the same width every pointer field in this module
        // is read and written with.
        theApp = (int)app;
        int exitCode = 0;
        // The message loop runs only when InitInstance returns nonzero. Otherwise Main returns an
        // exit code of 0 without entering the loop.
        if (EpeAppInitInstance(app) != 0)
        {
            exitCode = Native.RunMessageLoop((CWinApp*)app);
        }
        // Language support is torn down on both paths, after the loop ends or after a failed
        // InitInstance.
        LanguageSupportDestroy(support);
        return exitCode;
    }

    internal unsafe static CEpeApp* EpeAppConstruct(CEpeApp* @this)
    {
        // The base is built first with a null application name. The class's table is installed
        // after the base constructor has run, so the app's own message-map slot is the one left in
        // effect.
        ConstructWinApp((CWinApp*)@this, null);
        InstallVtable(@this, "CEpeApp",
            (Slot.GetMessageMap, (nint)(delegate*<CEpeApp*, AFX_MSGMAP*>)&EpeAppGetMessageMap));
        return @this;
    }

    /// <summary>
    /// CEpeApp::InitInstance: one single-document template of CEpeDoc, CMainFrame and FormView,
    /// the shell command of the command line (a new document), and the frame shown.
    /// </summary>
    internal unsafe static int EpeAppInitInstance(CEpeApp* @this)
    {
        // Each RuntimeClass record carries a class name, its byte size from Types.cs, a factory
        // and its MFC base class record. The template uses these to create the document, the frame
        // and the view.
        CSingleDocTemplate* template = ConstructSingleDocTemplate((CSingleDocTemplate*)@new((uint)sizeof(CSingleDocTemplate)), IDR_MAINFRAME,
            RuntimeClass("CEpeDoc", sizeof(CEpeDoc), &CreateEpeDoc, GetDocumentClass()),
            RuntimeClass("CMainFrame", sizeof(CMainFrame), &CreateMainFrame, GetFrameWndClass()),
            RuntimeClass("FormView", sizeof(FormView), &CreateFormView, GetFormViewClass()));
        // The template must be registered before the command line is processed, since the
        // new-document shell command creates its objects through it.
        AddDocTemplate((CWinApp*)@this, (CDocTemplate*)template);
        CCommandLineInfo* info = ConstructCommandLineInfo((CCommandLineInfo*)@new((uint)sizeof(CCommandLineInfo)));
        ParseCommandLine((CWinApp*)@this, info);
        int processed = ProcessShellCommand((CWinApp*)@this, info);
        // The command-line info is deleted before the result is checked, so it is freed on both
        // paths.
        delete(info);
        if (processed == 0)
        {
            // A zero return here makes Main skip the message loop.
            return 0;
        }
        // The main window is the frame that the shell command created. It is shown, then its
        // window handle, read from offset 32, is repainted.
        CWnd* mainWnd = Native.GetMainWnd((CWinApp*)@this);
        ShowWindow(mainWnd, 5);
        UpdateWindow((HWND__*)*(int*)((nint)mainWnd + 32));
        return 1;
    }

    /// <summary>
    /// The frame's client: the splitter at 880 with one row, FormView in pane (0,0) and
    /// CHtmlDisplay in pane (0,1), the form pane half the frame wide.
    /// </summary>
    internal unsafe static int MainFrameOnCreateClient(CMainFrame* @this, tagCREATESTRUCTA* lpcs, CCreateContext* pContext)
    {
        CSplitterWnd* splitter = (CSplitterWnd*)((nint)@this + 880);
        // The splitter is created with one row and two columns. Returning 0 on failure makes frame
        // creation fail as a whole.
        if (Native.CreateStatic(splitter, (CWnd*)@this, 1, 2) == 0)
        {
            return 0;
        }
        // Both panes get half the frame's width and its full height. For example, a frame 1000
        // wide gives each pane an ideal width of 500.
        tagSIZE size = new tagSIZE { cx = lpcs->cx / 2, cy = lpcs->cy };
        // Because of the short-circuit, the HTML view is never created when the form view fails.
        if (Native.CreateView(splitter, 0, 0, RuntimeClass("FormView", sizeof(FormView), &CreateFormView, GetFormViewClass()), size, pContext) == 0
            || Native.CreateView(splitter, 0, 1, RuntimeClass("CHtmlDisplay", sizeof(CHtmlDisplay), &CreateHtmlDisplay, GetHtmlViewClass()), size, pContext) == 0)
        {
            return 0;
        }
        // Both columns take the same ideal width, with minimums of 200 for the form and 100 for
        // the HTML pane.
        SetColumnInfo(splitter, 0, size.cx, 200);
        SetColumnInfo(splitter, 1, size.cx, 100);
        return 1;
    }

    /// <summary>
    /// FormView::OnInitialUpdate: binds the form's controls, then makes the property sheet
    /// inside the container control, keeps it at offset 320 and lays it out.
    /// </summary>
    internal unsafe static void FormViewInitialUpdate(FormView* @this)
    {
        // The base update runs first so the form's controls exist; otherwise GetDlgItem for
        // IDC_SHEET_FRAME would find nothing.
        FormViewOnInitialUpdate((CFormView*)@this);
        // The sheet's address is stored at offset 320. PageList reads it from there, so it is
        // valid only after this method has run.
        MyPropertySheet* sheet = MyPropertySheetConstruct((MyPropertySheet*)@new((uint)sizeof(MyPropertySheet)));
        *(int*)((nint)@this + 320) = (int)sheet;
        Native.CreatePropertySheet((CPropertySheet*)sheet, GetDlgItem((CWnd*)@this, IDC_SHEET_FRAME));
        // These windows were constructed in MyPropertySheetConstruct at offsets 308 and 528. Here
        // they are created as Button children of the sheet.
        Native.CreateWnd((CWnd*)((nint)sheet + 308), "Button", (CWnd*)sheet, IDC_OPTIONS_FIRST);
        Native.CreateWnd((CWnd*)((nint)sheet + 528), "Button", (CWnd*)sheet, IDC_OPTIONS_SECOND);
        tagRECT client;
        // The view's handle at offset 32 gives its client size, and the sheet is laid out to that
        // width and height.
        GetClientRect((HWND__*)*(int*)((nint)@this + 32), &client);
        FormViewLayoutSheet(@this, client.right, client.bottom, 0);
    }

    /// <summary>
    /// MyPropertySheet: the options controls at 308 and 528, and its pages, kept at 392, 396 and
    /// 400: Pictures (0), E-mail recipients (1) and ER (2).
    /// </summary>
    internal unsafe static MyPropertySheet* MyPropertySheetConstruct(MyPropertySheet* @this)
    {
        // The base sheet is constructed with no caption ID, no parent and a zero first page.
        ConstructPropertySheet((CPropertySheet*)@this, 0u, null, 0u);
        ConstructWnd((CWnd*)((nint)@this + 308));
        ConstructWnd((CWnd*)((nint)@this + 528));
        *(int*)((nint)@this + 392) = (int)CreatePicturesPage();
        *(int*)((nint)@this + 396) = (int)CreateEmailRecipientPage();
        *(int*)((nint)@this + 400) = (int)CreateERPage();
        // The offsets 392, 396 and 400 add the pages in slot order, which also sets the tab order.
        // PageList addresses pages by slot offset, not by tab index.
        for (int offset = 392; offset <= 400; offset += 4)
        {
            AddPage((CPropertySheet*)@this, (CPropertyPage*)*(int*)((nint)@this + offset));
        }
        InstallVtable(@this, "MyPropertySheet",
            (Slot.GetMessageMap, (nint)(delegate*<MyPropertySheet*, AFX_MSGMAP*>)&MyPropertySheetGetMessageMap));
        return @this;
    }

    /// <summary>The list control at offset 136 of the sheet's page kept at pageOffset.</summary>
    internal unsafe static CListCtrl* PageList(FormView* @this, int pageOffset)
    {
        // Three steps: read the sheet pointer at 320, then the page pointer at sheet plus
        // pageOffset, then add 136 for the list. For example, pageOffset 392 reaches the Pictures
        // page's list.
        return (CListCtrl*)(*(int*)(*(int*)((nint)@this + 320) + pageOffset) + 136);
    }

    /// <summary>
    /// Adds a picture: the file chosen in an open-file dialog goes to the end of list 1051.
    /// </summary>
    internal unsafe static void FormViewOnAddPictures(FormView* @this)
    {
        // The first argument 1 makes this an open-file dialog. The filter lists its pairs
        // separated by '|' and ends with '||'.
        CFileDialog* dialog = ConstructFileDialog((CFileDialog*)@new((uint)sizeof(CFileDialog)), 1, null, null, 4102u, Text("Pictures (*.jpg;*.bmp;*.png)|*.jpg;*.bmp;*.png||"), (CWnd*)@this, 0u);
        // Only a result of 1, the OK button's ID in every template here, adds the file.
        if (FileDialogDoModal(dialog) == 1)
        {
            MfcString* path = (MfcString*)@new((uint)sizeof(MfcString));
            GetFileDialogPathName(dialog, path);
            CListCtrl* list = PageList(@this, 392);
            // Inserting at the current item count appends. With three items present, the new one
            // lands at index 3.
            InsertItem(list, GetItemCount(list), GetString((ATL.CSimpleStringA*)path));
            // The temporary path string is destroyed and freed once InsertItem has taken its text.
            DestroyString(path);
            delete(path);
        }
        // The file dialog is destroyed and freed whether or not the user chose a file.
        DestroyFileDialog(dialog);
        delete(dialog);
    }

    /// <summary>
    /// Adds a recipient: the recipient entry dialog's two texts, on OK, become an item of list
    /// 1062 and its second column.
    /// </summary>
    internal unsafe static void FormViewOnAddRecipient(FormView* @this)
    {
        CFVEmailRecipEntry* dialog = FVEmailRecipEntryConstruct((CFVEmailRecipEntry*)@new((uint)sizeof(CFVEmailRecipEntry)), (CWnd*)@this);
        if (DoModal((CDialog*)dialog) == 1)
        {
            CListCtrl* list = PageList(@this, 396);
            // The string at 120 becomes the item's label. The returned index then lets the string
            // at 124 fill column 1 of that same row.
            int item = InsertItem(list, GetItemCount(list), GetString((ATL.CSimpleStringA*)((nint)dialog + 120)));
            SetItemText(list, item, 1, GetString((ATL.CSimpleStringA*)((nint)dialog + 124)));
        }
        // The count of 2 at offset 120 matches the two strings FVEmailRecipEntryConstruct built at
        // 120 and 124. The dialog is freed afterwards on either result.
        DestroyDialogWithStrings((CDialog*)dialog, 120, 2);
    }

    internal unsafe static void EpeAppOnAppAbout(CEpeApp* @this)
    {
        CAboutDlg* dialog = (CAboutDlg*)ConstructDialog((CDialog*)@new((uint)sizeof(CAboutDlg)), IDD_ABOUTBOX, null);
        InstallVtable(dialog, "CAboutDlg",
            (Slot.GetMessageMap, (nint)(delegate*<CAboutDlg*, AFX_MSGMAP*>)&AboutDlgGetMessageMap),
            (Slot.DoDataExchange, (nint)(delegate*<CAboutDlg*, CDataExchange*, void>)&AboutDlgDoDataExchange));
        DoModal((CDialog*)dialog);
        AboutDlgDestroy(dialog);
        delete(dialog);
    }

    internal unsafe static void MainFrameOnSettings(CMainFrame* @this)
    {
        // Both int members start at 0 before the settings dialog's data exchange runs.
        CSettingsDlg* dialog = (CSettingsDlg*)ConstructDialog((CDialog*)@new((uint)sizeof(CSettingsDlg)), IDD_SETTINGS, (CWnd*)@this);
        *(int*)((nint)dialog + 116) = 0;
        *(int*)((nint)dialog + 120) = 0;
        InstallVtable(dialog, "CSettingsDlg",
            (Slot.GetMessageMap, (nint)(delegate*<CSettingsDlg*, AFX_MSGMAP*>)&SettingsDlgGetMessageMap),
            (Slot.DoDataExchange, (nint)(delegate*<CSettingsDlg*, CDataExchange*, void>)&SettingsDlgDoDataExchange),
            (Slot.OnInitDialog, (nint)(delegate*<CSettingsDlg*, int>)&SettingsDlgOnInitDialog),
            (Slot.OnOK, (nint)(delegate*<CSettingsDlg*, void>)&SettingsDlgOnOK));
        // The modal result is ignored here. What OK does is up to SettingsDlgOnOK in the installed
        // table.
        DoModal((CDialog*)dialog);
        SettingsDlgDestroy(dialog);
        delete(dialog);
    }

    internal unsafe static void MainFrameOnSetupEmail(CMainFrame* @this)
    {
        // Five strings take offsets 116, 120, 124, 128 and 132, with the int at 136. That fills
        // all 140 bytes of CSetupEmailDlg.
        CDialog* dialog = ConstructDialogWithStrings(sizeof(CSetupEmailDlg), IDD_SETUP_EMAIL, (CWnd*)@this, 116, 5);
        *(int*)((nint)dialog + 136) = 0;
        InstallVtable(dialog, "CSetupEmailDlg",
            (Slot.GetMessageMap, (nint)(delegate*<CSetupEmailDlg*, AFX_MSGMAP*>)&SetupEmailDlgGetMessageMap),
            (Slot.DoDataExchange, (nint)(delegate*<CSetupEmailDlg*, CDataExchange*, void>)&SetupEmailDlgDoDataExchange));
        DoModal(dialog);
        // The destroy call must repeat the same first offset and count used at construction.
        DestroyDialogWithStrings(dialog, 116, 5);
    }

    internal unsafe static void MainFrameOnEmailConfirm(CMainFrame* @this)
    {
        // Three strings take offsets 116 to 124, within CEmailConfirmDlg's 128 bytes.
        CDialog* dialog = ConstructDialogWithStrings(sizeof(CEmailConfirmDlg), IDD_EMAIL_CONFIRM, (CWnd*)@this, 116, 3);
        InstallVtable(dialog, "CEmailConfirmDlg",
            (Slot.GetMessageMap, (nint)(delegate*<CEmailConfirmDlg*, AFX_MSGMAP*>)&EmailConfirmDlgGetMessageMap),
            (Slot.DoDataExchange, (nint)(delegate*<CEmailConfirmDlg*, CDataExchange*, void>)&EmailConfirmDlgDoDataExchange));
        DoModal(dialog);
        DestroyDialogWithStrings(dialog, 116, 3);
    }

    internal unsafe static void MainFrameOnRegistrationCode(CMainFrame* @this)
    {
        // A single string at 116 fills CRegistrationCode's 120 bytes.
        CDialog* dialog = ConstructDialogWithStrings(sizeof(CRegistrationCode), IDD_REGISTRATION_CODE, (CWnd*)@this, 116, 1);
        InstallVtable(dialog, "CRegistrationCode",
            (Slot.GetMessageMap, (nint)(delegate*<CRegistrationCode*, AFX_MSGMAP*>)&RegistrationCodeGetMessageMap),
            (Slot.DoDataExchange, (nint)(delegate*<CRegistrationCode*, CDataExchange*, void>)&RegistrationCodeDoDataExchange));
        DoModal(dialog);
        DestroyDialogWithStrings(dialog, 116, 1);
    }

    internal unsafe static void MainFrameOnPictureEntry(CMainFrame* @this)
    {
        // The two strings take 116 and 120. The int at 124, the windows at 140 and 224 and the int
        // at 308 fill the block up to its 312 bytes.
        CDialog* dialog = ConstructDialogWithStrings(sizeof(CFVPictureEntry), IDD_PICTURE_ENTRY, (CWnd*)@this, 116, 2);
        *(int*)((nint)dialog + 124) = 0;
        ConstructWnd((CWnd*)((nint)dialog + 140));
        ConstructWnd((CWnd*)((nint)dialog + 224));
        *(int*)((nint)dialog + 308) = 0;
        InstallVtable(dialog, "CFVPictureEntry",
            (Slot.GetMessageMap, (nint)(delegate*<CFVPictureEntry*, AFX_MSGMAP*>)&FVPictureEntryGetMessageMap),
            (Slot.DoDataExchange, (nint)(delegate*<CFVPictureEntry*, CDataExchange*, void>)&FVPictureEntryDoDataExchange));
        DoModal(dialog);
        DestroyDialogWithStrings(dialog, 116, 2);
    }

    internal unsafe static CFVEmailRecipEntry* FVEmailRecipEntryConstruct(CFVEmailRecipEntry* @this, CWnd* pParent)
    {
        // The int at 116 is zeroed and the strings at 120 and 124 are built. The caller destroys
        // them later through DestroyDialogWithStrings(dialog, 120, 2).
        ConstructDialog((CDialog*)@this, IDD_RECIPIENT_ENTRY, pParent);
        *(int*)((nint)@this + 116) = 0;
        ConstructString((MfcString*)((nint)@this + 120));
        ConstructString((MfcString*)((nint)@this + 124));
        InstallVtable(@this, "CFVEmailRecipEntry",
            (Slot.GetMessageMap, (nint)(delegate*<CFVEmailRecipEntry*, AFX_MSGMAP*>)&FVEmailRecipEntryGetMessageMap),
            (Slot.DoDataExchange, (nint)(delegate*<CFVEmailRecipEntry*, CDataExchange*, void>)&FVEmailRecipEntryDoDataExchange));
        return @this;
    }

    /// <summary>A dialog of the given size with its CString members from firstString on.</summary>
    internal unsafe static CDialog* ConstructDialogWithStrings(int size, uint nIDTemplate, CWnd* pParent, int firstString, int count)
    {
        // The strings are packed 4 bytes apart. With firstString 116 and count 3, they land at
        // 116, 120 and 124.
        CDialog* dialog = ConstructDialog((CDialog*)@new((uint)size), nIDTemplate, pParent);
        for (int index = 0; index < count; index++)
        {
            ConstructString((MfcString*)((nint)dialog + firstString + index * 4));
        }
        return dialog;
    }

    internal unsafe static void DestroyDialogWithStrings(CDialog* dialog, int firstString, int count)
    {
        // Each string is destroyed before the dialog base, then the memory is freed, so the
        // pointer is dead after this call.
        for (int index = 0; index < count; index++)
        {
            DestroyString((MfcString*)((nint)dialog + firstString + index * 4));
        }
        DestroyDialog(dialog);
        delete(dialog);
    }

    /// <summary>
    /// The program's dialog templates: each control as class:ID, ":group" starting a radio group.
    /// </summary>
    internal static void RegisterTemplates()
    {
        // Each template gives a title first, then its controls in creation order.
        Native.AddTemplate(IDD_ABOUTBOX, "About", "Static:65535", "Button:1");
        // The form view's template has no title. Its Static:1054 control is the container the
        // property sheet is placed in.
        Native.AddTemplate(IDD_FORMVIEW, "", "Edit:1055", "Edit:1056", "Edit:1106", "Edit:1107", "Static:1054");
        Native.AddTemplate(IDD_PICTURES, "Pictures", "List:1051");
        Native.AddTemplate(IDD_RECIPIENTS, "E-mail recipients", "List:1062");
        Native.AddTemplate(IDD_ER, "ER", "List:1069");
        // The Settings dialog holds two radio groups of two buttons each, 1046/1047 and 1112/1113.
        Native.AddTemplate(IDD_SETTINGS, "Settings", "Radio:1046:group", "Radio:1047", "Radio:1112:group", "Radio:1113", "Button:1", "Button:2");
        Native.AddTemplate(IDD_SETUP_EMAIL, "Set up e-mail", "Edit:1038", "Edit:1039", "Edit:1044", "Edit:1046", "Edit:1092", "Check:1126", "Button:1", "Button:2");
        Native.AddTemplate(IDD_EMAIL_CONFIRM, "E-mail confirmation", "Edit:1100", "Edit:1103", "Edit:1108", "Button:1", "Button:2");
        Native.AddTemplate(IDD_REGISTRATION_CODE, "Registration code", "Edit:1124", "Button:1", "Button:2");
        // The Picture entry dialog holds a single radio group of three buttons, 1121 to 1123.
        Native.AddTemplate(IDD_PICTURE_ENTRY, "Picture entry", "Edit:1058", "Edit:1098", "Check:1057", "Static:1117", "Static:1119", "Radio:1121:group", "Radio:1122", "Radio:1123", "Button:1", "Button:2");
        Native.AddTemplate(IDD_RECIPIENT_ENTRY, "Recipient entry", "Check:1094", "Edit:1095", "Edit:1097", "Button:1", "Button:2");
    }
}

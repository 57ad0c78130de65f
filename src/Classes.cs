/*
 * Builds, on first request and keyed by name, the unmanaged structures of a native class
 * framework: vtables, message maps ended by a zeroed entry, runtime-class records and NUL-ended
 * string literals, each kept at an address stored as int and reused by every later request for the
 * same name. Each constructor runs its base constructor and then InstallVtable, which starts the
 * class's table from the vtable pointer the base left in the object. The document's three arrays
 * share ArraySetSize, which takes the element size and construct and destroy callbacks, and its
 * two options come from and go back to the profile's Settings section. ImageGetDC and
 * ImageReleaseDC share a four-slot DC cache and keep a per-image use count.
 */
using System.Collections.Generic;

/// <summary>
/// The program's own class plumbing: constructors with their vtables, the message maps, the
/// runtime-class records, the document's arrays and options, and the CImage DC bracket.
/// </summary>
internal partial class Module1
{
    internal const uint WM_SIZE = 5u, WM_GETMINMAXINFO = 36u, WM_NOTIFY = 78u, WM_COMMAND = 273u, WM_TIMER = 275u, WM_LBUTTONDOWN = 513u;
    /// <summary>
    /// WM_NOTIFY codes are negative numbers; unchecked turns -101 into 4294967195 so it fits the
    /// uint nCode field of a map entry.
    /// </summary>
    internal const uint LVN_ITEMCHANGED = unchecked((uint)-101);

    /// <summary>The e-mail run value that the Show… members test: 0 idle, 1 running.</summary>
    internal static int runEmail;

    /// <summary>The application object (CEpeApp*), made by Main.</summary>
    internal static int theApp;

    /// <summary>
    /// Caches from class name (or, for texts, the literal itself) to an unmanaged address held as
    /// int; no entry is ever removed and nothing here frees what they point to, so each structure
    /// is built once.
    /// </summary>
    private static readonly Dictionary<string, int> classVtables = new Dictionary<string, int>();
    private static readonly Dictionary<string, int> messageMaps = new Dictionary<string, int>();
    private static readonly Dictionary<string, int> texts = new Dictionary<string, int>();
    private static readonly Dictionary<string, int> runtimeClasses = new Dictionary<string, int>();

    internal static int GetRunEmail()
    {
        return runEmail;
    }

    internal static void SetRunEmail(int value)
    {
        runEmail = value;
    }

    /// <summary>
    /// Installs a class's vtable on an object whose base constructor has run: made once per
    /// class from the base's slots with the class's own overrides.
    /// </summary>
    internal unsafe static void InstallVtable(void* @this, string className, params (Slot slot, nint function)[] overrides)
    {
        // Only the first object of a class builds the table; later calls reuse it and ignore the
        // overrides they pass, so every call for one class name has to pass the same overrides.
        if (!classVtables.TryGetValue(className, out int vtable))
        {
            // Reads the vtable pointer the base constructor left in the object's first four bytes,
            // so InstallVtable has to follow the base constructor; called earlier, the table would
            // start from whatever those bytes held.
            vtable = Native.NewVtable(*(int*)@this);
            foreach ((Slot slot, nint function) in overrides)
            {
                Native.SetSlot(vtable, slot, (void*)function);
            }
            classVtables[className] = vtable;
        }
        *(int*)@this = vtable;
    }

    /// <summary>
    /// Builds a class's message map once in the arena: the base map and the entries, ended by
    /// an empty entry.
    /// </summary>
    internal unsafe static AFX_MSGMAP* MessageMap(string className, AFX_MSGMAP* baseMap, params AFX_MSGMAP_ENTRY[] entries)
    {
        // As with vtables, entries passed after the first call for a class name are ignored.
        if (!messageMaps.TryGetValue(className, out int map))
        {
            // One slot more than the entries, zeroed by calloc, gives the empty end entry: three
            // entries make four slots, the last all zero.
            AFX_MSGMAP_ENTRY* table = (AFX_MSGMAP_ENTRY*)calloc((uint)entries.Length + 1u, (uint)sizeof(AFX_MSGMAP_ENTRY));
            for (int index = 0; index < entries.Length; index++)
            {
                table[index] = entries[index];
            }
            AFX_MSGMAP* created = (AFX_MSGMAP*)@new((uint)sizeof(AFX_MSGMAP));
            // The header keeps the base map and the entry table as int addresses.
            created->BaseMap = (int)baseMap;
            created->Entries = (int)table;
            map = (int)created;
            messageMaps[className] = map;
        }
        return (AFX_MSGMAP*)map;
    }

    /// <summary>
    /// id and lastId bound the control IDs the entry covers; OnCommand passes one ID twice for a
    /// single control, while SettingsDlgGetThisMessageMap passes ranges of two.
    /// </summary>
    internal unsafe static AFX_MSGMAP_ENTRY On(uint message, uint code, uint id, uint lastId, AfxSig signature, void* handler)
    {
        return new AFX_MSGMAP_ENTRY { nMessage = message, nCode = code, nID = id, nLastID = lastId, nSig = signature, pfn = handler };
    }

    /// <summary>
    /// Command entries use code 0 and the vv signature, the handler taking only the object.
    /// </summary>
    internal unsafe static AFX_MSGMAP_ENTRY OnCommand(uint id, void* handler)
    {
        return On(WM_COMMAND, 0u, id, id, AfxSig.vv, handler);
    }

    /// <summary>A string literal of the program, kept once in the arena.</summary>
    internal unsafe static sbyte* Text(string value)
    {
        // Each distinct string is encoded and copied once; later calls with equal text return the
        // same pointer, so callers share it and nothing frees it.
        if (!texts.TryGetValue(value, out int chars))
        {
            byte[] bytes = System.Text.Encoding.Default.GetBytes(value);
            // The zeroed extra byte from calloc ends the copy: a three-character string takes four
            // bytes, and Marshal.Copy fills only the first three.
            byte* copy = (byte*)calloc((uint)bytes.Length + 1u, 1u);
            System.Runtime.InteropServices.Marshal.Copy(bytes, 0, (System.IntPtr)copy, bytes.Length);
            chars = (int)copy;
            texts[value] = chars;
        }
        return (sbyte*)chars;
    }

    /// <summary>
    /// A runtime-class record of the program: name, object size, the Create… factory and the
    /// base class, in the stand-in's CRuntimeClass layout.
    /// </summary>
    internal unsafe static CRuntimeClass* RuntimeClass(string className, int size, delegate*<CObject*> factory, CRuntimeClass* baseClass)
    {
        // Cached per class name like vtables and message maps.
        if (!runtimeClasses.TryGetValue(className, out int record))
        {
            // calloc leaves every field not written below at zero; only the name at 0, size at 4,
            // factory at 16 and base class at 24 are set.
            CRuntimeClass* created = (CRuntimeClass*)calloc(1u, (uint)sizeof(CRuntimeClass));
            *(int*)created = (int)Text(className);
            *(int*)((nint)created + 4) = size;
            *(delegate*<CObject*>*)((nint)created + 16) = factory;
            *(int*)((nint)created + 24) = (int)baseClass;
            record = (int)created;
            runtimeClasses[className] = record;
        }
        return (CRuntimeClass*)record;
    }

    /// <summary>
    /// A map with no entries of its own holds just the base link and the zeroed end entry.
    /// </summary>
    internal unsafe static AFX_MSGMAP* EmailConfirmDlgGetThisMessageMap()
    {
        return MessageMap("CEmailConfirmDlg", Native.BaseMap(BaseClass.Dialog));
    }

    internal unsafe static AFX_MSGMAP* EmailRecipientPageGetThisMessageMap()
    {
        // The entry matches WM_NOTIFY with the LVN_ITEMCHANGED code from control 1062 only, since
        // id and lastId are equal.
        return MessageMap("CEmailRecipientPage", Native.BaseMap(BaseClass.PropertyPage),
            On(WM_NOTIFY, LVN_ITEMCHANGED, 1062u, 1062u, AfxSig.notify, (delegate*<CEmailRecipientPage*, tagNMHDR*, int*, void>)&EmailRecipientPageOnItemChanged));
    }

    internal unsafe static AFX_MSGMAP* EpeAppGetThisMessageMap()
    {
        return MessageMap("CEpeApp", Native.BaseMap(BaseClass.WinApp),
            OnCommand(ID_APP_ABOUT, (delegate*<CEpeApp*, void>)&EpeAppOnAppAbout));
    }

    internal unsafe static AFX_MSGMAP* AboutDlgGetThisMessageMap()
    {
        return MessageMap("CAboutDlg", Native.BaseMap(BaseClass.Dialog));
    }

    internal unsafe static AFX_MSGMAP* EpeDocGetThisMessageMap()
    {
        return MessageMap("CEpeDoc", Native.BaseMap(BaseClass.Document));
    }

    internal unsafe static AFX_MSGMAP* ERPageGetThisMessageMap()
    {
        return MessageMap("CERPage", Native.BaseMap(BaseClass.PropertyPage),
            On(WM_NOTIFY, LVN_ITEMCHANGED, 1069u, 1069u, AfxSig.notify, (delegate*<CERPage*, tagNMHDR*, int*, void>)&ERPageOnItemChanged));
    }

    internal unsafe static AFX_MSGMAP* FormViewGetThisMessageMap()
    {
        // WM_SIZE is a plain message rather than a command, so code and IDs stay 0 and the vwii
        // signature fits FormViewOnSize's uint, int, int parameters.
        return MessageMap("FormView", Native.BaseMap(BaseClass.FormView),
            On(WM_SIZE, 0u, 0u, 0u, AfxSig.vwii, (delegate*<FormView*, uint, int, int, void>)&FormViewOnSize),
            OnCommand(ID_ADD_PICTURES, (delegate*<FormView*, void>)&FormViewOnAddPictures),
            OnCommand(ID_ADD_RECIPIENT, (delegate*<FormView*, void>)&FormViewOnAddRecipient));
    }

    internal unsafe static AFX_MSGMAP* FVEmailRecipEntryGetThisMessageMap()
    {
        return MessageMap("CFVEmailRecipEntry", Native.BaseMap(BaseClass.Dialog));
    }

    internal unsafe static AFX_MSGMAP* FVPictureEntryGetThisMessageMap()
    {
        return MessageMap("CFVPictureEntry", Native.BaseMap(BaseClass.Dialog));
    }

    internal unsafe static AFX_MSGMAP* HtmlDisplayGetThisMessageMap()
    {
        return MessageMap("CHtmlDisplay", Native.BaseMap(BaseClass.HtmlView));
    }

    internal unsafe static AFX_MSGMAP* MainFrameGetThisMessageMap()
    {
        return MessageMap("CMainFrame", Native.BaseMap(BaseClass.FrameWnd),
            On(WM_GETMINMAXINFO, 0u, 0u, 0u, AfxSig.vMMI, (delegate*<CMainFrame*, tagMINMAXINFO*, void>)&MainFrameOnGetMinMaxInfo),
            On(WM_TIMER, 0u, 0u, 0u, AfxSig.vw, (delegate*<CMainFrame*, uint, void>)&MainFrameOnTimer),
            OnCommand(ID_SETTINGS, (delegate*<CMainFrame*, void>)&MainFrameOnSettings),
            OnCommand(ID_SETUP_EMAIL, (delegate*<CMainFrame*, void>)&MainFrameOnSetupEmail),
            OnCommand(ID_EMAIL_CONFIRM, (delegate*<CMainFrame*, void>)&MainFrameOnEmailConfirm),
            OnCommand(ID_REGISTRATION_CODE, (delegate*<CMainFrame*, void>)&MainFrameOnRegistrationCode),
            OnCommand(ID_PICTURE_ENTRY, (delegate*<CMainFrame*, void>)&MainFrameOnPictureEntry));
    }

    internal unsafe static AFX_MSGMAP* MeterBarGetThisMessageMap()
    {
        return MessageMap("CMeterBar", Native.BaseMap(BaseClass.DialogBar));
    }

    internal unsafe static AFX_MSGMAP* MyPropertySheetGetThisMessageMap()
    {
        return MessageMap("MyPropertySheet", Native.BaseMap(BaseClass.PropertySheet));
    }

    internal unsafe static AFX_MSGMAP* PicturesPageGetThisMessageMap()
    {
        return MessageMap("CPicturesPage", Native.BaseMap(BaseClass.PropertyPage),
            On(WM_NOTIFY, LVN_ITEMCHANGED, 1051u, 1051u, AfxSig.notify, (delegate*<CPicturesPage*, tagNMHDR*, int*, void>)&PicturesPageOnItemChanged));
    }

    internal unsafe static AFX_MSGMAP* RegistrationCodeGetThisMessageMap()
    {
        return MessageMap("CRegistrationCode", Native.BaseMap(BaseClass.Dialog));
    }

    internal unsafe static AFX_MSGMAP* SettingsDlgGetThisMessageMap()
    {
        // Each entry covers two control IDs, 1046 to 1047 and 1112 to 1113, so both controls of a
        // pair run the same handler.
        return MessageMap("CSettingsDlg", Native.BaseMap(BaseClass.Dialog),
            On(WM_COMMAND, 0u, 1046u, 1047u, AfxSig.vv, (delegate*<CSettingsDlg*, void>)&SettingsDlgOnFirstOption),
            On(WM_COMMAND, 0u, 1112u, 1113u, AfxSig.vv, (delegate*<CSettingsDlg*, void>)&SettingsDlgOnSecondOption));
    }

    internal unsafe static AFX_MSGMAP* SetupEmailDlgGetThisMessageMap()
    {
        return MessageMap("CSetupEmailDlg", Native.BaseMap(BaseClass.Dialog));
    }

    internal unsafe static AFX_MSGMAP* SplitterWndExtGetThisMessageMap()
    {
        // The handler takes the point by value and returns int, matching the iPoint signature.
        return MessageMap("CSplitterWndExt", Native.BaseMap(BaseClass.SplitterWnd),
            On(WM_LBUTTONDOWN, 0u, 0u, 0u, AfxSig.iPoint, (delegate*<CSplitterWndExt*, CPoint, int>)&SplitterOnMouseAction));
    }

    /// <summary>
    /// Base constructor first, then InstallVtable with the class's overrides; the same pointer is
    /// returned so a caller can use the result directly.
    /// </summary>
    internal unsafe static CEmailRecipientPage* EmailRecipientPageConstruct(CEmailRecipientPage* @this)
    {
        ConstructPropertyPage((CPropertyPage*)@this, IDD_RECIPIENTS, 0u, 0u);
        InstallVtable(@this, "CEmailRecipientPage",
            (Slot.GetMessageMap, (nint)(delegate*<CEmailRecipientPage*, AFX_MSGMAP*>)&EmailRecipientPageGetMessageMap),
            (Slot.DoDataExchange, (nint)(delegate*<CEmailRecipientPage*, CDataExchange*, void>)&EmailRecipientPageDoDataExchange),
            (Slot.OnSetActive, (nint)(delegate*<CEmailRecipientPage*, int>)&EmailRecipientPageOnSetActive));
        return @this;
    }

    internal unsafe static CPicturesPage* PicturesPageConstruct(CPicturesPage* @this)
    {
        ConstructPropertyPage((CPropertyPage*)@this, IDD_PICTURES, 0u, 0u);
        InstallVtable(@this, "CPicturesPage",
            (Slot.GetMessageMap, (nint)(delegate*<CPicturesPage*, AFX_MSGMAP*>)&PicturesPageGetMessageMap),
            (Slot.DoDataExchange, (nint)(delegate*<CPicturesPage*, CDataExchange*, void>)&PicturesPageDoDataExchange),
            (Slot.OnSetActive, (nint)(delegate*<CPicturesPage*, int>)&PicturesPageOnSetActive));
        return @this;
    }

    internal unsafe static CERPage* ERPageConstruct(CERPage* @this)
    {
        // No OnSetActive override here, so that slot keeps the base property page's function.
        ConstructPropertyPage((CPropertyPage*)@this, IDD_ER, 0u, 0u);
        InstallVtable(@this, "CERPage",
            (Slot.GetMessageMap, (nint)(delegate*<CERPage*, AFX_MSGMAP*>)&ERPageGetMessageMap),
            (Slot.DoDataExchange, (nint)(delegate*<CERPage*, CDataExchange*, void>)&ERPageDoDataExchange));
        return @this;
    }

    internal unsafe static FormView* FormViewConstruct(FormView* @this)
    {
        // The base form view is built before the embedded windows at 152, 236, 560 and 644 are
        // constructed in place.
        ConstructFormView((CFormView*)@this, IDD_FORMVIEW);
        ConstructWnd((CWnd*)((nint)@this + 152));
        ConstructWnd((CWnd*)((nint)@this + 236));
        ConstructWnd((CWnd*)((nint)@this + 560));
        ConstructWnd((CWnd*)((nint)@this + 644));
        *(int*)((nint)@this + 320) = 0;
        // The zero written at 320 above is the sheet pointer that FormViewLayoutSheet tests, so
        // layout does nothing until a sheet is stored there.
        InstallVtable(@this, "FormView",
            (Slot.GetMessageMap, (nint)(delegate*<FormView*, AFX_MSGMAP*>)&FormViewGetMessageMap),
            (Slot.DoDataExchange, (nint)(delegate*<FormView*, CDataExchange*, void>)&FormViewDoDataExchange),
            (Slot.OnInitialUpdate, (nint)(delegate*<FormView*, void>)&FormViewInitialUpdate));
        return @this;
    }

    internal unsafe static CHtmlDisplay* HtmlDisplayConstruct(CHtmlDisplay* @this)
    {
        ConstructHtmlView((CHtmlView*)@this);
        InstallVtable(@this, "CHtmlDisplay",
            (Slot.GetMessageMap, (nint)(delegate*<CHtmlDisplay*, AFX_MSGMAP*>)&HtmlDisplayGetMessageMap),
            (Slot.DoDataExchange, (nint)(delegate*<CHtmlDisplay*, CDataExchange*, void>)&HtmlDisplayDoDataExchange),
            (Slot.OnActivateView, (nint)(delegate*<CHtmlDisplay*, int, CView*, CView*, void>)&HtmlDisplayOnActivateView),
            (Slot.OnScroll, (nint)(delegate*<CHtmlDisplay*, uint, uint, int, int>)&HtmlDisplayOnScroll));
        return @this;
    }

    internal unsafe static CMainFrame* MainFrameConstruct(CMainFrame* @this)
    {
        ConstructFrameWnd((CFrameWnd*)@this);
        // The splitter is embedded at offset 880 of the frame and is built completely, vtable
        // included, before the frame's own vtable goes in.
        CSplitterWndExt* splitter = (CSplitterWndExt*)((nint)@this + 880);
        ConstructSplitterWnd((CSplitterWnd*)splitter);
        SplitterSetLock(splitter, 0);
        // Installed on the splitter pointer, so its table starts from the splitter base's vtable,
        // not the frame's; its RecalcLayout slot goes to SplitterClampPanes.
        InstallVtable(splitter, "CSplitterWndExt",
            (Slot.GetMessageMap, (nint)(delegate*<CSplitterWndExt*, AFX_MSGMAP*>)&SplitterWndExtGetMessageMap),
            (Slot.RecalcLayout, (nint)(delegate*<CSplitterWndExt*, void>)&SplitterClampPanes));
        InstallVtable(@this, "CMainFrame",
            (Slot.GetMessageMap, (nint)(delegate*<CMainFrame*, AFX_MSGMAP*>)&MainFrameGetMessageMap),
            (Slot.PreCreateWindow, (nint)(delegate*<CMainFrame*, tagCREATESTRUCTA*, int>)&MainFramePreCreateWindow),
            (Slot.OnCreateClient, (nint)(delegate*<CMainFrame*, tagCREATESTRUCTA*, CCreateContext*, int>)&MainFrameOnCreateClient));
        return @this;
    }

    /// <summary>
    /// The document: its string, picture and recipient arrays at 128, 148 and 168, and its two
    /// options at 188 and 192, which start from the profile.
    /// </summary>
    internal unsafe static CEpeDoc* EpeDocConstruct(CEpeDoc* @this)
    {
        ConstructDocument((CDocument*)@this);
        // Clears 15 ints from 128 to 184: three 20-byte arrays at 128, 148 and 168, leaving data,
        // size, capacity and grow-by at 0 for ArraySetSize.
        for (int offset = 128; offset < 188; offset += 4)
        {
            *(int*)((nint)@this + offset) = 0;
        }
        // ProfileOption reads through theApp, so a document can only be constructed after Main has
        // set the application object.
        EpeDocSetFirstOption(@this, ProfileOption("FirstOption"));
        EpeDocSetSecondOption(@this, ProfileOption("SecondOption"));
        InstallVtable(@this, "CEpeDoc",
            (Slot.GetMessageMap, (nint)(delegate*<CEpeDoc*, AFX_MSGMAP*>)&EpeDocGetMessageMap));
        return @this;
    }

    /// <summary>
    /// Reads the entry under Settings as text with "0" as the default and converts it with atoi, so
    /// a missing entry and text that is not a number both give 0.
    /// </summary>
    internal unsafe static int ProfileOption(string entry)
    {
        // The temporary string is allocated with @new and, once its value is read, released with
        // DestroyString and then delete.
        MfcString* value = (MfcString*)@new((uint)sizeof(MfcString));
        GetProfileString((CWinApp*)theApp, value, Text("Settings"), Text(entry), Text("0"));
        int option = atoi(GetString((ATL.CSimpleStringA*)value));
        DestroyString(value);
        delete(value);
        return option;
    }

    /// <summary>
    /// The options are plain ints at 188 and 192, just past the three arrays.
    /// </summary>
    internal unsafe static int EpeDocGetFirstOption(CEpeDoc* @this)
    {
        return *(int*)((nint)@this + 188);
    }

    internal unsafe static void EpeDocSetFirstOption(CEpeDoc* @this, int value)
    {
        *(int*)((nint)@this + 188) = value;
    }

    internal unsafe static int EpeDocGetSecondOption(CEpeDoc* @this)
    {
        return *(int*)((nint)@this + 192);
    }

    internal unsafe static void EpeDocSetSecondOption(CEpeDoc* @this, int value)
    {
        *(int*)((nint)@this + 192) = value;
    }

    /// <summary>
    /// Keeps the document's two options in the profile, where the next document reads them.
    /// </summary>
    internal unsafe static void EpeDocSaveOptions(CEpeDoc* @this)
    {
        // Writes each option as decimal text, which ProfileOption reads back with atoi; Text keeps
        // every distinct string it is given, so each new value adds one lasting copy.
        WriteProfileString((CWinApp*)theApp, Text("Settings"), Text("FirstOption"), Text(EpeDocGetFirstOption(@this).ToString()));
        WriteProfileString((CWinApp*)theApp, Text("Settings"), Text("SecondOption"), Text(EpeDocGetSecondOption(@this).ToString()));
    }

    /// <summary>
    /// Element sizes match the constructors: a string is 4 bytes, a picture's last string sits at
    /// 28 so it takes 32, and a recipient's at 16 so it takes 20.
    /// </summary>
    internal unsafe static void StringArraySetSize(StringArray* @this, int nNewSize, int nGrowBy)
    {
        ArraySetSize(@this, nNewSize, nGrowBy, 4, &StringConstruct, &StringDestroy);
    }

    internal unsafe static void PictureArraySetSize(PictureArray* @this, int nNewSize, int nGrowBy)
    {
        ArraySetSize(@this, nNewSize, nGrowBy, 32, &PictureConstruct, &PictureDestroy);
    }

    internal unsafe static void RecipientArraySetSize(RecipientArray* @this, int nNewSize, int nGrowBy)
    {
        ArraySetSize(@this, nNewSize, nGrowBy, 20, &RecipientConstruct, &RecipientDestroy);
    }

    /// <summary>
    /// CArray::SetSize over data 4, size 8, capacity 12 and grow-by 16. A grow-by of -1 keeps the
    /// stored one; growing past the capacity adds the grow-by (or, for 0, an eighth of the size
    /// between 4 and 1024) and moves the elements as raw bytes. New elements are constructed and
    /// dropped ones destroyed.
    /// </summary>
    internal unsafe static void ArraySetSize(void* @this, int nNewSize, int nGrowBy, int elementSize, delegate*<void*, void> construct, delegate*<void*, void> destroy)
    {
        // A negative size is refused before any field changes.
        if (nNewSize < 0)
        {
            AfxThrowInvalidArgException();
        }
        // Any negative grow-by, not only -1, leaves the stored one in place.
        if (nGrowBy >= 0)
        {
            *(int*)((nint)@this + 16) = nGrowBy;
        }
        int data = *(int*)((nint)@this + 4);
        int size = *(int*)((nint)@this + 8);
        int capacity = *(int*)((nint)@this + 12);
        // Storage only grows; a smaller size keeps the buffer and capacity and only destroys the
        // dropped elements.
        if (nNewSize > capacity)
        {
            int growBy = *(int*)((nint)@this + 16);
            if (growBy == 0)
            {
                // Grow-by 0 derives a step from the current size, not the new one: size 10 gives
                // 10/8 = 1, raised to 4; size 100 gives 12; size 20000 gives 2500, cut to 1024.
                growBy = System.Math.Min(1024, System.Math.Max(4, size / 8));
            }
            // A first allocation is exactly the requested size; later ones add at least the step:
            // capacity 10, step 4 and new size 12 give 14, new size 20 gives 20.
            int newCapacity = (data == 0) ? nNewSize : System.Math.Max(nNewSize, capacity + growBy);
            // The product is taken as long so that newCapacity times elementSize cannot wrap
            // before it becomes a byte count.
            if ((long)newCapacity * elementSize > int.MaxValue)
            {
                AfxThrowInvalidArgException();
            }
            uint bytes = (uint)(newCapacity * elementSize);
            // calloc zeroes the new block; bytes serves only as the destination size for the copy.
            void* grown = calloc((uint)newCapacity, (uint)elementSize);
            if (grown == null)
            {
                AfxThrowMemoryException();
            }
            if (data != 0)
            {
                // Only the live elements are moved, byte for byte and without reconstruction, so
                // element types must stay valid when their bytes move; the old block is freed
                // afterwards.
                CheckedMemcpy(grown, bytes, (void*)data, (uint)(size * elementSize));
                free((void*)data);
            }
            data = (int)grown;
            *(int*)((nint)@this + 4) = data;
            *(int*)((nint)@this + 12) = newCapacity;
        }
        // At most one of these loops runs: growing from 3 to 5 constructs elements 3 and 4,
        // shrinking from 5 to 3 destroys them, equal sizes do neither.
        for (int index = size; index < nNewSize; index++)
        {
            construct((void*)(data + index * elementSize));
        }
        for (int index = nNewSize; index < size; index++)
        {
            destroy((void*)(data + index * elementSize));
        }
        *(int*)((nint)@this + 8) = nNewSize;
    }

    /// <summary>
    /// Adapters giving ConstructString and DestroyString the void* signature that ArraySetSize
    /// calls.
    /// </summary>
    internal unsafe static void StringConstruct(void* element)
    {
        ConstructString((MfcString*)element);
    }

    internal unsafe static void StringDestroy(void* element)
    {
        DestroyString((MfcString*)element);
    }

    /// <summary>CPicture: strings at 8, 12, 24 and 28, an 8-byte value at 16.</summary>
    internal unsafe static void PictureConstruct(void* element)
    {
        *(long*)element = 0;
        *(long*)((nint)element + 16) = 0;
        // The two 8-byte clears above cover offsets 0 to 7 and 16 to 23, the fields between the
        // strings, before the strings themselves are constructed.
        ConstructString((MfcString*)((nint)element + 8));
        ConstructString((MfcString*)((nint)element + 12));
        ConstructString((MfcString*)((nint)element + 24));
        ConstructString((MfcString*)((nint)element + 28));
    }

    internal unsafe static void PictureDestroy(void* element)
    {
        // Only the four strings have destructors; the plain fields are left as they are.
        DestroyString((MfcString*)((nint)element + 8));
        DestroyString((MfcString*)((nint)element + 12));
        DestroyString((MfcString*)((nint)element + 24));
        DestroyString((MfcString*)((nint)element + 28));
    }

    /// <summary>CEmailRecipient: strings at 4, 8, 12 and 16.</summary>
    internal unsafe static void RecipientConstruct(void* element)
    {
        *(int*)element = 0;
        // The loop stops before 20, the element size, so it touches exactly the four string slots.
        for (int offset = 4; offset < 20; offset += 4)
        {
            ConstructString((MfcString*)((nint)element + offset));
        }
    }

    internal unsafe static void RecipientDestroy(void* element)
    {
        for (int offset = 4; offset < 20; offset += 4)
        {
            DestroyString((MfcString*)((nint)element + offset));
        }
    }

    /// <summary>CImage's DC cache, four slots shared by all images.</summary>
    internal static int imageDCCache;

    /// <summary>
    /// CImage::GetDC: the first use takes a DC from the cache into offset 36 and selects the
    /// bitmap into it (the old bitmap kept at 44); the use count at 40 counts the callers.
    /// </summary>
    internal unsafe static HDC__* ImageGetDC(ATL.CImage* @this)
    {
        // A zero at 36 means no DC is held, so only the outermost call takes one; nested calls
        // just count.
        if (*(int*)((nint)@this + 36) == 0)
        {
            if (imageDCCache == 0)
            {
                // The shared cache is made on first use as four zeroed int slots, 16 bytes in all.
                imageDCCache = (int)calloc(4u, 4u);
            }
            HDC__* dc = DCCacheGetDC((ATL.CImage.CDCCache*)imageDCCache);
            *(int*)((nint)@this + 36) = (int)dc;
            *(int*)((nint)@this + 44) = (int)SelectObject(dc, (void*)*(int*)((nint)@this + 4));
        }
        *(int*)((nint)@this + 40) += 1;
        // Every caller, outer or nested, gets the same DC held at 36.
        return (HDC__*)*(int*)((nint)@this + 36);
    }

    /// <summary>
    /// CImage::ReleaseDC: when the use count falls to 0 the old bitmap goes back into the DC and
    /// the DC back into a free cache slot; with no slot free it is deleted.
    /// </summary>
    internal unsafe static void ImageReleaseDC(ATL.CImage* @this)
    {
        *(int*)((nint)@this + 40) -= 1;
        // Only the release that brings the count to 0 gives the DC back, so each ImageGetDC needs
        // exactly one matching release.
        if (*(int*)((nint)@this + 40) != 0)
        {
            return;
        }
        HDC__* dc = (HDC__*)*(int*)((nint)@this + 36);
        // The bitmap the DC held before goes back in, so the DC no longer holds this image's
        // bitmap when it is shared again.
        SelectObject(dc, (void*)*(int*)((nint)@this + 44));
        *(int*)((nint)@this + 36) = 0;
        int* slot = (int*)imageDCCache;
        // Each exchange puts the carried DC in a slot and takes out what was there; the loop stops
        // once a 0 comes out. With slots A, 0, 0, 0, the released DC goes to slot 0 and A moves to
        // slot 1.
        for (int index = 0; index < 4 && dc != null; index++)
        {
            dc = (HDC__*)InterlockedExchange(slot + index, (int)dc);
        }
        // A DC is still carried only when all four slots were full; the one pushed out of the last
        // slot, not necessarily the one released, is deleted.
        if (dc != null)
        {
            DeleteDC(dc);
        }
    }

    /// <summary>
    /// Lays the view's property sheet and its container control over the client size below the
    /// form's controls; bRepaint is passed on to the moves.
    /// </summary>
    internal unsafe static void FormViewLayoutSheet(FormView* @this, int cx, int cy, int bRepaint)
    {
        // Offset 320 holds the sheet window, 0 from FormViewConstruct until a sheet is stored;
        // until then nothing is moved.
        int sheet = *(int*)((nint)@this + 320);
        if (sheet == 0)
        {
            return;
        }
        // The height is whatever lies below SheetTop, clamped at 0 so that a client area shorter
        // than SheetTop never gives a negative height.
        int height = System.Math.Max(0, cy - SheetTop);
        MoveWindow(GetDlgItem((CWnd*)@this, IDC_SHEET_FRAME), 0, SheetTop, cx, height, bRepaint);
        // The sheet gets the frame control's width and height but is placed at 0,0.
        MoveWindow((CWnd*)sheet, 0, 0, cx, height, bRepaint);
    }
}

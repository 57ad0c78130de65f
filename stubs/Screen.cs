// Stand-in for the screen, the keyboard and the mouse: after every input line the window tree
// is printed, and each line of standard input is one user action, turned into the messages
// Windows would send (see README). Settings: PROGRAM_SCREEN (WxH, default 1024x768).
using System;
using System.Linq;
using System.Text;

public static unsafe partial class Native
{
    /// <summary>
    /// Only indexes 0 and 1, the screen's width and height, give a value, and the setting is read
    /// again on each call; every other index gives 0 in this stub, unlike Windows, which returns
    /// the real metric for each defined index.
    /// </summary>
    public static int GetSystemMetrics(int nIndex)
    {
        string[] screen = (Environment.GetEnvironmentVariable("PROGRAM_SCREEN") ?? "").Split('x');
        int width = 1024, height = 768;
        if (screen.Length == 2 && int.TryParse(screen[0], out int w) && int.TryParse(screen[1], out int h) && w > 0 && h > 0)
        {
            width = w;
            height = h;
        }
        return nIndex == 0 ? width : nIndex == 1 ? height : 0;
    }

    private static Wnd MainWindow => application == 0 ? null : WindowOf(GetMainWnd((CWinApp*)application));

    /// <summary>Prints the screen, then runs the input until its end, which closes the main window.</summary>
    public static int RunMessageLoop(CWinApp* app)
    {
        PrintScreen();
        string line;
        while (MainWindow != null && (line = Console.In.ReadLine()) != null)
        {
            Execute(line);
            PrintScreen();
        }
        DestroyWindow(MainWindow);
        Console.Out.WriteLine("main window closed");
        return 0;
    }

    /// <summary>Carries out one input line.</summary>
    public static void Execute(string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        Wnd frame = MainWindow;
        Wnd dialog = openDialogs.LastOrDefault();
        int Number(int index) => words.Length > index && int.TryParse(words[index], out int value) ? value : throw new FormatException();
        try
        {
            switch (words.FirstOrDefault())
            {
                case "command":
                    if (!RouteCommand((CFrameWnd*)frame.Object, (uint)Number(1)))
                    {
                        Console.Out.WriteLine("command " + Number(1) + " is not handled");
                    }
                    break;
                case "page":
                    SetActivePage((CPropertySheet*)Find(frame, w => KindOf((void*)w.Object) == BaseClass.PropertySheet).Object, Number(1));
                    break;
                case "select":
                    SelectListItem(Find(dialog ?? frame, w => w.Class == "List" && w.Id == Number(1)), Number(2));
                    break;
                case "type":
                    Wnd edit = Find(dialog, w => w.Id == Number(1));
                    string text = line.Substring(line.IndexOf(words[1], line.IndexOf("type") + 4) + words[1].Length).TrimStart();
                    edit.Text = edit.Limit > 0 && text.Length > edit.Limit ? text.Substring(0, edit.Limit) : text;
                    break;
                case "click":
                    Click(dialog, Find(dialog, w => w.Id == Number(1)));
                    break;
                case "size":
                    SizeFrame(frame, Number(1), Number(2));
                    break;
                case "drag":
                    Wnd splitter = Find(frame, w => KindOf((void*)w.Object) == BaseClass.SplitterWnd);
                    dragTarget = Number(1);
                    Dispatch(splitter, WM_LBUTTONDOWN, 1, (splitter.Height / 2 << 16) | ColumnInfo((CSplitterWnd*)splitter.Object, 0)->nCurSize);
                    break;
                case "activate":
                    CSplitterWnd* panes = (CSplitterWnd*)Find(frame, w => KindOf((void*)w.Object) == BaseClass.SplitterWnd).Object;
                    SetActiveView((CFrameWnd*)frame.Object, (CView*)GetPane(panes, Number(1), Number(2)), 1);
                    break;
                case "scroll":
                    void* html = (void*)Find(frame, w => KindOf((void*)w.Object) == BaseClass.HtmlView).Object;
                    nint handler = SlotOf(html, Slot.OnScroll);
                    _ = handler != 0 ? ((delegate*<void*, uint, uint, int, int>)handler)(html, 1, 0, 1) : ScrollViewOnScroll((CScrollView*)html, 1, 0, 1);
                    break;
                case null:
                    break;
                default:
                    Console.Out.WriteLine("unknown input: " + line);
                    break;
            }
        }
        catch (Exception exception) when (exception is FormatException || exception is NullReferenceException)
        {
            Console.Out.WriteLine("cannot do: " + line);
        }
        DeliverPostedMessages();
    }

    private static Wnd Find(Wnd root, Func<Wnd, bool> match)
    {
        return root == null ? null : Descendants(root).Where(match).OrderBy(w => IsShown(w) ? 0 : 1).FirstOrDefault() ?? throw new NullReferenceException();
    }

    private static bool IsShown(Wnd wnd) => wnd.Visible && (wnd.Parent == null || IsShown(wnd.Parent));

    /// <summary>A click on a dialog's button: radio buttons check themselves in their group, check boxes toggle.</summary>
    private static void Click(Wnd dialog, Wnd button)
    {
        if (button.Class == "Radio")
        {
            RadioGroup(button).ForEach(b => b.Check = b == button ? 1 : 0);
        }
        else if (button.Class == "Check")
        {
            button.Check = button.Check == 0 ? 1 : 0;
        }
        Dispatch(dialog, WM_COMMAND, (uint)button.Id, button.Handle);
    }

    /// <summary>Dragging the frame's size: WM_GETMINMAXINFO bounds it, then the frame is resized.</summary>
    private static void SizeFrame(Wnd frame, int width, int height)
    {
        tagMINMAXINFO* info = (tagMINMAXINFO*)Allocate(sizeof(tagMINMAXINFO));
        // The minimum track size is a fixed pair here, and the maximum is just the screen size,
        // before the frame's WM_GETMINMAXINFO handler may change them; Windows fills these
        // defaults from its own system metrics, such as SM_CXMINTRACK and SM_CYMINTRACK.
        info->ptMinTrackSize = new tagPOINT { x = 136, y = 39 };
        info->ptMaxTrackSize = new tagPOINT { x = GetSystemMetrics(0), y = GetSystemMetrics(1) };
        Dispatch(frame, WM_GETMINMAXINFO, 0, (int)info);
        width = Math.Min(Math.Max(width, info->ptMinTrackSize.x), info->ptMaxTrackSize.x);
        height = Math.Min(Math.Max(height, info->ptMinTrackSize.y), info->ptMaxTrackSize.y);
        Release(info);
        SetBounds(frame, frame.X, frame.Y, width, height);
    }

    /// <summary>Prints the main window's tree, the open dialog and the message boxes shown since.</summary>
    public static void PrintScreen()
    {
        var screen = new StringBuilder("screen:\n");
        if (MainWindow != null)
        {
            Print(screen, MainWindow, 1);
        }
        foreach (Wnd dialog in openDialogs)
        {
            screen.Append("  dialog:\n");
            Print(screen, dialog, 2);
        }
        foreach (string message in messageBoxes)
        {
            screen.Append("  message box: \"" + message + "\"\n");
        }
        messageBoxes.Clear();
        Console.Out.Write(screen.ToString());
        Console.Out.Flush();
    }

    private static void Print(StringBuilder screen, Wnd wnd, int depth)
    {
        screen.Append(' ', depth * 2).Append(wnd.Class).Append(" id=").Append(wnd.Id).Append(wnd.Visible ? " shown" : " hidden");
        screen.Append(' ').Append(wnd.X).Append(',').Append(wnd.Y).Append(' ').Append(wnd.Width).Append('x').Append(wnd.Height);
        if (!wnd.Enabled)
        {
            screen.Append(" disabled");
        }
        if (wnd.Text.Length > 0)
        {
            screen.Append(" text=\"").Append(wnd.Text).Append('"');
        }
        if (wnd.Class == "Check" || wnd.Class == "Radio")
        {
            screen.Append(" checked=").Append(wnd.Check);
        }
        if (wnd.Limit > 0)
        {
            screen.Append(" limit=").Append(wnd.Limit);
        }
        if (wnd.Class == "List")
        {
            screen.Append(" items=[").Append(string.Join("; ", wnd.Items.Select(item => string.Join(" | ", item)))).Append("] selected=").Append(wnd.Selected);
        }
        if (wnd.ActivePage >= 0)
        {
            screen.Append(" active-page=").Append(wnd.ActivePage);
        }
        if (wnd.ScrollPos > 0)
        {
            screen.Append(" scroll=").Append(wnd.ScrollPos);
        }
        if (activeViews.TryGetValue(wnd.Object, out int view) && WindowOf((void*)view) is Wnd active)
        {
            screen.Append(" active-view=").Append(active.Class).Append('(').Append((active.Id - PaneFirst) / 16).Append(',').Append((active.Id - PaneFirst) % 16).Append(')');
        }
        screen.Append('\n');
        foreach (Wnd child in wnd.Children)
        {
            Print(screen, child, depth + 1);
        }
    }
}

/*
 * Checks the main frame's layout through scripted runs. Sizing and bar drags show the frame's
 * minimum size and each pane's minimum width. Actions set the splitter lock, send the timer
 * message and change the active view. A splitter built by hand with only a column table tests the
 * pane clamp on its own. Screen 0 is the start screen, so screens[n] follows the nth step.
 */
using System;
using Xunit;

public unsafe class FrameTests
{
    private static string Last(string[] screens) => screens[screens.Length - 1];

    [Fact]
    public void SizingKeepsTheMinimumAndLaysThePanesAndTheSheetOut()
    {
        Session.NewProfile();
        // A size of 200 x 100 is below the minimum, so the frame comes out at 300 x 300.
        Assert.StartsWith("CMainFrame id=0 shown 0,0 300x300", Session.Line(Session.Screens(Session.Run("size 200 100"))[1], "CMainFrame"));
        string sized = Session.Screens(Session.Run("size 900 700"))[1];
        Assert.StartsWith("Splitter id=59648 shown 0,0 900x700", Session.Line(sized, "Splitter"));
        // The form pane keeps its 512 width and the HTML pane gets the rest, 900 - 512 = 388. The
        // sheet is 130 shorter than the pane, so 700 - 130 = 570.
        Assert.StartsWith("FormView id=59648 shown 0,0 512x700", Session.Line(sized, "FormView"));
        Assert.StartsWith("CHtmlDisplay id=59649 shown 512,0 388x700", Session.Line(sized, "CHtmlDisplay"));
        Assert.StartsWith("PropertySheet id=0 shown 0,0 512x570", Session.Line(sized, "PropertySheet"));
    }

    [Fact]
    public void DraggingTheBarMovesItButNotPastAPaneMinimum()
    {
        Session.NewProfile();
        // Dragging to 250 moves the bar there. A drag to 20 stops at the form's 200 minimum. A
        // drag to 1000 stops where the HTML pane keeps 100, at 1024 - 100 = 924.
        string[] screens = Session.Screens(Session.Run("drag 250", "drag 20", "drag 1000"));
        Assert.StartsWith("FormView id=59648 shown 0,0 250x768", Session.Line(screens[1], "FormView"));
        Assert.StartsWith("FormView id=59648 shown 0,0 200x768", Session.Line(screens[2], "FormView"));
        Assert.StartsWith("CHtmlDisplay id=59649 shown 924,0 100x768", Session.Line(screens[3], "CHtmlDisplay"));
    }

    [Fact]
    public void TheLockDropsTheDrag()
    {
        Session.NewProfile();
        // With the lock set, the drag is dropped and the form keeps its starting width of 512.
        string[] screens = Session.Screens(Session.Run(new Action(() => Module1.SplitterSetLock((CSplitterWndExt*)((nint)Session.Frame + 880), 1)), "drag 250"));
        Assert.StartsWith("FormView id=59648 shown 0,0 512x768", Session.Line(Last(screens), "FormView"));
    }

    [Fact]
    public void TheTimerLaysTheClientOutAgain()
    {
        Session.NewProfile();
        string[] screens = Session.Screens(Session.Run(new Action(() =>
        {
            CWnd* splitter = (CWnd*)((nint)Session.Frame + 880);
            Module1.MoveWindow(splitter, 0, 0, 100, 100, 0);
            // SendWndMessage handles the timer message synchronously. The layout therefore runs
            // before the page step prints its screen, which shows the splitter at full size again.
            Module1.SendWndMessage((CWnd*)Session.Frame, Module1.WM_TIMER, 1u, 0);
        }), "page 0"));
        Assert.StartsWith("Splitter id=59648 shown 0,0 1024x768", Session.Line(Last(screens), "Splitter"));
    }

    [Fact]
    public void TheHtmlPaneGivesTheActiveViewBackToTheForm()
    {
        Session.NewProfile();
        // Making HTML pane (0,1) the active view, by the activate step and by SetActiveView alike,
        // is undone back to the form. The scroll step still reaches the HTML pane.
        string[] screens = Session.Screens(Session.Run("activate 0 1",
            new Action(() => Module1.SetActiveView((CFrameWnd*)Session.Frame, (CView*)Module1.GetPane((CSplitterWnd*)((nint)Session.Frame + 880), 0, 1), 0)),
            "scroll"));
        Assert.Contains("active-view=FormView(0,0)", Session.Line(screens[1], "CMainFrame"));
        Assert.Contains("active-view=FormView(0,0)", Session.Line(screens[2], "CMainFrame"));
        Assert.Contains("scroll=10", Session.Line(screens[2], "CHtmlDisplay"));
    }

    /// <summary>A splitter with no window, its column table filled as {min, ideal, current}.</summary>
    private static CSplitterWndExt* Columns(params int[] entries)
    {
        // The table holds three ints per column. The count goes at 128 and the table pointer at
        // 148, a zeroed 12-byte entry goes at 144, and 1 is written at 132.
        var splitter = (CSplitterWndExt*)Module1.@new(224);
        int count = entries.Length / 3;
        int* table = (int*)Module1.calloc((uint)count, 12);
        for (int index = 0; index < entries.Length; index++)
        {
            table[index] = entries[index];
        }
        *(int*)((nint)splitter + 128) = count;
        *(int*)((nint)splitter + 148) = (int)table;
        *(int*)((nint)splitter + 144) = (int)Module1.calloc(1, 12);
        *(int*)((nint)splitter + 132) = 1;
        return splitter;
    }

    /// <summary>
    /// Reads the ideal, which is the middle of a column's three ints.
    /// </summary>
    private static int Ideal(CSplitterWndExt* splitter, int column) => *(int*)(*(int*)((nint)splitter + 148) + column * 12 + 4);

    [Fact]
    public void TheClampCutsOverflowKeepsMinimumsAndWorksOnEachPaneWithTheNext()
    {
        // The expected ideals fit this arithmetic: a pane's current plus the next pane's current,
        // less the next pane's minimum. Here 150 + 100 = 250, and taking away 400 falls below the
        // minimum of 10, so the ideal drops to 10.
        CSplitterWndExt* overflow = Columns(10, 200, 150, 400, 0, 100);
        Module1.SplitterClampPanes(overflow);
        Assert.Equal(10, Ideal(overflow, 0));
        // 300 + 100 = 400, less the next minimum of 100, leaves 300, which cuts the ideal of 350
        // down to 300.
        CSplitterWndExt* cut = Columns(10, 350, 300, 100, 0, 100);
        Module1.SplitterClampPanes(cut);
        Assert.Equal(300, Ideal(cut, 0));
        // 150 + 300 = 450, less 50, leaves 400. That is above the ideal of 200, so the ideal
        // stays.
        CSplitterWndExt* room = Columns(10, 200, 150, 50, 0, 300);
        Module1.SplitterClampPanes(room);
        Assert.Equal(200, Ideal(room, 0));
        // Each pane is clamped against its right neighbour. For the middle pane, 300 + 100 = 400,
        // less 150, gives 250.
        CSplitterWndExt* three = Columns(10, 100, 100, 20, 300, 300, 150, 0, 100);
        Module1.SplitterClampPanes(three);
        Assert.Equal(100, Ideal(three, 0));
        Assert.Equal(250, Ideal(three, 1));
        // A current of -1 on the first pane leaves the middle pane's ideal at 300, although the
        // same numbers otherwise clamp it to 250.
        CSplitterWndExt* unlaid = Columns(10, 100, -1, 20, 300, 300, 150, 0, 100);
        Module1.SplitterClampPanes(unlaid);
        Assert.Equal(300, Ideal(unlaid, 1));
    }
}

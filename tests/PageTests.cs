/*
 * Scripted runs check how the form's controls follow list selections. Selections in picture list
 * 1051 and recipient list 1062 show or hide the edits, and cancelled dialogs add no items. While
 * an email run is set, the Show helpers refuse to show controls, and selections switch the sheet
 * to their own pages.
 */
using System;
using Xunit;

public unsafe class PageTests
{
    [Fact]
    public void PicturesSelectionShowsAndHidesTheFormControls()
    {
        Session.NewProfile();
        // The picture file names are read by the dialogs without a screen of their own. So
        // screens[2] follows the second picture, screens[3] the selection of item 1, and
        // screens[4] the clearing with -1.
        string[] screens = Session.Screens(Session.Run("command 32771", "a.jpg", "command 32771", "b.jpg", "select 1051 1", "select 1051 -1"));
        Assert.Contains("items=[", Session.Line(screens[2], "List id=1051"));
        Assert.EndsWith("b.jpg] selected=-1", Session.Line(screens[2], "List id=1051"));
        foreach (string control in new[] { "Edit id=1055", "Edit id=1106", "Edit id=1107" })
        {
            Assert.True(Session.Shown(screens[3], control));
            Assert.False(Session.Shown(screens[4], control));
        }
    }

    [Fact]
    public void ARecipientEntryFillsTheListAndItsSelectionShowsTheSubject()
    {
        Session.NewProfile();
        // Every step here prints a screen. screens[6] follows the selection in list 1062, and
        // screens[7] follows the return to page 0, which hides the subject edit again.
        string[] screens = Session.Screens(Session.Run("command 32772", "type 1095 Ann", "type 1097 ann@example.org", "click 1", "page 1", "select 1062 0", "page 0"));
        Assert.Contains("items=[Ann | ann@example.org] selected=0", Session.Line(screens[6], "List id=1062"));
        Assert.True(Session.Shown(screens[6], "Edit id=1055"));
        Assert.False(Session.Shown(screens[7], "Edit id=1055"));
    }

    [Fact]
    public void CancelledDialogsAddNothing()
    {
        Session.NewProfile();
        // An empty file name, and a close with button 2, both leave the lists empty.
        string[] screens = Session.Screens(Session.Run("command 32771", "", "command 32772", "type 1095 Ann", "click 2"));
        string last = screens[screens.Length - 1];
        Assert.Contains("items=[] selected=-1", Session.Line(last, "List id=1051"));
        Assert.Contains("items=[] selected=-1", Session.Line(last, "List id=1062"));
    }

    [Fact]
    public void TheRunRuleLetsOnlyHidingThroughDuringARun()
    {
        Session.NewProfile();
        bool? shownWhileRunning = null, hiddenWhileRunning = null, untouchedOtherwise = null, shownAfterStop = null, optionsHidden = null;
        Wnd Subject() => Session.FindWindow(w => w.Id == 1055);
        Session.Run(new Action(() =>
        {
            FormView* view = Session.View;
            Module1.SetRunEmail(1);
            // 5 and 0 are the Win32 show and hide commands. While the run value is 1, only hiding
            // takes effect.
            Module1.ShowSubjectControl(view, 5);
            shownWhileRunning = Subject().Visible;
            Module1.ShowEmailTextControl(view, 0);
            hiddenWhileRunning = !Session.FindWindow(w => w.Id == 1056).Visible;
            Module1.ShowOptionsFirstControl(view, 0);
            Module1.ShowOptionsSecondControl(view, 0);
            optionsHidden = !Session.FindWindow(w => w.Id == 1130).Visible && !Session.FindWindow(w => w.Id == 1131).Visible;
            // Run value 2 also blocks showing, since both hidden controls stay hidden.
            Module1.SetRunEmail(2);
            Module1.ShowSubjectControl(view, 5);
            Module1.ShowEmailTextControl(view, 5);
            untouchedOtherwise = !Subject().Visible && !Session.FindWindow(w => w.Id == 1056).Visible;
            // StopEmailRun lifts the rule, so the subject edit can be shown again.
            Module1.StopEmailRun(view);
            Module1.ShowSubjectControl(view, 5);
            shownAfterStop = Subject().Visible;
        }));
        Assert.False(shownWhileRunning);
        Assert.True(hiddenWhileRunning);
        Assert.True(optionsHidden);
        Assert.True(untouchedOtherwise);
        Assert.True(shownAfterStop);
    }

    [Fact]
    public void SelectionsDuringARunSwitchToTheirPages()
    {
        Session.NewProfile();
        string[] screens = Session.Screens(Session.Run(
            "command 32771", "a.jpg", "command 32772", "type 1095 Ann", "click 1",
            new Action(() => Module1.SetRunEmail(1)),
            "page 2", "select 1051 0", "page 2", "select 1062 0",
            new Action(() =>
            {
                Module1.SetRunEmail(0);
                // The view holds the sheet at 320, and the sheet holds this page at 400. The
                // page's list at 136 gets an item so that list 1069 has something to select.
                CERPage* page = (CERPage*)*(int*)(*(int*)((nint)Session.View + 320) + 400);
                Module1.InsertItem((CListCtrl*)((nint)page + 136), 0, Module1.Text("report"));
            }),
            "page 0", "select 1069 0"));
        int last = screens.Length - 1;
        // Counting back from the last screen: the picture selection shows page 0, the recipient
        // selection page 1, and the 1069 selection page 2.
        Assert.Contains("active-page=0", Session.Line(screens[last - 4], "PropertySheet"));
        Assert.Contains("active-page=1", Session.Line(screens[last - 2], "PropertySheet"));
        Assert.Contains("active-page=2", Session.Line(screens[last], "PropertySheet"));
    }
}

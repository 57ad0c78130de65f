/*
 * Drives the application through Session with steps and checks the text of the screens it records.
 * A step is a menu command, a click on a control ID, typed text, or an Action run between steps.
 * The tests cover the settings dialog's radio groups and how they are saved to the profile, edit
 * limits, the exchange of check boxes and radio groups into dialog members, over-limit validation
 * and the About box.
 */
using System;
using System.IO;
using Xunit;

public unsafe class DialogTests
{
    private static string Last(string[] screens) => screens[screens.Length - 1];

    [Fact]
    public void SettingsShowTheSavedOptionsAndKeepNewOnesAcrossStarts()
    {
        string profile = Session.NewProfile();
        File.WriteAllLines(profile, new[] { "[Settings]", "FirstOption=1", "SecondOption=0" });
        // Opens settings, picks radio 1113 and confirms with 1, then reopens, picks 1046 and
        // cancels with 2, then reopens once more.
        string[] screens = Session.Screens(Session.Run("command 32773", "click 1113", "click 1", "command 32773", "click 1046", "click 2", "command 32773"));
        Assert.Contains("checked=1", Session.Line(screens[1], "Radio id=1047"));
        Assert.Contains("checked=1", Session.Line(screens[1], "Radio id=1112"));
        Assert.Contains("checked=1", Session.Line(screens[4], "Radio id=1113"));
        // The reopened dialog must keep 1047 from the profile and 1113 from the confirmed change,
        // so the cancelled click on 1046 was dropped.
        string reopened = screens[screens.Length - 2];
        Assert.Contains("checked=1", Session.Line(reopened, "Radio id=1047"));
        Assert.Contains("checked=1", Session.Line(reopened, "Radio id=1113"));
        // A second run against the same profile file must show the saved choices again.
        string restarted = Session.Screens(Session.Run("command 32773"))[1];
        Assert.Contains("checked=1", Session.Line(restarted, "Radio id=1047"));
        Assert.Contains("checked=1", Session.Line(restarted, "Radio id=1113"));
        Assert.Contains("SecondOption=1", File.ReadAllText(profile));
    }

    [Theory]
    [InlineData(32774, "1038:50 1039:50 1044:24 1046:50 1092:5")]
    [InlineData(32775, "1100:200 1103:0 1108:400")]
    [InlineData(32776, "1124:50")]
    [InlineData(32777, "1058:950 1098:950")]
    public void EditsKeepNoMoreThanTheirLimitsAndOkAcceptsThem(int command, string limits)
    {
        Session.NewProfile();
        var steps = new System.Collections.Generic.List<object> { "command " + command };
        foreach (string limit in limits.Split(' '))
        {
            // Each limit entry is a control ID and the most characters its edit keeps. 1000
            // characters are typed into each edit, and a limit of 0 expects all 1000 to stay.
            steps.Add("type " + limit.Split(':')[0] + " " + new string('x', 1000));
        }
        steps.Add("click 1");
        string[] screens = Session.Screens(Session.Run(steps.ToArray()));
        // The next-to-last screen is taken before the OK click closes the dialog.
        string typed = screens[screens.Length - 2];
        foreach (string limit in limits.Split(' '))
        {
            int kept = int.Parse(limit.Split(':')[1]);
            Assert.Contains("text=\"" + new string('x', kept == 0 ? 1000 : kept) + "\"", Session.Line(typed, "Edit id=" + limit.Split(':')[0]));
        }
        Assert.DoesNotContain("dialog:", Last(screens));
    }

    [Fact]
    public void CheckBoxesAndRadioGroupsGoToTheMembers()
    {
        Session.NewProfile();
        int check = -1, radio = -1, setupCheck = -1;
        Session.Run("command 32777", "click 1057", "click 1123", new Action(() =>
        {
            Wnd dialog = Session.FindWindow(w => w.Text == "Picture entry");
            Assert.Equal(1, Module1.UpdateData((CWnd*)dialog.Object, 1));
            // UpdateData with 1 copies the controls into the dialog's members. The fields at
            // offsets 124 and 308 hold the check box state and the radio group's index, where 2 is
            // the group's third button.
            check = *(int*)(dialog.Object + 124);
            radio = *(int*)(dialog.Object + 308);
        }), "click 1", "command 32774", "click 1126", new Action(() =>
        {
            Wnd dialog = Session.FindWindow(w => w.Text == "Set up e-mail");
            Module1.UpdateData((CWnd*)dialog.Object, 1);
            setupCheck = *(int*)(dialog.Object + 136);
        }), "click 1");
        Assert.Equal(1, check);
        Assert.Equal(2, radio);
        Assert.Equal(1, setupCheck);
    }

    [Fact]
    public void AValueOverItsLimitShowsTheMessageAndKeepsTheDialogOpen()
    {
        Session.NewProfile();
        string[] screens = Session.Screens(Session.Run("command 32776",
            new Action(() => Session.FindWindow(w => w.Id == 1124).Text = new string('y', 51)),
            "click 1", "click 2"));
        string failed = screens[screens.Length - 2];
        Assert.Contains("message box: \"Enter no more than 50 characters.\"", failed);
        Assert.Contains("Registration code", failed);
        Assert.DoesNotContain("dialog:", Last(screens));
    }

    [Fact]
    public void AboutOpensFromTheApplicationAndCloses()
    {
        Session.NewProfile();
        // The command opens the About dialog, and clicking 1 must close it again.
        string[] screens = Session.Screens(Session.Run("command 57664", "click 1"));
        Assert.Contains("text=\"About\"", screens[1]);
        Assert.DoesNotContain("dialog:", Last(screens));
    }
}

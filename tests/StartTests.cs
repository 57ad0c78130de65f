/*
 * Checks the first screen of a fresh run, and that the frame size follows the PROGRAM_SCREEN
 * environment variable.
 */
using System;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartsIntoTheMainWindowOnPageZero()
    {
        Session.NewProfile();
        // Screen 0 is printed before any step, so it shows the start state. Screens 1 and 2 follow
        // the two page steps.
        string[] screens = Session.Screens(Session.Run("page 1", "page 0"));
        string first = screens[0];
        Assert.Contains("CMainFrame id=0 shown 0,0 1024x768 active-view=FormView(0,0)", first);
        Assert.StartsWith("FormView id=59648 shown 0,0 512x768", Session.Line(first, "FormView"));
        Assert.StartsWith("CHtmlDisplay id=59649 shown 512,0 512x768", Session.Line(first, "CHtmlDisplay"));
        Assert.Contains("hidden", Session.Line(first, "Edit id=1055"));
        Assert.Contains("shown", Session.Line(first, "Edit id=1056"));
        Assert.Contains("hidden", Session.Line(first, "Edit id=1106"));
        Assert.Contains("hidden", Session.Line(first, "Edit id=1107"));
        Assert.Contains("active-page=0", Session.Line(first, "PropertySheet"));
        Assert.Contains("active-page=1", Session.Line(screens[1], "PropertySheet"));
        Assert.Contains("active-page=0", Session.Line(screens[2], "PropertySheet"));
    }

    [Fact]
    public void TheFrameTakesTheScreenSize()
    {
        Session.NewProfile();
        // The variable is process-wide. Tests run one at a time, and the finally block clears it
        // so later runs get the default size.
        Environment.SetEnvironmentVariable("PROGRAM_SCREEN", "800x600");
        try
        {
            Assert.Contains("CMainFrame id=0 shown 0,0 800x600", Session.Screens(Session.Run())[0]);
        }
        finally
        {
            Environment.SetEnvironmentVariable("PROGRAM_SCREEN", null);
        }
    }
}

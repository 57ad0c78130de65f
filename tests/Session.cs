using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the program in this process with scripted input: each step is an input line, or an
/// action run while the program waits for its next line. Returns everything it printed.
/// </summary>
internal sealed class Session : TextReader
{
    private readonly Queue<object> steps;

    private Session(object[] steps)
    {
        this.steps = new Queue<object>(steps);
    }

    public override string ReadLine()
    {
        while (steps.Count > 0)
        {
            object step = steps.Dequeue();
            if (step is Action action)
            {
                action();
                continue;
            }
            return (string)step;
        }
        return null;
    }

    public static string Run(params object[] steps)
    {
        TextReader input = Console.In;
        TextWriter output = Console.Out;
        var printed = new StringWriter();
        Console.SetIn(new Session(steps));
        Console.SetOut(printed);
        try
        {
            Assert.Equal(0, Module1.Main());
        }
        finally
        {
            Console.SetIn(input);
            Console.SetOut(output);
        }
        return printed.ToString();
    }

    /// <summary>The screens printed, in order.</summary>
    public static string[] Screens(string printed) => printed.Split(new[] { "screen:\n" }, StringSplitOptions.None).Skip(1).ToArray();

    /// <summary>The line of a screen that starts (after its indent) with the given text.</summary>
    public static string Line(string screen, string start) => screen.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith(start)) ?? "";

    /// <summary>The first live window that matches, by handle.</summary>
    public static Wnd FindWindow(Func<Wnd, bool> match)
    {
        for (int handle = 1; handle < 100000; handle++)
        {
            Wnd wnd = Native.Window(handle);
            if (wnd != null && match(wnd))
            {
                return wnd;
            }
        }
        return null;
    }

    /// <summary>The main frame of the running program.</summary>
    public static unsafe CMainFrame* Frame => (CMainFrame*)Native.GetMainWnd((CWinApp*)Module1.theApp);

    /// <summary>The form view, pane (0,0) of the frame's splitter.</summary>
    public static unsafe FormView* View => (FormView*)Module1.GetPane((CSplitterWnd*)((nint)Frame + 880), 0, 0);

    public static bool Shown(string screen, string start) => Line(screen, start).Contains(" shown ");

    /// <summary>A fresh profile file for the run.</summary>
    public static string NewProfile()
    {
        string path = Path.GetTempFileName();
        File.Delete(path);
        Environment.SetEnvironmentVariable("PROGRAM_PROFILE", path);
        return path;
    }
}

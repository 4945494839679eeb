using System;
using System.Drawing;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: Xunit.TestFramework("GdiPlusFirstTestFramework", "tests")]

/// <summary>
/// xUnit's own test framework, which starts GDI+ before any test makes a control. Under Mono,
/// GDI+ opens the X display and closes it again as it starts, and Windows Forms opens it at once
/// after that; Debian's Xvfb, when it wakes late, can drop that second connection, and then no
/// control can be made in the whole run. Started while DISPLAY is unset, GDI+ opens no display.
/// </summary>
public class GdiPlusFirstTestFramework : XunitTestFramework
{
    public GdiPlusFirstTestFramework(IMessageSink messageSink)
        : base(messageSink)
    {
        string display = Environment.GetEnvironmentVariable("DISPLAY");
        Environment.SetEnvironmentVariable("DISPLAY", null);
        new Bitmap(1, 1).Dispose();
        Environment.SetEnvironmentVariable("DISPLAY", display);
    }
}

/*
 * Drives an AxKiwiObject made by ComHost through its version, sign-in and sign-out, launching the
 * app, and sending commands. It then reads the wrapped KiwiObject to see which commands and polls
 * reached it. Each test gets a new wrapper in the kiwi field.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using AxkiwiPluginLib;
using kiwiPluginLib;
using Xunit;

/// <summary>
/// Version, sign-in, the app and talking to it through an AxKiwiObject made by ComHost.
/// </summary>
public class KiwiObjectTests
{
    private readonly AxKiwiObject kiwi = ComHost.Create<AxKiwiObject>();

    private KiwiObject App
    {
        // Calls AxHost.GetOcx through reflection with both public and non-public flags, then casts
        // the result so that ReceivedCommands and PollCount can be read.
        get { return (KiwiObject)typeof(AxHost).GetMethod("GetOcx", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this.kiwi, null); }
    }

    [Fact]
    public void VersionIsTheStandInAssemblys()
    {
        // The reported version must match the version of the assembly that defines KiwiObject.
        Assert.Equal(typeof(KiwiObject).Assembly.GetName().Version.ToString(), this.kiwi.getVersion());
    }

    [Fact]
    public void SignsInAndOut()
    {
        Assert.Equal(1, this.kiwi.setAccessToken("token", "alice"));
        Assert.Equal("alice", this.kiwi.getUserID());
        // An empty token or an empty user ID is refused with 0, and the user already signed in
        // stays signed in.
        Assert.Equal(0, this.kiwi.setAccessToken("", "bob"));
        Assert.Equal(0, this.kiwi.setAccessToken("token", ""));
        Assert.Equal("alice", this.kiwi.getUserID());
        // logout signs out only when the ID matches the current user; any other ID does nothing.
        this.kiwi.logout("bob");
        Assert.Equal("alice", this.kiwi.getUserID());
        this.kiwi.logout("alice");
        Assert.Equal("", this.kiwi.getUserID());
    }

    [Fact]
    public void LaunchesTheApp()
    {
        Assert.Equal(0, this.kiwi.isAppRunning());
        Assert.Equal(0, this.kiwi.isAppDocked());
        this.kiwi.launchApp();
        Assert.Equal(1, this.kiwi.isAppRunning());
        Assert.Equal(1, this.kiwi.isAppDocked());
    }

    [Fact]
    public void TalksToTheRunningAppOnly()
    {
        // Before launchApp, this command and this poll are both dropped: the final asserts expect
        // only the two later commands and a PollCount of 2, out of three forcePoll calls.
        this.kiwi.transmitCommand("early", "lost");
        this.kiwi.forcePoll();
        this.kiwi.launchApp();
        this.kiwi.transmitCommand("open", "a.doc");
        this.kiwi.transmitCommand("close", "b.doc");
        this.kiwi.forcePoll();
        this.kiwi.forcePoll();
        // Commands arrive in the order they were sent, each as a pair of command and argument.
        Assert.Equal(new[] { new KeyValuePair<string, string>("open", "a.doc"), new KeyValuePair<string, string>("close", "b.doc") }, this.App.ReceivedCommands);
        Assert.Equal(2, this.App.PollCount);
    }
}

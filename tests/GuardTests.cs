/*
 * Checks that each ActiveX wrapper, when made with new and never attached, throws
 * AxHost.InvalidActiveXStateException on a property get, a property set or a method call. The
 * exception's text must name the kind of access and the member. The assembly attribute turns off
 * parallel runs for every test class in the assembly, not just this one.
 */
using System;
using System.Windows.Forms;
using AxCHILKATCERTIFICATELib;
using AxkiwiPluginLib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The one check the wrappers make: a call before the control is attached throws, naming the
/// member and the kind of access.
/// </summary>
public class GuardTests
{
    /// <summary>
    /// The whole ToString of the exception is compared, so the expected text must be the exact
    /// access-kind and member pair, not a part of the message.
    /// </summary>
    private static void AssertThrows(string expected, Action call)
    {
        AxHost.InvalidActiveXStateException exception = Assert.Throws<AxHost.InvalidActiveXStateException>(call);
        Assert.Equal(expected, exception.ToString());
    }

    [Fact]
    public void KiwiObjectThrowsBeforeAttach()
    {
        AxKiwiObject kiwi = new AxKiwiObject();
        AssertThrows("Invoke:getVersion", () => kiwi.getVersion());
        AssertThrows("Invoke:transmitCommand", () => kiwi.transmitCommand("a", "b"));
    }

    [Fact]
    public void CertificateThrowsBeforeAttach()
    {
        AxChilkatCert certificate = new AxChilkatCert();
        // A bare property read cannot be a statement, so ToString is added to make the lambda a
        // valid Action; the getter throws before ToString runs.
        AssertThrows("PropertyGet:SubjectCN", () => certificate.SubjectCN.ToString());
        AssertThrows("PropertySet:VerboseLogging", () => certificate.VerboseLogging = 1);
        AssertThrows("Invoke:LoadFromFile", () => certificate.LoadFromFile("x.cer"));
    }

    [Fact]
    public void PublicKeyThrowsBeforeAttach()
    {
        AxpublicKey key = new AxpublicKey();
        AssertThrows("PropertyGet:LastErrorText", () => key.LastErrorText.ToString());
        AssertThrows("PropertySet:DebugLogFilePath", () => key.DebugLogFilePath = "log.txt");
        AssertThrows("Invoke:GetOpenSslPem", () => key.GetOpenSslPem());
    }

    [Fact]
    public void CspThrowsBeforeAttach()
    {
        AxChilkatCSP csp = new AxChilkatCSP();
        AssertThrows("PropertyGet:NumHashAlgorithms", () => csp.NumHashAlgorithms.ToString());
        AssertThrows("PropertySet:ProviderName", () => csp.ProviderName = "p");
        AssertThrows("Invoke:Initialize", () => csp.Initialize());
    }
}

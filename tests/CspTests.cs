/*
 * Tests a certificate-library CSP control made by ComHost. Each test picks a provider and calls
 * Initialize, which loads that provider's algorithm lists. It then checks names and bit sizes,
 * picking algorithms by name, listing key containers, and the XML that Serialize builds. Every
 * test uses the control in the csp field. xUnit creates a new class instance for each test, so no
 * provider choice carries over from one test to the next. A failed call returns 0 and puts the
 * method's name at the start of LastErrorText.
 */
using System;
using System.IO;
using System.Linq;
using AxCHILKATCERTIFICATELib;
using Xunit;

/// <summary>
/// Providers, their algorithms, key containers and serializing through an AxChilkatCSP made by ComHost.
/// </summary>
public class CspTests
{
    private readonly AxChilkatCSP csp = ComHost.Create<AxChilkatCSP>();

    /// <summary>
    /// The SetProvider methods report through a ref int instead of a return value, so this delegate
    /// type is needed to store them in a table.
    /// </summary>
    private delegate void SetProvider(ref int success);

    [Fact]
    public void ChoosesAndInitializesEachProvider()
    {
        // Each entry holds a setter bound to this.csp, the ProviderName it should set, and the
        // ProviderType that Initialize should then report.
        Tuple<SetProvider, string, int>[] providers =
        {
            Tuple.Create<SetProvider, string, int>(this.csp.SetProviderMicrosoftBase, "Microsoft Base Cryptographic Provider v1.0", 1),
            Tuple.Create<SetProvider, string, int>(this.csp.SetProviderMicrosoftEnhanced, "Microsoft Enhanced Cryptographic Provider v1.0", 1),
            Tuple.Create<SetProvider, string, int>(this.csp.SetProviderMicrosoftStrong, "Microsoft Strong Cryptographic Provider", 1),
            Tuple.Create<SetProvider, string, int>(this.csp.SetProviderMicrosoftRsaAes, "Microsoft Enhanced RSA and AES Cryptographic Provider", 24),
        };
        foreach (Tuple<SetProvider, string, int> provider in providers)
        {
            // success starts at 0, so a setter that never writes it fails the check below.
            int success = 0;
            provider.Item1(ref success);
            Assert.Equal(1, success);
            Assert.Equal(provider.Item2, this.csp.ProviderName);
            // ProviderType is checked only after Initialize, so the type comes from the provider
            // that was loaded, not from the setter.
            Assert.Equal(1, this.csp.Initialize());
            Assert.Equal(provider.Item3, this.csp.ProviderType);
        }
        // Setting ProviderName directly performs no check at that point; the bad name is only
        // caught by Initialize, which returns 0 and names the provider in LastErrorText.
        this.csp.ProviderName = "No Such Provider";
        Assert.Equal(0, this.csp.Initialize());
        Assert.Equal("Initialize: There is no provider named No Such Provider.", this.csp.LastErrorText);
    }

    [Fact]
    public void ListsTheProvidersAlgorithms()
    {
        this.csp.ProviderName = "Microsoft Base Cryptographic Provider v1.0";
        this.csp.Initialize();
        // Indexes run from 0 to NumEncryptAlgorithms - 1, and each name is joined to its bit
        // count, so the base provider must list exactly these three, in this order.
        Assert.Equal(new[] { "RC2 40", "RC4 40", "DES 56" }, Enumerable.Range(0, this.csp.NumEncryptAlgorithms).Select(i => this.csp.NthEncryptionAlgorithm(i) + " " + this.csp.NthEncryptionNumBits(i)));
        Assert.Equal("RSA_KEYX 512", this.csp.NthKeyExchangeAlgorithm(0) + " " + this.csp.NthKeyExchangeNumBits(0));
        int success = 0;
        // After a provider switch, Initialize must run again before the algorithm lists reflect
        // the new provider.
        this.csp.SetProviderMicrosoftRsaAes(ref success);
        this.csp.Initialize();
        Assert.Equal(10, this.csp.NumHashAlgorithms);
        Assert.Equal("SHA-512 512", this.csp.NthHashAlgorithmName(9) + " " + this.csp.NthHashNumBits(9));
        Assert.Equal("AES 256 256", this.csp.NthEncryptionAlgorithm(7) + " " + this.csp.NthEncryptionNumBits(7));
        Assert.Equal(1, this.csp.NumKeyExchangeAlgorithms);
        Assert.Equal(1, this.csp.NumSignatureAlgorithms);
        Assert.Equal("RSA_SIGN 1024", this.csp.NthSignatureAlgorithm(0) + " " + this.csp.NthSignatureNumBits(0));
        // Index 8 gives null instead of throwing, while index 7 above is a real entry.
        Assert.Null(this.csp.NthEncryptionAlgorithm(8));
    }

    [Fact]
    public void PicksAlgorithms()
    {
        int success = 0;
        this.csp.SetProviderMicrosoftRsaAes(ref success);
        this.csp.Initialize();
        // The name match ignores case, but the bit count must also match, so the same AES 128
        // asked at 256 bits gives 0.
        Assert.Equal(1, this.csp.HasEncryptAlgorithm("aes 128", 128));
        Assert.Equal(0, this.csp.HasEncryptAlgorithm("AES 128", 256));
        Assert.Equal(1, this.csp.HasHashAlgorithm("sha-256", 256));
        // Selection also ignores case; the stored name comes back in the provider's own casing, so
        // "aes 256" reads back as "AES 256".
        Assert.Equal(1, this.csp.SetEncryptAlgorithm("aes 256"));
        Assert.Equal(1, this.csp.SetHashAlgorithm("SHA-384"));
        // Comparing two object arrays checks all six properties in one assert; the numbers are the
        // IDs the control reports for the chosen algorithms.
        Assert.Equal(new object[] { "AES 256", 256, 0x6610, "SHA-384", 384, 0x800d }, new object[] { this.csp.EncryptAlgorithm, this.csp.EncryptNumBits, this.csp.EncryptAlgorithmID, this.csp.HashAlgorithm, this.csp.HashNumBits, this.csp.HashAlgorithmID });
        this.csp.SetProviderMicrosoftBase(ref success);
        this.csp.Initialize();
        // The base provider has no AES 256 entry, so selecting it fails after the switch even
        // though it worked a moment before.
        Assert.Equal(0, this.csp.SetEncryptAlgorithm("AES 256"));
        Assert.StartsWith("SetEncryptAlgorithm: ", this.csp.LastErrorText);
        Assert.Equal(0, this.csp.HasHashAlgorithm("SHA-256", 256));
    }

    [Fact]
    public void ListsKeyContainers()
    {
        // The two user containers are written b before a, so the sorted result below shows that
        // the listing orders names itself; the machine container goes to the shared store.
        string[] written = { Pki.WriteContainer("csp-test-b", Pki.LeafKey, false), Pki.WriteContainer("csp-test-a", Pki.CaKey, false), Pki.WriteContainer("csp-test-machine", Pki.CaKey, true) };
        try
        {
            string[] user = Enumerable.Range(0, this.csp.NumKeyContainers).Select(this.csp.NthKeyContainerName).ToArray();
            // Only names with this test's prefix are compared, because the user store may hold
            // other containers.
            Assert.Equal(new[] { "csp-test-a", "csp-test-b" }, user.Where(name => name.StartsWith("csp-test-")));
            // The whole listing is in ordinal order, not just the entries this test wrote.
            Assert.Equal(user.OrderBy(name => name, StringComparer.Ordinal), user);
            // GetKeyContainerNames gives the same names joined by newlines.
            Assert.Equal(string.Join("\n", user), this.csp.GetKeyContainerNames().ToString());
            // With MachineKeyset at 1 the listing reads the machine store, so only the machine
            // container appears among the test names.
            this.csp.MachineKeyset = 1;
            Assert.Equal(new[] { "csp-test-machine" }, this.csp.GetKeyContainerNames().ToString().Split('\n').Where(name => name.StartsWith("csp-test-")));
        }
        finally
        {
            // The deletes sit in finally, so a failed assert still removes the container files.
            Array.ForEach(written, File.Delete);
        }
    }

    [Fact]
    public void SerializesTheChoices()
    {
        int success = 0;
        this.csp.SetProviderMicrosoftEnhanced(ref success);
        this.csp.Initialize();
        // The return values are not checked; the serialized XML shows whether both selections took
        // effect.
        this.csp.SetEncryptAlgorithm("3DES");
        this.csp.SetHashAlgorithm("SHA-1");
        this.csp.KeyContainerName = "signing";
        this.csp.MachineKeyset = 1;
        // Elements come in a fixed order: provider, type, container, machine flag, then the
        // encryption and hash names.
        Assert.Equal(
            "<csp><provider>Microsoft Enhanced Cryptographic Provider v1.0</provider><providerType>1</providerType><keyContainer>signing</keyContainer><machineKeyset>1</machineKeyset><encryptAlgorithm>3DES</encryptAlgorithm><hashAlgorithm>SHA-1</hashAlgorithm></csp>",
            this.csp.Serialize());
    }
}

using System.IO;
using System.Security.Cryptography.X509Certificates;
using AxCHILKATCERTIFICATELib;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Pkcs;
using Xunit;

/// <summary>
/// PFX files, the private key and key containers through an AxChilkatCert made by ComHost.
/// </summary>
public class CertificateKeyTests
{
    private readonly AxChilkatCert certificate = ComHost.Create<AxChilkatCert>();

    public CertificateKeyTests()
    {
        this.certificate.LoadFromBinary(Pki.Leaf.GetEncoded());
    }

    [Fact]
    public void WritesAndReadsPfx()
    {
        string pfx = Path.Combine(Pki.Folder, "leaf.pfx");
        Assert.Equal(0, this.certificate.ExportToPfxFile(pfx, "secret", 0));
        Assert.StartsWith("ExportToPfxFile: ", this.certificate.LastErrorText);
        this.certificate.SetPrivateKeyPem(PemOf(Pki.LeafKey.Private));
        Pki.InStore(StoreName.Root, () => Assert.Equal(1, this.certificate.ExportToPfxFile(pfx, "secret", 1)), Pki.Ca);
        Pkcs12Store written = new Pkcs12StoreBuilder().Build();
        written.Load(File.OpenRead(pfx), "secret".ToCharArray());
        Assert.Equal(2, written.GetCertificateChain("certificate").Length);
        Assert.True(new X509Certificate2(pfx, "secret").HasPrivateKey);

        AxChilkatCert loaded = ComHost.Create<AxChilkatCert>();
        Assert.Equal(1, loaded.LoadPfxFile(pfx, "secret"));
        Assert.Equal("leaf.example", loaded.SubjectCN);
        Assert.Equal(1, loaded.HasPrivateKey());
        loaded.LoadFromBinary(Pki.Ca.GetEncoded());
        Assert.Equal(1, loaded.LoadPfxData(File.ReadAllBytes(pfx), "secret"));
        Assert.Equal(1, loaded.HasPrivateKey());
        Assert.Equal(0, loaded.LoadPfxData(File.ReadAllBytes(pfx), "wrong"));
        Assert.StartsWith("LoadPfxData: ", loaded.LastErrorText);
    }

    [Fact]
    public void MovesThePrivateKey()
    {
        Assert.Equal(0, this.certificate.HasPrivateKey());
        Assert.Null(this.certificate.ExportPrivateKey());
        Assert.Equal(0, this.certificate.SetPrivateKeyPem(PemOf(Pki.CaKey.Private)));
        Assert.Contains("does not match", this.certificate.LastErrorText);
        Assert.Equal(1, this.certificate.SetPrivateKeyPem(PemOf(Pki.LeafKey.Private)));
        Assert.Equal(1, this.certificate.PrivateKeyExportable);
        string pkcs8 = this.certificate.GetPrivateKeyPem();
        Assert.StartsWith("-----BEGIN PRIVATE KEY-----", pkcs8);

        AxChilkatCert other = ComHost.Create<AxChilkatCert>();
        other.LoadFromBinary(Pki.IssueLeaf(0x1002).GetEncoded());
        Assert.Equal(1, other.SetPrivateKeyPem(pkcs8));
        Assert.Equal(pkcs8, other.GetPrivateKeyPem());
        other.LoadFromBinary(Pki.IssueLeaf(0x1003).GetEncoded());
        Assert.Equal(0, other.HasPrivateKey());
        Assert.Equal(1, other.SetPrivateKey(this.certificate.ExportPrivateKey()));
        Assert.Equal(pkcs8, other.GetPrivateKeyPem());
        other.LoadFromBinary(Pki.Ca.GetEncoded());
        Assert.Equal(0, other.SetPrivateKey(this.certificate.ExportPrivateKey()));
        Assert.Equal(0, other.HasPrivateKey());
    }

    [Fact]
    public void LinksAKeyContainer()
    {
        string container = Pki.WriteContainer("leaf-container", Pki.LeafKey, false);
        try
        {
            Assert.Equal(0, this.certificate.HasKeyContainer);
            Assert.Equal(1, this.certificate.LinkPrivateKey("leaf-container", 0, 1));
            Assert.Equal(1, this.certificate.HasKeyContainer);
            Assert.Equal("leaf-container", this.certificate.KeyContainerName);
            Assert.Equal("Microsoft Enhanced Cryptographic Provider v1.0", this.certificate.CspName);
            Assert.Equal(0, this.certificate.MachineKeyset);
            Assert.Equal(1, this.certificate.HasPrivateKey());
            Assert.Equal(0, this.certificate.LinkPrivateKey("leaf-container", 1, 1));
            Assert.Equal(0, this.certificate.LinkPrivateKey("no-such-container", 0, 1));
            Assert.Contains("no-such-container", this.certificate.LastErrorText);
        }
        finally
        {
            File.Delete(container);
        }
    }

    private static string PemOf(object key)
    {
        StringWriter writer = new StringWriter();
        new PemWriter(writer).WriteObject(key);
        return writer.ToString();
    }
}

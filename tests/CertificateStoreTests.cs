using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using AxCHILKATCERTIFICATELib;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.X509;
using Xunit;
using X509Certificate = Org.BouncyCastle.X509.X509Certificate;

/// <summary>
/// Finding certificates, their issuer chain and revocation through an AxChilkatCert made by ComHost,
/// with the current user's stores.
/// </summary>
public class CertificateStoreTests
{
    private readonly AxChilkatCert certificate = ComHost.Create<AxChilkatCert>();

    [Fact]
    public void FindsInTheStore()
    {
        Pki.InStore(StoreName.My, () =>
        {
            Assert.Equal(1, this.certificate.LoadByCommonName("leaf.example"));
            Assert.Equal("1001", this.certificate.SerialNumber);
            this.certificate.LoadFromBinary(Pki.Ca.GetEncoded());
            Assert.Equal(1, this.certificate.LoadByEmailAddress("ALT@example.com"));
            Assert.Equal("leaf.example", this.certificate.SubjectCN);
            this.certificate.LoadFromBinary(Pki.Ca.GetEncoded());
            Assert.Equal(1, this.certificate.LoadByEmailAddress("web@example.com"));
            Assert.Equal("leaf.example", this.certificate.SubjectCN);
            this.certificate.LoadFromBinary(Pki.Ca.GetEncoded());
            Assert.Equal(1, this.certificate.LoadByIssuerAndSerialNumber("Test CA", "1001"));
            Assert.Equal("leaf.example", this.certificate.SubjectCN);
            Assert.Equal(0, this.certificate.LoadByIssuerAndSerialNumber("Test CA", "1002"));
            Assert.Equal(0, this.certificate.LoadByCommonName("nobody.example"));
            Assert.StartsWith("LoadByCommonName: ", this.certificate.LastErrorText);
        }, Pki.Leaf);
    }

    [Fact]
    public void FollowsTheIssuerChain()
    {
        this.certificate.LoadFromBinary(Pki.Leaf.GetEncoded());
        Assert.Null(this.certificate.FindIssuer());
        Assert.Equal(0, this.certificate.SignatureVerified);
        Assert.Equal(0, this.certificate.TrustedRoot);
        Pki.InStore(StoreName.My, () =>
        {
            Assert.Equal("Test CA", this.certificate.FindIssuer().SubjectCN);
            Assert.Equal(1, this.certificate.SignatureVerified);
            Assert.Equal(0, this.certificate.TrustedRoot);
        }, Pki.Ca);
        Pki.InStore(StoreName.Root, () =>
        {
            Assert.Equal(1, this.certificate.TrustedRoot);
            Assert.Equal(0, this.certificate.SelfSigned);
            Assert.Equal(0, this.certificate.IsRoot);
            this.certificate.LoadFromBinary(Pki.Ca.GetEncoded());
            Assert.Equal(Pki.Ca.GetEncoded(), (byte[])this.certificate.FindIssuer().ExportCertDer());
            Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { this.certificate.SignatureVerified, this.certificate.SelfSigned, this.certificate.IsRoot, this.certificate.TrustedRoot });
        }, Pki.Ca);

        // Two cross-certificates that name each other as issuer: the walk stops instead of circling.
        X509Certificate crossed = Pki.Issue(Pki.CaName, Pki.CaKey.Public, 21, Pki.NotAfter, generator => generator.SetIssuerDN(new X509Name("CN=Bridge CA")));
        X509Certificate bridge = Pki.Issue("CN=Bridge CA", Pki.CaKey.Public, 22, Pki.NotAfter, generator => { });
        this.certificate.LoadFromBinary(Pki.Leaf.GetEncoded());
        Pki.InStore(StoreName.CertificateAuthority, () => Assert.True(Task.Run(() => Assert.Equal(0, this.certificate.TrustedRoot)).Wait(TimeSpan.FromSeconds(20))), crossed, bridge);
    }

    [Fact]
    public void ChecksRevocation()
    {
        this.certificate.LoadFromBinary(Pki.Ca.GetEncoded());
        Assert.Equal("", this.certificate.OcspUrl);
        Assert.Equal(-1, this.certificate.CheckRevoked());
        this.certificate.LoadFromBinary(Pki.IssueLeaf(0x1002).GetEncoded());
        Assert.Equal("http://ocsp.example/", this.certificate.OcspUrl);
        File.WriteAllText(Pki.CrlPath, "not a CRL");
        Assert.Equal(-1, this.certificate.CheckRevoked());
        Assert.StartsWith("CheckRevoked: ", this.certificate.LastErrorText);

        X509V2CrlGenerator generator = new X509V2CrlGenerator();
        generator.SetIssuerDN(Pki.Ca.SubjectDN);
        generator.SetThisUpdate(DateTime.UtcNow);
        generator.AddCrlEntry(BigInteger.ValueOf(0x1002), DateTime.UtcNow, CrlReason.KeyCompromise);
        File.WriteAllBytes(Pki.CrlPath, generator.Generate(new Asn1SignatureFactory("SHA256WithRSA", Pki.CaKey.Private)).GetEncoded());
        Assert.Equal(1, this.certificate.CheckRevoked());
        Assert.Equal(1, this.certificate.Revoked);
        this.certificate.LoadFromBinary(Pki.Leaf.GetEncoded());
        Assert.Equal(0, this.certificate.CheckRevoked());
        Assert.Equal(0, this.certificate.Revoked);
    }
}

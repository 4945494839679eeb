using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using AxCHILKATCERTIFICATELib;
using CHILKATCERTIFICATELib;
using Org.BouncyCastle.Asn1.X509;
using Xunit;

/// <summary>
/// Loading a certificate, reading and exporting it, and the diagnostics through an AxChilkatCert
/// made by ComHost.
/// </summary>
public class CertificateTests
{
    private readonly AxChilkatCert certificate = ComHost.Create<AxChilkatCert>();

    [Fact]
    public void LoadsFromPemAndDerFiles()
    {
        Assert.Equal(1, this.certificate.LoadFromFile(Pki.Write("leaf.pem", Encoding.ASCII.GetBytes(Pki.Pem("CERTIFICATE", Pki.Leaf.GetEncoded())))));
        Assert.Equal("leaf.example", this.certificate.SubjectCN);
        Assert.Equal(1, this.certificate.LoadFromFile(Pki.Write("ca.cer", Pki.Ca.GetEncoded())));
        Assert.Equal("Test CA", this.certificate.SubjectCN);
    }

    [Fact]
    public void LoadsFromMemory()
    {
        Assert.Equal(1, this.certificate.LoadFromBase64(Convert.ToBase64String(Pki.Leaf.GetEncoded())));
        Assert.Equal("leaf.example", this.certificate.SubjectCN);
        Assert.Equal(1, this.certificate.LoadFromBinary(Pki.Ca.GetEncoded()));
        Assert.Equal("Test CA", this.certificate.SubjectCN);
        Assert.Equal(1, this.certificate.SetFromEncoded(Convert.ToBase64String(Pki.Expired.GetEncoded())));
        Assert.Equal("Old Signer", this.certificate.SubjectCN);
    }

    [Fact]
    public void ReadsSubjectIssuerAndIdentity()
    {
        this.certificate.LoadFromBinary(Pki.Leaf.GetEncoded());
        Assert.Equal(
            new[] { "leaf.example", "Web", "Example", "Leeds", "Yorkshire", "GB", "web@example.com", "Test CA", "", "Security Tests", "", "", "GB", "" },
            new[] { this.certificate.SubjectCN, this.certificate.SubjectOU, this.certificate.SubjectO, this.certificate.SubjectL, this.certificate.SubjectS, this.certificate.SubjectC, this.certificate.SubjectE, this.certificate.IssuerCN, this.certificate.IssuerOU, this.certificate.IssuerO, this.certificate.IssuerL, this.certificate.IssuerS, this.certificate.IssuerC, this.certificate.IssuerE });
        Assert.Equal(Pki.Leaf.SubjectDN.ToString(), this.certificate.SubjectDN);
        Assert.Equal(Pki.Ca.SubjectDN.ToString(), this.certificate.IssuerDN);
        Assert.Equal("1001", this.certificate.SerialNumber);
        Assert.Equal(BitConverter.ToString(SHA1.Create().ComputeHash(Pki.Leaf.GetEncoded())).Replace("-", ""), this.certificate.Sha1Thumbprint);
        Assert.Equal(3, this.certificate.CertVersion);
        Assert.Equal("leaf@example.com,alt@example.com", this.certificate.Rfc822Name);
        this.certificate.LoadFromBinary(Pki.Ca.GetEncoded());
        Assert.Equal("", this.certificate.Rfc822Name);
        Assert.Equal("01", this.certificate.SerialNumber);
    }

    [Fact]
    public void ReadsValidity()
    {
        this.certificate.LoadFromBinary(Pki.Leaf.GetEncoded());
        Assert.Equal(Pki.NotBefore, this.certificate.ValidFrom);
        Assert.Equal(DateTimeKind.Utc, this.certificate.ValidTo.Kind);
        Assert.Equal(Pki.NotAfter, this.certificate.ValidTo);
        Assert.Equal(Pki.NotBefore.ToString("r"), this.certificate.ValidFromStr);
        Assert.Equal(Pki.NotAfter.ToString("r"), this.certificate.ValidToStr);
        Assert.Equal(this.certificate.ValidFromStr, this.certificate.GetValidFromDt().ToString());
        Assert.Equal(this.certificate.ValidToStr, this.certificate.GetValidToDt().ToString());
        Assert.Equal(0, this.certificate.Expired);
        Assert.Equal(0, this.certificate.IsExpired());
        this.certificate.LoadFromBinary(Pki.Expired.GetEncoded());
        Assert.Equal(1, this.certificate.Expired);
        Assert.Equal(1, this.certificate.IsExpired());
    }

    [Fact]
    public void ReadsWhatItIsFor()
    {
        this.certificate.LoadFromBinary(Pki.Leaf.GetEncoded());
        Assert.Equal(new[] { 1, 1, 0, 1, 0 }, this.Purposes());
        Assert.Equal(KeyUsage.DigitalSignature | KeyUsage.KeyEncipherment, this.certificate.IntendedKeyUsage);
        this.certificate.LoadFromBinary(Pki.Expired.GetEncoded());
        Assert.Equal(new[] { 0, 0, 1, 0, 1 }, this.Purposes());
        Assert.Equal(0, this.certificate.IntendedKeyUsage);
        this.certificate.LoadFromBinary(Pki.Ca.GetEncoded());
        Assert.Equal(new[] { 0, 0, 0, 0, 0 }, this.Purposes());
        Assert.Equal(KeyUsage.KeyCertSign | KeyUsage.CrlSign, this.certificate.IntendedKeyUsage);
    }

    [Fact]
    public void Exports()
    {
        this.certificate.LoadFromBinary(Pki.Leaf.GetEncoded());
        byte[] der = Pki.Leaf.GetEncoded();
        Assert.Equal(der, (byte[])this.certificate.ExportCertDer());
        Assert.Equal(Convert.ToBase64String(der), this.certificate.GetEncoded());
        Assert.Equal(der, new Org.BouncyCastle.X509.X509CertificateParser().ReadCertificate(Encoding.ASCII.GetBytes(this.certificate.ExportCertPem())).GetEncoded());
        string xml = this.certificate.ExportCertXml();
        Assert.Contains("<der>" + Convert.ToBase64String(der) + "</der>", xml);
        Assert.Contains("<subject>" + this.certificate.SubjectDN + "</subject>", xml);
        string pemFile = Path.Combine(Pki.Folder, "export.pem");
        Assert.Equal(1, this.certificate.ExportCertPemFile(pemFile));
        Assert.Equal(this.certificate.ExportCertPem(), File.ReadAllText(pemFile));
        Assert.Equal(1, this.certificate.ExportCertDerFile(Path.Combine(Pki.Folder, "export.der")));
        Assert.Equal(der, File.ReadAllBytes(Path.Combine(Pki.Folder, "export.der")));
        Assert.Equal(1, this.certificate.SaveToFile(Path.Combine(Pki.Folder, "saved.cer")));
        Assert.Equal(der, File.ReadAllBytes(Path.Combine(Pki.Folder, "saved.cer")));
        this.certificate.LoadFromBinary(Pki.Ca.GetEncoded());
        Assert.Equal(1, this.certificate.PemFileToDerFile(pemFile, Path.Combine(Pki.Folder, "converted.der")));
        Assert.Equal(der, File.ReadAllBytes(Path.Combine(Pki.Folder, "converted.der")));
        Assert.Equal("Test CA", this.certificate.SubjectCN);
    }

    [Fact]
    public void ReportsItself()
    {
        Assert.Equal(typeof(ChilkatCertClass).Assembly.GetName().Version.ToString(), this.certificate.Version);
        Assert.Equal(0, this.certificate.Silent);
        this.certificate.AvoidWindowsPkAccess = 1;
        Assert.Equal(1, this.certificate.AvoidWindowsPkAccess);
        this.certificate.VerboseLogging = 1;
        this.certificate.LoadFromBinary(Pki.Leaf.GetEncoded());
        Assert.Contains("LoadFromBinary", this.certificate.LastErrorText);
    }

    [Fact]
    public void FailingCallsLeaveTheReason()
    {
        string log = Path.Combine(Pki.Folder, "debug.log");
        this.certificate.DebugLogFilePath = log;
        Assert.Equal(0, this.certificate.LoadFromFile(Path.Combine(Pki.Folder, "missing.cer")));
        Assert.StartsWith("LoadFromFile: ", this.certificate.LastErrorText);
        Assert.Equal(0, this.certificate.LoadFromBinary(Encoding.ASCII.GetBytes("not a certificate")));
        string reason = this.certificate.LastErrorText;
        Assert.StartsWith("LoadFromBinary: ", reason);
        Assert.Equal("<lastError>" + reason + "</lastError>", this.certificate.LastErrorXml);
        Assert.Equal("<p>" + reason + "</p>", this.certificate.LastErrorHtml);
        Assert.Null(this.certificate.ExportCertPem());
        Assert.Equal("ExportCertPem: No certificate is loaded.", this.certificate.LastErrorText);
        Assert.Contains(reason, File.ReadAllText(log));
        Assert.Equal(1, this.certificate.SaveLastError(Path.Combine(Pki.Folder, "error.txt")));
        Assert.Equal("ExportCertPem: No certificate is loaded.", File.ReadAllText(Path.Combine(Pki.Folder, "error.txt")));
        this.certificate.DebugLogFilePath = Path.Combine(Pki.Folder, "no-such-folder", "debug.log");
        Assert.Equal(0, this.certificate.LoadFromFile(Path.Combine(Pki.Folder, "missing.cer")));
        Assert.StartsWith("LoadFromFile: ", this.certificate.LastErrorText);
    }

    private int[] Purposes()
    {
        return new[] { this.certificate.ForServerAuthentication, this.certificate.ForClientAuthentication, this.certificate.ForCodeSigning, this.certificate.ForSecureEmail, this.certificate.ForTimeStamping };
    }
}

/*
 * Checks that an AxpublicKey loads the leaf's RSA public key from five forms: PKCS#1 DER and PEM,
 * SubjectPublicKeyInfo DER and PEM, and .NET XML. Whatever the source, it must give back every
 * form exactly as BouncyCastle and .NET produce them. The reference encodings are static and built
 * once from Pki.LeafKey. Each load uses a new wrapper, so no earlier load can supply the answer.
 * Save-and-load round trips go through files in Pki.Folder. Failures show as 0 or null, with the
 * method's name at the start of LastErrorText.
 */
using System;
using System.IO;
using System.Text;
using AxCHILKATCERTIFICATELib;
using Org.BouncyCastle.Asn1.Sec;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using Xunit;

/// <summary>
/// Loading, reading and saving a public key through an AxpublicKey made by ComHost, and exporting
/// one from an AxChilkatCert.
/// </summary>
public class PublicKeyTests
{
    private static readonly RsaKeyParameters Rsa = (RsaKeyParameters)Pki.LeafKey.Public;

    /// <summary>
    /// PKCS#1 form: only the modulus and exponent, with no algorithm identifier.
    /// </summary>
    private static readonly byte[] RsaDer = new RsaPublicKeyStructure(Rsa.Modulus, Rsa.Exponent).GetDerEncoded();

    /// <summary>
    /// SubjectPublicKeyInfo form: the same key wrapped with its algorithm identifier; the control
    /// calls this the OpenSsl form.
    /// </summary>
    private static readonly byte[] OpenSslDer = SubjectPublicKeyInfoFactory.CreateSubjectPublicKeyInfo(Rsa).GetDerEncoded();

    private static readonly string OpenSslPem = Pki.Pem("PUBLIC KEY", OpenSslDer);

    /// <summary>
    /// ToXmlString(false) writes only the public modulus and exponent, even though it starts from
    /// the private key.
    /// </summary>
    private static readonly string Xml = DotNetUtilities.ToRSA((RsaPrivateCrtKeyParameters)Pki.LeafKey.Private).ToXmlString(false);

    private readonly AxpublicKey key = ComHost.Create<AxpublicKey>();

    [Fact]
    public void LoadsEachFormFromMemoryAndGivesEveryForm()
    {
        Func<AxpublicKey, int>[] loads =
        {
            loading => loading.LoadRsaDer(RsaDer),
            loading => loading.LoadOpenSslDer(OpenSslDer),
            loading => loading.LoadOpenSslPem(OpenSslPem),
            loading => loading.LoadPkcs1Pem(Pki.Pem("RSA PUBLIC KEY", RsaDer)),
            loading => loading.LoadXml(Xml),
        };
        foreach (Func<AxpublicKey, int> load in loads)
        {
            AxpublicKey loaded = ComHost.Create<AxpublicKey>();
            Assert.Equal(1, load(loaded));
            // The DER getters return object, so the result is cast to byte[] for a byte-by-byte
            // comparison.
            Assert.Equal(RsaDer, (byte[])loaded.GetRsaDer());
            Assert.Equal(OpenSslDer, (byte[])loaded.GetOpenSslDer());
            Assert.Equal(OpenSslPem, loaded.GetOpenSslPem());
            Assert.Equal(Xml, loaded.GetXml());
        }
    }

    [Fact]
    public void SavesEachFormToAFileThatLoadsBack()
    {
        // One PEM load supplies all four saves. Each file is then read by a new wrapper and
        // compared as PEM, so a mismatch in any format shows.
        this.key.LoadOpenSslPem(OpenSslPem);
        string folder = Pki.Folder;
        Assert.Equal(1, this.key.SaveRsaDerFile(Path.Combine(folder, "key.rsa.der")));
        Assert.Equal(1, this.key.SaveOpenSslDerFile(Path.Combine(folder, "key.der")));
        Assert.Equal(1, this.key.SaveOpenSslPemFile(Path.Combine(folder, "key.pem")));
        Assert.Equal(1, this.key.SaveXmlFile(Path.Combine(folder, "key.xml")));
        Func<AxpublicKey, int>[] loads =
        {
            loading => loading.LoadRsaDerFile(Path.Combine(folder, "key.rsa.der")),
            loading => loading.LoadOpenSslDerFile(Path.Combine(folder, "key.der")),
            loading => loading.LoadOpenSslPemFile(Path.Combine(folder, "key.pem")),
            loading => loading.LoadXmlFile(Path.Combine(folder, "key.xml")),
        };
        foreach (Func<AxpublicKey, int> load in loads)
        {
            AxpublicKey loaded = ComHost.Create<AxpublicKey>();
            Assert.Equal(1, load(loaded));
            Assert.Equal(OpenSslPem, loaded.GetOpenSslPem());
        }
    }

    [Fact]
    public void CertificateExportsTheKeyItWasIssuedFor()
    {
        AxChilkatCert certificate = ComHost.Create<AxChilkatCert>();
        certificate.LoadFromBinary(Pki.Leaf.GetEncoded());
        // The leaf was issued for LeafKey, so its exported key must give the same PEM.
        Assert.Equal(OpenSslPem, certificate.ExportPublicKey().GetOpenSslPem());
    }

    [Fact]
    public void RefusesWhatItCannotRead()
    {
        // A wrapper with nothing loaded gives null and records why.
        Assert.Null(this.key.GetOpenSslPem());
        Assert.Equal("GetOpenSslPem: No public key is loaded.", this.key.LastErrorText);
        Assert.Equal(0, this.key.LoadOpenSslDer(Encoding.ASCII.GetBytes("garbage")));
        Assert.StartsWith("LoadOpenSslDer: ", this.key.LastErrorText);
        // PEM under the PUBLIC KEY label is refused by the PKCS#1 loader.
        Assert.Equal(0, this.key.LoadPkcs1Pem(OpenSslPem));
        // An RSAKeyValue element with no modulus or exponent is refused.
        Assert.Equal(0, this.key.LoadXml("<RSAKeyValue/>"));

        ECKeyPairGenerator generator = new ECKeyPairGenerator();
        generator.Init(new ECKeyGenerationParameters(SecObjectIdentifiers.SecP256r1, new SecureRandom()));
        byte[] ec = SubjectPublicKeyInfoFactory.CreateSubjectPublicKeyInfo(generator.GenerateKeyPair().Public).GetDerEncoded();
        // A P-256 EC key loads through SubjectPublicKeyInfo and comes back unchanged, but every
        // RSA-only getter or save then fails.
        Assert.Equal(1, this.key.LoadOpenSslDer(ec));
        Assert.Equal(ec, (byte[])this.key.GetOpenSslDer());
        Assert.Null(this.key.GetRsaDer());
        Assert.Equal("GetRsaDer: The public key is not an RSA key.", this.key.LastErrorText);
        Assert.Null(this.key.GetXml());
        Assert.Equal(0, this.key.SaveRsaDerFile(Path.Combine(Pki.Folder, "ec.rsa.der")));
    }
}

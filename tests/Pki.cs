/*
 * Builds a test PKI once per run through static initializers: a 1024-bit RSA CA key, a self-signed
 * CA certificate, a leaf the CA signs, and an expired certificate. Helpers write files into a new
 * temp folder and write key containers into the user or machine folder. Another helper adds
 * certificates to a current-user store only for the length of a test, and one more PEM-encodes
 * DER. Static fields initialize in text order, so CaKey must come before Ca, and LeafKey before
 * Leaf and Expired. CaName is const, so it is ready whenever Issue runs.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities.IO.Pem;
using Org.BouncyCastle.X509;
using X509Certificate = Org.BouncyCastle.X509.X509Certificate;

/// <summary>
/// The keys and certificates the tests make: a CA, a leaf it issued with every extension the
/// certificate control reads, and an expired code-signing certificate without keyUsage.
/// </summary>
internal static class Pki
{
    /// <summary>
    /// A new GUID gives every run its own folder. CreateDirectory makes the folder right away, so
    /// it exists before any file is written.
    /// </summary>
    public static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "security-tests-" + Guid.NewGuid().ToString("N"))).FullName;

    /// <summary>
    /// Only the path is set here; the leaf embeds it as a file URI whether or not a CRL file is
    /// ever written.
    /// </summary>
    public static readonly string CrlPath = Path.Combine(Folder, "ca.crl");

    /// <summary>
    /// Midnight UTC one day back, so the certificates are valid as soon as they are made.
    /// </summary>
    public static readonly DateTime NotBefore = DateTime.UtcNow.Date.AddDays(-1);

    /// <summary>
    /// The CA and the leaf share this end, one year after NotBefore.
    /// </summary>
    public static readonly DateTime NotAfter = NotBefore.AddYears(1);

    public const string CaName = "CN=Test CA,O=Security Tests,C=GB";

    public static readonly AsymmetricCipherKeyPair CaKey = RsaKey();

    /// <summary>
    /// Issue always names CaName as issuer and signs with CaKey, so giving CaName and CaKey.Public
    /// as subject makes this certificate self-signed. Its critical extensions mark it as a CA
    /// allowed to sign certificates and CRLs.
    /// </summary>
    public static readonly X509Certificate Ca = Issue(CaName, CaKey.Public, 1, NotAfter, generator =>
    {
        generator.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(true));
        generator.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.KeyCertSign | KeyUsage.CrlSign));
    });

    public static readonly AsymmetricCipherKeyPair LeafKey = RsaKey();

    /// <summary>
    /// Serial 0x1001; IssueLeaf can make more leaves for the same key with other serials.
    /// </summary>
    public static readonly X509Certificate Leaf = IssueLeaf(0x1001);

    /// <summary>
    /// Its end is one day before load time but still after NotBefore, which is midnight of the day
    /// before, so it has a valid window that has already closed. It has an extended key usage but
    /// no keyUsage.
    /// </summary>
    public static readonly X509Certificate Expired = Issue("CN=Old Signer", LeafKey.Public, 7, DateTime.UtcNow.AddDays(-1), generator =>
        generator.AddExtension(X509Extensions.ExtendedKeyUsage, false, new ExtendedKeyUsage(KeyPurposeID.id_kp_codeSigning, KeyPurposeID.id_kp_timeStamping)));

    public static AsymmetricCipherKeyPair RsaKey()
    {
        RsaKeyPairGenerator generator = new RsaKeyPairGenerator();
        // Each call makes a new 1024-bit pair from a new SecureRandom.
        generator.Init(new KeyGenerationParameters(new SecureRandom(), 1024));
        return generator.GenerateKeyPair();
    }

    /// <summary>
    /// A leaf that the CA issued for LeafKey, naming an OCSP responder and the CA's CRL.
    /// </summary>
    public static X509Certificate IssueLeaf(long serial)
    {
        return Issue("C=GB,ST=Yorkshire,L=Leeds,O=Example,OU=Web,CN=leaf.example,E=web@example.com", LeafKey.Public, serial, NotAfter, generator =>
        {
            generator.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.DigitalSignature | KeyUsage.KeyEncipherment));
            generator.AddExtension(X509Extensions.ExtendedKeyUsage, false, new ExtendedKeyUsage(KeyPurposeID.id_kp_serverAuth, KeyPurposeID.id_kp_clientAuth, KeyPurposeID.id_kp_emailProtection));
            generator.AddExtension(X509Extensions.SubjectAlternativeName, false, new GeneralNames(new[] { new GeneralName(GeneralName.Rfc822Name, "leaf@example.com"), new GeneralName(GeneralName.Rfc822Name, "alt@example.com") }));
            generator.AddExtension(X509Extensions.AuthorityInfoAccess, false, new AuthorityInformationAccess(new AccessDescription(AccessDescription.IdADOcsp, new GeneralName(GeneralName.UniformResourceIdentifier, "http://ocsp.example/"))));
            // new Uri(...).AbsoluteUri turns the local CrlPath into a file: URL for the
            // distribution point.
            generator.AddExtension(X509Extensions.CrlDistributionPoints, false, new CrlDistPoint(new[] { new DistributionPoint(new DistributionPointName(new GeneralNames(new GeneralName(GeneralName.UniformResourceIdentifier, new Uri(CrlPath).AbsoluteUri))), null, null) }));
        });
    }

    /// <summary>
    /// extend runs after the fixed fields are set, so callers only add extensions. Every
    /// certificate is signed with SHA-256 and CaKey's private key, whatever subject or key it
    /// carries.
    /// </summary>
    public static X509Certificate Issue(string subject, AsymmetricKeyParameter publicKey, long serial, DateTime notAfter, Action<X509V3CertificateGenerator> extend)
    {
        X509V3CertificateGenerator generator = new X509V3CertificateGenerator();
        generator.SetSerialNumber(BigInteger.ValueOf(serial));
        generator.SetIssuerDN(new X509Name(CaName));
        generator.SetSubjectDN(new X509Name(subject));
        generator.SetNotBefore(NotBefore);
        generator.SetNotAfter(notAfter);
        generator.SetPublicKey(publicKey);
        extend(generator);
        return generator.Generate(new Asn1SignatureFactory("SHA256WithRSA", CaKey.Private));
    }

    public static string Write(string name, byte[] data)
    {
        // The file goes into Folder under the given name and replaces any file with that name.
        string path = Path.Combine(Folder, name);
        File.WriteAllBytes(path, data);
        return path;
    }

    /// <summary>
    /// Writes a key container of the key-container store, as a caller would, and gives its path.
    /// </summary>
    public static string WriteContainer(string name, AsymmetricCipherKeyPair key, bool machine)
    {
        // machine picks CommonApplicationData instead of the user's ApplicationData. The
        // CHILKATCERTIFICATELib\keys folder below it is created if it is missing.
        string folder = Path.Combine(Environment.GetFolderPath(machine ? Environment.SpecialFolder.CommonApplicationData : Environment.SpecialFolder.ApplicationData), "CHILKATCERTIFICATELib", "keys");
        Directory.CreateDirectory(folder);
        string path = Path.Combine(folder, name + ".xml");
        // ToXmlString(true) includes the private parameters. The cast needs a CRT private key,
        // which RsaKeyPairGenerator produces.
        File.WriteAllText(path, DotNetUtilities.ToRSA((RsaPrivateCrtKeyParameters)key.Private).ToXmlString(true));
        return path;
    }

    /// <summary>
    /// Runs a test with certificates added to one of the current user's stores, and takes them out.
    /// </summary>
    public static void InStore(StoreName name, Action test, params X509Certificate[] certificates)
    {
        X509Store store = new X509Store(name, StoreLocation.CurrentUser);
        store.Open(OpenFlags.ReadWrite);
        // Each BouncyCastle certificate is rebuilt from its DER encoding as an X509Certificate2,
        // the type the store accepts.
        X509Certificate2[] added = Array.ConvertAll(certificates, certificate => new X509Certificate2(certificate.GetEncoded()));
        try
        {
            Array.ForEach(added, store.Add);
            test();
        }
        finally
        {
            // Removing and closing sit in finally, so the store is cleaned even when the test
            // throws.
            Array.ForEach(added, store.Remove);
            store.Close();
        }
    }

    public static string Pem(string type, byte[] der)
    {
        StringWriter writer = new StringWriter();
        // PemWriter uses type as the BEGIN/END label and base64-encodes der between them.
        new PemWriter(writer).WriteObject(new PemObject(type, der));
        return writer.ToString();
    }
}

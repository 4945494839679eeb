// Part of the working replacement for the certificate controls, which can't be had here: the
// certificate control, built on BouncyCastle and the framework's X509Store.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities.Encoders;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.X509.Extension;
using X509Certificate = Org.BouncyCastle.X509.X509Certificate;

namespace CHILKATCERTIFICATELib
{
    /// <summary>
    /// The certificate control (CLSID E2A74106-0416-43d8-8FE8-833E9AD098EA): one certificate and at
    /// most one private key that matches it. Loading replaces both.
    /// </summary>
    [Guid("E2A74106-0416-43d8-8FE8-833E9AD098EA")]
    public class ChilkatCertClass : ControlBase, ChilkatCert
    {
        private X509Certificate certificate;

        private AsymmetricKeyParameter privateKey;

        private string keyContainerName = "";

        private int machineKeyset;

        private int revoked;

        public ChilkatCertClass()
        {
        }

        internal ChilkatCertClass(X509Certificate certificate)
        {
            this.certificate = certificate;
        }

        public string Version
        {
            // Gives the version of the assembly that holds this class, unlike Chilkat, whose
            // Version reports the Chilkat library's own version.
            get { return typeof(ChilkatCertClass).Assembly.GetName().Version.ToString(); }
        }

        public int Silent
        {
            get { return 0; }
        }

        /// <summary>
        /// Kept as set: there is no Windows key access here.
        /// </summary>
        public int AvoidWindowsPkAccess { get; set; }

        public string SubjectCN { get { return this.SubjectPart(X509Name.CN); } }
        public string SubjectOU { get { return this.SubjectPart(X509Name.OU); } }
        public string SubjectO { get { return this.SubjectPart(X509Name.O); } }
        public string SubjectL { get { return this.SubjectPart(X509Name.L); } }
        public string SubjectS { get { return this.SubjectPart(X509Name.ST); } }
        public string SubjectC { get { return this.SubjectPart(X509Name.C); } }
        public string SubjectE { get { return this.SubjectPart(X509Name.EmailAddress); } }
        public string IssuerCN { get { return this.IssuerPart(X509Name.CN); } }
        public string IssuerOU { get { return this.IssuerPart(X509Name.OU); } }
        public string IssuerO { get { return this.IssuerPart(X509Name.O); } }
        public string IssuerL { get { return this.IssuerPart(X509Name.L); } }
        public string IssuerS { get { return this.IssuerPart(X509Name.ST); } }
        public string IssuerC { get { return this.IssuerPart(X509Name.C); } }
        public string IssuerE { get { return this.IssuerPart(X509Name.EmailAddress); } }

        public string SubjectDN
        {
            get { return this.certificate == null ? "" : this.certificate.SubjectDN.ToString(); }
        }

        public string IssuerDN
        {
            get { return this.certificate == null ? "" : this.certificate.IssuerDN.ToString(); }
        }

        public string SerialNumber
        {
            get { return this.certificate == null ? "" : Hex.ToHexString(this.certificate.SerialNumber.ToByteArrayUnsigned()).ToUpperInvariant(); }
        }

        public string Sha1Thumbprint
        {
            get { return this.certificate == null ? "" : Hex.ToHexString(DigestUtilities.CalculateDigest("SHA-1", this.certificate.GetEncoded())).ToUpperInvariant(); }
        }

        public int CertVersion
        {
            get { return this.certificate == null ? 0 : this.certificate.Version; }
        }

        public string Rfc822Name
        {
            get { return this.certificate == null ? "" : string.Join(",", Rfc822Names(this.certificate)); }
        }

        public DateTime ValidFrom
        {
            get { return this.certificate == null ? DateTime.MinValue : this.certificate.NotBefore; }
        }

        public DateTime ValidTo
        {
            get { return this.certificate == null ? DateTime.MinValue : this.certificate.NotAfter; }
        }

        public string ValidFromStr
        {
            get { return this.certificate == null ? "" : new CkDateTime(this.ValidFrom).ToString(); }
        }

        public string ValidToStr
        {
            get { return this.certificate == null ? "" : new CkDateTime(this.ValidTo).ToString(); }
        }

        public int Expired
        {
            get { return this.certificate != null && DateTime.UtcNow > this.certificate.NotAfter ? 1 : 0; }
        }

        public int ForServerAuthentication { get { return this.HasPurpose(KeyPurposeID.id_kp_serverAuth); } }
        public int ForClientAuthentication { get { return this.HasPurpose(KeyPurposeID.id_kp_clientAuth); } }
        public int ForCodeSigning { get { return this.HasPurpose(KeyPurposeID.id_kp_codeSigning); } }
        public int ForSecureEmail { get { return this.HasPurpose(KeyPurposeID.id_kp_emailProtection); } }
        public int ForTimeStamping { get { return this.HasPurpose(KeyPurposeID.id_kp_timeStamping); } }

        /// <summary>
        /// The keyUsage bits as BouncyCastle's KeyUsage values; 0 without the extension.
        /// </summary>
        public int IntendedKeyUsage
        {
            get
            {
                Asn1Object value = this.Extension(X509Extensions.KeyUsage);
                return value == null ? 0 : KeyUsage.GetInstance(value).IntValue;
            }
        }

        public int HasKeyContainer
        {
            get { return this.keyContainerName.Length > 0 ? 1 : 0; }
        }

        public string KeyContainerName
        {
            get { return this.keyContainerName; }
        }

        public string CspName
        {
            get { return this.keyContainerName.Length > 0 ? KeyContainerStore.ProviderName : ""; }
        }

        public int MachineKeyset
        {
            get { return this.machineKeyset; }
        }

        public int PrivateKeyExportable
        {
            // In this stub, any held private key counts as exportable, and GetPrivateKeyPem hands
            // it out. Chilkat reports instead whether the private key is marked as exportable.
            get { return this.HasPrivateKey(); }
        }

        public int SignatureVerified
        {
            get { return this.certificate != null && IssuerOf(this.certificate) != null ? 1 : 0; }
        }

        public int SelfSigned
        {
            get { return this.certificate != null && IsSelfSigned(this.certificate) ? 1 : 0; }
        }

        public int IsRoot
        {
            get { return this.SelfSigned == 1 && this.certificate.GetBasicConstraints() >= 0 ? 1 : 0; }
        }

        /// <summary>
        /// 1 when following the issuers ends at a self-signed certificate in a Root store.
        /// </summary>
        public int TrustedRoot
        {
            get
            {
                X509Certificate last = this.certificate == null ? null : Chain(this.certificate).Last();
                return last != null && IsSelfSigned(last) && StoreCertificates(StoreName.Root).Contains(last) ? 1 : 0;
            }
        }

        public string OcspUrl
        {
            get
            {
                Asn1Object value = this.Extension(X509Extensions.AuthorityInfoAccess);
                if (value == null)
                {
                    return "";
                }
                return AuthorityInformationAccess.GetInstance(value).GetAccessDescriptions()
                    .Where(description => description.AccessMethod.Equals(AccessDescription.IdADOcsp))
                    .Select(description => UriOf(description.AccessLocation))
                    .FirstOrDefault(uri => uri != null) ?? "";
            }
        }

        public int Revoked
        {
            get { return this.revoked == 1 ? 1 : 0; }
        }

        public int LoadFromFile(string filename)
        {
            return this.Call("LoadFromFile", () => this.Load(File.ReadAllBytes(filename)));
        }

        public int LoadFromBase64(string encodedCert)
        {
            return this.Call("LoadFromBase64", () => this.Load(Convert.FromBase64String(encodedCert)));
        }

        public int SetFromEncoded(string encodedCert)
        {
            return this.Call("SetFromEncoded", () => this.Load(Convert.FromBase64String(encodedCert)));
        }

        public int LoadFromBinary(object binaryBlob)
        {
            return this.Call("LoadFromBinary", () => this.Load((byte[])binaryBlob));
        }

        public ICkDateTime GetValidFromDt()
        {
            return this.Call<ICkDateTime>("GetValidFromDt", () => new CkDateTime(this.Loaded.NotBefore), null);
        }

        public ICkDateTime GetValidToDt()
        {
            return this.Call<ICkDateTime>("GetValidToDt", () => new CkDateTime(this.Loaded.NotAfter), null);
        }

        public int IsExpired()
        {
            return this.Call("IsExpired", () => DateTime.UtcNow > this.Loaded.NotAfter ? 1 : 0, 0);
        }

        public string ExportCertPem()
        {
            return this.Call("ExportCertPem", () => Pem("CERTIFICATE", this.Loaded.GetEncoded()), null);
        }

        public object ExportCertDer()
        {
            return this.Call<object>("ExportCertDer", () => this.Loaded.GetEncoded(), null);
        }

        public string GetEncoded()
        {
            return this.Call("GetEncoded", () => Convert.ToBase64String(this.Loaded.GetEncoded()), null);
        }

        public string ExportCertXml()
        {
            return this.Call("ExportCertXml", () =>
            {
                byte[] der = this.Loaded.GetEncoded();
                return new XElement(
                    "certificate",
                    new XElement("subject", this.SubjectDN),
                    new XElement("issuer", this.IssuerDN),
                    new XElement("serialNumber", this.SerialNumber),
                    new XElement("validFrom", this.ValidFromStr),
                    new XElement("validTo", this.ValidToStr),
                    new XElement("sha1Thumbprint", this.Sha1Thumbprint),
                    new XElement("der", Convert.ToBase64String(der))).ToString();
            }, null);
        }

        public int ExportCertPemFile(string filename)
        {
            return this.Call("ExportCertPemFile", () => File.WriteAllText(filename, Pem("CERTIFICATE", this.Loaded.GetEncoded())));
        }

        public int ExportCertDerFile(string filename)
        {
            return this.Call("ExportCertDerFile", () => File.WriteAllBytes(filename, this.Loaded.GetEncoded()));
        }

        public int SaveToFile(string filename)
        {
            return this.Call("SaveToFile", () => File.WriteAllBytes(filename, this.Loaded.GetEncoded()));
        }

        /// <summary>
        /// Converts a PEM certificate file to DER; the loaded certificate stays as it is.
        /// </summary>
        public int PemFileToDerFile(string pemFilename, string derFilename)
        {
            return this.Call("PemFileToDerFile", () => File.WriteAllBytes(derFilename, Parse(File.ReadAllBytes(pemFilename)).GetEncoded()));
        }

        /// <summary>
        /// Loads the entry that has a private key, with that key, else the first certificate.
        /// </summary>
        public int LoadPfxData(object pfxData, string password)
        {
            return this.Call("LoadPfxData", () => this.LoadPfx((byte[])pfxData, password));
        }

        public int LoadPfxFile(string pfxFilename, string password)
        {
            return this.Call("LoadPfxFile", () => this.LoadPfx(File.ReadAllBytes(pfxFilename), password));
        }

        /// <summary>
        /// Writes the certificate and its private key as PKCS#12; includeChain = 1 adds the issuers
        /// as FindIssuer finds them, up to a self-signed one.
        /// </summary>
        public int ExportToPfxFile(string pfxFilename, string password, int includeChain)
        {
            return this.Call("ExportToPfxFile", () =>
            {
                IEnumerable<X509Certificate> certificates = includeChain == 1 ? Chain(this.Loaded) : new[] { this.Loaded };
                AsymmetricKeyEntry key = new AsymmetricKeyEntry(this.HeldKey);
                Pkcs12Store store = new Pkcs12StoreBuilder().SetCertAlgorithm(PkcsObjectIdentifiers.PbeWithShaAnd3KeyTripleDesCbc).Build();
                store.SetKeyEntry("certificate", key, certificates.Select(certificate => new X509CertificateEntry(certificate)).ToArray());
                using (FileStream stream = File.Create(pfxFilename))
                {
                    store.Save(stream, password.ToCharArray(), new SecureRandom());
                }
            });
        }

        public int HasPrivateKey()
        {
            return this.privateKey == null ? 0 : 1;
        }

        public string GetPrivateKeyPem()
        {
            return this.Call("GetPrivateKeyPem", () => Pem("PRIVATE KEY", PrivateKeyInfoFactory.CreatePrivateKeyInfo(this.HeldKey).GetDerEncoded()), null);
        }

        /// <summary>
        /// Takes a PKCS#1 or PKCS#8 PEM private key that matches the certificate's public key.
        /// </summary>
        public int SetPrivateKeyPem(string privKeyPem)
        {
            return this.Call("SetPrivateKeyPem", () =>
            {
                object read = new PemReader(new StringReader(privKeyPem)).ReadObject();
                AsymmetricCipherKeyPair pair = read as AsymmetricCipherKeyPair;
                this.Hold(pair != null ? pair.Private : read as AsymmetricKeyParameter);
            });
        }

        public privateKey ExportPrivateKey()
        {
            return this.Call<privateKey>("ExportPrivateKey", () => new privateKeyClass(this.HeldKey), null);
        }

        public int SetPrivateKey(privateKey privKey)
        {
            return this.Call("SetPrivateKey", () => this.Hold(((privateKeyClass)privKey).Key));
        }

        /// <summary>
        /// Holds the RSA key of the named container when it matches; a container holds one key,
        /// so forSigning changes nothing.
        /// </summary>
        public int LinkPrivateKey(string keyContainerName, int machineKeyset, int forSigning)
        {
            return this.Call("LinkPrivateKey", () =>
            {
                this.Hold(KeyContainerStore.Load(keyContainerName, machineKeyset == 1));
                this.keyContainerName = keyContainerName;
                this.machineKeyset = machineKeyset;
            });
        }

        public publicKey ExportPublicKey()
        {
            return this.Call<publicKey>("ExportPublicKey", () => new publicKeyClass(this.Loaded.GetPublicKey()), null);
        }

        public int LoadByCommonName(string name)
        {
            return this.Call("LoadByCommonName", () => this.LoadFromStore(candidate => Part(candidate.SubjectDN, X509Name.CN) == name));
        }

        /// <summary>
        /// Loads the first certificate whose subject E or rfc822 subjectAltName is the address.
        /// </summary>
        public int LoadByEmailAddress(string emailAddress)
        {
            return this.Call("LoadByEmailAddress", () => this.LoadFromStore(candidate =>
                Rfc822Names(candidate).Concat(new[] { Part(candidate.SubjectDN, X509Name.EmailAddress) })
                    .Contains(emailAddress, StringComparer.OrdinalIgnoreCase)));
        }

        public int LoadByIssuerAndSerialNumber(string issuerCN, string serialNum)
        {
            return this.Call("LoadByIssuerAndSerialNumber", () =>
            {
                BigInteger serial = new BigInteger(serialNum, 16);
                this.LoadFromStore(candidate => Part(candidate.IssuerDN, X509Name.CN) == issuerCN && candidate.SerialNumber.Equals(serial));
            });
        }

        /// <summary>
        /// A new certificate object holding the issuer: this certificate when self-signed, else
        /// the first in the stores whose subject is this issuer and whose key verifies it.
        /// </summary>
        public ChilkatCert FindIssuer()
        {
            return this.Call<ChilkatCert>("FindIssuer", () =>
            {
                X509Certificate issuer = IssuerOf(this.Loaded);
                if (issuer == null)
                {
                    throw new InvalidOperationException("The issuer " + this.certificate.IssuerDN + " is in no store.");
                }
                return new ChilkatCertClass(issuer);
            }, null);
        }

        /// <summary>
        /// Reads the CRL at the first cRLDistributionPoints URI: 1 when the serial is listed, 0
        /// when not, -1 when there is no such URI or the CRL can't be read.
        /// </summary>
        public int CheckRevoked()
        {
            this.revoked = this.Call("CheckRevoked", () =>
            {
                Asn1Object value = this.Extension(X509Extensions.CrlDistributionPoints);
                string uri = value == null ? null : CrlDistPoint.GetInstance(value).GetDistributionPoints()
                    .Where(point => point.DistributionPointName != null && point.DistributionPointName.Type == DistributionPointName.FullName)
                    .SelectMany(point => GeneralNames.GetInstance(point.DistributionPointName.Name).GetNames())
                    .Select(UriOf)
                    .FirstOrDefault(name => name != null);
                if (uri == null)
                {
                    throw new InvalidOperationException("The certificate names no CRL distribution point.");
                }
                using (WebClient client = new WebClient())
                {
                    X509Crl crl = new X509CrlParser().ReadCrl(client.DownloadData(uri));
                    if (crl == null)
                    {
                        throw new InvalidDataException("No CRL at " + uri + ".");
                    }
                    return crl.IsRevoked(this.certificate) ? 1 : 0;
                }
            }, -1);
            return this.revoked;
        }

        private X509Certificate Loaded
        {
            get
            {
                if (this.certificate == null)
                {
                    throw new InvalidOperationException("No certificate is loaded.");
                }
                return this.certificate;
            }
        }

        private AsymmetricKeyParameter HeldKey
        {
            get
            {
                if (this.privateKey == null)
                {
                    throw new InvalidOperationException("The certificate has no private key.");
                }
                return this.privateKey;
            }
        }

        private void Load(byte[] data)
        {
            this.Replace(Parse(data));
        }

        private void Replace(X509Certificate loaded)
        {
            this.certificate = loaded;
            this.privateKey = null;
            this.keyContainerName = "";
            this.machineKeyset = 0;
            this.revoked = 0;
        }

        private void LoadPfx(byte[] data, string password)
        {
            Pkcs12Store store = new Pkcs12StoreBuilder().Build();
            store.Load(new MemoryStream(data), password.ToCharArray());
            string alias = store.Aliases.FirstOrDefault(store.IsKeyEntry) ?? store.Aliases.First(store.IsCertificateEntry);
            this.Replace(store.GetCertificate(alias).Certificate);
            this.privateKey = store.IsKeyEntry(alias) ? store.GetKey(alias).Key : null;
        }

        /// <summary>
        /// Holds a private key that matches the certificate's public key, in place of any other.
        /// </summary>
        private void Hold(AsymmetricKeyParameter key)
        {
            if (key == null || !key.IsPrivate)
            {
                throw new InvalidDataException("No private key was given.");
            }
            AsymmetricKeyParameter publicKey = this.Loaded.GetPublicKey();
            RsaPrivateCrtKeyParameters rsa = key as RsaPrivateCrtKeyParameters;
            ECPrivateKeyParameters ec = key as ECPrivateKeyParameters;
            bool matches = rsa != null
                ? publicKey.Equals(new RsaKeyParameters(false, rsa.Modulus, rsa.PublicExponent))
                : ec != null && publicKey is ECPublicKeyParameters && ec.Parameters.G.Multiply(ec.D).Equals(((ECPublicKeyParameters)publicKey).Q);
            if (!matches)
            {
                throw new InvalidDataException("The private key does not match the certificate's public key.");
            }
            this.privateKey = key;
            this.keyContainerName = "";
            this.machineKeyset = 0;
        }

        private void LoadFromStore(Func<X509Certificate, bool> matches)
        {
            X509Certificate found = StoreCertificates(StoreName.My).FirstOrDefault(matches);
            if (found == null)
            {
                throw new InvalidOperationException("No certificate in the store matches.");
            }
            this.Replace(found);
        }

        private string SubjectPart(DerObjectIdentifier attribute)
        {
            return this.certificate == null ? "" : Part(this.certificate.SubjectDN, attribute);
        }

        private string IssuerPart(DerObjectIdentifier attribute)
        {
            return this.certificate == null ? "" : Part(this.certificate.IssuerDN, attribute);
        }

        private int HasPurpose(KeyPurposeID purpose)
        {
            Asn1Object value = this.Extension(X509Extensions.ExtendedKeyUsage);
            return value != null && ExtendedKeyUsage.GetInstance(value).HasKeyPurposeId(purpose) ? 1 : 0;
        }

        private Asn1Object Extension(DerObjectIdentifier oid)
        {
            Asn1OctetString value = this.certificate == null ? null : this.certificate.GetExtensionValue(oid);
            return value == null ? null : X509ExtensionUtilities.FromExtensionValue(value);
        }

        private static X509Certificate Parse(byte[] data)
        {
            X509Certificate parsed = new X509CertificateParser().ReadCertificate(data);
            if (parsed == null)
            {
                throw new InvalidDataException("The data holds no certificate.");
            }
            return parsed;
        }

        private static string Part(X509Name name, DerObjectIdentifier attribute)
        {
            return name.GetValueList(attribute).FirstOrDefault() ?? "";
        }

        private static IEnumerable<string> Rfc822Names(X509Certificate certificate)
        {
            IEnumerable<IList<object>> names = certificate.GetSubjectAlternativeNames() ?? Enumerable.Empty<IList<object>>();
            return names.Where(name => (int)name[0] == GeneralName.Rfc822Name).Select(name => (string)name[1]);
        }

        private static string UriOf(GeneralName name)
        {
            return name.TagNo == GeneralName.UniformResourceIdentifier ? name.Name.ToString() : null;
        }

        private static bool Verifies(X509Certificate certificate, AsymmetricKeyParameter key)
        {
            try
            {
                return certificate.IsSignatureValid(key);
            }
            catch (Exception)
            {
                // A key of another algorithm can't verify the signature.
                return false;
            }
        }

        private static bool IsSelfSigned(X509Certificate certificate)
        {
            return certificate.SubjectDN.Equivalent(certificate.IssuerDN) && Verifies(certificate, certificate.GetPublicKey());
        }

        /// <summary>
        /// The issuer as FindIssuer finds it, or null.
        /// </summary>
        private static X509Certificate IssuerOf(X509Certificate certificate)
        {
            if (IsSelfSigned(certificate))
            {
                return certificate;
            }
            return StoreCertificates(StoreName.My, StoreName.CertificateAuthority, StoreName.Root)
                .FirstOrDefault(candidate => candidate.SubjectDN.Equivalent(certificate.IssuerDN) && Verifies(certificate, candidate.GetPublicKey()));
        }

        /// <summary>
        /// The certificate, then its issuers as FindIssuer finds them, up to a self-signed one, to
        /// one whose issuer is in no store, or to one whose issuer the chain already holds.
        /// </summary>
        private static IEnumerable<X509Certificate> Chain(X509Certificate certificate)
        {
            List<X509Certificate> chain = new List<X509Certificate> { certificate };
            yield return certificate;
            for (X509Certificate current = certificate; !IsSelfSigned(current);)
            {
                current = IssuerOf(current);
                if (current == null || chain.Contains(current))
                {
                    yield break;
                }
                chain.Add(current);
                yield return current;
            }
        }

        /// <summary>
        /// The certificates of the named stores of the current user, then of the local machine.
        /// </summary>
        private static IEnumerable<X509Certificate> StoreCertificates(params StoreName[] names)
        {
            foreach (StoreLocation location in new[] { StoreLocation.CurrentUser, StoreLocation.LocalMachine })
            {
                foreach (StoreName name in names)
                {
                    X509Store store = new X509Store(name, location);
                    store.Open(OpenFlags.ReadOnly);
                    try
                    {
                        foreach (X509Certificate2 found in store.Certificates)
                        {
                            yield return Parse(found.RawData);
                        }
                    }
                    finally
                    {
                        store.Close();
                    }
                }
            }
        }
    }
}

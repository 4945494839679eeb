// Stands in for the interop assembly of the certificate controls' COM type library, which can't be
// had here. It declares only the members that the wrappers call, in the signatures they call them
// with; an interface whose members nothing calls stays empty.
namespace CHILKATCERTIFICATELib
{
    using System;

    /// <summary>
    /// The certificate control's interface, as AxChilkatCert calls it.
    /// </summary>
    public interface IChilkatCert
    {
        /// <summary>
        /// These are plain .NET interfaces without the ComImport and Guid attributes that interop
        /// interfaces carry, so nothing declared here creates or calls a COM object.
        /// </summary>
        string Version { get; }
        int ForSecureEmail { get; }
        int ForServerAuthentication { get; }
        int ForClientAuthentication { get; }
        int ForCodeSigning { get; }
        int ForTimeStamping { get; }
        string SerialNumber { get; }
        DateTime ValidFrom { get; }
        DateTime ValidTo { get; }
        string SubjectCN { get; }
        string SubjectOU { get; }
        string SubjectO { get; }
        string SubjectL { get; }
        string SubjectS { get; }
        string SubjectC { get; }
        string SubjectE { get; }
        string IssuerCN { get; }
        string IssuerOU { get; }
        string IssuerO { get; }
        string IssuerL { get; }
        string IssuerS { get; }
        string IssuerC { get; }
        string IssuerE { get; }
        string SubjectDN { get; }
        string IssuerDN { get; }
        string LastErrorHtml { get; }
        string LastErrorXml { get; }
        string LastErrorText { get; }
        string Rfc822Name { get; }
        int Expired { get; }
        int SignatureVerified { get; }
        int Revoked { get; }
        int TrustedRoot { get; }
        string Sha1Thumbprint { get; }
        int HasKeyContainer { get; }
        string KeyContainerName { get; }
        string CspName { get; }
        int MachineKeyset { get; }
        int Silent { get; }
        int IntendedKeyUsage { get; }
        int IsRoot { get; }
        int VerboseLogging { get; set; }
        int CertVersion { get; }
        string OcspUrl { get; }
        int SelfSigned { get; }
        int PrivateKeyExportable { get; }
        int AvoidWindowsPkAccess { get; set; }
        string ValidFromStr { get; }
        string ValidToStr { get; }
        string DebugLogFilePath { get; set; }

        string ExportCertXml();
        int SetPrivateKey(privateKey privKey);
        /// <summary>
        /// In an interop assembly the coclass interface also carries a CoClass attribute that lets
        /// code write new ChilkatCert(); this one has none, so it can't be created that way.
        /// </summary>
        ChilkatCert FindIssuer();
        int LoadByIssuerAndSerialNumber(string issuerCN, string serialNum);
        int SetPrivateKeyPem(string privKeyPem);
        string GetPrivateKeyPem();
        ICkDateTime GetValidToDt();
        ICkDateTime GetValidFromDt();
        int IsExpired();
        int HasPrivateKey();
        int SaveToFile(string filename);
        publicKey ExportPublicKey();
        privateKey ExportPrivateKey();
        int LoadByEmailAddress(string emailAddress);
        int LoadByCommonName(string name);
        int PemFileToDerFile(string pemFilename, string derFilename);
        int LinkPrivateKey(string keyContainerName, int machineKeyset, int forSigning);
        string ExportCertPem();
        object ExportCertDer();
        int ExportCertPemFile(string filename);
        int ExportCertDerFile(string filename);
        int LoadPfxFile(string pfxFilename, string password);
        int LoadPfxData(object pfxData, string password);
        int ExportToPfxFile(string pfxFilename, string password, int includeChain);
        int CheckRevoked();
        string GetEncoded();
        int SetFromEncoded(string encodedCert);
        int SaveLastError(string filename);
        int LoadFromFile(string filename);
        int LoadFromBase64(string encodedCert);
        int LoadFromBinary(object binaryBlob);
    }

    /// <summary>
    /// The certificate coclass interface, which FindIssuer returns.
    /// </summary>
    public interface ChilkatCert : IChilkatCert
    {
    }

    /// <summary>
    /// The public-key control's interface, as AxpublicKey calls it.
    /// </summary>
    public interface IPublicKey
    {
        string LastErrorText { get; }
        string LastErrorHtml { get; }
        string LastErrorXml { get; }
        string DebugLogFilePath { get; set; }
        int VerboseLogging { get; set; }

        int LoadRsaDerFile(string filename);
        int LoadOpenSslDerFile(string filename);
        int LoadOpenSslPemFile(string filename);
        int LoadXmlFile(string filename);
        int SaveRsaDerFile(string filename);
        int SaveOpenSslDerFile(string filename);
        int SaveOpenSslPemFile(string filename);
        int SaveXmlFile(string filename);
        int LoadOpenSslPem(string pemStr);
        int LoadOpenSslDer(object derData);
        int LoadRsaDer(object derData);
        int LoadXml(string xml);
        object GetRsaDer();
        object GetOpenSslDer();
        string GetOpenSslPem();
        string GetXml();
        int SaveLastError(string filename);
        int LoadPkcs1Pem(string str);
    }

    /// <summary>
    /// The public-key coclass interface: what AxpublicKey hosts and ExportPublicKey returns.
    /// </summary>
    public interface publicKey : IPublicKey
    {
    }

    /// <summary>
    /// The private-key coclass interface, which ExportPrivateKey returns and SetPrivateKey takes.
    /// </summary>
    public interface privateKey
    {
    }

    /// <summary>
    /// The date-time object that GetValidFromDt and GetValidToDt return.
    /// </summary>
    public interface ICkDateTime
    {
    }

    /// <summary>
    /// The cryptographic service provider control's interface, as AxChilkatCSP calls it.
    /// </summary>
    public interface IChilkatCSP
    {
        int NumHashAlgorithms { get; }
        int NumEncryptAlgorithms { get; }
        string ProviderName { get; set; }
        string KeyContainerName { get; set; }
        string EncryptAlgorithm { get; }
        string HashAlgorithm { get; }
        int EncryptNumBits { get; }
        int HashNumBits { get; }
        int EncryptAlgorithmID { get; }
        int HashAlgorithmID { get; }
        int ProviderType { get; }
        string LastErrorHtml { get; }
        string LastErrorXml { get; }
        string LastErrorText { get; }
        int MachineKeyset { get; set; }
        int NumKeyContainers { get; }
        int NumKeyExchangeAlgorithms { get; }
        int NumSignatureAlgorithms { get; }
        string DebugLogFilePath { get; set; }
        int VerboseLogging { get; set; }

        string NthKeyContainerName(int index);
        string NthKeyExchangeAlgorithm(int index);
        int NthKeyExchangeNumBits(int index);
        string NthSignatureAlgorithm(int index);
        int NthSignatureNumBits(int index);
        int Initialize();
        string NthEncryptionAlgorithm(int index);
        int NthEncryptionNumBits(int index);
        string NthHashAlgorithmName(int index);
        int NthHashNumBits(int index);
        int HasEncryptAlgorithm(string name, int numBits);
        int SetEncryptAlgorithm(string name);
        int HasHashAlgorithm(string name, int numBits);
        int SetHashAlgorithm(string name);
        ICkStringArray GetKeyContainerNames();
        void SetProviderMicrosoftBase(ref int success);
        void SetProviderMicrosoftEnhanced(ref int success);
        void SetProviderMicrosoftStrong(ref int success);
        void SetProviderMicrosoftRsaAes(ref int success);
        string Serialize();
    }

    /// <summary>
    /// The string array that GetKeyContainerNames returns.
    /// </summary>
    public interface ICkStringArray
    {
    }
}

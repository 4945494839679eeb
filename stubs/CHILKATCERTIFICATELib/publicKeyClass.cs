// Part of the working replacement for the certificate controls, which can't be had here: the
// public-key control, built on BouncyCastle.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Utilities.IO.Pem;
using Org.BouncyCastle.X509;

namespace CHILKATCERTIFICATELib
{
    /// <summary>
    /// The public-key control (CLSID 51435758-75d7-45fc-a91a-c84df4ecf725): one public key, loaded
    /// and given in the RSA DER, OpenSSL DER and PEM, PKCS#1 PEM and XML forms.
    /// </summary>
    [Guid("51435758-75d7-45fc-a91a-c84df4ecf725")]
    public class publicKeyClass : ControlBase, publicKey
    {
        private AsymmetricKeyParameter key;

        /// <summary>
        /// With no ComImport on the class, this constructor only makes a managed object with no key
        /// loaded, not an instance of a registered COM class, and the Guid attribute above only
        /// sets the managed type's GUID.
        /// </summary>
        public publicKeyClass()
        {
        }

        internal publicKeyClass(AsymmetricKeyParameter key)
        {
            this.key = key;
        }

        public int LoadRsaDerFile(string filename)
        {
            return this.Call("LoadRsaDerFile", () => this.key = FromRsaDer(File.ReadAllBytes(filename)));
        }

        public int LoadOpenSslDerFile(string filename)
        {
            return this.Call("LoadOpenSslDerFile", () => this.key = PublicKeyFactory.CreateKey(File.ReadAllBytes(filename)));
        }

        public int LoadOpenSslPemFile(string filename)
        {
            return this.Call("LoadOpenSslPemFile", () => this.key = PublicKeyFactory.CreateKey(FromPem(File.ReadAllText(filename), "PUBLIC KEY")));
        }

        public int LoadXmlFile(string filename)
        {
            return this.Call("LoadXmlFile", () => this.key = FromXml(File.ReadAllText(filename)));
        }

        public int LoadRsaDer(object derData)
        {
            return this.Call("LoadRsaDer", () => this.key = FromRsaDer((byte[])derData));
        }

        public int LoadOpenSslDer(object derData)
        {
            return this.Call("LoadOpenSslDer", () => this.key = PublicKeyFactory.CreateKey((byte[])derData));
        }

        public int LoadOpenSslPem(string pemStr)
        {
            return this.Call("LoadOpenSslPem", () => this.key = PublicKeyFactory.CreateKey(FromPem(pemStr, "PUBLIC KEY")));
        }

        public int LoadPkcs1Pem(string str)
        {
            return this.Call("LoadPkcs1Pem", () => this.key = FromRsaDer(FromPem(str, "RSA PUBLIC KEY")));
        }

        public int LoadXml(string xml)
        {
            return this.Call("LoadXml", () => this.key = FromXml(xml));
        }

        public object GetRsaDer()
        {
            return this.Call<object>("GetRsaDer", this.RsaDer, null);
        }

        public object GetOpenSslDer()
        {
            return this.Call<object>("GetOpenSslDer", this.OpenSslDer, null);
        }

        public string GetOpenSslPem()
        {
            return this.Call("GetOpenSslPem", this.OpenSslPem, null);
        }

        public string GetXml()
        {
            return this.Call("GetXml", this.Xml, null);
        }

        public int SaveRsaDerFile(string filename)
        {
            return this.Call("SaveRsaDerFile", () => File.WriteAllBytes(filename, this.RsaDer()));
        }

        public int SaveOpenSslDerFile(string filename)
        {
            return this.Call("SaveOpenSslDerFile", () => File.WriteAllBytes(filename, this.OpenSslDer()));
        }

        public int SaveOpenSslPemFile(string filename)
        {
            return this.Call("SaveOpenSslPemFile", () => File.WriteAllText(filename, this.OpenSslPem()));
        }

        public int SaveXmlFile(string filename)
        {
            return this.Call("SaveXmlFile", () => File.WriteAllText(filename, this.Xml()));
        }

        private AsymmetricKeyParameter Held
        {
            get
            {
                if (this.key == null)
                {
                    throw new InvalidOperationException("No public key is loaded.");
                }
                return this.key;
            }
        }

        /// <summary>
        /// The held key for the forms that only RSA has.
        /// </summary>
        private RsaKeyParameters Rsa
        {
            get
            {
                RsaKeyParameters rsa = this.Held as RsaKeyParameters;
                if (rsa == null)
                {
                    throw new InvalidOperationException("The public key is not an RSA key.");
                }
                return rsa;
            }
        }

        private byte[] RsaDer()
        {
            return new RsaPublicKeyStructure(this.Rsa.Modulus, this.Rsa.Exponent).GetDerEncoded();
        }

        private byte[] OpenSslDer()
        {
            return SubjectPublicKeyInfoFactory.CreateSubjectPublicKeyInfo(this.Held).GetDerEncoded();
        }

        private string OpenSslPem()
        {
            return Pem("PUBLIC KEY", this.OpenSslDer());
        }

        private string Xml()
        {
            using (RSA rsa = RSA.Create())
            {
                rsa.ImportParameters(DotNetUtilities.ToRSAParameters(this.Rsa));
                return rsa.ToXmlString(false);
            }
        }

        private static AsymmetricKeyParameter FromRsaDer(byte[] der)
        {
            RsaPublicKeyStructure structure = RsaPublicKeyStructure.GetInstance(Asn1Object.FromByteArray(der));
            return new RsaKeyParameters(false, structure.Modulus, structure.PublicExponent);
        }

        private static byte[] FromPem(string text, string type)
        {
            PemObject pem = new PemReader(new StringReader(text)).ReadPemObject();
            if (pem == null || pem.Type != type)
            {
                throw new InvalidDataException("The text holds no " + type + " PEM.");
            }
            return pem.Content;
        }

        private static AsymmetricKeyParameter FromXml(string xml)
        {
            using (RSA rsa = RSA.Create())
            {
                rsa.FromXmlString(xml);
                return DotNetUtilities.GetRsaPublicKey(rsa.ExportParameters(false));
            }
        }
    }
}

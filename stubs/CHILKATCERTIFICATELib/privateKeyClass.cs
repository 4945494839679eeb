// Part of the working replacement for the certificate controls, which can't be had here.
using Org.BouncyCastle.Crypto;

namespace CHILKATCERTIFICATELib
{
    /// <summary>
    /// A private key, as ExportPrivateKey gives it and SetPrivateKey takes it.
    /// </summary>
    public class privateKeyClass : privateKey
    {
        public privateKeyClass(AsymmetricKeyParameter key)
        {
            this.Key = key;
        }

        public AsymmetricKeyParameter Key { get; }
    }
}

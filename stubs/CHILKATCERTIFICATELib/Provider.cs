// Part of the plain stand-in for Windows cryptographic service providers, which can't be had
// here: the table of the four providers that the CSP control's methods name.
namespace CHILKATCERTIFICATELib
{
    /// <summary>
    /// One algorithm of a provider: its name, bit length and ALG_ID.
    /// </summary>
    internal class Algorithm
    {
        public Algorithm(string name, int numBits, int id)
        {
            this.Name = name;
            this.NumBits = numBits;
            this.Id = id;
        }

        public string Name { get; }

        public int NumBits { get; }

        public int Id { get; }
    }

    /// <summary>
    /// A cryptographic service provider: its name, type and algorithms.
    /// </summary>
    internal class Provider
    {
        public const string Base = "Microsoft Base Cryptographic Provider v1.0";

        public const string Enhanced = "Microsoft Enhanced Cryptographic Provider v1.0";

        public const string Strong = "Microsoft Strong Cryptographic Provider";

        public const string RsaAes = "Microsoft Enhanced RSA and AES Cryptographic Provider";

        private static readonly Algorithm[] Hashes =
        {
            new Algorithm("MD2", 128, 0x8001),
            new Algorithm("MD4", 128, 0x8002),
            new Algorithm("MD5", 128, 0x8003),
            new Algorithm("SHA-1", 160, 0x8004),
            new Algorithm("MAC", 0, 0x8005),
            new Algorithm("SSL3 SHAMD5", 288, 0x8008),
            new Algorithm("HMAC", 0, 0x8009),
        };

        private static readonly Algorithm[] Sha2Hashes =
        {
            new Algorithm("SHA-256", 256, 0x800c),
            new Algorithm("SHA-384", 384, 0x800d),
            new Algorithm("SHA-512", 512, 0x800e),
        };

        private static readonly Algorithm[] BaseCiphers =
        {
            new Algorithm("RC2", 40, 0x6602),
            new Algorithm("RC4", 40, 0x6801),
            new Algorithm("DES", 56, 0x6601),
        };

        private static readonly Algorithm[] StrongCiphers =
        {
            new Algorithm("RC2", 128, 0x6602),
            new Algorithm("RC4", 128, 0x6801),
            new Algorithm("DES", 56, 0x6601),
            new Algorithm("3DES TWO KEY", 112, 0x6609),
            new Algorithm("3DES", 168, 0x6603),
        };

        private static readonly Algorithm[] AesCiphers =
        {
            new Algorithm("AES 128", 128, 0x660e),
            new Algorithm("AES 192", 192, 0x660f),
            new Algorithm("AES 256", 256, 0x6610),
        };

        public static readonly Provider[] All =
        {
            new Provider(Base, 1, Hashes, BaseCiphers, 512),
            new Provider(Enhanced, 1, Hashes, StrongCiphers, 1024),
            new Provider(Strong, 1, Hashes, StrongCiphers, 1024),
            new Provider(RsaAes, 24, Concat(Hashes, Sha2Hashes), Concat(StrongCiphers, AesCiphers), 1024),
        };

        private Provider(string name, int type, Algorithm[] hash, Algorithm[] encrypt, int rsaBits)
        {
            this.Name = name;
            this.Type = type;
            this.Hash = hash;
            this.Encrypt = encrypt;
            // Each provider gets one RSA key-exchange and one signature entry at a single bit
            // length, whereas a Windows provider reports a minimum and maximum key length as well
            // as a default.
            this.KeyExchange = new[] { new Algorithm("RSA_KEYX", rsaBits, 0xa400) };
            this.Signature = new[] { new Algorithm("RSA_SIGN", rsaBits, 0x2400) };
        }

        public string Name { get; }

        public int Type { get; }

        public Algorithm[] Hash { get; }

        public Algorithm[] Encrypt { get; }

        public Algorithm[] KeyExchange { get; }

        public Algorithm[] Signature { get; }

        private static Algorithm[] Concat(Algorithm[] first, Algorithm[] second)
        {
            Algorithm[] both = new Algorithm[first.Length + second.Length];
            first.CopyTo(both, 0);
            second.CopyTo(both, first.Length);
            return both;
        }
    }
}

// Part of the plain stand-in for Windows cryptographic service providers: it stands in for the
// Windows key store, one file a container, <name>.xml, holding the RSA key as RSA.ToXmlString(true)
// writes it.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Security;

namespace CHILKATCERTIFICATELib
{
    /// <summary>
    /// The key containers of the user (ApplicationData) and of the machine (CommonApplicationData).
    /// </summary>
    internal static class KeyContainerStore
    {
        /// <summary>
        /// The provider that holds the containers: the default one.
        /// </summary>
        public const string ProviderName = Provider.Enhanced;

        /// <summary>
        /// The container names, sorted.
        /// </summary>
        public static string[] Names(bool machine)
        {
            string folder = Folder(machine);
            if (!Directory.Exists(folder))
            {
                return new string[0];
            }
            return Directory.GetFiles(folder, "*.xml").Select(Path.GetFileNameWithoutExtension).OrderBy(name => name, StringComparer.Ordinal).ToArray();
        }

        /// <summary>
        /// The RSA private key of the named container.
        /// </summary>
        public static AsymmetricKeyParameter Load(string name, bool machine)
        {
            string path = Path.Combine(Folder(machine), name + ".xml");
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("The key container " + name + " does not exist.");
            }
            using (RSA rsa = RSA.Create())
            {
                rsa.FromXmlString(File.ReadAllText(path));
                return DotNetUtilities.GetRsaKeyPair(rsa.ExportParameters(true)).Private;
            }
        }

        private static string Folder(bool machine)
        {
            Environment.SpecialFolder root = machine ? Environment.SpecialFolder.CommonApplicationData : Environment.SpecialFolder.ApplicationData;
            return Path.Combine(Environment.GetFolderPath(root), "CHILKATCERTIFICATELib", "keys");
        }
    }
}

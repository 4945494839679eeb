// A plain stand-in for Windows cryptographic service providers, which can't be had here: the CSP
// control, over the table in Provider.cs and the key containers of KeyContainerStore.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace CHILKATCERTIFICATELib
{
    /// <summary>
    /// The CSP control (CLSID 71d98090-5725-48e6-96a3-2a0afbc3bc54): chooses a provider, lists its
    /// algorithms, picks an encryption and a hash algorithm, and lists the key containers.
    /// </summary>
    [Guid("71d98090-5725-48e6-96a3-2a0afbc3bc54")]
    public class ChilkatCSPClass : ControlBase, IChilkatCSP
    {
        private Provider provider;

        private Algorithm encrypt;

        private Algorithm hash;

        private string providerName = "";

        private string keyContainerName = "";

        public string ProviderName
        {
            get { return this.providerName; }
            set { this.providerName = value ?? ""; }
        }

        public string KeyContainerName
        {
            get { return this.keyContainerName; }
            set { this.keyContainerName = value ?? ""; }
        }

        public int MachineKeyset { get; set; }

        public int ProviderType
        {
            get { return this.provider == null ? 0 : this.provider.Type; }
        }

        public int NumHashAlgorithms { get { return this.provider == null ? 0 : this.provider.Hash.Length; } }
        public int NumEncryptAlgorithms { get { return this.provider == null ? 0 : this.provider.Encrypt.Length; } }
        public int NumKeyExchangeAlgorithms { get { return this.provider == null ? 0 : this.provider.KeyExchange.Length; } }
        public int NumSignatureAlgorithms { get { return this.provider == null ? 0 : this.provider.Signature.Length; } }

        public string EncryptAlgorithm { get { return this.encrypt == null ? "" : this.encrypt.Name; } }
        public int EncryptNumBits { get { return this.encrypt == null ? 0 : this.encrypt.NumBits; } }
        public int EncryptAlgorithmID { get { return this.encrypt == null ? 0 : this.encrypt.Id; } }
        public string HashAlgorithm { get { return this.hash == null ? "" : this.hash.Name; } }
        public int HashNumBits { get { return this.hash == null ? 0 : this.hash.NumBits; } }
        public int HashAlgorithmID { get { return this.hash == null ? 0 : this.hash.Id; } }

        public int NumKeyContainers
        {
            get { return KeyContainerStore.Names(this.MachineKeyset == 1).Length; }
        }

        public void SetProviderMicrosoftBase(ref int success)
        {
            this.providerName = Provider.Base;
            success = 1;
        }

        public void SetProviderMicrosoftEnhanced(ref int success)
        {
            this.providerName = Provider.Enhanced;
            success = 1;
        }

        public void SetProviderMicrosoftStrong(ref int success)
        {
            this.providerName = Provider.Strong;
            success = 1;
        }

        public void SetProviderMicrosoftRsaAes(ref int success)
        {
            this.providerName = Provider.RsaAes;
            success = 1;
        }

        /// <summary>
        /// Loads the named provider's table; a name the table lacks fails.
        /// </summary>
        public int Initialize()
        {
            return this.Call("Initialize", () =>
            {
                // Only the four names in Provider.All are found here, while Windows also lists
                // other installed providers, such as the DSS and Diffie-Hellman ones, whose names
                // fail in this stub.
                Provider named = Provider.All.FirstOrDefault(candidate => candidate.Name == this.providerName);
                if (named == null)
                {
                    throw new InvalidOperationException("There is no provider named " + this.providerName + ".");
                }
                this.provider = named;
                this.encrypt = null;
                this.hash = null;
            });
        }

        public string NthHashAlgorithmName(int index)
        {
            return this.Call("NthHashAlgorithmName", () => this.Loaded.Hash[index].Name, null);
        }

        public int NthHashNumBits(int index)
        {
            return this.Call("NthHashNumBits", () => this.Loaded.Hash[index].NumBits, 0);
        }

        public string NthEncryptionAlgorithm(int index)
        {
            return this.Call("NthEncryptionAlgorithm", () => this.Loaded.Encrypt[index].Name, null);
        }

        public int NthEncryptionNumBits(int index)
        {
            return this.Call("NthEncryptionNumBits", () => this.Loaded.Encrypt[index].NumBits, 0);
        }

        public string NthKeyExchangeAlgorithm(int index)
        {
            return this.Call("NthKeyExchangeAlgorithm", () => this.Loaded.KeyExchange[index].Name, null);
        }

        public int NthKeyExchangeNumBits(int index)
        {
            return this.Call("NthKeyExchangeNumBits", () => this.Loaded.KeyExchange[index].NumBits, 0);
        }

        public string NthSignatureAlgorithm(int index)
        {
            return this.Call("NthSignatureAlgorithm", () => this.Loaded.Signature[index].Name, null);
        }

        public int NthSignatureNumBits(int index)
        {
            return this.Call("NthSignatureNumBits", () => this.Loaded.Signature[index].NumBits, 0);
        }

        public int HasEncryptAlgorithm(string name, int numBits)
        {
            return this.Call("HasEncryptAlgorithm", () => this.Loaded.Encrypt.Any(algorithm => Named(algorithm, name) && algorithm.NumBits == numBits) ? 1 : 0, 0);
        }

        public int HasHashAlgorithm(string name, int numBits)
        {
            return this.Call("HasHashAlgorithm", () => this.Loaded.Hash.Any(algorithm => Named(algorithm, name) && algorithm.NumBits == numBits) ? 1 : 0, 0);
        }

        public int SetEncryptAlgorithm(string name)
        {
            return this.Call("SetEncryptAlgorithm", () => this.encrypt = Find(this.Loaded.Encrypt, name));
        }

        public int SetHashAlgorithm(string name)
        {
            return this.Call("SetHashAlgorithm", () => this.hash = Find(this.Loaded.Hash, name));
        }

        public string NthKeyContainerName(int index)
        {
            return this.Call("NthKeyContainerName", () => KeyContainerStore.Names(this.MachineKeyset == 1)[index], null);
        }

        public ICkStringArray GetKeyContainerNames()
        {
            return this.Call<ICkStringArray>("GetKeyContainerNames", () => new CkStringArray(KeyContainerStore.Names(this.MachineKeyset == 1)), null);
        }

        /// <summary>
        /// The settings as one XML string.
        /// </summary>
        public string Serialize()
        {
            return new XElement(
                "csp",
                new XElement("provider", this.providerName),
                new XElement("providerType", this.ProviderType),
                new XElement("keyContainer", this.keyContainerName),
                new XElement("machineKeyset", this.MachineKeyset),
                new XElement("encryptAlgorithm", this.EncryptAlgorithm),
                new XElement("hashAlgorithm", this.HashAlgorithm)).ToString(SaveOptions.DisableFormatting);
        }

        private Provider Loaded
        {
            get
            {
                if (this.provider == null)
                {
                    throw new InvalidOperationException("No provider is initialized.");
                }
                return this.provider;
            }
        }

        private static bool Named(Algorithm algorithm, string name)
        {
            return string.Equals(algorithm.Name, name, StringComparison.OrdinalIgnoreCase);
        }

        private static Algorithm Find(Algorithm[] algorithms, string name)
        {
            Algorithm found = algorithms.FirstOrDefault(algorithm => Named(algorithm, name));
            if (found == null)
            {
                throw new InvalidOperationException("The provider has no algorithm named " + name + ".");
            }
            return found;
        }
    }
}

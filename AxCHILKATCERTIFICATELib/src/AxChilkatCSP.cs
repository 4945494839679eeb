/*
 * Wraps a COM control for Windows cryptographic service providers in a Windows Forms AxHost, so
 * .NET code can pick a provider, choose encryption and hash algorithms, and list algorithms and
 * key containers. AxHost creates the control and then calls AttachInterfaces, which stores the
 * control's interface in the ocx field. After that, every property and method forwards straight to
 * that field. Each member first checks the field and throws InvalidActiveXStateException while it
 * is null, so nothing works until attachment succeeds. Count properties such as NumHashAlgorithms
 * bound the zero-based index taken by the matching Nth methods.
 */
namespace AxCHILKATCERTIFICATELib
{
    /// <summary>
    /// Selects a Windows cryptographic service provider and lists its algorithms and key containers.
    /// </summary>
    [System.ComponentModel.DesignTimeVisible(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{71d98090-5725-48e6-96a3-2a0afbc3bc54}")]
    public class AxChilkatCSP : System.Windows.Forms.AxHost
    {
        
        /// <summary>
        /// The only state this class holds, and the single link to the underlying control. It stays
        /// null until AttachInterfaces assigns it. Every member reads and writes through it, and
        /// nothing is cached here, so each call reaches the control itself.
        /// </summary>
        private CHILKATCERTIFICATELib.IChilkatCSP ocx;
        
        /// <summary>
        /// Initializes a new instance of the AxCHILKATCERTIFICATELib.AxChilkatCSP class.
        /// </summary>
        public AxChilkatCSP() : 
                base("71d98090-5725-48e6-96a3-2a0afbc3bc54")
        {
        }
        
        /// <summary>
        /// Returns the number of supported hash algorithms.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(2)]
        public virtual int NumHashAlgorithms
        {
            // Each read makes a fresh call to the control. No value is kept in this wrapper
            // between reads, so there is nothing to refresh or invalidate when other members are
            // called.
            get
            {
                // This null check guards every property and method in the class. It fires if the
                // member is used before AttachInterfaces has run, or after the cast in
                // AttachInterfaces threw and left the field null.
                if ((this.ocx == null))
                {
                    // The exception carries the member name and PropertyGet, so the message says
                    // which member failed and that it was a read. Setters below pass PropertySet
                    // and methods pass MethodInvoke, and each name string must match its member
                    // for the message to point at the right call.
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NumHashAlgorithms", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Use this count to bound a loop over NthHashAlgorithmName and NthHashNumBits with
                // a zero-based index. For example, a count of 4 gives the indexes 0, 1, 2 and 3,
                // and a count of 0 means the loop body never runs.
                return this.ocx.NumHashAlgorithms;
            }
        }
        
        /// <summary>
        /// Returns the number of supported encryption algorithms.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(3)]
        public virtual int NumEncryptAlgorithms
        {
            get
            {
                if ((this.ocx == null))
                {
                    // Same guard and message pattern as the hash count above, with this property's
                    // own name.
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NumEncryptAlgorithms", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // This count pairs with NthEncryptionAlgorithm and NthEncryptionNumBits. With a
                // count of 3, a loop from 0 while the index is below 3 visits 0, 1 and 2.
                return this.ocx.NumEncryptAlgorithms;
            }
        }
        
        /// <summary>
        /// Specifies the CSP provider to load/use.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(4)]
        public virtual string ProviderName
        {
            get
            {
                // Reading the provider name needs an attached control, just as setting it does.
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProviderName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Returns whatever the control currently reports. The SetProviderMicrosoft methods
                // further down also act on the provider, so read this after calling them rather
                // than trusting an earlier copy.
                return this.ocx.ProviderName;
            }
            set
            {
                // The setter has its own guard and reports PropertySet, so a failed write is told
                // apart from a failed read in the exception.
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProviderName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The string goes to the control as is. This wrapper does no null, empty or
                // trimming check, so any validation or failure comes from the control.
                ocx.ProviderName = value;
            }
        }
        
        /// <summary>
        /// Specifies the name of the key container.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(5)]
        public virtual string KeyContainerName
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("KeyContainerName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Read fresh from the control on each access, like every other property here.
                return this.ocx.KeyContainerName;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("KeyContainerName", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The value is forwarded unchanged. NthKeyContainerName and GetKeyContainerNames
                // give the names the control reports, which can serve as candidates before a name
                // is assigned here.
                ocx.KeyContainerName = value;
            }
        }
        
        /// <summary>
        /// The current algorithm for encryption.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(10)]
        public virtual string EncryptAlgorithm
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EncryptAlgorithm", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // This property is read-only in the wrapper. The way to change the encryption
                // algorithm through this class is SetEncryptAlgorithm; this getter then reports
                // what the control holds.
                return this.ocx.EncryptAlgorithm;
            }
        }
        
        /// <summary>
        /// The current algorithm for hashing.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(11)]
        public virtual string HashAlgorithm
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HashAlgorithm", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Also read-only. Hashing is changed only through SetHashAlgorithm, and this
                // getter reads the control's current value back.
                return this.ocx.HashAlgorithm;
            }
        }
        
        /// <summary>
        /// The current algorithm's key length in bits for encryption.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(12)]
        public virtual int EncryptNumBits
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EncryptNumBits", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // There is no setter, so the key length cannot be assigned directly through this
                // wrapper. The value comes from the control on each read.
                return this.ocx.EncryptNumBits;
            }
        }
        
        /// <summary>
        /// The current hash algorithm's length in bits.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(13)]
        public virtual int HashNumBits
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HashNumBits", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // A read-only integer taken straight from the control, with no conversion in
                // between.
                return this.ocx.HashNumBits;
            }
        }
        
        /// <summary>
        /// The current algorithm's ID for encryption.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(14)]
        public virtual int EncryptAlgorithmID
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("EncryptAlgorithmID", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The numeric identifier is passed back as the control gives it. This wrapper does
                // not map it to a name; EncryptAlgorithm supplies the text form.
                return this.ocx.EncryptAlgorithmID;
            }
        }
        
        /// <summary>
        /// The current algorithm's ID for hashing.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(15)]
        public virtual int HashAlgorithmID
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HashAlgorithmID", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // This is the numeric counterpart of HashAlgorithm, returned unchanged.
                return this.ocx.HashAlgorithmID;
            }
        }
        
        /// <summary>
        /// The type of provider requested.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(21)]
        public virtual int ProviderType
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProviderType", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Read-only here, because the class declares no setter for the provider type.
                return this.ocx.ProviderType;
            }
        }
        
        /// <summary>
        /// Returns the last-error log in HTML format that contains details about the last failed method invocation.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(26)]
        public virtual string LastErrorHtml
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LastErrorHtml", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // LastErrorHtml, LastErrorXml and LastErrorText each fetch the same kind of
                // last-error detail in a different format. Read one of them right after a call
                // that reports failure, since it describes the last failed call.
                return this.ocx.LastErrorHtml;
            }
        }
        
        /// <summary>
        /// Returns the last-error log in XML format that contains details about the last failed method invocation.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(27)]
        public virtual string LastErrorXml
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LastErrorXml", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The XML form is returned as a plain string. This wrapper does no parsing.
                return this.ocx.LastErrorXml;
            }
        }
        
        /// <summary>
        /// Returns the last-error text that contains details about the last failed method invocation.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(28)]
        public virtual string LastErrorText
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LastErrorText", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The plain-text form, again fetched fresh on every read.
                return this.ocx.LastErrorText;
            }
        }
        
        /// <summary>
        /// Specifies whether machine or user keys are used.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(30)]
        public virtual int MachineKeyset
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MachineKeyset", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The flag is an int rather than a bool. It is returned without any conversion, so
                // callers compare against whatever values the control uses.
                return this.ocx.MachineKeyset;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("MachineKeyset", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The int is forwarded unchanged, with no range check or mapping to true or false
                // in this wrapper.
                ocx.MachineKeyset = value;
            }
        }
        
        /// <summary>
        /// The number of key containers.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(31)]
        public virtual int NumKeyContainers
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NumKeyContainers", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // This count pairs with NthKeyContainerName, whose index is relative to 0. For
                // example, a count of 2 allows the indexes 0 and 1. GetKeyContainerNames returns
                // the names in one call instead.
                return this.ocx.NumKeyContainers;
            }
        }
        
        /// <summary>
        /// The number of key exchange algorithms.
        /// </summary>
        [System.Runtime.InteropServices.DispId(32)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int NumKeyExchangeAlgorithms
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NumKeyExchangeAlgorithms", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // This count bounds the index for NthKeyExchangeAlgorithm and
                // NthKeyExchangeNumBits. A count of 5 gives the indexes 0 through 4.
                return this.ocx.NumKeyExchangeAlgorithms;
            }
        }
        
        /// <summary>
        /// The number of signature algorithms.
        /// </summary>
        [System.Runtime.InteropServices.DispId(33)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int NumSignatureAlgorithms
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NumSignatureAlgorithms", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // This count bounds the index for NthSignatureAlgorithm and NthSignatureNumBits,
                // in the same zero-based way.
                return this.ocx.NumSignatureAlgorithms;
            }
        }
        
        /// <summary>
        /// File path of log file to append log info to.
        /// </summary>
        [System.Runtime.InteropServices.DispId(39)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string DebugLogFilePath
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DebugLogFilePath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The log path is read back from the control, not from a local copy.
                return this.ocx.DebugLogFilePath;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DebugLogFilePath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The path string is forwarded unchanged. This wrapper does not check that the
                // file or folder exists.
                ocx.DebugLogFilePath = value;
            }
        }
        
        /// <summary>
        /// Controls whether verbose logging is enabled or disabled for debugging and troubleshooting purposes.
        /// </summary>
        [System.Runtime.InteropServices.DispId(40)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int VerboseLogging
        {
            get
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerboseLogging", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Like MachineKeyset, this is an int flag that is passed through without any
                // conversion.
                return this.ocx.VerboseLogging;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerboseLogging", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The new value goes straight to the control, with no range check here.
                ocx.VerboseLogging = value;
            }
        }
        
        /// <summary>
        /// Returns the nth key container name. The index is relative to 0.
        /// </summary>
        public virtual string NthKeyContainerName(int index)
        {
            // Methods report MethodInvoke in the exception, which tells them apart from property
            // reads and writes.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NthKeyContainerName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The index reaches the control unchanged. No bounds check against NumKeyContainers
            // happens in this wrapper, so a negative or too-large index is handled, or rejected,
            // by the control.
            return ocx.NthKeyContainerName(index);
        }
        
        /// <summary>
        /// Returns the nth key exchange algorithm. The index is relative to 0 (i.e. 0, 1, 2. etc...)
        /// </summary>
        public virtual string NthKeyExchangeAlgorithm(int index)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NthKeyExchangeAlgorithm", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same pass-through as the other Nth methods. Pair this index with
            // NthKeyExchangeNumBits to get the name and key length of the same entry.
            return ocx.NthKeyExchangeAlgorithm(index);
        }
        
        /// <summary>
        /// Returns the nth key exchange algorithm's key length. The index is relative to 0 (i.e. 0, 1, 2. etc...)
        /// </summary>
        public virtual int NthKeyExchangeNumBits(int index)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NthKeyExchangeNumBits", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Use the same index given to NthKeyExchangeAlgorithm to get that entry's key length.
            return ocx.NthKeyExchangeNumBits(index);
        }
        
        /// <summary>
        /// Returns the nth signature algorithm. The index is relative to 0 (i.e. 0, 1, 2. etc...)
        /// </summary>
        public virtual string NthSignatureAlgorithm(int index)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NthSignatureAlgorithm", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The index is not checked here; keep it below NumSignatureAlgorithms.
            return ocx.NthSignatureAlgorithm(index);
        }
        
        /// <summary>
        /// Returns the nth signature algorithm's key length. The index is relative to 0 (i.e. 0, 1, 2. etc...)
        /// </summary>
        public virtual int NthSignatureNumBits(int index)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NthSignatureNumBits", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Pairs with NthSignatureAlgorithm by index, returning that entry's key length as an
            // int.
            return ocx.NthSignatureNumBits(index);
        }
        
        /// <summary>
        /// Initializes the CSP.
        /// </summary>
        public virtual int Initialize()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Initialize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The control's int result is returned unchanged. This wrapper does not enforce
            // calling Initialize before the other members, so any required order is up to the
            // control.
            return ocx.Initialize();
        }
        
        /// <summary>
        /// Returns the name of the nth supported encryption algorithm. The index is relative to 0 (i.e. 0, 1, 2. etc...)
        /// </summary>
        public virtual string NthEncryptionAlgorithm(int index)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NthEncryptionAlgorithm", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Loop this together with NthEncryptionNumBits over the indexes below
            // NumEncryptAlgorithms to list each encryption algorithm with its key length.
            return ocx.NthEncryptionAlgorithm(index);
        }
        
        /// <summary>
        /// Returns the nth encryption algorithm's key length.
        /// </summary>
        public virtual int NthEncryptionNumBits(int index)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NthEncryptionNumBits", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returns the key length for the same index as NthEncryptionAlgorithm.
            return ocx.NthEncryptionNumBits(index);
        }
        
        /// <summary>
        /// Returns the name of the nth supported hash algorithm.
        /// </summary>
        public virtual string NthHashAlgorithmName(int index)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NthHashAlgorithmName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Pairs with NthHashNumBits by index, bounded by NumHashAlgorithms.
            return ocx.NthHashAlgorithmName(index);
        }
        
        /// <summary>
        /// Returns the nth hash algorithm's length in bits.
        /// </summary>
        public virtual int NthHashNumBits(int index)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("NthHashNumBits", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returns the hash length in bits for the entry at this index, exactly as the control
            // reports it.
            return ocx.NthHashNumBits(index);
        }
        
        /// <summary>
        /// Checks whether a specified algorithm of a certain key length (for encryption) is supported.
        /// </summary>
        public virtual int HasEncryptAlgorithm(string @name, int numBits)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HasEncryptAlgorithm", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Both the name and the bit length go to the control unchanged. The int result is
            // returned raw, so its meaning is the control's and is not converted to a bool here.
            return ocx.HasEncryptAlgorithm(name, numBits);
        }
        
        /// <summary>
        /// Sets the algorithm to the desired value for encryption.
        /// </summary>
        public virtual int SetEncryptAlgorithm(string @name)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetEncryptAlgorithm", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Only the name is passed, not a key length. EncryptAlgorithm, EncryptNumBits and
            // EncryptAlgorithmID are read from the control afterwards, so read them back to see
            // what the control selected.
            return ocx.SetEncryptAlgorithm(name);
        }
        
        /// <summary>
        /// Checks whether a specified algorithm of a certain length (for hashing) is supported.
        /// </summary>
        public virtual int HasHashAlgorithm(string @name, int numBits)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("HasHashAlgorithm", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // This is the hash counterpart of HasEncryptAlgorithm, forwarding the name and bit
            // length and returning the int result untouched.
            return ocx.HasHashAlgorithm(name, numBits);
        }
        
        /// <summary>
        /// Sets the algorithm to the desired value for hashing.
        /// </summary>
        public virtual int SetHashAlgorithm(string @name)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetHashAlgorithm", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // After this call, HashAlgorithm, HashNumBits and HashAlgorithmID report the control's
            // current hash selection.
            return ocx.SetHashAlgorithm(name);
        }
        
        /// <summary>
        /// Returns all of the current CSP's key container names.
        /// </summary>
        public virtual CHILKATCERTIFICATELib.ICkStringArray GetKeyContainerNames()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetKeyContainerNames", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returns the control's string-array object in one call. This is an alternative to
            // looping NthKeyContainerName over the indexes below NumKeyContainers.
            return ocx.GetKeyContainerNames();
        }
        
        /// <summary>
        /// Sets the provider to the Microsoft Base cryptographic provider.
        /// </summary>
        public virtual void SetProviderMicrosoftBase(ref int success)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetProviderMicrosoftBase", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The outcome comes back through the ref parameter, not through a return value.
            // Because it is ref, C# requires the caller to assign the variable before passing it,
            // and the caller should read it after the call returns.
            ocx.SetProviderMicrosoftBase(ref success);
        }
        
        /// <summary>
        /// Sets the provider to the Microsoft Enhanced cryptographic provider.
        /// </summary>
        public virtual void SetProviderMicrosoftEnhanced(ref int success)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetProviderMicrosoftEnhanced", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same ref-result pattern as SetProviderMicrosoftBase: check the success variable
            // after the call.
            ocx.SetProviderMicrosoftEnhanced(ref success);
        }
        
        /// <summary>
        /// Sets the provider to the Microsoft Strong cryptographic provider.
        /// </summary>
        public virtual void SetProviderMicrosoftStrong(ref int success)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetProviderMicrosoftStrong", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Also reports through the ref parameter. Read ProviderName afterwards to see the
            // provider the control now reports.
            ocx.SetProviderMicrosoftStrong(ref success);
        }
        
        /// <summary>
        /// Sets the provider to the Microsoft RSA/AES cryptographic provider.
        /// </summary>
        public virtual void SetProviderMicrosoftRsaAes(ref int success)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetProviderMicrosoftRsaAes", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same ref pattern. The caller's variable holds the control's result once this
            // returns.
            ocx.SetProviderMicrosoftRsaAes(ref success);
        }
        
        /// <summary>
        /// Returns a string that contains a serialized representation of the CSP.
        /// </summary>
        public virtual string Serialize()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Serialize", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The serialized string is produced entirely by the control and returned unchanged.
            // This wrapper offers no matching method to load it back.
            return ocx.Serialize();
        }

        /// <summary>
        /// AxHost calls this override after it creates the underlying control. It is the only place
        /// the ocx field is assigned, so every member depends on it having succeeded.
        /// </summary>
        protected override void AttachInterfaces()
        {
            // Any exception from GetOcx or from the cast is caught and dropped. The field then
            // stays null, and the failure shows up later as InvalidActiveXStateException from
            // whichever member is called first.
            try
            {
                // GetOcx returns the underlying COM object, and the cast picks the interface whose
                // members this class forwards to.
                this.ocx = ((CHILKATCERTIFICATELib.IChilkatCSP)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }
    }
}

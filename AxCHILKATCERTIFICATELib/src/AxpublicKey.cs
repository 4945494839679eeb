namespace AxCHILKATCERTIFICATELib
{
    /// <summary>
    /// Provides access to a public key.<br/>
    /// Supports loading from and saving to DER/PEM files, PEM text, DER data and XML.
    /// </summary>
    [System.Windows.Forms.AxHost.ClsidAttribute("{51435758-75d7-45fc-a91a-c84df4ecf725}")]
    [System.ComponentModel.DesignTimeVisible(true)]
    public class AxpublicKey : System.Windows.Forms.AxHost
    {
        
        /// <summary>
        /// Holds the control's COM interface. It stays null until AttachInterfaces casts the hosted
        /// object successfully, and every member below checks it first.
        /// </summary>
        private CHILKATCERTIFICATELib.IPublicKey ocx;
        
        /// <summary>
        /// Initializes a new instance of the AxCHILKATCERTIFICATELib.AxpublicKey class.
        /// </summary>
        public AxpublicKey() : 
                base("51435758-75d7-45fc-a91a-c84df4ecf725")
        {
        }
        
                /// <summary>
        /// Returns the last-error text that contains details about the last failed method invocation.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(18)]
        public virtual string LastErrorText
        {
            get
            {
                // Reading this before the control's handle exists, or after a failed attach,
                // throws instead of returning an empty string. Callers on an error path must not
                // assume the text is always readable.
                if ((this.ocx == null))
                {
                    // The exception carries the member name and the kind of access so the host can
                    // tell which call was made too early.
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LastErrorText", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The text describes the last failed call on this instance, so read it right after
                // the call whose result showed a failure, before any other call replaces it.
                return this.ocx.LastErrorText;
            }
        }
        
        /// <summary>
        /// Returns the last-error log in HTML format that contains details about the last failed method invocation.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string LastErrorHtml
        {
            get
            {
                // Same guard as LastErrorText. The HTML form is only available once the control is
                // attached.
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LastErrorHtml", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Returns the same last-call details as LastErrorText, formatted as HTML.
                return this.ocx.LastErrorHtml;
            }
        }
        
        /// <summary>
        /// Returns the last-error log in XML format that contains details about the last failed method invocation.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(20)]
        public virtual string LastErrorXml
        {
            get
            {
                // Same guard as the other error-log getters.
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LastErrorXml", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // XML form of the same last-call details, for callers that parse the log rather
                // than show it.
                return this.ocx.LastErrorXml;
            }
        }
        
        /// <summary>
        /// When set to non-empty, specifies a file path to a text file where diagnostic/debugging information will be logged
        /// to.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispId(22)]
        public virtual string DebugLogFilePath
        {
            get
            {
                // The getter and setter are guarded separately, so configuring logging before the
                // control is attached throws on write as well as on read.
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DebugLogFilePath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DebugLogFilePath;
            }
            set
            {
                if ((this.ocx == null))
                {
                    // Passing PropertySet lets the exception report a write rather than a read.
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DebugLogFilePath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Only the reference is handed over. Whether an empty value turns logging off is
                // decided by the hosted control.
                ocx.DebugLogFilePath = value;
            }
        }
        
        /// <summary>
        /// Controls whether verbose logging is enabled or disabled for debugging and troubleshooting purposes.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual int VerboseLogging
        {
            get
            {
                // Same guard as DebugLogFilePath. Logging flags cannot be set while the control is
                // unattached.
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerboseLogging", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VerboseLogging;
            }
            set
            {
                if ((this.ocx == null))
                {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("VerboseLogging", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Exposed as int rather than bool to match the COM interface, so the value reaches
                // the control without conversion.
                ocx.VerboseLogging = value;
            }
        }
        
        /// <summary>
        /// Loads an RSA public key from a DER file.
        /// </summary>
        public virtual int LoadRsaDerFile(string filename)
        {
            // Every load, save and get method repeats this guard. Calling one from a form
            // constructor, before the handle is created, throws here.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadRsaDerFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The int status is returned untouched. Failure is signalled through this value, not
            // by an exception, so callers must check it and then read LastErrorText.
            return ocx.LoadRsaDerFile(filename);
        }
        
        /// <summary>
        /// Loads a public key from an OpenSSL DER file.
        /// </summary>
        public virtual int LoadOpenSslDerFile(string filename)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadOpenSslDerFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same pass-through of the control's status as LoadRsaDerFile.
            return ocx.LoadOpenSslDerFile(filename);
        }

        /// <summary>
        /// Loads a public key from an OpenSSL PEM file.
        /// </summary>
        public virtual int LoadOpenSslPemFile(string filename)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadOpenSslPemFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The path goes to the control unchanged. Nothing here checks that the file exists.
            return ocx.LoadOpenSslPemFile(filename);
        }

        /// <summary>
        /// Loads a public key from an XML file.
        /// </summary>
        public virtual int LoadXmlFile(string filename)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadXmlFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same status pass-through as the other file loaders.
            return ocx.LoadXmlFile(filename);
        }

        /// <summary>
        /// Saves the RSA public key to a DER file.
        /// </summary>
        public virtual int SaveRsaDerFile(string filename)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SaveRsaDerFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Writes whatever key the control currently holds. The shown wrapper does nothing to
            // ensure one was loaded first.
            return ocx.SaveRsaDerFile(filename);
        }

        /// <summary>
        /// Saves the public key to an OpenSSL DER file.
        /// </summary>
        public virtual int SaveOpenSslDerFile(string filename)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SaveOpenSslDerFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same status pass-through as SaveRsaDerFile.
            return ocx.SaveOpenSslDerFile(filename);
        }

        /// <summary>
        /// Saves the public key to an OpenSSL PEM file.
        /// </summary>
        public virtual int SaveOpenSslPemFile(string filename)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SaveOpenSslPemFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same status pass-through as SaveRsaDerFile.
            return ocx.SaveOpenSslPemFile(filename);
        }

        /// <summary>
        /// Saves the public key to a file in XML format.
        /// </summary>
        public virtual int SaveXmlFile(string filename)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SaveXmlFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same status pass-through as SaveRsaDerFile.
            return ocx.SaveXmlFile(filename);
        }

        /// <summary>
        /// Loads a public key from OpenSSL PEM text.
        /// </summary>
        public virtual int LoadOpenSslPem(string pemStr)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadOpenSslPem", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Takes PEM text in memory, unlike LoadOpenSslPemFile, which takes a path.
            return ocx.LoadOpenSslPem(pemStr);
        }
        
        /// <summary>
        /// Loads a public key from OpenSSL DER data.
        /// </summary>
        public virtual int LoadOpenSslDer(object derData)
        {
            // The DER data parameter is typed object so it can cross COM as a variant. A managed
            // byte array is the usual argument for this kind of parameter.
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadOpenSslDer", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The object reaches the control unchanged. The wrapper does not check its type.
            return ocx.LoadOpenSslDer(derData);
        }
        
        /// <summary>
        /// Loads an RSA public key from DER data.
        /// </summary>
        public virtual int LoadRsaDer(object derData)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadRsaDer", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same variant pass-through as LoadOpenSslDer, but for the RSA-specific DER form.
            return ocx.LoadRsaDer(derData);
        }
        
        /// <summary>
        /// Loads the public key from XML format.
        /// </summary>
        public virtual int LoadXml(string xml)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadXml", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Takes XML text in memory, unlike LoadXmlFile, which takes a path.
            return ocx.LoadXml(xml);
        }
        
        /// <summary>
        /// Gets an RSA public key in DER format.
        /// </summary>
        public virtual object GetRsaDer()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetRsaDer", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returned as object because the COM side hands back a variant. Callers cast it to the
            // byte form they expect.
            return ocx.GetRsaDer();
        }
        
        /// <summary>
        /// Gets an OpenSSL public key in DER format.
        /// </summary>
        public virtual object GetOpenSslDer()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetOpenSslDer", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same variant return as GetRsaDer, in the OpenSSL DER layout.
            return ocx.GetOpenSslDer();
        }
        
        /// <summary>
        /// Gets the public key in OpenSSL PEM format.
        /// </summary>
        public virtual string GetOpenSslPem()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetOpenSslPem", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The string comes straight from the control. This wrapper adds no null or empty
            // handling.
            return ocx.GetOpenSslPem();
        }
        
        /// <summary>
        /// Gets the public key in XML format.
        /// </summary>
        public virtual string GetXml()
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetXml", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Same direct string return as GetOpenSslPem.
            return ocx.GetXml();
        }
        
        /// <summary>
        /// Saves the last-error information to a file.
        /// </summary>
        public virtual int SaveLastError(string filename)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SaveLastError", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Writes the last-error details to a file. The int status is passed back unchanged.
            return ocx.SaveLastError(filename);
        }
        
        /// <summary>
        /// Loads a public key from PKCS#1 PEM text.
        /// </summary>
        public virtual int LoadPkcs1Pem(string str)
        {
            if ((this.ocx == null))
            {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadPkcs1Pem", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // PKCS#1 PEM text is a separate entry point from LoadOpenSslPem. Pick the method that
            // matches the PEM header of the input.
            return ocx.LoadPkcs1Pem(str);
        }
        
        /// <summary>
        /// AxHost calls this once the ActiveX object exists. It is the only place ocx is assigned.
        /// </summary>
        protected override void AttachInterfaces()
        {
            // Any exception from GetOcx or from the cast is caught and dropped. ocx then stays
            // null, and the failure only shows later as InvalidActiveXStateException from
            // whichever member is used first.
            try
            {
                // The cast succeeds only if the hosted object implements IPublicKey. If the
                // registered class doesn't implement it, the cast throws here and the swallowing
                // above applies.
                this.ocx = ((CHILKATCERTIFICATELib.IPublicKey)(this.GetOcx()));
            }
            catch (System.Exception)
            {
            }
        }
    }
}

// Part of the working replacement for the certificate controls, which can't be had here.
using System;
using System.IO;
using System.Net;
using System.Security;
using Org.BouncyCastle.Utilities.IO.Pem;

namespace CHILKATCERTIFICATELib
{
    /// <summary>
    /// The diagnostics that the certificate, public-key and CSP controls share: a failing call
    /// records its name and the reason, a succeeding one is recorded only with VerboseLogging = 1,
    /// and every recorded text is also appended to DebugLogFilePath when that is set. It also writes
    /// the PEM text that the certificate and public-key controls give.
    /// </summary>
    public abstract class ControlBase
    {
        private string lastErrorText = "";

        private string debugLogFilePath = "";

        public string LastErrorText
        {
            get { return this.lastErrorText; }
        }

        public string LastErrorXml
        {
            get { return "<lastError>" + SecurityElement.Escape(this.lastErrorText) + "</lastError>"; }
        }

        public string LastErrorHtml
        {
            get { return "<p>" + WebUtility.HtmlEncode(this.lastErrorText) + "</p>"; }
        }

        public int VerboseLogging { get; set; }

        public string DebugLogFilePath
        {
            get { return this.debugLogFilePath; }
            set { this.debugLogFilePath = value ?? ""; }
        }

        public int SaveLastError(string filename)
        {
            string text = this.lastErrorText;
            return this.Call("SaveLastError", () => File.WriteAllText(filename, text));
        }

        /// <summary>
        /// Runs a method's work: an exception becomes a failure whose reason is recorded, and the
        /// failed value is returned in place of the result.
        /// </summary>
        protected T Call<T>(string method, Func<T> work, T failed)
        {
            T result;
            try
            {
                result = work();
            }
            catch (Exception exception)
            {
                this.Record(method + ": " + exception.Message);
                return failed;
            }
            this.Record(this.VerboseLogging == 1 ? method + ": succeeded" : "");
            return result;
        }

        /// <summary>
        /// Runs a method's work and gives 1 on success, 0 on failure.
        /// </summary>
        protected int Call(string method, Action work)
        {
            return this.Call(method, () =>
            {
                work();
                return 1;
            }, 0);
        }

        protected static string Pem(string type, byte[] der)
        {
            StringWriter writer = new StringWriter();
            new PemWriter(writer).WriteObject(new PemObject(type, der));
            return writer.ToString();
        }

        private void Record(string text)
        {
            this.lastErrorText = text;
            if (text.Length > 0 && this.debugLogFilePath.Length > 0)
            {
                try
                {
                    File.AppendAllText(this.debugLogFilePath, text + Environment.NewLine);
                }
                catch (Exception)
                {
                    // A debug log that can't be written leaves the call's result as it is.
                }
            }
        }
    }
}

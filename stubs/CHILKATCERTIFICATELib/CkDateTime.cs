// Part of the working replacement for the certificate controls, which can't be had here.
using System;
using System.Globalization;

namespace CHILKATCERTIFICATELib
{
    /// <summary>
    /// One instant in UTC, as GetValidFromDt and GetValidToDt give it.
    /// </summary>
    public class CkDateTime : ICkDateTime
    {
        private readonly DateTime value;

        public CkDateTime(DateTime value)
        {
            this.value = value;
        }

        /// <summary>
        /// The instant as RFC 1123 text, the same as ValidFromStr and ValidToStr.
        /// </summary>
        public override string ToString()
        {
            return this.value.ToString("r", CultureInfo.InvariantCulture);
        }
    }
}

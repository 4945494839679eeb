// Part of the working replacement for the certificate controls, which can't be had here.
namespace CHILKATCERTIFICATELib
{
    /// <summary>
    /// A list of strings, as GetKeyContainerNames gives it.
    /// </summary>
    public class CkStringArray : ICkStringArray
    {
        private readonly string[] values;

        public CkStringArray(string[] values)
        {
            this.values = values;
        }

        /// <summary>
        /// The strings, one a line.
        /// </summary>
        public override string ToString()
        {
            return string.Join("\n", this.values);
        }
    }
}

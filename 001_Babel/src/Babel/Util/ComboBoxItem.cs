/*
 * Pairs a stored value with an optional description so that a list control shows the description,
 * or the value when there is none.
 */
namespace Vallalor.Babel.Util
{
    public class ComboBoxItem
    {
        private string value;
        private string descr;

        public ComboBoxItem(string value, string descr)
        {
            this.descr = descr;
            this.value = value;
        }

        /// <summary>
        /// Returns descr when it is neither null nor empty, and otherwise returns value, which may
        /// itself be null.
        /// </summary>
        public override string ToString()
        {
            if (descr != null && descr.Length > 0)
            {
                return descr;
            }

            return value;
        }

        public string Value
        {
            get
            {
                return value;
            }
        }

        public string Descr
        {
            get
            {
                return descr;
            }
        }
    }
}

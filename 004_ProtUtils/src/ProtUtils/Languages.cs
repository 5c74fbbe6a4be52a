/*
 * Builds the supported language codes as a list sorted alphabetically. Each read builds a new
 * list, so a caller may change its copy without affecting later reads.
 */
using System.Collections.Generic;

namespace Vallalor.Utils
{
    /// <summary>
    /// Class for handling languages.
    /// </summary>
    /// <since>KR18v3p22s</since>
    public class Languages
    {
        private const string de = "DE";
        private const string en = "EN";
        private const string cs = "CS";
        private const string fr = "FR";
        private const string hr = "HR";
        private const string hu = "HU";
        private const string it = "IT";
        private const string nl = "NL";
        private const string pl = "PL";
        private const string sk = "SK";
        private const string sl = "SL";
        /// <summary>
        /// The only regional variant; it pairs a language code with a region, joined by a hyphen.
        /// </summary>
        private const string de_at = "DE-AT";
        private const string es = "ES";

        /// <summary>
        /// Get all valid languages as an plain list.
        /// </summary>
        /// <since>KR18v3p22s</since>
        public static List<string> ValidLanguages
        {
            get
            {
                List<string> result = new List<string>();

                result.Add(de);

                result.Add(en);

                result.Add(cs);

                result.Add(fr);

                result.Add(hr);

                result.Add(hu);

                result.Add(it);

                result.Add(nl);

                result.Add(pl);

                result.Add(sk);

                result.Add(sl);

                result.Add(de_at);

                result.Add(es);

                // Sorting puts the codes in alphabetical order rather than the order they were
                // added. For example, "ES", added last, lands right after "EN", and "DE" precedes
                // its longer variant "DE-AT".
                result.Sort();
                return result;
            }
        }
    }
}

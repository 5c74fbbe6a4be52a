/*
 * Stores the descriptions of one gas code's product group, one entry per language, where a later
 * entry for a language replaces the earlier one. It returns the text for a requested language or,
 * failing that, for any stored language.
 */
using System.Collections.Generic;

namespace Vallalor.Babel.BO
{
    public class ProductGroup
    {
        string gasCode = string.Empty;
        Dictionary<string, Babel.SapWas.ZMCT_S_PRODUCT_GROUP> descriptions = new Dictionary<string, Babel.SapWas.ZMCT_S_PRODUCT_GROUP>();

        public ProductGroup (string gasCode)
        {
            this.gasCode = gasCode;
        }

        /// <summary>
        /// Builds a new list on each read, so adding to or removing from the returned list leaves
        /// the stored entries unchanged.
        /// </summary>
        public List<Babel.SapWas.ZMCT_S_PRODUCT_GROUP> Descriptions
        {
            get
            {
                List<Babel.SapWas.ZMCT_S_PRODUCT_GROUP> descriptions = new List<Babel.SapWas.ZMCT_S_PRODUCT_GROUP>();
                foreach (Babel.SapWas.ZMCT_S_PRODUCT_GROUP entry in this.descriptions.Values)
                {
                    descriptions.Add(entry);
                }
                return descriptions;
            }
        }

        public string GasCode
        {
            get { return gasCode; }
        }

        public void AddDescription(Babel.SapWas.ZMCT_S_PRODUCT_GROUP entry)
        {
            if (descriptions.ContainsKey(entry.LANGUAGE))
            {
                descriptions[entry.LANGUAGE] = entry;
            }
            else
            {
                descriptions.Add(entry.LANGUAGE, entry);
            }
        }

        public string GetDescription(string lang)
        {
            // When the language is missing, the first value the dictionary enumerates is returned;
            // an empty dictionary yields an empty string.
            if (descriptions.ContainsKey(lang))
            {
                return descriptions[lang].DESCRIPTION;
            }
            else if (descriptions.Count > 0)
            {
                foreach (Babel.SapWas.ZMCT_S_PRODUCT_GROUP entry in descriptions.Values)
                {
                    return entry.DESCRIPTION;
                }
            }
            return string.Empty;
        }

        public string GetDescription()
        {
            // Uses the navigator culture's two-letter code, for example "de" for German.
            return GetDescription(Navigation.Navigator.CultureInfo.TwoLetterISOLanguageName);
        }
    }
}

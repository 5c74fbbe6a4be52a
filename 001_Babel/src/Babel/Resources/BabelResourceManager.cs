using System;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using Vallalor.Babel.BO;
using Vallalor.Babel.Navigation;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Resources
{
    /// <summary>
    /// Singleton giving the texts of the program (Babel.resx and its language satellites).
    /// </summary>
    public class BabelResourceManager
    {
        #region Data

        /// <summary>
        /// Name of the string resources in the Babel assembly.
        /// </summary>
        private const string resourceName = "Vallalor.Babel.Resources.Babel";

        /// <summary>
        /// Singleton instance.
        /// </summary>
        private static readonly BabelResourceManager instance = new BabelResourceManager();

        /// <summary>
        /// Used for logging.
        /// </summary>
        private static readonly ILogger log = LogManager.GetLogger();

        /// <summary>
        /// The string resources.
        /// </summary>
        private ResourceManager resources = new ResourceManager(resourceName, typeof(BabelResourceManager).Assembly);

        #endregion

        /// <summary>
        /// Private constructor, use Instance.
        /// </summary>
        private BabelResourceManager()
        {
        }

        /// <summary>
        /// The resource manager instance.
        /// </summary>
        public static BabelResourceManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// All languages the program can print in (upper case codes, e.g. "DE").
        /// </summary>
        public List<string> ValidLanguages
        {
            get { return Vallalor.Utils.Languages.ValidLanguages; }
        }

        /// <summary>
        /// Text of a key in the language of the program.
        /// </summary>
        /// <param name="key">resource key</param>
        /// <returns>the text, or an empty string for an empty or unknown key</returns>
        public string GetString(string key)
        {
            return GetString(key, Navigator.CultureInfo);
        }

        /// <summary>
        /// Text of a key in the given language, e.g. the language of a print out.
        /// </summary>
        /// <param name="key">resource key</param>
        /// <param name="culture">language of the text</param>
        /// <returns>the text, or an empty string for an empty or unknown key</returns>
        public string GetString(string key, CultureInfo culture)
        {
            if (string.IsNullOrEmpty(key))
            {
                return string.Empty;
            }

            string text = resources.GetString(key, culture);
            if (text == null)
            {
                log.Warn("BabelResourceManager - no text for key " + key);
                return string.Empty;
            }
            return text;
        }

        /// <summary>
        /// Name of a container type, e.g. "Cylinder".
        /// </summary>
        /// <param name="type">container type</param>
        /// <returns>the name in the language of the program</returns>
        public string GetContainerTypeString(ContainerType type)
        {
            switch (type)
            {
                case ContainerType.Cylinder:
                    return GetString("CYLINDER");
                case ContainerType.Bundle:
                    return GetString("BUNDLE");
                case ContainerType.IceBin:
                    return GetString("ICEBIN");
                case ContainerType.Pallet:
                    return GetString("PALLET");
                case ContainerType.Generic:
                    return GetString("GENERIC_CONTAINER");
                default:
                    return GetString("CONTAINER");
            }
        }
    }
}

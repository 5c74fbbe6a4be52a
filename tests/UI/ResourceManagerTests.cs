/*
 * Checks BabelResourceManager's lookups. Every key the program's sources pass literally to
 * GetString, plus keys the code builds at run time, must give a non-empty text, and an empty or
 * unknown key must give an empty string. The literal keys are harvested by scanning the source
 * files with a regular expression, so the test needs the 001_Babel source folder above its working
 * directory.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Vallalor.Babel.Resources;
using Xunit;

namespace Babel.Tests.UI
{
    /// <summary>
    /// Every key the code asks BabelResourceManager for has a text; an empty or unknown key gives an empty text.
    /// </summary>
    [Collection("Logger")]
    public class ResourceManagerTests
    {
        /// <summary>
        /// The keys built at run time (print layouts, unknown products).
        /// </summary>
        private static readonly string[] builtKeys =
        {
            "DELIVERY_NOTE_DELIVERY_BOTTLES_MESSER", "DELIVERY_NOTE_DELIVERY_SERVICES_CLIENT",
            "DELIVERY_NOTE_DELIVERY_RETURNS_EMPTY_CLIENT", "UNKNOWN_ICEBIN_CUSTOMER_DESCRIPTION", "UNKNOWN_PALLET_DESCRIPTION"
        };

        [Fact]
        public void EveryKeyOfTheCodeHasAText()
        {
            BabelResourceManager manager = BabelResourceManager.Instance;
            List<string> missing = new List<string>();
            List<string> keys = new List<string>(builtKeys);
            keys.AddRange(KeysOfTheCode());
            // Makes sure the scan found keys at all. A count of 600 or fewer fails here before any
            // key is checked.
            Assert.True(keys.Count > 600);

            foreach (string key in keys)
            {
                // An empty result counts as a missing text, which is what the empty-or-unknown
                // test below expects for unknown keys.
                if (manager.GetString(key, CultureInfo.InvariantCulture).Length == 0)
                {
                    missing.Add(key);
                }
            }

            Assert.Empty(missing);
        }

        [Fact]
        public void AnEmptyOrUnknownKeyGivesAnEmptyText()
        {
            BabelResourceManager manager = BabelResourceManager.Instance;

            Assert.Equal(string.Empty, manager.GetString(""));
            Assert.Equal(string.Empty, manager.GetString("NO_SUCH_KEY"));
        }

        /// <summary>
        /// The literal keys of the GetString calls in the program's sources.
        /// </summary>
        private static IEnumerable<string> KeysOfTheCode()
        {
            DirectoryInfo root = new DirectoryInfo(Directory.GetCurrentDirectory());
            // Climbs parent directories until one contains 001_Babel. If none does, root becomes
            // null past the top and the next check throws.
            while (!Directory.Exists(Path.Combine(root.FullName, "001_Babel")))
            {
                root = root.Parent;
            }

            // Matches GetString( followed by a plain or verbatim literal of capitals, digits and
            // underscores, then a comma or a closing parenthesis. For example,
            // GetString("OK_TEXT", c) yields OK_TEXT, while "A_" + x is not matched, which is why
            // builtKeys lists such keys by hand.
            Regex call = new Regex("GetString\\s*\\(\\s*@?\"([A-Z0-9_]+)\"\\s*[,)]");
            // The set drops keys that are repeated across files.
            HashSet<string> keys = new HashSet<string>();
            foreach (string file in Directory.GetFiles(Path.Combine(root.FullName, "001_Babel"), "*.cs", SearchOption.AllDirectories))
            {
                foreach (Match match in call.Matches(File.ReadAllText(file)))
                {
                    keys.Add(match.Groups[1].Value);
                }
            }
            return keys;
        }
    }
}

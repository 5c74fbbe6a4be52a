using System.IO;

namespace Vallalor.Utils
{
    /// <summary>
    /// Utility-Class to calculate path informations relative to the executing assembley.
    /// </summary>
    /// <since>KR16v3p19s</since>
    public class Path
    {
        /// <summary>
        /// Get the Directory Informations for the specified path information. This method handles also an empty codebase properly.
        /// </summary>
        /// <param name="codebase">Codebase of the executing assembly</param>
        /// <returns></returns>
        /// <since>KR16v3p19s</since>
        public static string GetDirectoryName(string codebase)
        {
            string tmpRemove = "file:\\";
            if (codebase.StartsWith("file:"))
            {
                // codebase must not be null, since StartsWith is called on it directly.
                codebase = new System.Uri(codebase).LocalPath;
            }
            string result = System.IO.Path.GetDirectoryName(codebase);

            if (result.StartsWith(tmpRemove))
            {
                result = result.Substring(tmpRemove.Length);
            }

            return result;
        }
    }
}

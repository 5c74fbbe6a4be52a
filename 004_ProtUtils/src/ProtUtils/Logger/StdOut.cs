using System.IO;

namespace Vallalor.Utils.Logger
{
    /// <summary>
    /// Utility to Write logging informations FireAndForget way.
    /// </summary>
    /// <since>KR18v3p22s</since>
    public class StdOut
    {
        /// <summary>
        /// Here Path is Vallalor.Utils.Path, which turns a file: URI codebase into a local
        /// directory. The logging directory is not created here, so File.Open fails if it is
        /// missing.
        /// </summary>
        private static string fileName = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) +
            System.IO.Path.DirectorySeparatorChar + "logging" + System.IO.Path.DirectorySeparatorChar + "stdout.txt";

        /// <summary>
        /// Writes a message to the destination.
        /// </summary>
        /// <param name="text">Message</param>
        /// <since>KR18v3p22s</since>
        public static void Write(string text)
        {
            StreamWriter f;
            // The lock serializes writes within this process. The file is opened and closed on
            // every call.
            lock (fileName)
            {
                f = new StreamWriter(System.IO.File.Open(fileName, FileMode.Append, FileAccess.Write));
                f.WriteLine(text);
                f.Flush();
                f.Close();
            }
        }
    }
}

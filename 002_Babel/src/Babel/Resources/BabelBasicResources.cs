using System.Drawing;
using System.IO;
using System.Reflection;

namespace Vallalor.Babel
{
    /// <summary>
    /// The framework's own non-text resources: the dialog sound and the logos,
    /// embedded as plain files in the BabelFramework assembly
    /// </summary>
    internal static class BabelBasicResources
    {
        /// <summary>
        /// The sound played with a dialog (wav)
        /// </summary>
        internal static byte[] Dialog
        {
            get
            {
                using (Stream stream = GetStream("Dialog.wav"))
                {
                    byte[] bytes = new byte[stream.Length];
                    stream.Read(bytes, 0, bytes.Length);
                    return bytes;
                }
            }
        }

        /// <summary>
        /// The logo with the given index, null if there is none
        /// </summary>
        /// <param name="logoIndex">index of the logo (babelconfig.xml, logo)</param>
        internal static Image GetLogo(int logoIndex)
        {
            Stream stream = GetStream("Logo" + logoIndex + ".png");
            return stream == null ? null : Image.FromStream(stream);
        }

        private static Stream GetStream(string name)
        {
            return Assembly.GetExecutingAssembly().GetManifestResourceStream("Vallalor.Babel.Resources." + name);
        }
    }
}

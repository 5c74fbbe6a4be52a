using System.Windows.Forms;

namespace Vallalor.Babel.CustomControls
{
    /// <summary>
    /// List view of the Babel screens.
    /// </summary>
    public class BabelListView : ListView
    {
    }
}

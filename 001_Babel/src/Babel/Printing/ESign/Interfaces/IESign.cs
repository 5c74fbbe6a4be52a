/*
 * Paged form contract: WinForms Panels by index, optionally for a screenshot, a page count, Finish
 * and DisposeForm.
 */
using System.Windows.Forms;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Printing.ESign
{
    public interface IESign
    {
        Panel GetPage(int index, bool screenshot);
        void Finish();
        int NumberOfPages { get; }
        void DisposeForm();
    }
}

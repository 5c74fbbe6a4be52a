/*
 * Holds the print layout contract and its font choices. Content goes in through FillWithContent,
 * AddLine or AddText and comes back out through Count with GetItem, or through Items.
 * DefaultFontSize and LineLength describe the layout, and GetPrintableLinesPerPage reports page
 * capacity.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Vallalor.Babel.Printing.Layout
{
    /// <summary>
    /// Sixteen values: four sizes (Normal, Small, Medium, Large) repeated for plain, Italic,
    /// Underlined and UnderlinedItalic, so value = 4×style + size. For example, MediumUnderlined =
    /// 4×2+2 = 10, and reordering breaks that pattern.
    /// </summary>
    public enum FontType
    {
        Normal,
        Small,
        Medium,
        Large,
        NormalItalic,
        SmallItalic,
        MediumItalic,
        LargeItalic,
        NormalUnderlined,
        SmallUnderlined,
        MediumUnderlined,
        LargeUnderlined,
        NormalUnderlinedItalic,
        SmallUnderlinedItalic,
        MediumUnderlinedItalic,
        LargeUnderlinedItalic
    }

    public interface IPrintLayout
    {
        /// <summary>
        /// CultureInfo is set-only, so callers cannot read it back through this interface.
        /// </summary>
        CultureInfo CultureInfo { set; }
        string Number { get; }

        void FillWithContent(IPrintableContent content);
        void RemoveContent();
        void AddLine(PrintItem item);
        void AddText(string text);
        int GetPrintableLinesPerPage();

        int Count { get; }
        int LineLength { get; }

        PrintItem GetItem(int index);
        FontType DefaultFontSize { get; }
        List<PrintItem> Items { get; }
    }
}

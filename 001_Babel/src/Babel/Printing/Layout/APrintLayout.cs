using System;
using System.Collections.Generic;
using System.Globalization;
using Vallalor.Babel.Session;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Printing.Layout
{
	public abstract class APrintLayout : List<PrintItem>, IPrintLayout
	{
        private CultureInfo cultureInfo;
        private FontType defaultFontType;

		public abstract void FillWithContent(IPrintableContent content);
		public abstract int LineLength { get; }

        /// <summary>
        /// Subclasses set this; outside code can only read it through Number.
        /// </summary>
        protected string number = string.Empty;

        public CultureInfo CultureInfo
        {
            get { return this.cultureInfo; }
            set { this.cultureInfo = value; }
        }
        
        public string Number
        {
            get { return this.number; }
        }

		/// <summary>
		/// The layout is itself the list, so callers get this instance, and changes through it
		/// change the layout.
		/// </summary>
		public List<PrintItem> Items
		{
			get { return this; }
		}

		public virtual void RemoveContent()
		{
			Clear();
		}

        /// <summary>
        /// Adds a new line of text to this instance.
        /// Before a once printed text will be printed again,
        /// call the <see cref="RemoveContent"/> method to eliminate
        /// the printed items.
        /// @see PrintItem
        /// </summary>
        /// <param name="item">The PrintItem to add</param>
		public virtual void AddLine(PrintItem item)
		{
			Add(item);
		}

        /// <summary>
        /// Adds a new line of text to this instance.
        /// Before a once printed text will be printed again,
        /// call the <see cref="RemoveContent"/> method to eliminate
        /// the printed items.
        /// </summary>
        /// <param name="text">The text line to print</param>
        public virtual void AddText(string text)
        {
            Add(new PrintItem(text));
        }

		/// <summary>
		/// Default implementation
		/// </summary>
		public virtual int GetPrintableLinesPerPage()
		{
			return 0;
		}

		protected virtual void LineFeed()
		{
			// The blank line uses LineLength and DefaultFontSize, so a subclass must supply both
			// before the first line feed.
			AddLine(new PrintItem(Util.StringUtil.FillLeadingBlanks(string.Empty, LineLength), DefaultFontSize));
		}
        /// <summary>
        /// Liefert die Textzeile bzw. das PrintItem an der Stelle index
        /// </summary>
        /// <param name="index">Der Index, der gefordert wird (0 = 1. Eintrag)</param>
        public PrintItem GetItem(int index)
        {
            // Out-of-range or negative indexes return null instead of throwing like the list
            // indexer.
            int i = 0;
            foreach (PrintItem item in this)
            {
                if (i == index)
                    return item;
                i++;
            }

            return null;
        }

        public FontType DefaultFontSize
        {
            get { return this.defaultFontType; }
            set { this.defaultFontType = value; }
        }
	}
}

/*
 * Builds a CPCL label as a list of command lines and keeps a running vertical position in
 * actualOffset. Each text, multi-line or barcode call writes its command at the current position,
 * then moves the position down by its step. LineFeed only moves the position. Callers reset with
 * RemoveContent(lf), add the content, and call EndLabel last, because the header it puts in front
 * carries the height accumulated so far.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;


namespace Vallalor.Babel.Printing.Layout
{
	public abstract class ACpclPrintLayout : ADeliveryPrintLayout
	{
		// http://www.zebra.com/id/zebra/na/en/index/developers/zebra_programming_languages.html

		private const String commandStart = "!";
		private const String commandDelimiter = " ";
		private const String commandTerminate = "PRINT";
		private const String commandText = "T";
		private const String commandMultiLine = "ML";
		private const String commandEndMultiLine = "ENDML";
		private const String commandBarcode = "B";
		private const String barcodeType39 = "39";
		private const String barcodeWitdth = "2";
		private const String barcodeRatio = "2";
		private const String unitInMillimeters = "IN-MILLIMETERS";
		private const String resolution = "200";

		/// <summary>
		/// Vertical step used by LineFeed, by the three-argument AddText and by EndLabel. It is set
		/// through RemoveContent(int).
		/// </summary>
		protected int linefeed;
		protected int defaultFont = 7;
		private int actualOffset = 0;

        protected ACpclPrintLayout()
		{
		}

		protected void RemoveContent(int lf)
		{
			// Set before clearing, so the new step applies to the whole next label.
			linefeed = lf;
			RemoveContent();
		}

		public override void RemoveContent()
		{
			actualOffset = 0;
			base.RemoveContent();
		}

        protected void EndLabel(int offset, int qty, int linefeeds)
        {
            // Adds room for the given number of extra line feeds plus one. For example, linefeed 5
            // and linefeeds 2 raise the height by 15.
            actualOffset += linefeed * (linefeeds+1);
            // Both inserts go to index 0, so the header inserted next ends up first and this unit
            // line second.
            Insert(0, new PrintItem(unitInMillimeters));
            Insert(0, new PrintItem(commandStart + commandDelimiter + offset + commandDelimiter 
                + resolution + commandDelimiter + resolution + commandDelimiter 
                + actualOffset.ToString() + commandDelimiter + qty.ToString()));
            // PRINT has to come after all the content commands.
            AddText(commandTerminate);
        }

        protected void AddText(string text, int size, int hOffset)
        {
			// Uses linefeed as the step, so each call moves down one line.
			AddText(text, defaultFont, size, hOffset, linefeed);
        }

        protected void AddText(string text, int size, int hOffset, int vOffset)
        {
			AddText(text, defaultFont, size, hOffset, vOffset);
        }

        protected void AddText(string text, int font, int size, int hOffset, int vOffset)
        {
            // For font 7, size 0, x 10 and y 25 this gives "T 7 0 10 25 Hello".
            AddText(commandText + commandDelimiter + font + commandDelimiter 
                + size + commandDelimiter + hOffset + commandDelimiter 
                + actualOffset + commandDelimiter + text);
            actualOffset += vOffset;
        }

        protected void AddMultiLineText(List<string> text, int height, int size, int hOffset, int vOffset)
        {
			AddMultiLineText(text, height, defaultFont, size, hOffset, vOffset);
        }

		protected void AddMultiLineText(List<string> text, int height, int font, int size, int hOffset, int vOffset)
		{
			// The block's T line ends with the delimiter and no text, and the list entries follow
			// as its lines. The position moves once by vOffset, whatever the number of lines.
			AddText(commandMultiLine + commandDelimiter + height);
			AddText(commandText + commandDelimiter + font + commandDelimiter
				+ size + commandDelimiter + hOffset + commandDelimiter
				+ actualOffset + commandDelimiter);
			foreach (string t in text)
			{
				AddText(t);
			}
			AddText(commandEndMultiLine);
			actualOffset += vOffset;
		}

        protected void AddBarcode(string barcode, int height, int hOffset, int vOffset)
        {
            // Writes a Code 39 barcode with fixed width and ratio 2 at the current position.
            AddText(commandBarcode + commandDelimiter + barcodeType39 + commandDelimiter 
                + barcodeWitdth + commandDelimiter + barcodeRatio + commandDelimiter 
                + height + commandDelimiter + hOffset + commandDelimiter 
                + actualOffset + commandDelimiter + barcode);
            actualOffset += vOffset;
        }

        protected override void LineFeed()
        {
            // Adds no command, unlike the base LineFeed.
            actualOffset += linefeed;
        }

        public override int LineLength
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }
    }
}

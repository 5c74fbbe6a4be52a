/*
 * Prints the label of a filled batch. Any other content falls back to the inherited Zebra Cameo 3
 * delivery-note layout. For a batch it writes one block per filling, made of a heading, the
 * product, the description, the batch, the booking date and the expiry date. Each block ends with
 * a line feed, so two fillings give two stacked blocks.
 */
using Vallalor.Babel.Process;
using Vallalor.Babel.Resources;

namespace Vallalor.Babel.Printing.Layout
{
    /// <summary>
    /// Layout of the Zebra TLP 2844: the delivery note as on the Zebra Cameo 3, and the label of a filled batch.
    /// </summary>
    public class ZebraTlp2844PrintLayout : ZebraCameo3PrintLayout
    {
        private BabelResourceManager manager = BabelResourceManager.Instance;

        public override void FillWithContent(IPrintableContent content)
        {
            // The as cast yields null for content that is not a FillBatch, including null content,
            // and such content goes to the base layout.
            FillBatch fillBatch = content as FillBatch;

            if (fillBatch == null)
            {
                base.FillWithContent(content);
                return;
            }

            number = fillBatch.BatchNumber;

            foreach (Filling filling in fillBatch.GetFillings())
            {
                AddText(manager.GetString("BATCH_LABEL", CultureInfo));
                AddText(manager.GetString("PRODUCT", CultureInfo) + ": " + filling.Product.ProductNumber);
                // The product description is looked up in the language of the layout's
                // CultureInfo, the same culture used for the label texts.
                AddText(filling.Product.GetProductDescription(CultureInfo.TwoLetterISOLanguageName).Description);
                AddText(manager.GetString("BATCH", CultureInfo) + ": " + fillBatch.BatchNumber);
                AddText(manager.GetString("BOOKINGDATE", CultureInfo) + ": " + fillBatch.BookingDate);
                AddText(manager.GetString("EXPIRY_DATE", CultureInfo) + ": " + filling.BestBeforeDate);
                LineFeed();
            }
        }
    }
}

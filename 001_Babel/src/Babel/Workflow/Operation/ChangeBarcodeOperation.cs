/*
 * Gives a container a new barcode, normalised by the session's barcode formatter, and saves it. A
 * barcode the formatter judges temporary is rejected with a message and
 * BarcodeChangeFailedException, as is a failed save. For a container that had no ID and is flagged
 * for SAP goods receipt, the receipt is booked after saving, and any failure is only logged. If
 * the ID is still empty afterwards, the container is scanned again by barcode.
 */
using System;
using System.Text;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Workflow.Command;
using System.Windows.Forms;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Workflow.Operation
{
    public class ChangeBarcodeOperation
    {

        private BabelSession session = BabelSession.Instance;

        BabelResourceManager manager = BabelResourceManager.Instance;
        private static readonly ILogger log = LogManager.GetLogger();

        internal void Operate(IContainer container, string barcode)
        {
            //  format barcode
            barcode = session.BarcodeFormatter.GetFormattedBarcode(barcode);
            // Set before the temporary check because that check reads the container; on rejection
            // the container keeps the new barcode.
            container.Barcode = barcode;

            if (session.BarcodeFormatter.IsBarcodeTemporary(container))
            {
                BabelDialog.Show(manager.GetString("WRONG_BARCODE_FORMAT"));
                throw new Exceptions.BarcodeChangeFailedException();
            }
            //  containerid == unknown created by finalscan
            bool changeContainersBarcode = container.ContainerId.Equals(string.Empty) && container.BookSapGoodsReceipt;
            
            // save it to babel/mdm/sap
            if (!session.SaveContainer(container))
            {
                // if save failed abort                
                throw new Exceptions.BarcodeChangeFailedException();
            }
            
            //  reset flag
            container.PropertyChanged = false;

            // The flag was captured before SaveContainer ran, so it reflects the ID as it was
            // before saving.
            if (changeContainersBarcode) //  FINALSCAN only:
            {
                try
                {
                    ContainerMdmBookSapGoodsReceiptOperation operation = new ContainerMdmBookSapGoodsReceiptOperation();
                    ICommand command = new ContainerMdmBookSapGoodsReceipt(operation, container);
                    WorkflowController wfc = new WorkflowController(command);

                    // A booking failure is logged at debug level and swallowed; the saved barcode
                    // stands.
                    wfc.Process();
                }
                catch
                {
                    // sap book failed
                    log.Debug("Exception during SAP MDM GI booking");                          
                }
            }

            if (container.ContainerId.Equals(string.Empty))
            {
                log.Error("unexpected error: ID not set by SaveContainer => re-read it");

                // because of bug in save, ID was not fetched correctly, if this is the case we have to do it now again
                try
                {
                    ContainerScannedOperation operation = new ContainerScannedOperation();
                    // Rescans by the new barcode with the session's selected container type; "X"
                    // and true are passed as given.
                    ICommand command = new ContainerScanned(operation, container.Barcode, session.SelectedContainerType, "X", true);
                
                    WorkflowController wfc = new WorkflowController(command);

                    // Connection errors from this rescan are ignored; other exceptions propagate.
                    wfc.Process(false);
                }
                catch (Vallalor.Babel.Exceptions.WasConnectionErrorException)
                {
                }
            }            
        }
    }
}

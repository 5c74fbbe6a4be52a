/*
 * Turns a scanned barcode into at most one session result. It clears every scanned slot, formats
 * the barcode and looks up containers, recording lookup exceptions as flags instead of letting
 * them leave at once. Before those flags are acted on, a failed lookup can still be accepted as a
 * product and stored as an untracked item. Otherwise the saved errors are raised in a fixed order,
 * and a successful lookup is filed into the session slot for the requested container type or
 * rejected as the wrong type.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Util;
using Vallalor.Babel.Workflow.Operation.Exceptions;

namespace Vallalor.Babel.Workflow.Operation
{
    /// <summary>
    /// Operation to evaluate scanned barcode
    /// </summary>
    public class ContainerScannedOperation
    {
        BabelSession session = BabelSession.Instance;
        BabelResourceManager manager = BabelResourceManager.Instance;

        /// <summary>
        /// Evaluates a scanned container by a scanned unformatted barcode
        /// </summary>
        /// <param name="barcode">unformatted barcode</param>
        /// <param name="type">type of used container</param>
        public void Operate(string barcode, Vallalor.Babel.BO.ContainerType type, string activeFlag, bool scanForContainerOnly, bool allowTrackedUntracked, bool getLastMovement)
        {
            //Cleanup Session
            session.ScannedContainer = null;

            // Every scanned slot is reset first, so when this method throws, no result from an
            // earlier scan is left behind.
            session.ScannedBundle = null;
            session.ScannedCylinder = null;
            session.ScannedGenericContainer = null;
            session.ScannedIceBin = null;
            session.ScannedPallet = null;
            session.ScannedUntracked = null;

            session.ScannedTemporaryContainer = null;

            // The raw input is kept because the product lookup below uses it, while all container
            // lookups use the formatted value.
            string userEnteredBarcode = barcode;
            // The formatted barcode is also stored in session.Barcode for later steps.
            barcode = session.Barcode = session.BarcodeFormatter.GetFormattedBarcode(barcode);

            // Lookup exceptions are held in these flags so that the product check can run before
            // any of them is raised.
            bool wasLocked = false;
            bool wasFormatInvalid = false;
            bool wasLegacyError = false;
            ContainerLockedException le = null;
            LegacyMappingException le2 = null;

            // A barcode that formats to an empty string fails before any lookup.
            if (barcode.Equals(string.Empty))
            {
                throw new EmptyBarcodeException();
            }

            List<IContainer> containers = new List<IContainer>();

            try
            {
                //async offline container is created here
                if (type == ContainerType.Offline)
                {
                    try
                    {
                        // Offline lookups never ask for the last movement; only a single match is
                        // stored in ScannedContainer, while several matches stay only in the list.
                        containers = session.GetContainer(barcode, string.Empty, activeFlag, false);
                        if (containers.Count == 1)
                        {
                            session.ScannedContainer = containers[0];
                        }
                    }
                    catch (NoContainerFoundException)
                    {
                        //Check for temporary container (creation of offline container)
                        session.ScannedContainer = ContainerCreator.GetContainer(session.GetOfflineContainer(barcode));
                        // When no stored container is found, a temporary offline one is built from
                        // the barcode; if none results, the exception thrown here is caught by the
                        // outer handler and treated as not found.
                        if (session.ScannedContainer == null)
                        {
                            throw new NoContainerFoundException();
                        }
                        else
                        {
                            containers.Add(session.ScannedContainer);
                        }
                    }
                }
                else
                {
                    // Other types pass getLastMovement through unchanged.
                    containers = session.GetContainer(barcode, string.Empty, activeFlag, getLastMovement);
                }
            }
            catch (ContainerLockedException ex)
            {
                le = ex;
                wasLocked = true;
            }
            catch (NoContainerFoundException)
            {
                wasFormatInvalid = true;
            }
            catch (LegacyMappingException ex)
            {
                le2 = ex;
                wasLegacyError = true;
            }
            catch (WasConnectionErrorException)
            {
                // Connection errors leave at once, skipping the product check and every dialog
                // below.
                throw;
            }

            // A product is tried only when containers were not the only thing allowed, none was
            // found and the lookup reported no lock; not-found and legacy errors still allow it.
            if (scanForContainerOnly == false && containers.Count == 0 && wasLocked == false)
            {
                //Check if product
                Product p = session.GetProduct(userEnteredBarcode);
                // Mass products and ice-bin content always qualify. A tracked product qualifies
                // only when allowTrackedUntracked is set and either ALLOW_UNTRACKED_TRACKED_EMPTY
                // is active for the user, or that parameter holds any non-empty value and the
                // product is customer-owned.
                if (p != null)
                {
                    //MassProduct or IceBinContent
                    if (p.IsMassproduct || p.IsIceBinContent || (p.IsTracked && allowTrackedUntracked != false && (session.User.ParameterActive("ALLOW_UNTRACKED_TRACKED_EMPTY") || (!session.User.GetParameterValue("ALLOW_UNTRACKED_TRACKED_EMPTY").Equals(string.Empty) && p.IsCustomerOwned))))
                    {
                        //We found some containers with the entered barcode, too.
                        //We will ask user whether it is a product or a container
                        //We don't just take the product, because use might have used a wrong scanner format profile.
                        if (containers.Count > 0 || wasLocked)
                        {
                            DialogResult result = BabelDialog.Show(manager.GetString("DIALOG_BARCODE_TYPE_SELECTION"),
                                string.Empty, MessageBoxButtons.ContainerProduct);

                            switch (result)
                            {
                                case DialogResult.Product:
                                    //take product
                                    session.ScannedUntracked = new MassProduct(p);
                                    return;
                                default:
                                    //nothing to do
                                    break;
                            }
                        }
                        else
                        {
                            // Accepting the product returns normally, so any not-found or
                            // legacy-mapping flag set above is dropped.
                            session.ScannedUntracked = new MassProduct(p);
                            return;
                        }
                    }
                }
            }

            // Saved errors are raised in a fixed order, lock first, then legacy mapping, then not
            // found; only the first one that applies takes effect.
            if (wasLocked)
            {
                // The lock message is shown before the original exception object is rethrown.
                BabelDialog.Show(le.Message);
                throw le;
            }

            if (wasLegacyError)
            {
                // The returned messages are shown here, and a new LegacyMappingException that
                // carries none of them is thrown.
                BabelDialog.Show(StringUtil.FormatMessages(le2.Returns));
                throw new LegacyMappingException();
            }

            if (wasFormatInvalid)
            {
                if (type == ContainerType.Offline)
                {
                    // Offline scans of nine characters that parse as a number are reported as a
                    // wrong format: 123456789 raises InvalidBarcodeException, while 12345678A
                    // falls through to not found.
                    if (barcode.Length.Equals(9))
                    {
                        try
                        {
                            //9 digits and IceBin
                            //could happen when entered barcode has a wrong profile type and wasn't mapped correctly
                            int.Parse(barcode);
                            // This exception is not a FormatException, so the catch below lets it
                            // through.
                            throw new InvalidBarcodeException(string.Format(manager.GetString("WRONG_BARCODE_FORMAT"), barcode));
                        }
                        catch (FormatException)
                        {
                            //just try anyway
                        }
                    }
                }
                throw new NoContainerFoundException();
            }

            // A lookup that returned nothing without throwing is treated as not found as well.
            if (containers == null || containers.Count == 0)
            {
                throw new NoContainerFoundException();
            }

            //create temporary container while offline-container-scanning
            if (type == ContainerType.Offline)
            {
                // Offline scans stop here; ScannedContainer was set only for a single match or a
                // temporary container, so with several matches it stays null.
                return;
            }

            if (type == ContainerType.None)
            {
                // When no type is required, the first match is taken whatever it is.
                session.ScannedContainer = containers[0];
                return;
            }

            // Only the first match is checked against the requested type; its name is kept for the
            // error message.
            string containerName = containers[0].GetNameString();

            // A matching type fills its own session slot and returns; a mismatch, or a type value
            // without a case here, falls through to the exception.
            switch (type)
            {
                case ContainerType.Bundle:
                    if (containers[0] is Bundle)
                    {
                        session.ScannedBundle = containers[0] as Bundle;
                        return;
                    }
                    break;

                case ContainerType.Cylinder:
                    if (containers[0] is Cylinder)
                    {
                        session.ScannedCylinder = containers[0] as Cylinder;
                        return;
                    }
                    break;

                case ContainerType.Generic:
                    if (containers[0] is GenericContainer)
                    {
                        session.ScannedGenericContainer = containers[0] as GenericContainer;
                        return;
                    }
                    break;

                case ContainerType.IceBin:
                    if (containers[0] is IceBin)
                    {
                        session.ScannedIceBin = containers[0] as IceBin;
                        return;
                    }
                    break;

                case ContainerType.Pallet:
                    if (containers[0] is Pallet)
                    {
                        session.ScannedPallet = containers[0] as Pallet;
                        return;
                    }
                    break;
            }
            throw new WrongContainerTypeException(containerName);
        }
    }
}

/*
 * Adapts validation-error handling for filling by overriding hooks of
 * DefaultValidationErrorHandler. Each hook returns null when it raises nothing, or a
 * HandleValidationErrorException carrying the error. State comes from the shared BabelSession:
 * fill batch, user, plant and scanned container. A wrong company code can be corrected in place,
 * automatically or after confirmation, by moving the container to the user's company, plant and
 * batch storage location and saving it. CollectErrors may fill missing material numbers from a
 * product mapping before the base class gathers errors, and several checks are ignored outright.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.Util;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.Validating.ErrorHandler
{
	/// <summary>
	/// Summary description for FillingErrorHandler.
	/// </summary>
	internal class FillingErrorHandler: DefaultValidationErrorHandler 
	{
		private BabelSession session = BabelSession.Instance;
		private BabelResourceManager manager = BabelResourceManager.Instance;

		protected override HandleValidationErrorException HandleWrongCompanyCode(IContainer container, string message, string caption, List<string> messages)
		{
			// With automatic cross-border movement on the batch, the container is corrected
			// without asking the user.
			if (session.FillBatch.AutoCrossBorderMovement)
			{
				container.CompanyCode = session.User.CompanyCode;
				container.Plant = session.Plant.Werks;
				container.StorageLoc = session.FillBatch.StorageLocation.Number;
				container.StockType = "1";

				// The container's fields are already changed in memory when a failed update
				// rejects it.
				if (!session.UpdateContainer(container))
				{
					return new HandleValidationErrorException(ValidatingError.WrongCompanyCode);
				}
				
				// The pallet's cylinder collection is cleared only after a successful update.
				if (container is Pallet)
				{
					((Pallet)container).Cylinder.Clear();
				}

				return null;
			}
			else if (session.User.Credentials.IsValidTransaction(Transactions.CrossBorderMovement))
			{
				// The dialog appears only when ALERT_COMPANYCODE is active; otherwise the result
				// counts as Yes and the correction happens silently.
				DialogResult result = session.User.ParameterActive("ALERT_COMPANYCODE") ? BabelDialog.Show(string.Format(manager.GetString("CBM_WRONG_COMPANYCODE"), container.CompanyCode), string.Empty, MessageBoxButtons.YesNo) : DialogResult.Yes;

				switch (result)
				{
					case DialogResult.Yes:
						container.CompanyCode = session.User.CompanyCode;
						container.Plant = session.Plant.Werks;
						container.StorageLoc = session.FillBatch.StorageLocation.Number;
						container.StockType = "1";

						if (!session.UpdateContainer(container))
						{
							return new HandleValidationErrorException(ValidatingError.WrongCompanyCode);
						}
				
						if (container is Pallet)
						{
							((Pallet)container).Cylinder.Clear();
						}

						return null; 

					// No or any other dialog result rejects the container.
					default:
						return new HandleValidationErrorException(ValidatingError.WrongCompanyCode);
				}
			}
			else
			{
				// Users without the cross-border movement right get a message and the error.
				return ShowAndReturnException(string.Format(manager.GetString("ERROR_CBM_NOT_ALLOWED"), container.CompanyCode), caption, ValidatingError.WrongCompanyCode);
			}
		}

		protected override HandleValidationErrorException HandleMissingBatchNumber(IContainer container, string message, string caption, List<string> messages)
		{
			// A missing batch number is accepted during filling.
			return null;
		}

		protected override HandleValidationErrorException HandleExpiredTestDate(IContainer container, string message, string caption, List<string> messages)
		{

			// Users without the AlertExpiredTestDate right pass an expired test date without
			// notice.
			if (!session.User.Credentials.IsValidTransaction(Transactions.AlertExpiredTestDate))
			{
				return null;
			}

			// Both conditions must hold to show the message and reject; otherwise the default
			// handling decides.
			if (session.User.ParameterActive("FILLING_CORRECT_TEST_DATE") && !session.User.GetParameterValue("ALERT_EXPIRED_TEST_DATE").Equals(string.Empty))
			{
				return ShowAndReturnException(message, caption, ValidatingError.ExpiredTestDate);
			}
			else
			{
				return base.HandleExpiredTestDate (container, message, caption, messages);
			}
		}

		/// <summary>
		/// Collect validation errors for filling transaction
		/// </summary>
		/// <param name="errorTable"></param>
		/// <param name="error"></param>
		/// <returns></returns>
		protected override List<string> CollectErrors(Hashtable errorTable, ValidatingError error)
		{
			IContainer container = session.ScannedContainer;
			// Material data is filled in only when all three identifiers are empty, the batch is
			// not configurable, and the container type matches the batch. The user must also hold
			// master-data rights, and a product must be specified.
			if  (container.MatNrEmpty.Equals(string.Empty) && 
				container.MatNrFull.Equals(string.Empty) &&
				container.ContainerId.Equals(string.Empty) && 
				!session.FillBatch.IsConfigurable &&
				session.ScannedContainer.TypeOfContainer.Equals(session.FillBatch.RequiredContainerType) &&
				session.User.Credentials.IsValidTransaction(Transactions.MasterdataMaintenance) &&
                session.FillBatch.IsProductSpecified)
			{

                // The product mapping is written into the container. The two material errors are
                // removed from the table only if saving succeeds, so the base class sees the
                // reduced table.
                ProductUtil.Instance.FindProductMapping(session.FillBatch.Product.ProductNumber, container);
				if (session.UpdateContainer(container))
				{
					errorTable.Remove(ValidatingError.NoValidEmptyMaterial);
					errorTable.Remove(ValidatingError.NoValidFullMaterial);
				}
			}
			return base.CollectErrors (errorTable, error);
		}

		protected override HandleValidationErrorException HandleWrongStorageLocation(IContainer container, string message, string caption, List<string> messages)
		{
			// Only storage location "0002" goes to default handling; any other wrong storage
			// location is accepted.
			if ("0002".Equals(container.StorageLoc))
			{
				return base.HandleWrongStorageLocation (container, message, caption, messages);
			}
			else
			{
				return null;
			}
		}

		protected override HandleValidationErrorException HandleWrongStockType(IContainer container, string message, string caption, List<string> messages)
		{
			// For full containers the message is only shown and no exception is raised.
			if (container.IsFull)
			{
				BabelDialog.Show(message, caption);
				return null;
			}
			else
			{
				return base.HandleWrongStockType (container, message, caption, messages);
			}
		}

		protected override HandleValidationErrorException HandleExpiredBestBeforeDate(IContainer container, string message, string caption, List<string> messages)
		{
			// Best-before date, shelf life and Aufnr checks are all ignored during filling.
			return null;
		}

		protected override HandleValidationErrorException HandleUnderRunMinRemainingShelfLife(IContainer container, string message, string caption, List<string> messages)
		{
			return null;
		}

		protected override HandleValidationErrorException HandleMissingAufnr(IContainer container, string message, string caption, List<string> messages)
		{
			return null;
		}
	}
}

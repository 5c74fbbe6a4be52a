/*
 * Handles validation errors during inventory by recording most location and state mismatches as
 * codes on the inventory's configured InventoryError instead of rejecting the container. Handle
 * must run first, because it fetches that InventoryError from the scanned Inventory, and the other
 * hooks write to it. Expired dates, shelf life and ownership mismatches are ignored. A picked
 * container is rejected only when its picking type is "010" and its picking number matches no item
 * of the scanned inventory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Session;
using Vallalor.Babel.Validating.Validators;

namespace Vallalor.Babel.Validating.ErrorHandler
{
	/// <summary>
	/// Summary description for InventoryErrorHandler.
	/// </summary>
	public class InventoryErrorHandler: DefaultValidationErrorHandler 
	{
		private BabelSession session = BabelSession.Instance;
		private InventoryError inventoryError;
		/// <summary>
		/// Static and shared by every instance; it starts empty and is filled by the first Handle
		/// call.
		/// </summary>
		private static ValidatingError[] errors = new ValidatingError[] {};

		public InventoryError InventoryError
		{
			get { return inventoryError; }
		}

		public override void Handle(IContainer container, Hashtable errorTable)
		{
			// ConfigureErrors always adds at least eleven entries, so the list is built once and
			// later parameter changes do not affect it.
			if (errors.Length == 0)
			{
				ConfigureErrors();
			}
			// Requires ScannedDeliverable to be an Inventory; otherwise the cast yields null and
			// the call throws.
			inventoryError = (session.ScannedDeliverable as Inventory).GetCofiguredError();
			base.Handle (container, errorTable);
		}

		protected override HandleValidationErrorException HandleWrongCompanyCode(IContainer container, string message, string caption, List<string> messages)
		{
			// With INVENTORY_ERR_COMPANY_CODE off, the company code is corrected and saved, and
			// the container is accepted whatever UpdateContainer returns.
			if (!session.User.ParameterActive("INVENTORY_ERR_COMPANY_CODE"))
			{
				container.CompanyCode = session.User.CompanyCode;
				session.UpdateContainer(container);
				return null;
			}
			// Each error kind uses its own power-of-two code: company 1, plant 2, storage location
			// 4, stock type 8, state 16, offline 32.
			inventoryError.AddError(1);
			return null;
		}
		protected override HandleValidationErrorException HandleWrongContainerState(IContainer container, string message, string caption, List<string> messages)
		{
			inventoryError.AddError(16);
			return null;
		}

		protected override HandleValidationErrorException HandleContainerOffline(IContainer container, string message, string caption, List<string> messages)
		{
			inventoryError.AddError(32);
			return null;
		}
		
		protected override HandleValidationErrorException HandleWrongPlant(IContainer container, string message, string caption, List<string> messages)
		{
			inventoryError.AddError(2);
			return null;
		}

		protected override HandleValidationErrorException HandleWrongStockType(IContainer container, string message, string caption, List<string> messages)
		{
			inventoryError.AddError(8);
			return null;
		}

		protected override HandleValidationErrorException HandleWrongStorageLocation(IContainer container, string message, string caption, List<string> messages)
		{
			inventoryError.AddError(4);
			return null;
		}

		private void ConfigureErrors()
		{
			// The first eleven errors are always listed; the remaining five depend on the user's
			// INVENTORY_ERR parameters.
			List<ValidatingError> _errors = new List<ValidatingError>();
			_errors.Add(ValidatingError.UnexpectedError);
			_errors.Add(ValidatingError.ContainerPicked);
			_errors.Add(ValidatingError.BundledCylinderScanned);
			_errors.Add(ValidatingError.IncompleteServerData);
			_errors.Add(ValidatingError.MissingAufnr);
			_errors.Add(ValidatingError.NoValidContentMaterial);
			_errors.Add(ValidatingError.NoValidCustomerNumber);
			_errors.Add(ValidatingError.NoValidEmptyMaterial);
			_errors.Add(ValidatingError.NoValidFullMaterial);
			_errors.Add(ValidatingError.IncompleteClientData);
			_errors.Add(ValidatingError.WrongCompanyCode);
			if (session.User.ParameterActive("INVENTORY_ERR_CONTAINER_STATE"))
			{
				_errors.Add(ValidatingError.WrongContainerState);
			}

			if (session.User.ParameterActive("INVENTORY_ERR_OFFLINE"))
			{
				_errors.Add(ValidatingError.ContainerOffline);
			}

			if (session.User.ParameterActive("INVENTORY_ERR_PLANT"))
			{
				_errors.Add(ValidatingError.WrongPlant);
			}

			if (session.User.ParameterActive("INVENTORY_ERR_STOCK_TYPE"))
			{
				_errors.Add(ValidatingError.WrongStockType);
			}

			if (session.User.ParameterActive("INVENTORY_ERR_STORAGE_LOC"))
			{
				_errors.Add(ValidatingError.WrongStorageLocation);
			}
			errors =  _errors.ToArray();
		}

		protected override HandleValidationErrorException HandleContainerPicked(IContainer container, string message, string caption, List<string> messages)
		{
			// Containers with any other picking type pass this check.
			if (container.CheckResult.PickingType.Equals("010"))
			{
				// If the deliverable is not an Inventory, no item can match and the container is
				// rejected.
				if (session.ScannedDeliverable is Inventory)
				{
					foreach(InventoryItem item in ((Inventory)session.ScannedDeliverable).Items)
					{
						if (item.ItemNumber.Equals(container.CheckResult.PickingNumber))
						{
							return null;
						}
					}
				}
				return ShowAndReturnException(message, caption, ValidatingError.ContainerPicked);
			}

			return null;
		}

		protected override HandleValidationErrorException HandleExpiredTestDate(IContainer container, string message, string caption, List<string> messages)
		{
			return null;
		}

		protected override HandleValidationErrorException HandleExpiredBestBeforeDate(IContainer container, string message, string caption, List<string> messages)
		{
			return null;
		}

		protected override HandleValidationErrorException HandleUnderRunMinRemainingShelfLife(IContainer container, string message, string caption, List<string> messages)
		{
			return null;
		}

		protected override HandleValidationErrorException HandleOwnershipMismatch(IContainer container, string message, string caption, List<string> messages)
		{
			return null;
		}
	}
}

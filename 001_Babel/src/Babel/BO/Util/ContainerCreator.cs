/*
 * Builds concrete IContainer objects (Bundle, Cylinder, GenericContainer, IceBin or Pallet) and
 * fills their common fields. The concrete class comes either from a two-character container type
 * code on a material or product, or from a ContainerType enum value. The source is an offline
 * container record, a full/empty product pair for a delivery, a bare type and barcode, or an
 * existing container reused as a template. Every path takes client, company code and, where set,
 * plant and creating user from the BabelSession singleton. The two product- and offline-based
 * overloads also ask the session for a new container id.
 */
using System;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.BO.Util
{
    /// <summary>
    /// Stateless factory; every member is static, so callers never need an instance.
    /// </summary>
    public class ContainerCreator
    {
        /// <summary>
        /// Returns null when offlineContainer or its Material is null, or when the material's type
        /// code is not one of "01" to "05". A null ContainerType string on the material throws
        /// NullReferenceException at the first Equals.
        /// </summary>
        public static IContainer GetContainer(OfflineContainer offlineContainer) 
        {
            if (offlineContainer == null)
                return null;
            if (offlineContainer.Material == null)
                return null;

            IContainer retValue = null;
            // Codes are matched exactly with Equals: "01" Cylinder, "02" Bundle, "03" Pallet, "04"
            // IceBin, "05" GenericContainer. Any other value leaves retValue null.
            if (offlineContainer.Material.ContainerType.Equals("02"))
            {
                // Only bundles and cylinders receive the offline batch number; the other three
                // types never get it set here.
                retValue = new Bundle();
                ((Bundle)retValue).BatchNumber = offlineContainer.BatchNumber;
            }
            else if (offlineContainer.Material.ContainerType.Equals("01"))
            {
                retValue = new Cylinder();
                ((Cylinder)retValue).BatchNumber = offlineContainer.BatchNumber;
            }
            else if (offlineContainer.Material.ContainerType.Equals("05"))
            {
                retValue = new GenericContainer();
            }
            else if (offlineContainer.Material.ContainerType.Equals("04"))
            {
                retValue = new IceBin();
            }
            else if (offlineContainer.Material.ContainerType.Equals("03"))
            {
                retValue = new Pallet();
            }

            if (retValue != null) 
            {
                // Identity, materials, location, status and lock data are copied one to one from
                // the offline record. MatFull and MatEmpty land in FullProduct and EmptyProduct.
                retValue.Barcode = offlineContainer.Barcode;
                retValue.MatNrEmpty = offlineContainer.MatNrEmpty;
                retValue.MatNrFull = offlineContainer.MatNrFull;
                retValue.FullProduct = offlineContainer.MatFull;
                retValue.EmptyProduct = offlineContainer.MatEmpty;
                retValue.Plant = offlineContainer.Plant;
                retValue.StorageLoc = offlineContainer.StorageLoc;
                retValue.Status = offlineContainer.Status;
                retValue.LockType = offlineContainer.LockType;
                retValue.LockNumber = offlineContainer.LockNumber;
                retValue.ContainerNumb = offlineContainer.ContainerNumb;
                // Client and company code come from the logged-in session user, not from the
                // offline record.
                retValue.Mandt = BabelSession.Instance.User.Mandt;
                // Each call asks the session for the next container id, so two calls for the same
                // offline record yield two different ids.
                retValue.ContainerId = GetUniqueContainerId();
                retValue.CompanyCode = BabelSession.Instance.User.CompanyCode;
            }//if
            return retValue;
        }//GetContainer

        /// <summary>
        /// Chooses the concrete type from the product matching the fill state. It still stores both
        /// products on the container. fullProduct or emptyProduct, whichever is selected, and
        /// delivery must be non-null, or a NullReferenceException follows.
        /// </summary>
        public static IContainer GetContainer(Product fullProduct, Product emptyProduct, string barcode, Delivery delivery, bool full) 
		{
			// Example: full=false takes emptyProduct's ContainerType, and full=true takes
			// fullProduct's. The unselected product may be null without affecting the type choice.
			Product product = emptyProduct;
			if (full) 
			{
				product = fullProduct;
			}//if

			IContainer retValue = null;
			if (product.ContainerType.Equals("02")) 
			{
				retValue = new Bundle();
			} 
			else if (product.ContainerType.Equals("01")) 
			{
				retValue = new Cylinder();
			} 
			else if (product.ContainerType.Equals("05")) 
			{
				retValue = new GenericContainer();
			} 
			else if( product.ContainerType.Equals( "04" ) ) 
			{
				retValue = new IceBin();
			} 
			else if (product.ContainerType.Equals("03")) 
			{
				retValue = new Pallet();
			}//if

			if (retValue != null) 
			{
				retValue.IsFull = full;
				retValue.FullProduct = fullProduct;
				retValue.EmptyProduct = emptyProduct;
				retValue.IsFull = full;
				retValue.Barcode = barcode;
				retValue.Plant = BabelSession.Instance.Plant.Werks;
				retValue.Mandt = BabelSession.Instance.User.Mandt;
                // The container is locked to the delivery's ship-to party with lock type "X".
                retValue.LockNumber = delivery.ShipToParty;
                retValue.LockType = "X";

				retValue.ContainerId = GetUniqueContainerId();
				retValue.CompanyCode = BabelSession.Instance.User.CompanyCode;
				// Storage location is the literal "0001" here. The enum-based overload uses
				// StorageLocation.DefaultStorageLocation instead.
				retValue.StorageLoc = "0001";
			}//if (retValue != null) 
			return retValue;
		}//GetContainer

        /// <summary>
        /// Creates a fresh container from an enum value and a barcode, filling session defaults and
        /// creation data. No ContainerId is assigned, unlike the two overloads above.
        /// </summary>
        public static IContainer GetContainer(ContainerType type, string barcode)
        {
            IContainer retValue = null;
            // An enum value without a case leaves retValue null, and null is returned.
            switch (type)
            {
                case ContainerType.Bundle:
                    retValue = new Bundle();
                    break;
                case ContainerType.Cylinder:
                    retValue = new Cylinder();
                    break;
                case ContainerType.Generic:
                    retValue = new GenericContainer();
                    break;
                case ContainerType.IceBin:
                    retValue = new IceBin();
                    break;
                case ContainerType.Pallet:
                    retValue = new Pallet();
                    break;
            }//switch

            if (retValue != null)
            {
                retValue.Barcode = barcode;
                retValue.CompanyCode = BabelSession.Instance.User.CompanyCode;
                // New containers start with status "01", stock type "1" and creation type "01".
                retValue.Status = "01";
                retValue.Plant = BabelSession.Instance.Plant.Werks;
                retValue.StorageLoc = StorageLocation.DefaultStorageLocation;
                retValue.StockType = "1";
                retValue.ErNam = BabelSession.Instance.User.UserId;
                // Only the date part is used, formatted day.month.year with dots and four-digit
                // year.
                retValue.ErDat = System.DateTime.Now.Date.ToString("dd.MM.yyyy");
                retValue.ErType = "01";
                retValue.CompanyCode = BabelSession.Instance.User.CompanyCode;
            }
            return retValue;
        }

        /// <summary>
        /// Prepares a container for a new barcode, keeping the template's remaining attributes such
        /// as materials and products when the type matches. template must be non-null, since its
        /// TypeOfContainer is read first.
        /// </summary>
        public static IContainer GetContainerWithTemplate(IContainer template, ContainerType type, string barcode)
        {
            // On a type mismatch the template is discarded and a brand-new container is built by
            // the enum overload.
            if (!template.TypeOfContainer.Equals(type))
            {
                template = GetContainer(type, barcode);
            }
            else
            {
                // The same object the caller passed in is modified. Its id and container number
                // are emptied, and no new id is drawn from the session.
                template.ContainerId = string.Empty;
                template.Barcode = barcode;
                template.ContainerNumb = string.Empty;
                template.Status = "01"; 
                template.Plant = BabelSession.Instance.Plant.Werks;
                template.StorageLoc = StorageLocation.DefaultStorageLocation;
                template.StockType = "1";
                template.LabelDate = System.DateTime.Now.Date.ToString("dd.MM.yyyy");
                template.LabelNumber = "1";
                template.ErNam = BabelSession.Instance.User.UserId;
                template.ErDat = System.DateTime.Now.Date.ToString("dd.MM.yyyy");
                template.ErType = "01";
                template.CompanyCode = BabelSession.Instance.User.CompanyCode;

                template.DeletionFlag = string.Empty;

                template.LockUser = string.Empty;
                template.LockUserType = string.Empty;
                template.LockType = string.Empty;
                template.LockNumber = string.Empty;
                template.AufNr = string.Empty;
                template.PosNr = string.Empty;

                template.InventoryMissed = string.Empty;
                template.LastMovementNr = string.Empty;

                // Messages attached to the template are cleared so they do not carry over to the
                // new container.
                template.Messages.Clear();

                // Type-specific fields are reset by the string ContainerType code. Code "05"
                // (generic) has no case, so only the common fields above are reset for it.
                switch (template.ContainerType)
                {
                    case "01":
                        Cylinder cylinder = template as Cylinder;
                        cylinder.ManufCylNr = string.Empty;
                        cylinder.Remarks = string.Empty;
                        cylinder.BatchNumber = string.Empty;
                        cylinder.ClaimLabel = string.Empty;
                        cylinder.NextImpDate = string.Empty;
                        cylinder.ManufDate = string.Empty;
                        cylinder.BestBeforeDate = string.Empty;
                        cylinder.ValveSerNumber = string.Empty;
                        cylinder.CylinderData.CONTAINERID = string.Empty;
                        break;
                    case "02":
                        Bundle bundle = template as Bundle;

                        bundle.BatchNumber = string.Empty;
                        bundle.BestBeforeDate = string.Empty;
                        bundle.ClaimLabel = string.Empty;
                        bundle.NextImpDate = string.Empty;
                        // Each bundle and pallet gets a new empty CylinderList. A bundle passes
                        // itself as the second constructor argument, and a pallet passes itself as
                        // the first.
                        bundle.Cylinder = new CylinderList(null, bundle);
                        bundle.BundleData.CONTAINERID = string.Empty;
                        break;
                    case "03":
                        Pallet pallet = template as Pallet;
                        pallet.Cylinder = new CylinderList(pallet, null);
                        pallet.PalletData.CONTAINERID = string.Empty;
                        break;
                    case "04":
                        IceBin iceBin = template as IceBin;
                        iceBin.FillDate = string.Empty;
                        iceBin.CleanDate = string.Empty;
                        iceBin.ActualAmount = 0;
                        iceBin.BatchNumber = string.Empty;
                        iceBin.BestBeforeDate = string.Empty;
                        iceBin.IceBinData.CONTAINERID = string.Empty;
                        break;

                }


            }//if
            // Returns either the freshly built container or the caller's mutated template.
            return template;
        }//GetContainerWithTemplate

		/// <summary>
		/// Delegates to the session, so id uniqueness depends entirely on
		/// BabelSession.GetNextContainerId.
		/// </summary>
		protected static string GetUniqueContainerId() 
		{
            return BabelSession.Instance.GetNextContainerId();
		}//GetUniqueContainerId

    }//ContainerCreator
}//Vallalor.Babel.BO.Util

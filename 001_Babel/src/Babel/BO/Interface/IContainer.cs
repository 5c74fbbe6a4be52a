/*
 * Declares the container contract used by IGoodsMovement, IItem, IPickable, IHelper, IValidator
 * and IContainerAction. It inherits GetIdentifier from IPersistentObject. It carries settable text
 * fields, product links, a message list with an error check, and several get-only views. Callers
 * read and write these members directly, and nothing in the contract ties one member to another.
 */
using System.Collections.Generic;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Transaction;
using Vallalor.Babel.Validating.Validators;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.BO
{
    public interface IContainer : IPersistentObject
    {
        /// <summary>
        /// Every scalar field from Mandt through LastMovementNr is typed string, including
        /// LabelDate, ErDat, LabelNumber and LastMovementNr, so callers format, parse and compare
        /// them as text.
        /// </summary>
        string Mandt { get; set; }
        string ContainerId { get; set; }
        string Barcode { get; set; }
        string ContainerNumb { get; set; }
        string MatNrEmpty { get; set;}
        string MatNrFull { get; set; }
        string CompanyCode { get; set; }
        string ContainerType { get; set; }
        string CustomerNumber { get; set; }
        string Status { get; set; }
        string Plant { get; set; }
        string StorageLoc { get; set; }
        string StockType { get; set; }
        string LabelDate { get; set; }
        string LabelNumber { get; set; }
        string ErNam { get; set; }
        string ErType { get; set; }
        string ErDat { get; set; }
        string AeNam { get; set; }
        string AeDat { get; set; }
        string AeType { get; set; }
        string DeletionFlag { get; set; }
        string LockUser { get; set; }
        string LockUserType { get; set; }
        string LockType { get; set; }
        string LockNumber { get; set; }
        string AufNr { get; set; }
        string PosNr { get; set; }
        string InventoryMissed { get; set; }
        string OriginCode { get; set; }
        string CustDeptId { get; set; }
        string LastMovementNr { get; set; }

        /// <summary>
        /// EmptyProduct and FullProduct are settable, but InitialEmptyProduct and
        /// InitialFullProduct further down are get-only, so the contract lets the two pairs differ
        /// once a caller reassigns a product.
        /// </summary>
        Product EmptyProduct { get; set; }
        Product FullProduct { get; set; }
        CheckResult CheckResult { get; set; }
        bool PropertyChanged { get; set; }

        ZMCT_CONTAINDATA ContainerData { get; }
        bool Delivered { get; }
        /// <summary>
        /// IsFull and IsEmpty are two independent settable flags, and nothing in this contract
        /// keeps them consistent with each other.
        /// </summary>
        bool IsFull { get; set; }
        bool IsEmpty { get; set; }
        string PickingNumber { get; set; }
        string DeliveryNumber { get; set; }
        string GetNameString();
        /// <summary>
        /// Messages is get-only, yet it returns a List that callers can still modify; AddMessage
        /// and HasErrorMessage are the declared ways to append messages and query for errors.
        /// </summary>
        List<ContainerMessage> Messages { get; }
        void AddMessage(ContainerMessage message);
        bool HasErrorMessage();
        /// <summary>
        /// TypeOfContainer is typed ContainerType, which makes it a separate member from the string
        /// property named ContainerType above.
        /// </summary>
        ContainerType TypeOfContainer { get; }
        bool IsCustomerOwned { get; }
        bool IsTempCont { get; }
        /// <summary>
        /// HasUnknownProduct is typed string, not bool.
        /// </summary>
        string HasUnknownProduct { get; set; }
        bool BookSapGoodsReceipt { get; set; }
        string MatNrEmptyOid { get; }
        string MatNrFullOid { get; }
        Product InitialEmptyProduct { get; }
        Product InitialFullProduct { get; }
        /// <summary>
        /// LastMovement holds a ContainerMovement object and is settable, separately from the
        /// string LastMovementNr.
        /// </summary>
        ContainerMovement LastMovement { get; set; }
    }
}

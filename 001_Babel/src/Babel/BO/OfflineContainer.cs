/*
 * Keeps one ZMCT_S_OFFLINE_CONTAINER record together with a company code and two Product
 * references held outside the record. Most properties read and write the record's fields directly.
 * The Oid properties join the company code and a material number with "#". Material picks the full
 * or the empty product according to Status. Neither constructor fills the Product references, so
 * they stay null until they are set.
 */
using System;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO {
    /// <summary>
    /// A container known to be at a customer, kept for working offline.
    /// </summary>
    public class OfflineContainer {

        private ZMCT_S_OFFLINE_CONTAINER container;
        private String buKrs;
        private Product matFull;
        private Product matEmpty;

        /// <summary>
        /// Starts with a new, empty record and leaves buKrs null.
        /// </summary>
        public OfflineContainer() {
            this.container = new ZMCT_S_OFFLINE_CONTAINER();
        }

        public OfflineContainer(ZMCT_S_OFFLINE_CONTAINER container, String buKrs) {
            this.container = container;
            this.buKrs = buKrs;
        }

        public String Barcode {
            get { return container.BARCODE; }
            set { container.BARCODE = value; }
        }

        public String BuKrs {
            get { return buKrs; }
            set { buKrs = value; }
        }

        public String BatchNumber {
            get { return container.BATCHNUMBER; }
            set { container.BATCHNUMBER = value; }
        }

        public String ContainerNumb {
            get { return container.CONTAINERNUMB; }
            set { container.CONTAINERNUMB = value; }
        }

        public String LockNumber {
            get { return container.LOCKNUMBER; }
            set { container.LOCKNUMBER = value; }
        }

        public String LockType {
            get { return container.LOCKTYPE; }
            set { container.LOCKTYPE = value; }
        }

        public String MatNrEmpty {
            get { return container.MATNR_EMPTY; }
            set { container.MATNR_EMPTY = value; }
        }

        public String MatNrFull {
            get { return container.MATNR_FULL; }
            set { container.MATNR_FULL = value; }
        }

        public String MatNrEmptyOid {
            // For example, BuKrs "1000" and MatNrEmpty "200" give "1000#200". A null part is
            // concatenated as an empty string, so a null BuKrs gives "#200".
            get { return BuKrs + "#" + MatNrEmpty; }
        }

        public String MatNrFullOid {
            get { return BuKrs + "#" + MatNrFull; }
        }

        /// <summary>
        /// Is not derived from MatNrEmpty, and nothing here keeps the two in step when either one
        /// changes.
        /// </summary>
        public Product MatEmpty {
            get { return matEmpty; }
            set { matEmpty = value; }
        }

        public Product MatFull {
            get { return matFull; }
            set { matFull = value; }
        }

        /// <summary>
        /// The product of the container in its current status.
        /// </summary>
        public Product Material {
            // A null Status, or any value other than AContainer.Full, returns matEmpty. The result
            // is null if the matching product was never set.
            get { return AContainer.Full.Equals(Status) ? matFull : matEmpty; }
        }

        public String Plant {
            get { return container.PLANT; }
            set { container.PLANT = value; }
        }

        public String StorageLoc {
            get { return container.STORAGELOC; }
            set { container.STORAGELOC = value; }
        }

        public String Status {
            get { return container.STATUS; }
            set { container.STATUS = value; }
        }
    }
}

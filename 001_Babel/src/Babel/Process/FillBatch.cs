/*
 * Collects the containers filled in one batch, with one Filling per product, and derives from the
 * chosen product or product group, the filling station and those fillings the checks and lists a
 * filling screen needs. A batch works in one of two modes. SetProduct fixes one product and
 * creates its Filling at once. SetProductGroup leaves the product null, so fillings are added per
 * container product through GetFilling4ProductGroup. Both setters discard every existing filling,
 * so containers must be added after the mode is chosen.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.Printing.Layout;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Process
{
    public class FillBatch : IPrintableContent
    {
        private BabelSession session = BabelSession.Instance;

        public FillBatch()
        {
        }

        /// <summary>
        /// Keyed by product, so each product in the batch has exactly one Filling; it is replaced
        /// by a new empty dictionary whenever the product or group changes.
        /// </summary>
        private Dictionary<Product,Filling> fillings = new Dictionary<Product,Filling>();
        private ProductGroup productGroup;
        private Product product;
        private string batchNumber=string.Empty;
        private string bookingDate;
        private FillingStation fillingStation;
        private StorageLocation storageLocation;
        private bool autoCrossBorderMovement;
        private bool trackedUsedAsUntracked;


        public Product Product
        {
            get { return product; }
        }

        public ProductGroup ProductGroup
        {
            get { return productGroup; }
        }

        public string BookingDate
        {
            get { return bookingDate; }
            set { bookingDate = value; }
        }

        public FillingStation FillingStation
        {
            get { return fillingStation; }
            set { fillingStation = value; }
        }

        /// <summary>
        /// Writing the number also stamps it, together with the owning filling's best-before date,
        /// onto every container already in the fillings; containers added afterwards keep their own
        /// values until the property is set again.
        /// </summary>
        public string BatchNumber
        {
            get { return batchNumber; }
            set
            {
                batchNumber = value;
                foreach (KeyValuePair<Product, Filling> kvp in fillings)
                {
                    foreach (IBatchable containerPos in kvp.Value.Container)
                    {
                        containerPos.BatchNumber = batchNumber;
                        containerPos.BestBeforeDate = kvp.Value.BestBeforeDate;
                    }
                }
            }
        }
        public StorageLocation StorageLocation
        {
            get { return storageLocation; }
            set { storageLocation = value; }
        }

        /// <summary>
        /// Takes the inspection plan of whichever filling the dictionary enumerates first and
        /// ignores the rest; null when there are no fillings or that filling has no process order.
        /// </summary>
        public string InspectionPlan
        {
            get
            {
                foreach (KeyValuePair<Product, Filling> kvp in fillings)
                {
                    return kvp.Value.ProcessOrder == null ? null : kvp.Value.ProcessOrder.InspectionPlan;
                }
                return null;
            }
        }

        public bool AutoCrossBorderMovement
        {
            get { return autoCrossBorderMovement; }
            set { autoCrossBorderMovement = value; }
        }

        public bool TrackedUsedAsUntracked
        {
            get { return trackedUsedAsUntracked; }
            set { trackedUsedAsUntracked = value; }
        }

        public bool IsProductSpecified
        {
            get
            {
                return !(product == null);
            }
        }

        public bool IsProductInformationAvailable
        {
            get
            {
                return (product != null) || (productGroup != null);
            }
        }

        public bool IsConfigurable
        {
            get 
            { 
                return product != null && product.IsConfigurable;    
            }
        }

        /// <summary>
        /// Requires a station plus a product or group; with a product set, the product test is
        /// tried first but the group test still counts, so either permission is enough.
        /// </summary>
        public bool IsSelectedProductAllowedAtFillstation
        {
            get
            {
                if (fillingStation == null || (product == null && productGroup == null)) return false;
                return (product != null && fillingStation.AllowsProduct(product)) || (productGroup != null && fillingStation.AllowsProductGroup(productGroup));
            }
        }

        /// <summary>
        /// Fails only when a station is set, it lacks calibration, and a specified product is
        /// always batched; for example, no station or a group-only batch passes.
        /// </summary>
        public bool IsCalibrationOk
        {
            get
            {
                return (fillingStation == null || fillingStation.Calibration || !IsProductSpecified || !product.IsAlwaysBatched);
            }
        }

        /// <summary>
        /// A group-only batch always counts as tracked; with a product set, it depends on the
        /// product being tracked or empty.
        /// </summary>
        public bool IsTrackedHandling
        {
            get
            {
                return (!IsProductSpecified && productGroup != null) || (IsProductSpecified && (product.IsTracked || product.IsEmpty));
            }
        }

        /// <summary>
        /// In group mode the batch counts as batch-managed as soon as any filling's product is
        /// always batched, and not when there are no fillings yet.
        /// </summary>
        public bool IsBatchManaged
        {
            get 
            {
                if (IsProductSpecified)
                {
                    return product.IsAlwaysBatched;
                }
                else
                {
                    foreach (KeyValuePair<Product, Filling> kvp in fillings)
                    {
                        if (kvp.Value.Product.IsAlwaysBatched) return true;
                    }
                }
                return false;
            }
        }

        public ContainerType RequiredContainerType
        {
            get 
            { 
                return !IsProductSpecified ? ContainerType.None : product.TypeOfContainer; 
            }
        }

        public List<IBatchable> Container
        {
            get
            {
                List<IBatchable> container = new List<IBatchable>();
                foreach(KeyValuePair<Product,Filling> kvp in fillings)
                {
                    container.AddRange(kvp.Value.Container);
                }
                return container;
            }
        }

        /// <summary>
        /// Only containers of fillings whose product has the Cylinder container type; Pallets below
        /// casts these entries to Cylinder.
        /// </summary>
        public List<IBatchable> Cylinder
        {
            get
            {
                List<IBatchable> cylinder = new List<IBatchable>();
                foreach(KeyValuePair<Product,Filling> kvp in fillings)
                {
                    if(kvp.Value.Product.TypeOfContainer.Equals(ContainerType.Cylinder))
                    {
                        cylinder.AddRange(kvp.Value.Container);
                    }
                }
                return cylinder;
            }
        }

        /// <summary>
        /// Distinct pallets of the cylinders in first-seen order; cylinders without a pallet are
        /// skipped, and a pallet carrying several cylinders is listed once.
        /// </summary>
        public List<Pallet> Pallets
        {
            get
            {
                List<Pallet> pallets = new List<Pallet>();
                foreach(IBatchable cyl in Cylinder)
                {
                    Cylinder cylinder = cyl as Cylinder;
                    if(cylinder.Pallet != null && !pallets.Contains(cylinder.Pallet))
                    {
                        pallets.Add(cylinder.Pallet);
                    }
                }
                return pallets;
            }
        }

        /// <summary>
        /// Also derives the product group from the product, so the group-based checks stay
        /// consistent, then starts over with a single empty filling for this product.
        /// </summary>
        public void SetProduct(Product product)
        {
            this.product = product;
            productGroup = ProductGroupUtil.Instance.GetProductGroup(product);
            ClearFillings();
            CreateFilling();
        }

        /// <summary>
        /// Clears the product and every filling; no filling exists until GetFilling4ProductGroup is
        /// called for a container's product.
        /// </summary>
        public void SetProductGroup(ProductGroup productgroup)
        {
            productGroup = productgroup;
            product = null;
            ClearFillings();
        }

        private void ClearFillings()
        {
            fillings = new Dictionary<Product, Filling>();
        }

        private Filling CreateFilling()
        {
            if (product != null)
            {
                return CreateFilling(product);
            }
            return null;
        }

        /// <summary>
        /// Returns the existing filling when the product already has one, so repeated calls for the
        /// same product share one container list.
        /// </summary>
        private Filling CreateFilling(Product product)
        {
            if (product != null)
            {
                if (!fillings.ContainsKey(product))
                {
                    fillings.Add(product, new Filling());
                    fillings[product].Product = product;
                }
                return fillings[product];
            }
            return null;
        }

        /// <summary>
        /// Relies on SetProduct having created the entry for the current product; the dictionary
        /// indexer throws if it is missing.
        /// </summary>
        public Filling GetFilling()
        {
            return !IsProductSpecified ? null : fillings[product];
        }

        /// <summary>
        /// With a product set, the argument is ignored and the current product's filling is
        /// returned; in group mode the argument is looked up, and null is returned if it is absent.
        /// </summary>
        public Filling GetFilling(Product product)
        {
            if (IsProductSpecified)
            {
                return fillings[this.product];
            }

            if (product != null && fillings.ContainsKey(product))
            {
                return fillings[product];
            }

            return null;
        }

        /// <summary>
        /// A product already of the group's gas code and allowed at the station gets its own
        /// filling; otherwise it is exchanged to the group's gas code and used if the station
        /// allows the result. Returns null without a group or station, or when neither product is
        /// allowed.
        /// </summary>
        public Filling GetFilling4ProductGroup(Product initialProduct)
        {
            Filling filling = null;
            if (productGroup != null && fillingStation != null)
            {
                if (productGroup.GasCode.Equals(initialProduct.ProductGroup)
                    && fillingStation.AllowsProduct(initialProduct))
                {
                    filling = CreateFilling(initialProduct);
                }
                else
                {
                    Product exchangedMaterial = initialProduct.ExchangeGasCode(productGroup);
                    if (exchangedMaterial != null && fillingStation.AllowsProduct(exchangedMaterial))
                    {
                        filling = CreateFilling(exchangedMaterial);
                    }
                }
            }
            return filling;
        }

        public List<Product> GetProducts4Group()
        {
            List<Product> products = new List<Product>();

            if(productGroup != null && fillingStation != null)
            {
                products = fillingStation.GetAllowedProducts4Group(productGroup);
            }

            return products;
        }

        /// <summary>
        /// Empties all fillings but keeps the mode: in product mode a fresh filling for the same
        /// product is recreated, while in group mode none remains.
        /// </summary>
        public void Clear()
        {
            if (IsProductSpecified)
            {
                SetProduct(product);
            }
            else
            {
                SetProductGroup(productGroup);
            }
        }

        public void PerformProductCorrection()
        {
            foreach (KeyValuePair<Product, Filling> filling in fillings)
            {
                filling.Value.PerformProductCorrection();
            }
        }

        /// <summary>
        /// A container matches on barcode or container id, and only the first match is removed;
        /// returning right after Remove stops enumerating a list that has just changed, which would
        /// otherwise throw.
        /// </summary>
        public void RemoveContainer(IContainer container)
        {
            foreach (KeyValuePair<Product, Filling> filling in fillings)
            {
                foreach (IBatchable filledContainer in filling.Value.Container)
                {
                    if (filledContainer.Barcode.Equals(container.Barcode) || filledContainer.ContainerId.Equals(container.ContainerId))
                    {
                        filling.Value.Container.Remove(filledContainer);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new list, so callers changing it do not alter the batch's fillings; the
        /// Filling objects themselves are shared.
        /// </summary>
        public List<Filling> GetFillings()
        {
            List<Filling> fillings = new List<Filling>();
            fillings.AddRange(this.fillings.Values);
            return fillings;
        }
    }
    
}

/*
 * Holds one product's share of a fill batch: its containers, quantities, best-before date and
 * process order. PerformProductCorrection aligns each container's stored full and empty product
 * with this filling's product and the process order's empty material. It can book a rededication
 * movement first, and then saves each changed container through the session.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Process
{
    public class Filling
    {
        private BabelSession session = BabelSession.Instance;

        /// <summary>
        /// Container returns this list directly, so FillBatch adds to and removes from it in place.
        /// </summary>
        private List<IBatchable> container = new List<IBatchable>();
        private decimal filledQuantity;
        private string bestBeforeDate = string.Empty;
        private decimal residualQuantity;
        private Product product;
        private string processOrderNumber = string.Empty;
        private ProcessOrder processOrder;
        private bool consumptionOnly;

        public Filling()
        {
        }

        public List<IBatchable> Container
        {
            get { return container; }
        }
        
        public string BestBeforeDate
        {
            get { return bestBeforeDate; }
            set { bestBeforeDate = value; }
        }
        
        public decimal FilledQuantity
        {
            get { return filledQuantity; }
            set { filledQuantity = value; }
        }

        public decimal ResidualQuantity
        {
            get { return residualQuantity; }
            set { residualQuantity = value; }
        }
        
        public Product Product
        {
            get { return product; }
            set { product = value; }
        }
        
        public string ProcessOrderNumber
        {
            get { return processOrderNumber; }
            set { processOrderNumber = value; }
        }
        
        /// <summary>
        /// Setting a process order also copies its number; setting null leaves the previous
        /// ProcessOrderNumber in place.
        /// </summary>
        public ProcessOrder ProcessOrder
        {
            get { return processOrder; }
            set 
            { 
                processOrder = value;
                if(processOrder!=null)ProcessOrderNumber = processOrder.ProcessOrderNumber;
            }
        }
        
        public bool ConsumptionOnly
        {
            get { return consumptionOnly; }
            set { consumptionOnly = value; }
        }

        /// <summary>
        /// Ermittelt den Behälter-Typ, basierend auf den Eigenschaften des
        /// aktuellen Produktes
        /// </summary>
        public string ContainerType
        {
            // The product's own container type wins; only when it is empty does ice bin content
            // fall back to the code "04".
            get
            {
                if (product == null)
                    return string.Empty;

                if (!product.ContainerType.Equals(string.Empty))
                    return product.ContainerType;

                if (product.IsIceBinContent)
                    return "04";

                return string.Empty;
            }
        }
        
        /// <summary>
        /// Expects Product and ProcessOrder to be set, since both are dereferenced without checks;
        /// products that are neither bundle nor cylinder are left untouched.
        /// </summary>
        public void PerformProductCorrection()
        {
            if (Product.IsBundle || Product.IsCylinder) /*  other container types not supported */
            {
                // Stays null when the process order names no empty material, in which case
                // containers keep their current empty product below.
                Product emptyProduct = null;

                /*  if an empty material is specified in the process order, this will override the logic below */
                if (!ProcessOrder.EmptyMaterial.Equals(""))
                {
                    emptyProduct = session.GetProduct(ProcessOrder.EmptyMaterial);

                    /*  fallback via the product mapper if the empty material of the process order is unknown (not for configurable products) */
                    if (emptyProduct == null && !product.IsConfigurable)
                    {
                        ProductMapper mapper = session.ProductMapper;
                        emptyProduct = session.GetProduct(mapper.GetEmpty(Product.ProductNumber));
                    }
                }

                // The movement is built before the loop below overwrites EmptyProduct; after that
                // loop, the comparison would find no differing container to book.
                if (session.User.ParameterActive("FILLING_BOOK_MAT2MAT_GM") && emptyProduct != null)
                {
                    ProductRededicationMovement gm = new ProductRededicationMovement(emptyProduct);
                    foreach (IBatchable batchable in container)
                    {
                        if (!batchable.EmptyProduct.Equals(emptyProduct))
                        {
                            gm.Add((IContainer)batchable);
                        }
                    }
                    // Sorting is completed only when at least one container changes its empty
                    // product.
                    if (gm.Items.Count > 0) session.CompleteSorting(gm);
                }

                foreach (IBatchable batchable in container)
                {
                    // Containers whose full product and, if known, empty product already match are
                    // skipped, so only changed ones are saved.
                    if ((emptyProduct != null && !batchable.EmptyProduct.Equals(emptyProduct)) ||
                        !batchable.FullProduct.Equals(product))
                    {
                        batchable.FullProduct = product;
                        batchable.EmptyProduct = (emptyProduct != null ) ? emptyProduct : batchable.EmptyProduct;
                        session.SaveContainer((IContainer)batchable);
                    }
                }
            }
        }
    }
}

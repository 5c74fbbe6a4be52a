/*
 * Resolves a scanned material number into the empty and full material numbers and products of a
 * container, using a process-wide singleton that reads from the shared session. FindProductMapping
 * looks up the scanned product and chooses a branch by its container type code. Codes 01 and 02
 * map between the empty and full numbers through the session's product mapper. For codes 03 to 05,
 * the scanned product stands for both sides. All results are written straight into the container
 * that is passed in.
 */
using System;
using Vallalor.Babel.Config;
using Vallalor.Babel.Session;
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Util
{
    public class ProductUtil
    {
        /// <summary>
        /// Read once, when the singleton is created; every later call reuses this reference.
        /// </summary>
        private BabelSession session = BabelSession.Instance;

        private static readonly ProductUtil instance = new ProductUtil();

        public static ProductUtil Instance
        {
            get
            {
                return instance;
            }
        }

        public void FindProductMapping(String matNr, IContainer container)
        {
            // Reset first, so that an unknown material or an unlisted type code leaves both
            // numbers empty instead of keeping values from an earlier scan.
            container.MatNrEmpty = String.Empty;
            container.MatNrFull = String.Empty;

            Product scannedProduct = session.GetProduct(matNr);

            if (scannedProduct == null)
                return;

            switch (scannedProduct.ContainerType)
            {
                case "01":

                    if (scannedProduct.IsEmpty)
                    {
                        container.MatNrEmpty = matNr;
                        container.EmptyProduct = scannedProduct;
                        container.MatNrFull = session.ProductMapper.GetFull(matNr);
                        // An empty string from the mapper is replaced by the user's default full
                        // material for cylinders. A null result gets no default and no product
                        // lookup, and is turned into an empty string at the end.
                        if (String.Empty.Equals(container.MatNrFull))
                        {
                            container.MatNrFull = session.User.GetParameterValue("DEFAULT_CONF_MATNR_CYLINDER");
                        }
                        if (container.MatNrFull != null)
                            container.FullProduct = session.GetProduct(container.MatNrFull);
                    }
                    else
                    {
                        container.MatNrFull = matNr;
                        container.FullProduct = scannedProduct;
                        // No default parameter is consulted on this side, so the mapper's result
                        // is used as it is.
                        container.MatNrEmpty = session.ProductMapper.GetEmpty(matNr);
                        if (container.MatNrEmpty != null)
                            container.EmptyProduct = session.GetProduct(container.MatNrEmpty);
                    }
                    break;

                case "02":

                    if (scannedProduct.IsEmpty)
                    {
                        container.MatNrEmpty = matNr;
                        container.EmptyProduct = scannedProduct;
                        container.MatNrFull = session.ProductMapper.GetFull(matNr);
                        if (String.Empty.Equals(container.MatNrFull))
                        {
                            // This is the same flow as type 01, except that the default comes from
                            // the bundle parameter.
                            container.MatNrFull = session.User.GetParameterValue("DEFAULT_CONF_MATNR_BUNDLE");
                        }
                        if (container.MatNrFull != null)
                            container.FullProduct = session.GetProduct(container.MatNrFull);
                    }
                    else
                    {
                        container.MatNrFull = matNr;
                        container.FullProduct = scannedProduct;
                        container.MatNrEmpty = session.ProductMapper.GetEmpty(matNr);
                        if (container.MatNrEmpty != null)
                            container.EmptyProduct = session.GetProduct(container.MatNrEmpty);
                    }
                    break;

                case "03":
                case "04":
                case "05":
                    // For these types, the scanned product counts as both the empty product and
                    // the full product.
                    container.MatNrEmpty = matNr;
                    container.EmptyProduct = scannedProduct;
                    container.MatNrFull = matNr;
                    container.FullProduct = scannedProduct;
                    break;
            }

            // Both numbers always leave this method non-null, because they start empty and any
            // null from the mapper or a parameter is replaced here.
            if (container.MatNrEmpty == null)
                container.MatNrEmpty = String.Empty;
            if (container.MatNrFull == null)
                container.MatNrFull = String.Empty;

        }

    }

}

/*
 * Wraps one ZMCT_S_CSERVICE_ITEM_CONTAINER record read-only. Each property returns the matching
 * field of the wrapped record, and CServiceItemContainerData returns the record itself.
 */
namespace Vallalor.Babel.BO
{
    public class CServiceItemContainer
    {
        private Vallalor.Babel.SapWas.ZMCT_S_CSERVICE_ITEM_CONTAINER cServiceItemContainer;

        /// <summary>
        /// Kept private so that instances can only be built through the constructor that takes a
        /// record.
        /// </summary>
        private CServiceItemContainer() { }
        public CServiceItemContainer(Vallalor.Babel.SapWas.ZMCT_S_CSERVICE_ITEM_CONTAINER cServiceItemContainer)
        {
            this.cServiceItemContainer = cServiceItemContainer;
        }

        public string ContMatnr
        {
            get { return cServiceItemContainer.CONT_MATNR; }
        }

        public string ContainerId
        {
            get { return cServiceItemContainer.CONTAINERID; }
        }

        public string Barcode
        {
            get { return cServiceItemContainer.BARCODE; }
        }

        public string CylNum
        {
            get { return cServiceItemContainer.CYLNUM; }
        }

        public Vallalor.Babel.SapWas.ZMCT_S_CSERVICE_ITEM_CONTAINER CServiceItemContainerData
        {
            get { return cServiceItemContainer; }
        }

    }
}

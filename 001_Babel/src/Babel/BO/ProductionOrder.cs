/*
 * Holds a production order id that is fixed after construction and stays empty with the
 * parameterless constructor.
 */
namespace Vallalor.Babel.BO
{
    public class ProductionOrder
    {
        private string id = string.Empty;

        public ProductionOrder()
        {
        }

        public ProductionOrder(string id)
        {
            this.id = id;
        }

        #region Properties

        public string Id
        {
            get { return this.id; }
        }

        #endregion
    }
}

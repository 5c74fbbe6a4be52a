/*
 * Holds the product, available and requested quantities and batch of a failed stock check. It
 * builds its Message from the ERROR_INSUFFICIENT_STOCK format string.
 */
using Vallalor.Babel.BO;
using Vallalor.Babel.Resources;

namespace Vallalor.Babel.Exceptions
{
	internal class InsufficientStockException : System.Exception
	{
		private decimal available, requested;
		private string batch;
		private Product product;
		
		public InsufficientStockException(Product product, decimal available, decimal requested, string batch)
		{
			this.available = available;
			this.requested = requested;
			this.product = product;
			this.batch = batch;
		}

		public override string Message
		{
			get
			{
				// An empty batch shows the product number alone; otherwise the second placeholder
				// gets "number, batch", such as "P1, B1". Batch and the product's description must
				// be non-null.
				if (batch.Equals(string.Empty))
					return string.Format(BabelResourceManager.Instance.GetString("ERROR_INSUFFICIENT_STOCK"), 
						product.GetProductDescription().Description,
						product.ProductNumber,
						available.ToString(),
						requested.ToString());

				return string.Format(BabelResourceManager.Instance.GetString("ERROR_INSUFFICIENT_STOCK"), 
					product.GetProductDescription().Description,
					product.ProductNumber + ", " + batch,
					available.ToString(),
					requested.ToString());

			}
		}

		public decimal Available
		{
			get { return available; }
		}
	}
}

/*
 * Sums the delivered quantities per unit over a list of delivery items into a Hashtable that maps
 * each unit to a decimal total.
 */
using System.Collections.Generic;
using Vallalor.Babel.BO;
using System.Collections;

namespace Vallalor.Babel.Printing.Layout
{
	public abstract class ADeliveryPrintLayout : APrintLayout
	{
        /// <returns>Mapping of unites and quantities. Only positive values are returned</returns>
        public Hashtable GetQuantityUnit4Items(List<DeliveryItem> items)
		{
            Hashtable quantityUnit = new Hashtable();


            // calculate quantity sum for the units  
            foreach (DeliveryItem item in items)
			{
                // Only the first item of a unit has to be positive to create its key. Later items
                // are added whatever their sign, so KG quantities 0, 2 and -1 give KG = 1.
                if (quantityUnit.ContainsKey(item.Unit))
                {
                    quantityUnit[item.Unit] = ((decimal) quantityUnit[item.Unit]) + item.QuantityDelivered;
                }
                else 
                {
                    if(item.QuantityDelivered > 0)
                    {
                        quantityUnit.Add(item.Unit, item.QuantityDelivered);
                    }
				}
			}
			return quantityUnit;
		}
	}
}

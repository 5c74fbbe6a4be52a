/*
 * Models a shipment: a private copy of the ZMCT_S_SHIPMENT header, its deliveries, and the
 * untracked products picked for it. Each untracked pick and each removed container is also booked
 * into an ItemCollection tally. AddPickedUntracked merges entries by product and batch and drops
 * an entry once its quantity reaches zero. Further helpers walk the deliveries in list order to
 * find open, picked or next-picked ones. IsPicked and IsLoaded read the status field as "01" and
 * "03".
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.BO.Util;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
    public class Shipment : AItem, IDeliverable
    {
        
        #region local vars

            #region massive data
            ZMCT_S_SHIPMENT shipment;
            //active Delivery, was picked last
            Delivery actDelivery;
            List<Delivery> deliveries = new List<Delivery>();
            List<IUntracked> pickedUntracked = new List<IUntracked>();
            /// <summary>
            /// Running tally kept in step with PickedUntracked and the picked containers;
            /// ClearPicking resets it.
            /// </summary>
            ItemCollection itemCollection = new ItemCollection();
            //deliveries that ar no longer part of the shipment. list for transactions
            List<Delivery> processedDeliveries = new List<Delivery>();
            //true if picking process was started
            bool pickingProcess;
            decimal startMileage; 
            string endPlant = string.Empty;

            #endregion

            #region singlevalue data
        
            /// <summary>
            /// Upper bound applied by the Distance setter: a value of 12000000000 is stored as
            /// 9999999999.999. The constructor copies DISTANCE without this cap.
            /// </summary>
            private const decimal maxDistance = 9999999999.999M;

            #endregion

        #endregion

        #region constructors

        public Shipment(ZMCT_S_SHIPMENT shipment)
        {
            // Copies each field into a new record, so the setters of this Shipment write to its
            // own record and not to the one passed in.
            this.shipment = new ZMCT_S_SHIPMENT();
            this.shipment.COMPANY_CODE = shipment.COMPANY_CODE;
            this.shipment.DISTANCE = shipment.DISTANCE;
            this.shipment.DISTANCE_UNIT = shipment.DISTANCE_UNIT;
            this.shipment.DURATION = shipment.DURATION;
            this.shipment.END_DATE = shipment.END_DATE;
            this.shipment.END_TIME = shipment.END_TIME;
            this.shipment.PLANNING_POINT = shipment.PLANNING_POINT;
            this.shipment.REST_PERIOD = shipment.REST_PERIOD;
            this.shipment.SHIPMENT_NUMBER = shipment.SHIPMENT_NUMBER;
            this.shipment.START_DATE = shipment.START_DATE;
            this.shipment.START_TIME = shipment.START_TIME;
            this.shipment.STATUS = shipment.STATUS;
            this.shipment.UPDATEFLAG = shipment.UPDATEFLAG;
            this.shipment.VEHICLE = shipment.VEHICLE;
        }

        public Shipment()
        {
            shipment = new ZMCT_S_SHIPMENT();
        }

        #endregion

        #region properties

        public bool PickingProcess
        {
            get { return pickingProcess; }
            set { pickingProcess = value; }
        }

        public ItemCollection ItemCollection
        {
            get { return itemCollection; }
            set { itemCollection = value; }
        }

        public List<IUntracked> PickedUntracked
        {
            get { return pickedUntracked; }
            set { pickedUntracked = value; }
        }

        public int PickedUntrackedCount
        {
            // Number of distinct product and batch entries, not the sum of their quantities.
            get { return (pickedUntracked).Count; }
        }

        public ZMCT_S_SHIPMENT ShipmentData
        {
            get { return shipment; }
        }

        public List<Delivery> Deliveries
        {
            get { return deliveries; }
        }

        public List<Delivery> ProcessedDeliveries
        {
            get { return processedDeliveries; }
            set { processedDeliveries = value; }
        }

        public string CompanyCode
        {
            get { return shipment.COMPANY_CODE; }
            set { shipment.COMPANY_CODE = value; }
        }

        public decimal Distance
        {
            get { return shipment.DISTANCE; }
            set { shipment.DISTANCE = value > maxDistance ? maxDistance : value; }
        }

        public decimal StartMileage
        {
            get { return startMileage; }
            set { startMileage = value; }
        }

        public string DistanceUnit
        {
            get { return shipment.DISTANCE_UNIT; }
            set { shipment.DISTANCE_UNIT = value; }
        }

        public decimal Duration
        {
            get { return shipment.DURATION; }
            set { shipment.DURATION = value; }
        }

        public string EndDate
        {
            get { return shipment.END_DATE; }
            set { shipment.END_DATE = value; }
        }

        public string EndTime
        {
            get { return (shipment).END_TIME; }
            set { (shipment).END_TIME = value; }
        }

        public string PlanningPoint
        {
            get { return (shipment).PLANNING_POINT; }
            set { (shipment).PLANNING_POINT = value; }
        }

        public decimal RestPeriod
        {
            get { return (shipment).REST_PERIOD; }
            set { (shipment).REST_PERIOD = value; }
        }

        public string Number
        {
            get { return (shipment).SHIPMENT_NUMBER; }
            set { (shipment).SHIPMENT_NUMBER = value; }
        }

        public string StartDate
        {
            get { return (shipment).START_DATE; }
            set { (shipment).START_DATE = value; }
        }

        public string StartTime
        {
            get { return (shipment).START_TIME; }
            set { (shipment).START_TIME = value; }
        }

        public string UpdateFlag
        {
            get { return (shipment).UPDATEFLAG; }
            set { (shipment).UPDATEFLAG = value; }
        }

        public string Vehicle
        {
            get { return (shipment).VEHICLE; }
            set { (shipment).VEHICLE = value; }
        }

        public string Status
        {
            get { return (shipment).STATUS; }
            set { (shipment).STATUS = value; }
        }

        public List<DeliveryItem> DeliveryItems
        {
            get
            {
                // Builds a new flat list on every read, in delivery order and then item order;
                // adding to it does not change any delivery.
                List<DeliveryItem> items = new List<DeliveryItem>();
                foreach (Delivery delivery in this.Deliveries)
                {
                    foreach (DeliveryItem item in delivery.Items)
                    {
                        items.Add(item);
                    }
                }
                return items;
            }
        }

        public bool IsPicked
        {
            // Needs STATUS to be non-null. Setting false writes an empty status, which also clears
            // any other status such as "03".
            get { return shipment.STATUS.Equals("01"); }
            set 
            {
                if (value == true)
                {
                    Status = "01";
                }
                else
                {
                    Status = String.Empty;
                }
            }
        }

        public bool IsLoaded
        {
            get { return shipment.STATUS.Equals("03"); }
            set { }
        }

        public Delivery ActualDelivery
        {
            set { actDelivery = value; }
        }

        public List<IItem> Items
        {
            get 
            {
                if (this.actDelivery != null)
                {
                    return actDelivery.Items;
                }
                return null;
            }
        } 

        public string EndPlant
        {
            get { return endPlant; }
            set { endPlant = value; }
        }

        #endregion

        /// <summary>
        /// Also removes the container from the tally, so the collection matches the picked
        /// containers.
        /// </summary>
        override public void RemovePickedContainer(IContainer container)
        {
            base.RemovePickedContainer(container);
            itemCollection.Remove(container);
        }

        #region public methods

        public void AddDelivery(Delivery delivery)
        {
            // Duplicates are rejected by List.Contains, which uses the Delivery's Equals.
            if (!deliveries.Contains(delivery))
            {
                deliveries.Add(delivery);
            }
            else
            {
                throw new ArgumentException("object is already added");
            }
        }

        public void RemoveDelivery(Delivery delivery)
        {
            if (deliveries.Contains(delivery))
            {
                // Removing a delivery that is not in the list throws instead of doing nothing.
                deliveries.Remove(delivery);
            }
            else
            {
                throw new ArgumentException("object not contained");
            }
        }

        public void AddPickedUntracked(IUntracked untrackedObj)
        {
            bool isKnown = false;
            IUntracked updatedItem = null;
            
            // check first existing untracked
            foreach (IUntracked item in PickedUntracked)
            {
                // Entries match on both ProductNumber and BatchNumber, and only the first match is
                // updated.
                if (item.ProductNumber.Equals(untrackedObj.ProductNumber) && item.BatchNumber.Equals(untrackedObj.BatchNumber))
                {
                    //untracked is known
                    isKnown = true;
                    //if returend more (negative) than available decrease to min
                    if (untrackedObj.Quantity < 0 && -untrackedObj.Quantity > item.Quantity)
                    {
                        // A return larger than the picked amount is clamped, and the clamp changes
                        // the caller's object. For example, with 5 picked and -8 incoming, the
                        // quantity becomes -5 and the entry drops to 0.
                        untrackedObj.Quantity = -item.Quantity;
                    }

                    //#collection#
                    this.itemCollection.Collect(item.ProductNumber, untrackedObj.Product.IsFull == true ? "02" : "01", untrackedObj.Quantity, string.Empty, string.Empty);
                    item.Quantity += untrackedObj.Quantity;

                    // check for zero
                    if (item.Quantity == 0) 
                    {
                        updatedItem = item; //mark item for removing
                    }

                    break;
                }
            }
            
            // is zero -> remove
            if(updatedItem != null) 
            {
                // Removal happens after the loop because changing a List inside its foreach would
                // throw InvalidOperationException.
                PickedUntracked.Remove(updatedItem);
            } 
            // is new
            else if (!isKnown && untrackedObj.Quantity > 0) 
            {
                IUntracked item = (IUntracked)untrackedObj.Clone();
                itemCollection.Collect(item.ProductNumber, item.Product.IsFull == true ? "02" : "01", item.Quantity, string.Empty, string.Empty);
                PickedUntracked.Add(item);
            }
        }

        public IUntracked GetPickedUntracked(int index)
        {
            // Returns null for an index at or beyond Count; a negative index reaches the List
            // indexer, which throws ArgumentOutOfRangeException.
            if (PickedUntracked.Count > index)
            {
                return PickedUntracked[index];
            }
            return null;
        }

        public Delivery GetFirstOpenP2P()
        {
            // Returns the first initial delivery, in list order, that is a stock or stock CC
            // delivery or has at least one item with a configurable product; returns null if none
            // qualifies.
            foreach (Delivery delivery in Deliveries)
            {
                if (delivery.IsInitial)
                {
                    // stock handling
                    if (delivery.IsStock || delivery.IsStockCC) 
                    {
                        return delivery;
                    }

                    foreach (DeliveryItem item in delivery.Items)
                    {
                        // is configurable -> check plant
                        if (item.Product.IsConfigurable)
                        {
                            return delivery;
                        }
                    }
                }
            }
            return null; 
        }

        public Delivery GetFirstPicked()
        {
            foreach (Delivery delivery in Deliveries)
            {
                if (delivery.IsPicked)
                {
                    return delivery;
                }
            }
            return null;
        }

        public Delivery GetNextPicked(Delivery delivery)
        {
            bool next = false;
            // Returns the first picked delivery after the one with the same Number. With A picked,
            // B not picked and C picked, passing A gives C and passing C gives null. A delivery
            // whose Number is not in the list also gives null.
            foreach (Delivery item in Deliveries)
            {
                // search for next in logical row
                if (item.IsPicked)
                {
                    if (next)
                    {
                        return item;
                    }
                }

                if (item.Number.Equals(delivery.Number))
                {
                    next = true;
                }
            }
            return null; // end reached -> return null for starting from begin of list afterwards
        }

        public void ClearPicking()
        {
            // Clears the base class's picked items, the tally and the untracked entries together,
            // so the three stay consistent.
            ClearPickedItems();
            ItemCollection.ResetCollection();
            PickedUntracked.Clear();


        }

        public decimal PickedUntrackedQty(IUntracked untracked)
        {
            // Uses the same product and batch match as AddPickedUntracked; returns 0 when nothing
            // is picked for that pair.
            foreach (IUntracked pickedUntracked in PickedUntracked)
            {
                if (pickedUntracked.ProductNumber.Equals(untracked.ProductNumber) && pickedUntracked.BatchNumber.Equals(untracked.BatchNumber))
                {
                    return pickedUntracked.Quantity;
                }
            }
            return 0;
        }
        #endregion
    }
}

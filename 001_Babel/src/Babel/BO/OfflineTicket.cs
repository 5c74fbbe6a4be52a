/*
 * Holds the working state of an offline ticket: its plant, its user, a container id creator, an
 * optional shipment and a list of deliveries. Delivery queries combine the shipment's deliveries
 * with the ticket's own list on each call and filter them by open status. Setting User or Plant
 * has side effects: a non-null user is also stored in the BabelSession singleton, and a non-null
 * plant copies its Werks into the ticket's Werks field.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.BO {
   public class OfflineTicket
   {
      private const string offlineTicketNumber = "1";

      public bool IsInitial
      {
         get
         {
            // True until a plant is assigned; Werks on its own does not affect this.
            return ((Plant == null));
         }
      }

      private List<Delivery> deliveries = new List<Delivery>();

      public List<Delivery> Deliveries
      {
         get { return deliveries; }
         set { deliveries = value; }
      }

      public List<Delivery> CompleteDeliveries
      {
         get
         {
            // Built fresh on every read, with the shipment's deliveries first and then the
            // ticket's own. A delivery held in both places appears twice, and changes to the
            // returned list reach neither source.
            List<Delivery> allDeliveries = new List<Delivery>();
            if ( shipment != null )
            {
               foreach ( Delivery delivery in shipment.Deliveries )
                  allDeliveries.Add( delivery );
            }

            foreach ( Delivery delivery in this.Deliveries )
               allDeliveries.Add( delivery );

            return allDeliveries;
         }
      }

      public bool HasOpenDeliveries
      {
         get
         {
            foreach ( Delivery delivery in CompleteDeliveries )
            {
               if ( delivery.IsOpen )
                  return true;
            }

            return false;
         }
      }

      private Shipment shipment;

      public Shipment Shipment
      {
         get { return shipment; }
         set { shipment = value; }
      }

      public bool HasShipment
      {
         get { return shipment != null; }
      }

      public string OfflineTicketNumber
      {
         get
         {
            return offlineTicketNumber;
         }
      }


      private User user;


      public User User
      {
         get { return user; }
         set
         {
            user = value;
            // Assigning null clears only the ticket's user; the session keeps whatever user it
            // already had.
            if ( user != null )
            {
               BabelSession.Instance.User = value;
            }
         }
      }

      private Plant plant;


      public Plant Plant
      {
         get { return plant; }
         set
         {
            plant = value;
            // A null plant leaves Werks unchanged, so Werks can still hold the previous plant's
            // value.
            if ( plant != null )
            {
               this.Werks = plant.Werks;
            }
         }
      }

      private string werks = string.Empty;


      public string Werks
      {
         get { return werks; }
         set { werks = value; }
      }

      /// <summary>
      /// The default creator is built here directly, not through the setter, so the ticket-number
      /// stamping below applies only to later assignments.
      /// </summary>
      private ContainerIdCreator containerIdCreator = new ContainerIdCreator( "1" );

      public ContainerIdCreator ContainerIdCreator
      {
         get { return containerIdCreator; }
         set 
         { 
            containerIdCreator = value;
            if ( containerIdCreator != null )
            {
               containerIdCreator.OfflineTicketNumber = this.OfflineTicketNumber;
            }
         }
      }

      public void AddDelivery( Delivery delivery )
      {
         if ( delivery == null )
            return;

         foreach ( Delivery th in this.Deliveries )
         {
            // Replaces an existing delivery that has the same Number. The break leaves the loop
            // right after Remove, which is required because continuing a foreach over a modified
            // List throws InvalidOperationException. The new delivery is then appended at the end.
            if ( th.Number.Equals( delivery.Number ) )
            {
               this.Deliveries.Remove( th );
               break;
            }
         }

         this.Deliveries.Add( delivery );
      }

      public List<Delivery> GetOpenDeliveries2Close()
      {
         List<Delivery> Deliveries = new List<Delivery>();

         foreach ( Delivery delivery in this.CompleteDeliveries )
         {
            if ( delivery.IsOpen )
            {
               foreach( DeliveryItem deliveryItem in delivery.Items )
               {
                  // An open delivery is kept if any of its items has picked or delivered
                  // containers, or is outbound while the delivery carries a non-empty shipment
                  // number. The break stops at the first such item, so each delivery is added only
                  // once.
                  if ( deliveryItem.PickedContainerCount > 0 || deliveryItem.DeliveredContainerCount > 0 || ( deliveryItem.IsOutbound && ! delivery.ShipmentNumber.Equals( string.Empty ) ) )
                  {
                     Deliveries.Add( delivery );
                     break;
                  }
               }
            }
         }

         return Deliveries;
      }

      public List<Delivery> GetOpenDeliveries()
      {
         List<Delivery> Deliveries = new List<Delivery>();

         foreach ( Delivery delivery in this.CompleteDeliveries )
         {
            if ( delivery.IsOpen )
            {
               Deliveries.Add( delivery );
            }
         }

         return Deliveries;
      }
      public OfflineTicket()
         : base()
      { }
   }
}

/*
 * Read-only view of a ZMCT_S_PROCESS_ORDER record that returns each field unchanged through a
 * property, with the two consumed quantities passed through as decimals. InspectionPlan is the
 * only derived value: it joins two plan fields into one key.
 */
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
   public class ProcessOrder
   {
      /// <summary>
      /// Wrapped record. The class never changes it, and each property reads it on every call.
      /// </summary>
      private ZMCT_S_PROCESS_ORDER po;

      public ProcessOrder(ZMCT_S_PROCESS_ORDER po)
      {
         this.po = po;
      }

      public string FillStation
      {
         get
         {
            return this.po.FILLSTATION;
         }
      }

      public string StorageLocation
      {
         get
         {
            return this.po.LGORT;
         }
      }

      public string OrderNumber
      {
         get
         {
            return this.po.ORDER_NUMBER;
         }
      }

      public string OrderPosition
      {
         get
         {
            return this.po.ORDER_POSITION;
         }
      }

      public string ProcessOrderNumber
      {
         get
         {
            return this.po.PROCESS_ORDER;
         }
      }

      public string StockType
      {
         get
         {
            return this.po.STOCKTYPE;
         }
      }

      public string Auart
      {
         get
         {
            return this.po.AUART;
         }
      }

      public string Werks
      {
         get
         {
            return this.po.WERKS;
         }
      }

      public string EmptyMaterial
      {
         get
         {
            return this.po.MATNR_EMPTY;
         }
      }

      public string Liquid2Gas
      {
         get
         {
            return this.po.LIQUID2GAS;
         }
      }

      public string Meins
      {
         get
         {
            return this.po.MEINS;
         }
      }

      public string Amein
      {
         get
         {
            return this.po.AMEIN;
         }
      }

      public string MatnrConsumed
      {
         get
         {
            return this.po.MATNR_CONSUMED;
         }
      }

      public decimal QuantConsumedBme
      {
         get
         {
            return this.po.QUANT_CONSUMED_BME;
         }
      }

      public decimal QuantConsumedEme
      {
         get
         {
            return this.po.QUANT_CONSUMED_EME;
         }
      }

      /// <summary>
      /// Gets the corresponding inspection plan.
      /// </summary>
      public string InspectionPlan
      {
         get
         {
            // The two parts are joined with "#"; for example, PLNNR "500" and PLNAL "01" give
            // "500#01". String concatenation turns a null part into nothing, so a null PLNNR with
            // PLNAL "01" gives "#01".
            return this.po.PLNNR + "#" + this.po.PLNAL;
         }
      }
   }
}

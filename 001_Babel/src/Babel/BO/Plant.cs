/*
 * Persistent business object for a plant. It exposes the fields of a ZMCT_S_PLANTDATA record as
 * read-write properties and keeps its own list of storage locations. A plant can be sorted by
 * Werks, cloned together with its storage locations, and identified for persistence by its type
 * name and Werks.
 */
using System;
using System.Collections.Generic;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO {
   public class Plant : APersistentObject, ICloneable, IComparable
   {
      private ZMCT_S_PLANTDATA plantData;
      private List<StorageLocation> storageLocations = new List<StorageLocation>();

      public Plant(ZMCT_S_PLANTDATA plantData) : base()
      {
         this.plantData = plantData;
      }

      public Plant() : base()
      {
         // Every string field starts empty rather than null, so CompareTo and Description work on
         // a plant built here before any data is set.
         plantData = new ZMCT_S_PLANTDATA();

         plantData.COMPANYCODE = string.Empty;
         plantData.NAME1 = string.Empty;
         plantData.ORT01 = string.Empty;
         plantData.PSTLZ = string.Empty;
         plantData.STRAS = string.Empty;
         plantData.TEL_NUMBER = string.Empty;
         plantData.VKORG = string.Empty;
         plantData.WERKS = string.Empty;
         plantData.DEPALLET_STO = string.Empty;
      }

      public List<StorageLocation> StorageLocations
      {
         get
         {
            return this.storageLocations;
         }
      }

      public string CompanyCode
      {
         get
         {
            return this.plantData.COMPANYCODE;
         }
         set
         {
            this.plantData.COMPANYCODE = value;
         }
      }

      public string Name1
      {
         get
         {
            return this.plantData.NAME1;
         }
         set
         {
            this.plantData.NAME1 = value;
         }
      }

      public string Ort01
      {
         get
         {
            return this.plantData.ORT01;
         }
         set
         {
            this.plantData.ORT01 = value;
         }
      }

      public string Pstlz
      {
         get
         {
            return this.plantData.PSTLZ;
         }
         set
         {
            this.plantData.PSTLZ = value;
         }
      }

      public string Stras
      {
         get
         {
            return this.plantData.STRAS;
         }
         set
         {
            this.plantData.STRAS = value;
         }
      }

      public string VkOrg
      {
         get
         {
            return this.plantData.VKORG;
         }
         set
         {
            this.plantData.VKORG = value;
         }
      }

      public string Werks
      {
         get
         {
            return this.plantData.WERKS;
         }
         set
         {
            this.plantData.WERKS = value;
         }
      }

      public string Description
      {
         get
         {
            // Werks and name are joined by " - "; for example, Werks "1000" and name "North" give
            // "1000 - North".
            return this.plantData.WERKS + " - " + this.plantData.NAME1;
         }
      }

      public string TelephoneNumber
      {
         get
         {
            return this.plantData.TEL_NUMBER;
         }
         set
         {
            this.plantData.TEL_NUMBER = value;
         }
      }

      public string DePalletSto
      {
         get
         {
            return this.plantData.DEPALLET_STO;
         }
         set
         {
            this.plantData.DEPALLET_STO = value;
         }
      }

      #region IComparable Members
      public int CompareTo( object obj )
      {
         Plant other = obj as Plant;

         // Null or a non-Plant object compares as smaller than this plant, so such entries come
         // first in an ascending sort.
         if ( other == null )
            return 1;

         // Compares by Werks using string.CompareTo, which is culture-sensitive; a null Werks on
         // this plant throws.
         return this.Werks.CompareTo( other.Werks );
      }

      #endregion
      #region ICloneable Members
      public object Clone()
      {
         // The clone is built on the same plantData value. Each storage location is copied through
         // its own Clone, and a Clone result that is not a StorageLocation is added as null.
         Plant clone = new Plant( this.plantData );
         foreach ( StorageLocation sloc in this.StorageLocations )
         {
            clone.StorageLocations.Add( sloc.Clone() as StorageLocation );
         }
         return clone;
      }

      #endregion

      public override object GetIdentifier()
      {
         // A plant with Werks "1000" gets "Vallalor.Babel.BO.Plant#1000", so two plants with equal
         // Werks share one identifier.
         return this.GetType().ToString() + "#" + this.Werks;
      }
   }
}

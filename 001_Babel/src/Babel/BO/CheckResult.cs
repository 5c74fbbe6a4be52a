/*
 * Wraps a check result structure and exposes its flags, picking data and retest counters as
 * properties. The parameterless constructor builds a fresh structure with every string flag empty
 * and every retest counter at 1, so a result made locally reads like a received one with nothing
 * set. DeliveryNumber and ItemNumber split PickingNumber at its first colon.
 */
using System;

using Vallalor.Babel.SapWas;

namespace Vallalor.Babel.BO
{
  public class CheckResult
  {
    private ZMCT_S_CHECKRESULT result;
    public const string CheckResultTempContainerInMaintenance = "M";

    public CheckResult(ZMCT_S_CHECKRESULT result) {
      this.result = result;
    }

    public CheckResult() {
      result = new Vallalor.Babel.SapWas.ZMCT_S_CHECKRESULT();
      result.AGGREGATION = String.Empty;
      result.BESTBEFORE_EXPIRED_FLAG = String.Empty;
      result.CONTAINERID = String.Empty;
      result.INCOMPLETE_FLAG = String.Empty;
      result.INVENTORYMISSED_FLAG = String.Empty;
      result.OFFLINE_FLAG = String.Empty;
      result.PICKINGNUMBER = String.Empty;
      result.PICKINGTYPE = String.Empty;
      result.RETEST = 1;
      result.RETEST_FILLING = 1;
      result.RETEST_MDM = 1;
      result.OFFLINE_FLAG = String.Empty;
      result.TEMPBC_FLAG = String.Empty;
      result.INVALID_CUSTOMER_FLAG = String.Empty;
      result.TEMPCONT_FLAG = String.Empty;
    }

    public string AggregationType {
      get { return result.AGGREGATION; }
    }

    public string BestBeforeExpiredFlag {
      get { return result.BESTBEFORE_EXPIRED_FLAG; }
    }

    public string IncompleteFlag {
      get { return result.INCOMPLETE_FLAG; }
      set { result.INCOMPLETE_FLAG = value; }
    }
    public string InventoryMissedFlag {
      get { return result.INVENTORYMISSED_FLAG; }
    }

    public string OfflineFlag {
      get { return result.OFFLINE_FLAG; }
      set { result.OFFLINE_FLAG = value; }
    }

    public string PickingNumber {
      get { return result.PICKINGNUMBER; }
    }

    /// <summary>
    /// Returns the part before the first ':', so '80001234:000010' gives '80001234'. Without a
    /// colon, IndexOf yields -1 and Substring throws ArgumentOutOfRangeException; this also happens
    /// for the empty PickingNumber set by the parameterless constructor.
    /// </summary>
    public string DeliveryNumber {
      get { return result.PICKINGNUMBER.Substring(0, result.PICKINGNUMBER.IndexOf(':')); }
    }

    /// <summary>
    /// Returns the part after the first ':', so '80001234:000010' gives '000010'; the length is the
    /// total length minus the colon position minus one. Without a colon, the index -1 makes this
    /// return the whole string.
    /// </summary>
    public string ItemNumber {
      get { return result.PICKINGNUMBER.Substring(result.PICKINGNUMBER.IndexOf(':') + 1,
                                                  result.PICKINGNUMBER.Length - result.PICKINGNUMBER.IndexOf(':') - 1); }
    }

    public string PickingType {
      get { return result.PICKINGTYPE; }
    }

    /// <summary>
    /// Unlike most flags here, the retest counters are ints and can be written back into the
    /// structure.
    /// </summary>
    public int Retest {
      get { return result.RETEST; }
      set { result.RETEST = value; }
    }

    public int RetestFilling {
      get { return result.RETEST_FILLING; }
      set { result.RETEST_FILLING = value; }
    }

    public int RetestMdm {
      get { return result.RETEST_MDM; }
      set { result.RETEST_MDM = value; }
    }
    public string TempBarcodeFlag {
      get { return result.TEMPBC_FLAG; }
      set { result.TEMPBC_FLAG = value; }
    }
    public string TempContFlag {
      get { return result.TEMPCONT_FLAG; }
      set { result.TEMPCONT_FLAG = value; }
    }
    public string InvalidCustomerFlag {
      get { return result.INVALID_CUSTOMER_FLAG; }
      set { result.INVALID_CUSTOMER_FLAG = value; }
    }
  }
}

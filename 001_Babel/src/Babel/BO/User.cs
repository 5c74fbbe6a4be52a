/*
 * Represents a logged-in user. The ZMCT_USER record supplies the master data, a UserTransactions
 * object holds the authorisations, and in-memory collections hold parameters and product list
 * configurations. UserId links the record and the credentials: its setter updates both, while the
 * constructors taking a record copy the id into the credentials once. Parameters are keyed by
 * name, a later AddParameter replaces an earlier one, and lookups for unknown names return empty
 * or false instead of throwing. GetIdentifier builds the persistence key from the type name and
 * UserId.
 */
using System;
using System.Collections.Generic;

using Vallalor.Babel.SapWas;

using Vallalor.Babel.BO.Util;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.BO
{
  /**
   * Diese Klasse spiegelt Benutzer wieder, die in Salsa und Babel angemeldet sind und Funktionen ausführen wollen.
   * Es werden nicht nur Funktionen in Salsa und Babel berücksichtigt, sondern auch dependingObjects,
   * die in einigen Software-Lösungen eine verbindliche Rolle spielen (Bsp.: Fa.Anlage).
   */
  public class User : APersistentObject
  {
    #region Constants
    public const string UsertypeBabel = "01";
    public const string UsertypeSalsa = "02";
    public const string UsertypeSapgui = "03";
    private const string initialPasswd = "1234";
    #endregion

    #region Members
    private ZMCT_USER zmctUser;
    /// <summary>
    /// Created empty with each user; the record-based constructors fill in its user id, while the
    /// parameterless one leaves that to the UserId setter.
    /// </summary>
    private UserTransactions credentials = new UserTransactions();

    /// <summary>
    /// Parameters by ParameterName, one entry per name.
    /// </summary>
    private Dictionary<string, Parameter> parameter = new Dictionary<string, Parameter>();
    private Plant plant;
    private FillingStation fillingStation;
    private List<ProductListConfig> productListConfigs = new List<ProductListConfig>();
    private ProductMapper productMapper;
    #endregion

    #region Constructors
    /// <summary>
    /// Sets the user id first so the credentials belong to this user, then replaces whatever they
    /// held with the given authorisations.
    /// </summary>
    public User(ZMCT_USER zmctUser, ZMCT_S_SOAP_USER_AUTH[] authorisation) {
      this.zmctUser = zmctUser;
      // Credentials lesen
      credentials.UserId = zmctUser.USERID;
      credentials.RemoveAll();
      credentials.Add(authorisation);
    }
    /// <summary>
    /// Copies only the id; the credentials hold no authorisations until some are added.
    /// </summary>
    public User(ZMCT_USER zmctUser) {
      this.zmctUser = zmctUser;
      // Credentials lesen
      credentials.UserId = zmctUser.USERID;
    }

    /**
     * Konstruktor für neue Benutzer
     */
    public User() {
      // Starts from an empty record; the credentials get a user id only once the UserId property
      // is set.
      zmctUser = new ZMCT_USER();
    }

    #endregion

    #region Properties
    public string UserId {
      get { return zmctUser.USERID;  }
      // Keeps the record and the credentials on the same id; writing zmctUser.USERID directly
      // would let them drift apart.
      set { zmctUser.USERID = value;
            credentials.UserId = value; }
    }
    public string Mandt {
      get { return zmctUser.MANDT;  }
      set { zmctUser.MANDT = value; }
    }
    public string CompanyCode {
      get { return zmctUser.COMPANYCODE; }
      set { zmctUser.COMPANYCODE = value;  }
    }
    public string NameFirst {
      get { return zmctUser.NAMEFIRST; }
      set { zmctUser.NAMEFIRST = value; }
    }
    public string NameLast {
      get { return zmctUser.NAMELAST; }
      set { zmctUser.NAMELAST = value; }
    }
    public string Werks {
      get { return zmctUser.PLANT; }
      set { zmctUser.PLANT = value; }
    }
    public Plant Plant {
      get { return plant; }
      set { plant = value; }
    }
    public string VkOrg {
      get { return zmctUser.VKORG; }
      set { zmctUser.VKORG = value; }
    }
    public string VtWeg {
      get { return zmctUser.VTWEG; }
      set { zmctUser.VTWEG = value; }
    }
    public string SpArt {
      get { return zmctUser.SPART; }
      set { zmctUser.SPART = value; }
    }
    public string VkGrp {
      get { return zmctUser.VKGRP; }
      set { zmctUser.VKGRP = value; }
    }
    public string VkBur {
      get { return zmctUser.VKBUR; }
      set { zmctUser.VKBUR = value; }
    }
    public string EkOrg {
      get { return zmctUser.EKORG; }
      set { zmctUser.EKORG = value; }
    }
    public string EkGrp {
      get { return zmctUser.EKGRP; }
      set { zmctUser.EKGRP = value; }
    }
    public string Password {
      get { return zmctUser.PASSWORD; }
      set { zmctUser.PASSWORD = value; }
    }

    /// <summary>
    /// Assigning replaces the whole object without copying UserId into it, so new credentials must
    /// already carry the right id.
    /// </summary>
    public UserTransactions Credentials {
      get { return credentials; }
      set { credentials = value; }
    }

    /// <summary>
    /// Builds a new list on each call from the dictionary values, so adding to or removing from the
    /// result does not change the user's parameters.
    /// </summary>
    public List<Parameter> Parameter {
      get { 
        List<Parameter> result = new List<Parameter>();
        foreach (Parameter param in parameter.Values) {
          result.Add(param);
        }
        return result;
      }
    }

    /// <summary>
    /// Returns the live list, so changes made through it affect this user, unlike Parameter, which
    /// hands out a new list.
    /// </summary>
    public List<ProductListConfig> ProductListConfigs {
      get { return productListConfigs; }
    }

    public string FillStation {
      get { return zmctUser.FILLSTATION; }
    }

    public FillingStation FillingStation {
      get { return fillingStation; }
      set { fillingStation = value; }
    }

    private string FillStationOid {
      get { return FillStation + "#" + CompanyCode; }
    }

    public ProductMapper ProductMapper {
      get { return productMapper; }
      set { productMapper = value; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Compares exactly with the private initial password constant; a null argument throws
    /// NullReferenceException.
    /// </summary>
    public static bool PasswordIsInitial(string passwd) {
      return passwd.Equals(initialPasswd);
    }
    /// <summary>
    /// Removing before adding lets a parameter with an existing name replace the old entry instead
    /// of making Add throw ArgumentException. A null ParameterName makes the dictionary throw
    /// ArgumentNullException.
    /// </summary>
    public void AddParameter(Parameter newParameter) {
      if (parameter.ContainsKey(newParameter.ParameterName)) {
        parameter.Remove(newParameter.ParameterName);
      }
      parameter.Add(newParameter.ParameterName, newParameter);
    }

    public string GetParameterValue(string parameterName) {
      if (parameter.ContainsKey(parameterName)) {
        return parameter[parameterName].ParameterValue;
      }
      return String.Empty;
    }

    public bool ParameterActive(string parameterName) {
      if (parameter.ContainsKey(parameterName)) {
        return parameter[parameterName].Active;
      }
      return false;
    }

    /// <summary>
    /// Searches the list in order and returns the first config whose Transaction equals the given
    /// one, or null if none does.
    /// </summary>
    public ProductListConfig GetProductListConfig(ProductListTransaction transaction) {
      foreach (ProductListConfig config in ProductListConfigs) {
        if (config.Transaction == transaction) {
          return config;
        }
      }

      return null;
    }

    #endregion

    #region APersistentObject Members

    /// <summary>
    /// UserId 'U100' gives 'Vallalor.Babel.BO.User#U100'; a subclass would put its own full type
    /// name in front.
    /// </summary>
    public override object GetIdentifier() {
      return GetType().ToString() + "#" + UserId;
    }

    #endregion
  }
}

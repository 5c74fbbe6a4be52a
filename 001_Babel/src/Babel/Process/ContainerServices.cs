/*
 * Holds the working state for processing containers of one plant: the current container positions,
 * lists of added and removed positions, the services to run, and an optional test date. The lists
 * are returned by reference, so entries added through the properties change this object's state
 * directly. Ready2Process reports whether any container positions exist.
 */
using System;
using System.Collections.Generic;
using Vallalor.Utils.Logger;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.BO;
using Vallalor.Babel.Util;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.Process
{
  public class ContainerServices
  {
    private Plant plant;
    /// <summary>
    /// Empty means no override; TestDate then yields today's date as DD.MM.YYYY via
    /// StringUtil.ConvertDate.
    /// </summary>
    private string testDate = string.Empty;
    private List<ContainerListPosition> container = new List<ContainerListPosition>();
    public List<ContainerListPosition> addedContainer = new List<ContainerListPosition>();
    public List<ContainerListPosition> removedContainer = new List<ContainerListPosition>();

    public ContainerServices(Plant plant)
    {
      this.plant = plant;
    }

    private List<IService> services = new List<IService>();

    public List<ContainerListPosition> Container
    {
      get { return container; }
    }

    public string TestDate
    {
      get
      {
        if (testDate.Equals(string.Empty))
        {
          return StringUtil.ConvertDate(System.DateTime.Now);
        }
        else
        {
          return testDate;
        }
      }
      set { testDate = value; }
    }

    public List<IService> Services
    {
      get { return services; }
    }

    public bool Ready2Process
    {
      get { return container.Count > 0; }
    }


    
    public List<ContainerListPosition> AddedContainer
    {
      get { return addedContainer; }

    }
    public List<ContainerListPosition> RemovedContainer
    {
      get { return removedContainer; }

    }

    /// <summary>
    /// Clears the four lists only; the plant and any TestDate override are kept.
    /// </summary>
    public void Reset()
    {
      container.Clear();
      services.Clear();
      addedContainer.Clear();
      removedContainer.Clear();
    }
  }
}

/*
 * Validates the end date, time, end mileage and distance unit entered for a shipment, then stores
 * them with the travelled distance and persists the shipment through PersistenceConnection. Each
 * failed check throws ArgumentException. Format, mileage and empty unit failures show a dialog
 * first, while a null shipment or an empty date or time throws without one.
 */
using System;

using Vallalor.Babel.Action;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Session;
using Vallalor.Babel.View;
using Vallalor.Babel.Util;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Workflow.Operation.Exceptions;


namespace Vallalor.Babel.Workflow.Operation
{
	/// <summary>
	/// Operation to Perforn set Performance data
	/// </summary>
	public class SetEndPerformanceDataOperation
	{
		#region Fields 
		private BabelResourceManager manager = BabelResourceManager.Instance;
		#endregion Fields 

		/// <summary>
		/// Performs operation to set Performance data
		/// </summary>
		/// <param name="shipment">shipment</param>
		/// <param name="date">Enddate</param>		
		/// <param name="time">Endtime</param>		
		/// <param name="distance">Distance</param>		
		/// <param name="distanceUnit">Distanceunit</param>		
		/// <param name="rest">Restperiod</param>		
		/// <param name="endPlant">Endplant</param>
		public void Operate(Shipment shipment, string date, string time, decimal distance, string distanceUnit, decimal rest, string endPlant )
		{
			if( shipment == null )
			{
				throw new ArgumentException();
			}
            
			if( date.Equals(string.Empty))
			{
				throw new ArgumentException();				
			}			
			
			// The date is converted before the time is checked, so an empty time is only caught
			// after a valid date.
			try
			{
				date = StringUtil.ConvertDate(date);	
			}
			catch( Exception ) 
			{			
				BabelDialog.Show(manager.GetString("WRONG_DATE_FORMAT"));	
				throw new ArgumentException();	
			}

			if( time.Equals(string.Empty))
			{
				throw new ArgumentException();				
			}
						
			try
			{
				time = StringUtil.ConvertTime(time);
			}
			catch( Exception ) 
			{				
				BabelDialog.Show(manager.GetString("WRONG_TIME_FORMAT"));	
				throw new ArgumentException();	
			}

            // distance holds the end mileage reading and must be greater than the start mileage;
            // an equal value also counts as wrong.
            if (distance <= shipment.StartMileage)
            {
                BabelDialog.Show(
                    string.Format(
                        manager.GetString("WRONG_END_MILEAGE"),
                        shipment.StartMileage,
                        distanceUnit)
                    );
                throw new ArgumentException();
            }

			if(distanceUnit.Equals(string.Empty))
			{
				BabelDialog.Show("");	
				throw new ArgumentException();	
			}

            shipment.EndPlant = endPlant;
			shipment.EndDate = date;
			shipment.EndTime = time;
			// The stored distance is the difference, e.g. a start of 12000 and an end of 12350
			// give 350.
			shipment.Distance = distance - shipment.StartMileage;
			shipment.DistanceUnit = distanceUnit;
			shipment.RestPeriod = rest;

			 
            PersistenceConnection.Instance.UpdateShipment(shipment);
		}
	}
}

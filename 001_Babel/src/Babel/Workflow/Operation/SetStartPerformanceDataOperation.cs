/*
 * Validates and stores a shipment's start date, time, distance and distance unit. Each invalid
 * input throws ArgumentException. Format, distance and unit errors show a dialog first, while a
 * null shipment or an empty date or time does not. The shipment is changed and persisted only
 * after every check passes.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Persistence;
using Vallalor.Babel.Resources;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Workflow.Operation
{
	public class SetStartPerformanceDataOperation
	{
        readonly BabelResourceManager manager = BabelResourceManager.Instance;
        
		public void Operate(Shipment shipment, string date, string time, decimal distance,  string distanceUnit)
		{
			if (shipment == null)
			{
				throw new ArgumentException();
			}

			//validate the input data
			if (date.Equals(string.Empty))
			{
				throw new ArgumentException();
			}
			try
			{
				// The converted date replaces the input, so the shipment stores the value returned
				// by ConvertDate.
				date = StringUtil.ConvertDate(date);
			}
			catch(Exception)
			{
				BabelDialog.Show(manager.GetString("WRONG_DATE_FORMAT"));
				
				throw new ArgumentException();
			}

			if (time.Equals(string.Empty))
			{
				throw new ArgumentException();
			}
			try
			{
				time = StringUtil.ConvertTime(time);
			}
			catch(Exception)
			{
				BabelDialog.Show(manager.GetString("WRONG_TIME_FORMAT"));
				
				throw new ArgumentException();
			}

			// Zero and negative distances are rejected; for example, 0 shows WRONG_DISTANCE.
			if (distance <= 0)
			{
				BabelDialog.Show(manager.GetString("WRONG_DISTANCE"));
					
				throw new ArgumentException();
			}

		    if (distanceUnit.Equals(string.Empty))
			{
				BabelDialog.Show(manager.GetString("NO_DISTANCE_SELECTED"));
				
				throw new ArgumentException();
			}
			
			shipment.StartDate = date;
			shipment.StartTime = time;
			shipment.StartMileage = distance;
		    shipment.DistanceUnit = distanceUnit;
            
			// Persisted only after all four fields are set on the shipment.
			PersistenceConnection.Instance.UpdateShipment(shipment);
		}
	}
}

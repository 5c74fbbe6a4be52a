using System;

namespace Vallalor.Babel.Workflow.Command
{
	/// <summary>
	/// Description of SetStartPerformaceData.
	/// </summary>
	public class SetStartPerformanceData : ICommand 
    {
		private Vallalor.Babel.Workflow.Operation.SetStartPerformanceDataOperation operation;
		private string date;
		private string time;
		private decimal distance;
		private string distanceUnit;
		/// <summary>
		/// Date and time are kept as strings and distance with its unit, all unchecked.
		/// </summary>
		private Vallalor.Babel.BO.Shipment shipment;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Vallalor.Babel.Workflow.Command.SetStartPerformanceData"/> class.
		/// </summary>
		/// <param name="operation">
		/// A <see cref="Vallalor.Babel.Workflow.Operation.SetStartPerformanceDataOperation"/>
		/// </param>
		/// <param name="date">
		/// A <see cref="System.String"/>
		/// </param>
		/// <param name="time">
		/// A <see cref="System.String"/>
		/// </param>
		/// <param name="distance">
		/// A <see cref="System.Decimal"/>
		/// </param>
		/// <param name="distanceUnit">
		/// A <see cref="System.String"/>
		/// </param>
		/// <param name="shipment">
		/// A <see cref="Vallalor.Babel.BO.Shipment"/>
		/// </param>
		public SetStartPerformanceData(Vallalor.Babel.Workflow.Operation.SetStartPerformanceDataOperation operation, string date, string time, decimal distance, string distanceUnit, Vallalor.Babel.BO.Shipment shipment)
		{
			this.operation = operation;			
			this.date = date;
			this.time = time;
			this.distance = distance;
			this.distanceUnit = distanceUnit;
			this.shipment = shipment;
		}
		
		/// <summary>
		/// Execute operation.
		/// </summary>
		public void Execute()
		{
			// Shipment moves from the last constructor argument to the first Operate argument;
			// distance and unit are passed together, unconverted.
			operation.Operate(this.shipment, date, time, distance, distanceUnit);
		}
	}
}

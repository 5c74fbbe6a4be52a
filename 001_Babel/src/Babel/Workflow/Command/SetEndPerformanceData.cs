using System;

namespace Vallalor.Babel.Workflow.Command
{
	/// <summary>
	/// Description of SetEndPerformanceData.
	/// </summary>
	public class SetEndPerformanceData : ICommand 
    {
		private Vallalor.Babel.Workflow.Operation.SetEndPerformanceDataOperation operation;
		private string date;
		private string time;
		private decimal distance;
		private string distanceUnit;
		private decimal rest;
		private string endPlant;
		/// <summary>
		/// Date and time stay strings; no parsing or format check happens here, so any format
		/// problem is left to the operation.
		/// </summary>
		private Vallalor.Babel.BO.Shipment shipment;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="T:Vallalor.Babel.Workflow.Command.SetEndPerformanceData"/> class.
		/// </summary>
		/// <param name="operation">
		/// A <see cref="Vallalor.Babel.Workflow.Operation.SetEndPerformanceDataOperation"/>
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
		/// <param name="rest">
		/// A <see cref="System.Decimal"/>
		/// </param>
		/// <param name="endPlant">
		/// A <see cref="System.String"/>
		/// </param>
		/// <param name="shipment">
		/// A <see cref="Vallalor.Babel.BO.Shipment"/>
		/// </param>
		public SetEndPerformanceData(Vallalor.Babel.Workflow.Operation.SetEndPerformanceDataOperation operation, string date, string time, decimal distance, string distanceUnit, decimal rest, string endPlant, Vallalor.Babel.BO.Shipment shipment)
		{
			this.operation = operation;			
			this.date = date;
			this.time = time;
			this.distance = distance;
			this.distanceUnit = distanceUnit;
			// Fields are set in a different order from the parameters, which has no effect because
			// each comes from its own parameter.
			this.shipment = shipment;
			this.rest = rest;
			this.endPlant = endPlant;
		}
		
		/// <summary>
		/// Execute operation.
		/// </summary>
		public void Execute()
		{
			// Shipment is the last constructor argument but the first argument to Operate; keep
			// both orders in step when adding parameters.
			operation.Operate(this.shipment, date, time, distance, distanceUnit, rest, endPlant);
		}
	}
}

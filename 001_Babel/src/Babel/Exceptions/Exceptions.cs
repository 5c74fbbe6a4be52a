using System;

namespace Vallalor.Babel.Exceptions
{
	/// <summary>
	/// Summary description for WrongDateFormatException.
	/// </summary>
	public class WrongDateFormatException : Exception
	{
		private string date;

		/// <summary>
		/// Calls base() with no message, so the rejected text is kept only in Date, not in Message.
		/// </summary>
		public WrongDateFormatException(string date)
			: base()
		{
			this.date = date;
		}

		public string Date
		{
			get {return date;}
		}
	}

	/// <summary>
	/// Summary description for PalletNotNeededException.
	/// </summary>
	public class PalletNotNeededException : Exception
	{
		public PalletNotNeededException()
			: base()
		{
		}
	}

	/// <summary>
	/// Summary description for PalletIsFullException.
	/// </summary>
	internal class PalletIsFullException : Exception
	{
		/// <summary>
		/// The class is internal, so code outside this assembly can only catch it as Exception.
		/// </summary>
		public PalletIsFullException()
			: base()
		{
		}
	}


	/// <summary>
	/// Summary description for ContainerAlreadyProcessedException.
	/// </summary>
	public class ContainerAlreadyProcessedException : Exception
	{
		public ContainerAlreadyProcessedException()
			: base()
		{
		}
	}
}


/*
 * Wraps a Transactions enum value together with an Oid that starts at -1, and exposes that value
 * both as the enum and as its int.
 */
namespace Vallalor.Babel.Transaction
{
	/// <summary>
	/// Transaktionscode Repraesentation
	/// </summary>
	public class TransactionCode
	{
		private Transactions transaction;
		private long oid = -1;

		public TransactionCode()
		{
		}

		public TransactionCode(Transactions transaction)
		{
			this.transaction = transaction;
		}

		public long Oid {
			get { return oid; }
			set { oid = value; }
		}

		public Transactions Transaction
		{
			get { return transaction;}
			set 
			{ 
				transaction = value;  
			}
		}

		/// <summary>
		/// Casts in both directions, so an int with no matching enum member is stored unchanged.
		/// </summary>
		public int TransactionId
		{
			get { return (int)transaction; }
			set { transaction = (Transactions)value; }
		}
	}
}

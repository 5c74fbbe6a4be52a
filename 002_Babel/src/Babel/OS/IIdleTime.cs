namespace Vallalor.Babel.OS
{
	/// <summary>
	/// Summary description for IIdleTime.
	/// </summary>
	public interface IIdleTime
	{
		/// <summary>
		/// DummyIdleTime implements this as a no-op.
		/// </summary>
		void Reset();
	}
}

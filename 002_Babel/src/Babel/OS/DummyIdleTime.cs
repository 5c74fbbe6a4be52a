namespace Vallalor.Babel.OS
{
	/// <summary>
	/// Summary description for DummyIdleTime.
	/// </summary>
	internal class DummyIdleTime : IIdleTime
	{
		/// <summary>
		/// A no-op, so with this type idle tracking has no effect.
		/// </summary>
		public void Reset()
		{}
	}
}

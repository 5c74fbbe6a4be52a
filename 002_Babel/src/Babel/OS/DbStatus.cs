using System;

namespace Vallalor.Babel.OS
{
	/// <summary>
	/// Summary description for DbStatus.
	/// </summary>
	public class DbStatus
	{
		private static DbStatus instance = new DbStatus();
		private bool active;

		public event EventHandler StatusChanged;


		#region constructor
		private DbStatus()
		{
			this.active = false;
		}
		#endregion


        #region public methods
        /// <summary>
        /// A null handler clears the event instead of adding to it.
        /// </summary>
        public static void SetStatusHandler( EventHandler handler )
        {
            if (handler != null)
            {
                instance.SetHandler(handler);
            }
            else
            {
                instance.ResetHandler();
            }
        }
        /// <summary>
        /// Any existing handler is removed first, so at most one handler is ever attached.
        /// </summary>
        private void SetHandler(EventHandler handler)
        {
            if (this.StatusChanged != null)
            {
                ResetStatusHandler();
            }

            this.StatusChanged += handler;
        }
        private void ResetHandler()
        {
            this.StatusChanged = null;
        }

        /// <summary>
        /// reset any handler that was set for 
        /// a database status change event
        /// </summary>
        public static void ResetStatusHandler()
        {
            instance.ResetHandler();
        }
        /// <summary>
        /// get if the database is active (e.g. a write cycle)
        /// </summary>
        public static bool IsActive
        {
            // Reads without the lock that the setter takes.
            get
            {
                return instance.active;
            }
            set
            {
                // Serialises updates so the flag change and the event call stay together.
                lock (instance)
                {
                    UpdateStatus(value);
                }
            }
        }
        #endregion


        #region private methods
        /// <summary>
        /// update the status and call the event handler
        /// </summary>
        /// <param name="value"></param>
        private static void UpdateStatus(bool value)
        {
            instance.active = value;
            // The handler is copied to a local first, so a reset between the check and the call
            // cannot make it null.
            EventHandler handler = instance.StatusChanged;
            if (handler != null)
            {
                // Handlers always receive a null sender and null event args.
                handler(null, null);
            }
        }
        #endregion
    }
}

/*
 * Holds a point in time as DateTime ticks in text form and writes it to the device clock through
 * coredll.dll. A caller fills the stored value directly through DateTime or through
 * LastSyncTimeStamp from a fourteen-digit YYYYMMDDHHMMSS string, then calls Synchronize to parse
 * the ticks and set the system time. GetSystemDateTime reads the clock back at whole-second
 * precision.
 */
using System;
using System.Runtime.InteropServices;

namespace Vallalor.Babel.Build
{
	public class TimeSetter
    {
		public static readonly TimeSetter Instance = new TimeSetter();	

        /// <summary>
        /// The native calls read these eight 16-bit fields by position, so their order and types
        /// must stay as declared.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SystemDateTime
        {
            public short Year;
            public short Month;
            public short DayOfTheWeek;
            public short Day;
            public short Hour;
            public short Minute;
            public short Second;
            public short Millisecond;
        }

        /// <summary>
        /// SetSystemTime and GetSystemTime work in UTC, so the values passed in and read back are
        /// UTC rather than local time.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        private static extern bool SetSystemTime(ref SystemDateTime dateTime);

        [DllImport("coredll.dll", SetLastError = true)]
        private static extern void GetSystemTime(ref SystemDateTime dateTime);

        #region Set System DateTime

        /// <summary>
        /// Set the system time
        /// </summary>
        /// <param name="dateTime"></param>
        protected void SetSystemDateTime(DateTime dateTime)
        {
            SystemDateTime st = new SystemDateTime();
            st.Year = (short)dateTime.Year;
            st.Month = (short)dateTime.Month;
            // DayOfWeek numbers Sunday as 0 through Saturday as 6, the same numbering the native
            // structure uses.
            st.DayOfTheWeek = (short)dateTime.DayOfWeek;
            st.Day = (short)dateTime.Day;
            st.Hour = (short)dateTime.Hour;
            st.Minute = (short)dateTime.Minute;
            st.Second = (short)dateTime.Second;
            st.Millisecond = (short)dateTime.Millisecond;

            SetSystemTime(ref st);
        }
        #endregion

        #region Get System DateTime

        /// <summary>
        /// Return the system time
        /// </summary>
        /// <returns></returns>
        public DateTime GetSystemDateTime()
        {
            SystemDateTime st = new SystemDateTime();
            GetSystemTime(ref st);
            // Milliseconds and day of week are read from the clock but dropped, so the result has
            // whole seconds only.
            return new DateTime((int)st.Year, (int)st.Month, (int)st.Day, (int)st.Hour, (int)st.Minute, (int)st.Second);
        }
        #endregion

        /// <summary>
        /// Get/Set StringNow.
        /// StringNow has Format 'DateTime.Ticks.ToString()'
        /// </summary>
        public String DateTime
        {
            get { return systemDateTime; }
            set { systemDateTime = value; }
        }

        public String LastSyncTimeStamp
        {
            // Each part is a fixed-width slice: characters 0-3 year, 4-5 month, 6-7 day, 8-9 hour,
            // 10-11 minute, 12-13 second. A string shorter than 14 characters makes Substring
            // throw, and an out-of-range part makes the DateTime constructor throw.
            set
            {
                // Format: YYYYMMDDHHMMSS
                int year = Int32.Parse(value.Substring(0, 4));
                int month = Int32.Parse(value.Substring(4, 2));
                int day = Int32.Parse(value.Substring(6, 2));
                int hour = Int32.Parse(value.Substring(8, 2));
                int minute = Int32.Parse(value.Substring(10, 2));
                int second = Int32.Parse(value.Substring(12, 2));
                systemDateTime =
                    new DateTime(year, month, day, hour, minute, second).Ticks.ToString();
            }
        }

        /// <summary>
        /// Shared by the DateTime and LastSyncTimeStamp properties; Synchronize needs it to hold a
        /// tick count as decimal text, otherwise Int64.Parse throws.
        /// </summary>
        private String systemDateTime;

        public String Id
        {
            // Constant identifier; assignments are accepted and discarded.
            get { return "1"; }
            set { }
        }

        /// <summary>
        /// Synchronize <Now> and System Time 
        /// </summary>
        public void Synchronize()
        {
            // The tick count's calendar fields are copied unchanged into the native structure, so
            // SetSystemTime takes them as UTC.
            this.SetSystemDateTime(new DateTime(Int64.Parse(systemDateTime)));
        }
    }
}

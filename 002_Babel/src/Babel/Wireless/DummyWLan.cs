/*
 * WLAN implementation that always reports a connection at 100 percent and ignores any status
 * handler passed to it.
 */
using System;

namespace Vallalor.Babel.Wireless
{
    public class DummyWLan : IWLan
    {

        public bool IsConnected()
        {
            return true;
        }

        public int Percent
        {
            get{
                  return 100;
            }
        }

        public void SetStatusHandler(EventHandler handler)
        {
        }

        public void ResetStatusHandler()
        {
        }
    }
}

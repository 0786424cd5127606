/*
 * Holds one SerialPinChange as event data, set by the internal constructor and read back through
 * EventType.
 */
using System;

namespace Renretro.IO.Ports
{
    internal class SerialPinChangedEventArgs : EventArgs
    {
        private SerialPinChange pinChanged;

        internal SerialPinChangedEventArgs(SerialPinChange eventCode)
        {
            pinChanged = eventCode;
        }

        public SerialPinChange EventType
        {
            get { return pinChanged; }
        }
    }
}

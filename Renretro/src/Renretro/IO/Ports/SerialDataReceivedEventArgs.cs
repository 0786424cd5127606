/*
 * The constructor stores one SerialData kind, and EventType returns it to handlers of
 * received-data events.
 */
using System;

namespace Renretro.IO.Ports
{
    internal class SerialDataReceivedEventArgs : EventArgs
    {
        internal SerialData receiveType;

        internal SerialDataReceivedEventArgs(SerialData eventCode)
        {
            receiveType = eventCode;
        }

        public SerialData EventType
        {
            get { return receiveType; }
        }
    }
}

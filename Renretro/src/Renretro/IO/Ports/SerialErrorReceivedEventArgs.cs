/*
 * Event data holding one SerialError kind, set by the constructor in a private field and returned
 * by EventType.
 */
using System;

namespace Renretro.IO.Ports
{
    internal class SerialErrorReceivedEventArgs : EventArgs
    {
        private SerialError errorType;

        internal SerialErrorReceivedEventArgs(SerialError eventCode)
        {
            errorType = eventCode;
        }

        public SerialError EventType
        {
            get { return errorType; }
        }
    }
}

namespace Renretro.IO.Ports
{
    /// <summary>
    /// Specifies the flow control protocol of the SerialPort class.
    /// </summary>
    public enum Handshake
    {
        /// <summary>
        /// No flow control is used.
        /// </summary>
        None = 0x0,

        /// <summary>
        /// XON/XOFF flow control is used.
        /// </summary>
        XOnXOff = 1,

        /// <summary>
        /// RTS/CTS flow control is used.
        /// </summary>
        RequestToSend = 2,

        /// <summary>
        /// RTS/CTS and XON/XOFF flow control are both used.
        /// </summary>
        RequestToSendXOnXOff = 3
    }
}

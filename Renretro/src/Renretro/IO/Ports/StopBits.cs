namespace Renretro.IO.Ports
{
    /// <summary>
    /// Specifies the number of stop bits used on the SerialPort class. 
    /// </summary>
    public enum StopBits
    {
        /// <summary>
        /// No stop bit.
        /// </summary>
        None = 0x0,

        /// <summary>
        /// One stop bit.
        /// </summary>
        One = 1,

        /// <summary>
        /// Two stop bits.
        /// </summary>
        Two = 2,

        /// <summary>
        /// 1.5 stop bits.
        /// </summary>
        OnePointFive = 3
    }
}

namespace Renretro.IO.Ports
{
    /// <summary>
    /// Specifies the parity protocol of the SerialPort class.
    /// </summary>
    public enum Parity
    {
        /// <summary>
        /// No parity-checking bits. 
        /// </summary>
        None = 0x0,

        /// <summary>
        /// Sets the parity bit so that the count of bits set is an odd number.
        /// </summary>
        Odd = 1,

        /// <summary>
        /// Sets the parity bit so that the count of bits set is an even number.
        /// </summary>
        Even = 2,

        /// <summary>
        /// Leaves the parity bit set to 1. 
        /// </summary>
        Mark = 3,

        /// <summary>
        /// Leaves the parity bit set to 0. 
        /// </summary>
        Space = 4
    }
}

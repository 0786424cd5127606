namespace Renretro.IO.Ports
{
    public enum SerialError
    {
        Frame = 8, // 0x0008, 
        Overrun = 2, // 0x0002, 
        RXOver = 1, // 0x0001, 
        RXParity = 4, // 0x0004, 
        TXFull = 256  // 0x0100
    }
}

namespace Renretro.IO.Ports
{
    public enum SerialPinChange
    {
        Break = 64, // 0x0040,
        CDChanged = 32, // 0x0020,
        CtsChanged = 8, // 0x0008,
        DsrChanged = 16, // 0x0010,
        Ring = 256  // 0x0100,
    }
}

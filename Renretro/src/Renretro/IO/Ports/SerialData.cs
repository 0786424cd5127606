/*
 * Kinds of received-data event carried by SerialDataReceivedEventArgs.
 */
namespace Renretro.IO.Ports
{
    public enum SerialData
    {
        Chars = 1,
        Eof = 2
    }
}

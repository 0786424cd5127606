/*
 * Callback signature for received-data notifications, taking the sender and the event data.
 */
namespace Renretro.IO.Ports
{
    internal delegate void SerialDataReceivedEventHandler(object sender, SerialDataReceivedEventArgs e);
}

/*
 * Callback signature for serial error notifications, taking SerialErrorReceivedEventArgs.
 */
namespace Renretro.IO.Ports
{
    internal delegate void SerialErrorReceivedEventHandler(object sender, SerialErrorReceivedEventArgs e);
}

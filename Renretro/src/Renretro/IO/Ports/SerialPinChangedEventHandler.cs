/*
 * Callback signature for pin-change notifications, taking the sender and
 * SerialPinChangedEventArgs.
 */
namespace Renretro.IO.Ports
{
    internal delegate void SerialPinChangedEventHandler(object sender, SerialPinChangedEventArgs e);
}

/*
 * Reads NMEA sentences as text lines over a Bluetooth serial-port connection to a device given by
 * its address. The constructor powers the local radio on if needed and builds the endpoint. Open
 * connects a fresh client, and ReadLine then pulls bytes from the client's stream into a text
 * buffer and hands back one line per call. Close, Dispose and the finalizer all release the
 * client, so Open has to run again before further reads.
 */
using System;
using System.Collections.Generic;
using System.Text;


using InTheHand.Net;
using InTheHand.Net.Bluetooth;
using InTheHand.Net.Sockets;

namespace NmeaParser
{
    public class NmeaBTStream : NmeaStream, IDisposable
    {
        BluetoothRadio radio = BluetoothRadio.PrimaryRadio;
        BluetoothClient client;
        BluetoothEndPoint bep;
        StringBuilder data;
        StringBuilder sb;
        long macaddy = -1;

        /// <summary>
        /// Receive buffer reused by every stream read, so one read takes at most 8192 bytes.
        /// </summary>
        byte[] buffer = new byte[8192];

        public NmeaBTStream( long macAddress )
        {
            macaddy = macAddress;
            data = new StringBuilder();
            sb = new StringBuilder();

            // A powered-off radio cannot connect, so it is switched to Connectable; any other mode
            // is left as it is.
            if ( radio.Mode == RadioMode.PowerOff )
                radio.Mode = RadioMode.Connectable;

            bep = new BluetoothEndPoint( new BluetoothAddress( macaddy ), BluetoothService.SerialPort );
        }

        public override string ReadLine()
        {
			// A value of -1 means no wait is under way, so the timeout clock starts on the first
			// call after Open or after a timeout.
			if( readTime == -1 )
			readTime = Environment.TickCount;

            string retval;

            try
            {
                while ( true )
                {
                    // The line is rebuilt from the start of the buffered text on each pass, so an
                    // unfinished line left from an earlier scan is not appended twice.
                    sb.Remove( 0, sb.Length );

                    int read;

                    for(int n=0; n<data.Length; n++)
                    {
                        char ch = data[n];
                        switch ( ch )
                        {
                            case '\r':
                            case '\n':
                                // A terminator with nothing before it, such as the \n of a \r\n
                                // pair, is skipped instead of returned as an empty line; e.g. data
                                // "$GPGGA,1\r\n$GP" returns "$GPGGA,1" and leaves "\n$GP", whose
                                // next scan finds no complete line.
                                if ( sb.Length > 0 )
                                {
                                    data = data.Remove( 0, n + 1 );
                                    return sb.ToString();
                                }
                                break;
                            default:
                                sb.Append( ch );
                                break;
                        }
                    }

                    // if we've been here longer than readTimeout
                    // we didn't get what we wanted. Throw a timeout error
                    int time = Environment.TickCount - readTime;
                    if ( time > readTimeout )
                    {
                        readTime = -1;
                        throw new TimeoutException();
                    }


                    // Only a read that returns bytes restarts the timeout clock; the new text
                    // lands after any unfinished line.
                    if ( ( read = client.GetStream().Read( buffer, 0, buffer.Length ) ) > 0 )
                    {
                        // we got something! reset the readTime timer.
                        readTime = Environment.TickCount;
                        data.Append( Encoding.ASCII.GetString( buffer, 0, read ) );
                    }
                }
            }
            catch ( Exception )
            {
                // Any failure, including the timeout above or reading before Open while client is
                // null, ends in a null result.
                retval = null;
            }
            return retval;
        }

        ~NmeaBTStream()
        {
            Dispose();
        }

        public void Dispose()
        {
            if ( client != null )
            {
                client.Close();
                client.Dispose();
                client = null;
            }
        }

        public override void Close()
        {
            Dispose();
        }

        public override void Open()
        {
            // Releases any earlier connection first so repeated Open calls don't leave an old
            // client open.
            Dispose();

            client = new BluetoothClient();
            client.Connect( bep );

			readTime = -1;
        }
    }
}

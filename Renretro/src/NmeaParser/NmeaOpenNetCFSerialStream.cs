/*
 * Reads NMEA sentences as text lines from a serial port opened through the OpenNETCF Port class
 * with a given name and baud rate. Open opens the port and resets the timeout clock. ReadLine then
 * polls the port's input over and over, appends it to a text buffer and returns the first
 * non-empty line ended by CR or LF, or null on timeout or any error.
 */
using System;
using System.Collections.Generic;
using System.Text;


using OpenNETCF.IO.Serial;

namespace NmeaParser
{
    /// <summary>
    /// Uses the open netcf Port class to create a serial port stream reader
    /// </summary>
    public sealed class NmeaOpenNetCFSerialStream : NmeaStream
    {
        readonly Port port;
        StringBuilder data;
        StringBuilder sb;

        public NmeaOpenNetCFSerialStream( string portName, int baud )
        {
            data = new StringBuilder();
            sb = new StringBuilder();

            BasicPortSettings bps = new BasicPortSettings();
            // The integer baud is cast straight to BaudRates with no range check.
            bps.BaudRate = (BaudRates)baud;

            port = new Port( portName, bps );
        }

        public override void Close()
        {
            port.Close();
        }

        public override void Open()
        {
            port.Open();
			// Resetting to -1 makes the next ReadLine start a fresh timeout window.
			readTime = -1;
        }

        public override string ReadLine()
        {
			if( readTime == -1 )
			readTime = Environment.TickCount;

            string retval;

            try
            {
                while ( true )
                {
                    // Rebuilt from the start of the buffered text each pass, so a partial line
                    // kept in data is not duplicated.
                    sb.Remove( 0, sb.Length );

                    for ( int n = 0; n < data.Length; n++ )
                    {
                        char ch = data[n];
                        switch ( ch )
                        {
                            case '\r':
                            case '\n':
                                // A bare terminator, like the \n after a \r, is skipped; only a
                                // non-empty line is returned and cut from data together with its
                                // terminator.
                                if ( sb.Length > 0 )
                                {
                                    data = data.Remove( 0, n+1 );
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


                    // Input gives the bytes received so far; when it is empty the loop rescans and
                    // rechecks the timeout without waiting.
                    byte[] input = port.Input;
					if ( input.Length > 0 )
					{
						// we got something! reset the readTime timer.
						readTime = Environment.TickCount;
						data.Append( Encoding.ASCII.GetString(input, 0, input.Length ) );
					}
                }
            }
            catch ( Exception )
			{
                // Timeouts and port errors alike reach the caller as null.
                retval = null;
            }
			return retval;
        }
    }
}

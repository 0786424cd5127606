/*
 * Writes logged Wi-Fi networks to a NetS binary file. Export picks the format from the file name's
 * ending, but only .ns1 writes anything. saveNS1 writes a header and then one record per network,
 * fetching each network's scan history by MAC through the WiFiScan adapter. Any exception surfaces
 * only as a message box.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;

namespace WiFiFoFum
{
    /// <summary>
    /// Serializes the wifi DataTable to the various file formats known
    /// to be compatible with WiFiFoFum.
    /// </summary>
    public class WiFiExporter
    {
        static public void Export(string filename, DataSet.WiFiDataTable wifiTable)
        {
            try
            {
                // EndsWith here is case-sensitive, so a name ending in .NS1 matches no branch and
                // nothing is written.
                if (filename.EndsWith(".xml"))
                {
                }
                else if (filename.EndsWith(".kml"))
                {
                }
                else if (filename.EndsWith(".txt"))
                {
                }
                else if (filename.EndsWith(".wis"))
                {
                }
                else if (filename.EndsWith(".poi"))
                {
                }
                else if (filename.EndsWith(".csv"))
                {
                }
                else if (filename.EndsWith(".ns1"))
                {
                    saveNS1(filename, wifiTable);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Failed to save log\n" + e.Message);
            }
        }

        /// <summary>
        /// Serializes the given wifi DataTable in a WiFiFofum-compatible way.
        /// </summary>
        /// <param name="filename">File to save to.</param>
        /// <param name="dt">DataTable to serialize.</param>
        static void saveNS1(string filename, DataSet.WiFiDataTable dt)
        {
            // This is the project's typed DataSet, which shadows System.Data.DataSet here; it only
            // holds the WiFiScan table that is refilled for each network.
            DataSet ds = new DataSet();
            DataSetTableAdapters.WiFiScanTableAdapter adapter =
                new WiFiFoFum.DataSetTableAdapters.WiFiScanTableAdapter();
            // ClearBeforeFill makes each FillByMAC empty the table first, so one network's history
            // never carries the previous network's scans.
            adapter.ClearBeforeFill = true;

            BinaryWriter binWriter = new BinaryWriter( File.Open( filename,
                FileMode.Create ), Encoding.ASCII );
            // the finally at the end closes the file also when a write or the history query fails
            try
            {
            // Header: the raw ASCII bytes NetS with no length prefix, an Int32 12, then an Int32
            // record count.
            binWriter.Write( Encoding.ASCII.GetBytes( "NetS" ) );
            binWriter.Write((Int32)12 );

            binWriter.Write( (Int32)dt.Rows.Count );

            foreach ( DataSet.WiFiRow row in dt.Rows )
            {
                // SSID and BSSID
                binWriter.Write( (byte)row.SSID.Length );
                // Together with the one-byte length above, this stores the SSID as length-prefixed
                // ASCII; the prefix holds 0 to 255.
                binWriter.Write( Encoding.ASCII.GetBytes( row.SSID ) );

                // MAC must be twelve hex digits with no separators, so 001A2B3C4D5E becomes bytes
                // 00 1A 2B 3C 4D 5E; any other shape makes Substring or Byte.Parse throw.
                string mac = row.MAC;
                byte[] macArray = new byte[6];
                for ( int i = 0; i < 6; i++ )
                {
                    macArray[i] = Byte.Parse( mac.Substring( i * 2, 2 ),
                        System.Globalization.NumberStyles.AllowHexSpecifier );
                }
                
                binWriter.Write( macArray );

                // Max/min/current signal, +100 to represent dBm
                binWriter.Write( row.MaxRSSI );
                // MaxRSSI goes out as stored and a constant -100 follows; the current RSSI is
                // shifted up by 100, so -70 is stored as 30.
                binWriter.Write( (Int32)( -100 ) );
                binWriter.Write( (Int32)( row.RSSI + 100 ) );

                // Encryption text other than exactly None sets the encryption bit; Type exactly
                // Access Point selects the server bit, and any other text selects the ad hoc bit.
                Int32 iNetworkFlags = 0;
                // Encryption Flag
                if ( row.Encryption != "None" )
                    iNetworkFlags |= (Int32)SignalFlags.T_AP_FLAG_ENC_ON;

                // Network type flag--access point or adhoc
                if ( row.Type == "Access Point" )
                    iNetworkFlags |= (Int32)SignalFlags.T_CHECK_SERVER;
                else
                    iNetworkFlags |= (Int32)SignalFlags.T_TYPE_NETHOP;

                binWriter.Write( iNetworkFlags );
                // Signal Quality (bad)
                binWriter.Write( 100 );

                // Time stamps
                binWriter.Write( row.FirstSeen.ToFileTimeUtc() );
                // Int64 counts of 100-nanosecond ticks since 1601 UTC; a DateTime not of Utc kind
                // is treated as local time first.
                binWriter.Write( row.LastSeen.ToFileTimeUtc() );

                // Min/max latitude/longitude
                if ( !row.IsLatitudeNull() )
                {
                    // Only Latitude is tested for null; when it is null, both coordinates are
                    // written as 0.0.
                    binWriter.Write( row.Latitude );
                    binWriter.Write( row.Longitude );
                }
                else
                {
                    binWriter.Write( (double)0.0 );
                    binWriter.Write( (double)0.0 );
                }

                // Scan history
                adapter.FillByMAC( ds.WiFiScan, row.MAC );
                // History: an Int32 count, then for each scan its time, RSSI, -100 and an Int32 0
                // or 1 telling whether eight GPS fields follow.
                binWriter.Write( ds.WiFiScan.Rows.Count );
                foreach ( DataSet.WiFiScanRow scanRow in ds.WiFiScan.Rows )
                {
                    binWriter.Write( scanRow.Time.ToFileTimeUtc() );

                    // RSSI
                    binWriter.Write( scanRow.RSSI );
                    binWriter.Write( (Int32)( -100 ) );

                    // Location
                    if ( scanRow.IsLatitudeNull() )
                        binWriter.Write( 0 );
                    else
                    {
                        binWriter.Write( 1 );
                        binWriter.Write( scanRow.Latitude );
                        binWriter.Write( scanRow.Longitude );
                        binWriter.Write( scanRow.Altitude );
                        binWriter.Write( scanRow.NumSats );
                        binWriter.Write( scanRow.Speed );
                        binWriter.Write( scanRow.Track );
                        binWriter.Write( scanRow.MagneticVariation );
                        binWriter.Write( scanRow.HDOP );
                    }
                }

                // Terminator
                binWriter.Write( (byte)0 );
                binWriter.Write( (Int64)0 );

                // Channel
                binWriter.Write( row.Channel );
                // Flags
                binWriter.Write( (Int32)0 );

                // Tail: minimum RSSI and -100, the rate times ten as Int32 (54 becomes 540, null
                // becomes 0), then four Int32 zeros.
                binWriter.Write( row.MinRSSI );
                binWriter.Write( (Int32)( -100 ) );

                // Rate in unknown unit
                if ( row.IsRateNull() )
                    binWriter.Write( 0 );
                else
                    binWriter.Write( (Int32)( row.Rate * 10 ) );

                // Unknown
                binWriter.Write( (Int32)0 );
                binWriter.Write( (Int32)0 );
                binWriter.Write( (Int32)0 );
                binWriter.Write( (Int32)0 );
            }

            binWriter.Flush();
            }
            finally
            {
                binWriter.Close();
            }
        }
    }
}

/*
 * Writes logged phone cells in the same NetS layout as the Wi-Fi export. Here too, only the .ns1
 * ending leads to writing, and failures end in a message box. Each record stores the cell's MCC,
 * MNC, LAC and CellID as text in the SSID slot, a MAC derived from its row position, fixed flags
 * and channel, and the history GSMScanTableAdapter returns for those four identifiers.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;

namespace WiFiFoFum
{
    /// <summary>
    /// Serializes the GSM DataTable to the various file formats known
    /// to be compatible with WiFiFoFum.
    /// </summary>
    public class GSMExporter
    {
        static public void Export(string filename, DataSet.GSMDataTable gsmTable)
        {
            try
            {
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
                    saveNS1(filename, gsmTable);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Failed to save log\n" + e.Message);
            }

        }

        static void saveNS1(string filename, DataSet.GSMDataTable dt)
        {
            DataSet ds = new DataSet();
            DataSetTableAdapters.GSMScanTableAdapter adapter =
                new DataSetTableAdapters.GSMScanTableAdapter();
            // ClearBeforeFill empties GSMScan on every FillByCellInfo, so each record's history
            // holds only its own cell's scans.
            adapter.ClearBeforeFill = true;

            BinaryWriter binWriter = new BinaryWriter(File.Open( filename, FileMode.Create ),
                Encoding.ASCII);
            // the finally at the end closes the file also when a write or the history query fails
            try
            {

            binWriter.Write(Encoding.ASCII.GetBytes("NetS"));
            binWriter.Write((Int32)12);

            binWriter.Write((Int32)dt.Rows.Count);

            Int32 i = 0;

            foreach (DataSet.GSMRow row in dt.Rows)
            {        
                // CellInfo
                string cellInfo = row.MCC + "," + row.MNC + "," +
                   row.LAC + "," + row.CellID;
                // Text such as 310,260,1234,5678 is stored like an SSID, as one length byte
                // followed by the ASCII bytes.
                binWriter.Write( (byte)cellInfo.Length );
                binWriter.Write(Encoding.ASCII.GetBytes(cellInfo));

                // Create a pseudo MAC address since we have no "real" MAC
                string mac = string.Format( "{0:000000000000}", i );
                // i, starting at 0, is printed as twelve decimal digits and each pair is read as
                // hex: row 123 gives 000000000123, which yields bytes 00 00 00 00 01 23. Rows
                // always get distinct bytes, but a cell's bytes depend on its row order.
                i++;
                byte [] macArray = new byte[6];
                for ( int j = 0; j < 6; j++ )
                {
                    macArray[j] = Byte.Parse( mac.Substring( j * 2, 2 ), System.Globalization.NumberStyles.AllowHexSpecifier );
                }
                binWriter.Write( macArray );

                // Max/min/current signal, +100 to represent dBm
                binWriter.Write( row.MaxRSSI );
                binWriter.Write( (Int32)( -100 ) );
                // MaxRSSI is stored as is and followed by -100; the current RSSI is shifted by
                // 100, so -85 is stored as 15.
                binWriter.Write( (Int32)( row.RSSI + 100 ) );

                Int32 iNetworkFlags = 0;
                // Network flags are always 0 for cells, and the quality slot always holds Int32
                // 100.
                binWriter.Write( iNetworkFlags );
                // Signal Quality (bad)
                binWriter.Write( (Int32)100 );

                // Time stamps
                binWriter.Write(row.FirstSeen.ToFileTimeUtc());
                binWriter.Write(row.LastSeen.ToFileTimeUtc());

                // Min/max latitude/longitude
                if (!row.IsLatitudeNull())
                {
                    // When Latitude is null, both coordinates are written as 0.0.
                    binWriter.Write(row.Latitude);
                    binWriter.Write(row.Longitude);
                }
                else
                {
                    binWriter.Write((double)0.0);
                    binWriter.Write((double)0.0);
                }

                // Scan history
                adapter.FillByCellInfo( ds.GSMScan, row.MCC, row.MNC, row.LAC, row.CellID );
                // History layout matches the Wi-Fi export: an Int32 count, then time, RSSI, -100,
                // and a 0 or 1 marker before the eight GPS fields.
                binWriter.Write( ds.GSMScan.Rows.Count );
                foreach (DataSet.GSMScanRow scanRow in ds.GSMScan.Rows)
                {
                    binWriter.Write( scanRow.Time.ToFileTimeUtc() );

                    // RSSI
                    binWriter.Write( scanRow.RSSI );
                    binWriter.Write((Int32)(-100));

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
                const Int32 CHANNEL = 1;
                // Every cell record is written with channel 1.
                binWriter.Write( CHANNEL );
                // Flags
                binWriter.Write( (Int32)0 );

                // After minimum RSSI and -100 come five Int32 zeros, with a zero where the Wi-Fi
                // export puts the rate, so both exports share one field sequence.
                binWriter.Write( row.MinRSSI );
                binWriter.Write( (Int32)( -100 ) );

                // Unknown
                binWriter.Write( (Int32)0 );
                binWriter.Write( (Int32)0 );
                binWriter.Write( (Int32)0 );
                binWriter.Write( (Int32)0 );
                binWriter.Write( (Int32)0 );                
            }        

            // Flush and Close finish the file, which FileMode.Create emptied when it was opened.
            binWriter.Flush();
            }
            finally
            {
                binWriter.Close();
            }
        }
    }
}

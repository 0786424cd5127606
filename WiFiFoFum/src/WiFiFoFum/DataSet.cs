/*
 * Delegate types for single Wi-Fi scan readings and for handing WiFiRow lists to graph display.
 */
namespace WiFiFoFum {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SQLite;
 
    public delegate void OnWiFiScanEventHandler(string mac, DateTime time, int rssi);
    public delegate void DisplayWiFiGraphEventHandler(object src, List<DataSet.WiFiRow> row);
}

using System;
using System.Data;
using System.Xml;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using System.IO;
using System.Collections;

namespace WiFiFoFum {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DataSet1")]
    public class DataSet1 : DataSet {
        
        private APDataTable tableAP;

        private System.Data.SchemaSerializationMode _schemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DataSet1() {
            this.BeginInit();
            this.InitClass();
            CollectionChangeEventHandler schemaChangedHandler1 = new CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler1;
            base.Relations.CollectionChanged += schemaChangedHandler1;
            this.EndInit();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public APDataTable AP {
            get {
                return this.tableAP;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override SchemaSerializationMode SchemaSerializationMode {
            get {
                return this._schemaSerializationMode;
            }
            set {
                this._schemaSerializationMode = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public new DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public new DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override DataSet Clone() {
            DataSet1 cln = ((DataSet1)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void ReadXmlSerializable(XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                DataSet ds = new DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["AP"] != null)) {
                    base.Tables.Add(new APDataTable(ds.Tables["AP"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            this.WriteXmlSchema(new XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable) {
            this.tableAP = ((APDataTable)(base.Tables["AP"]));
            if ((initTable == true)) {
                if ((this.tableAP != null)) {
                    this.tableAP.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "DataSet1";
            this.Prefix = "";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableAP = new APDataTable();
            base.Tables.Add(this.tableAP);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeAP() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, CollectionChangeEventArgs e) {
            if ((e.Action == System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            DataSet1 ds = new DataSet1();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            xs.Add(ds.GetSchemaSerializable());
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            return type;
        }
        
        ///<summary>
        ///Handles row change events of the AP table.
        ///</summary>
        public delegate void APRowChangeEventHandler(object sender, APRowChangeEvent e);

        ///<summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public class APDataTable : DataTable, System.Collections.IEnumerable {
            
            private DataColumn columnWEP;

            private DataColumn columnMAC;

            private DataColumn columnSSID;

            private DataColumn columnType;

            private DataColumn columnRSSI;

            private DataColumn columnMaxRSSI;

            private DataColumn columnMinRSSI;

            private DataColumn columnChannel;

            private DataColumn columnFirstSeen;

            private DataColumn columnLastSeen;

            private DataColumn columnHDOP;

            private DataColumn columnLat;

            private DataColumn columnLon;

            private APRowChangeEventHandler apRowChangingHandler;

            private APRowChangeEventHandler apRowChangedHandler;

            private APRowChangeEventHandler apRowDeletingHandler;

            private APRowChangeEventHandler apRowDeletedHandler;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public APDataTable() {
                this.TableName = "AP";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal APDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn WEPColumn {
                get {
                    return this.columnWEP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MACColumn {
                get {
                    return this.columnMAC;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn SSIDColumn {
                get {
                    return this.columnSSID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn TypeColumn {
                get {
                    return this.columnType;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn RSSIColumn {
                get {
                    return this.columnRSSI;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MaxRSSIColumn {
                get {
                    return this.columnMaxRSSI;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn MinRSSIColumn {
                get {
                    return this.columnMinRSSI;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn ChannelColumn {
                get {
                    return this.columnChannel;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn FirstSeenColumn {
                get {
                    return this.columnFirstSeen;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LastSeenColumn {
                get {
                    return this.columnLastSeen;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn HDOPColumn {
                get {
                    return this.columnHDOP;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LatColumn {
                get {
                    return this.columnLat;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn LonColumn {
                get {
                    return this.columnLon;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public APRow this[int index] {
                get {
                    return ((APRow)(this.Rows[index]));
                }
            }
            
            public event APRowChangeEventHandler APRowChanging {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.apRowChangingHandler = ((APRowChangeEventHandler)(global::System.Delegate.Combine(this.apRowChangingHandler, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.apRowChangingHandler = ((APRowChangeEventHandler)(global::System.Delegate.Remove(this.apRowChangingHandler, value)));
                }
            }
            
            public event APRowChangeEventHandler APRowChanged {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.apRowChangedHandler = ((APRowChangeEventHandler)(global::System.Delegate.Combine(this.apRowChangedHandler, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.apRowChangedHandler = ((APRowChangeEventHandler)(global::System.Delegate.Remove(this.apRowChangedHandler, value)));
                }
            }
            
            public event APRowChangeEventHandler APRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.apRowDeletingHandler = ((APRowChangeEventHandler)(global::System.Delegate.Combine(this.apRowDeletingHandler, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.apRowDeletingHandler = ((APRowChangeEventHandler)(global::System.Delegate.Remove(this.apRowDeletingHandler, value)));
                }
            }
            
            public event APRowChangeEventHandler APRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.apRowDeletedHandler = ((APRowChangeEventHandler)(global::System.Delegate.Combine(this.apRowDeletedHandler, value)));
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.apRowDeletedHandler = ((APRowChangeEventHandler)(global::System.Delegate.Remove(this.apRowDeletedHandler, value)));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddAPRow(APRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public APRow AddAPRow(string WEP, string MAC, string SSID, string Type, int RSSI, int MaxRSSI, int MinRSSI, int Channel, System.DateTime FirstSeen, System.DateTime LastSeen, double HDOP, double Lat, double Lon) {
                APRow rowAPRow = ((APRow)(this.NewRow()));
                rowAPRow.ItemArray = new object[] {
                        WEP,
                        MAC,
                        SSID,
                        Type,
                        RSSI,
                        MaxRSSI,
                        MinRSSI,
                        Channel,
                        FirstSeen,
                        LastSeen,
                        HDOP,
                        Lat,
                        Lon};
                this.Rows.Add(rowAPRow);
                return rowAPRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public APRow FindByMAC(string MAC) {
                return ((APRow)(this.Rows.Find(new object[] {
                            MAC})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                APDataTable cln = ((APDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new APDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnWEP = base.Columns["WEP"];
                this.columnMAC = base.Columns["MAC"];
                this.columnSSID = base.Columns["SSID"];
                this.columnType = base.Columns["Type"];
                this.columnRSSI = base.Columns["RSSI"];
                this.columnMaxRSSI = base.Columns["MaxRSSI"];
                this.columnMinRSSI = base.Columns["MinRSSI"];
                this.columnChannel = base.Columns["Channel"];
                this.columnFirstSeen = base.Columns["FirstSeen"];
                this.columnLastSeen = base.Columns["LastSeen"];
                this.columnHDOP = base.Columns["HDOP"];
                this.columnLat = base.Columns["Lat"];
                this.columnLon = base.Columns["Lon"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnWEP = new DataColumn("WEP", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnWEP);
                this.columnMAC = new DataColumn("MAC", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMAC);
                this.columnSSID = new DataColumn("SSID", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnSSID);
                this.columnType = new DataColumn("Type", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnType);
                this.columnRSSI = new DataColumn("RSSI", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnRSSI);
                this.columnMaxRSSI = new DataColumn("MaxRSSI", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMaxRSSI);
                this.columnMinRSSI = new DataColumn("MinRSSI", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnMinRSSI);
                this.columnChannel = new DataColumn("Channel", typeof(int), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnChannel);
                this.columnFirstSeen = new DataColumn("FirstSeen", typeof(global::System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnFirstSeen);
                this.columnLastSeen = new DataColumn("LastSeen", typeof(global::System.DateTime), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnLastSeen);
                this.columnHDOP = new DataColumn("HDOP", typeof(double), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnHDOP);
                this.columnLat = new DataColumn("Lat", typeof(double), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnLat);
                this.columnLon = new DataColumn("Lon", typeof(double), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnLon);
                this.Constraints.Add(new UniqueConstraint("APKey1", new DataColumn[] {
                                this.columnMAC}, true));
                this.columnMAC.AllowDBNull = false;
                this.columnMAC.Unique = true;
                this.columnHDOP.DefaultValue = ((double)(0));
                this.columnLat.DefaultValue = ((double)(0));
                this.columnLon.DefaultValue = ((double)(0));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public APRow NewAPRow() {
                return ((APRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new APRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(APRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.apRowChangedHandler != null)) {
                    this.apRowChangedHandler(this, new APRowChangeEvent(((APRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.apRowChangingHandler != null)) {
                    this.apRowChangingHandler(this, new APRowChangeEvent(((APRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.apRowDeletedHandler != null)) {
                    this.apRowDeletedHandler(this, new APRowChangeEvent(((APRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.apRowDeletingHandler != null)) {
                    this.apRowDeletingHandler(this, new APRowChangeEvent(((APRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveAPRow(APRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DataSet1 ds = new DataSet1();
                xs.Add(ds.GetSchemaSerializable());
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "APDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        ///<summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class APRow : DataRow {
            
            private APDataTable tableAP;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal APRow(DataRowBuilder rb) : 
                    base(rb) {
                this.tableAP = ((APDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WEP {
                get {
                    try {
                        return ((string)(this[this.tableAP.WEPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WEP\' in table \'AP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAP.WEPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string MAC {
                get {
                    return ((string)(this[this.tableAP.MACColumn]));
                }
                set {
                    this[this.tableAP.MACColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SSID {
                get {
                    try {
                        return ((string)(this[this.tableAP.SSIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SSID\' in table \'AP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAP.SSIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Type {
                get {
                    try {
                        return ((string)(this[this.tableAP.TypeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Type\' in table \'AP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAP.TypeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RSSI {
                get {
                    try {
                        return ((int)(this[this.tableAP.RSSIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RSSI\' in table \'AP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAP.RSSIColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MaxRSSI {
                get {
                    try {
                        return ((int)(this[this.tableAP.MaxRSSIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MaxRSSI\' in table \'AP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAP.MaxRSSIColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MinRSSI {
                get {
                    try {
                        return ((int)(this[this.tableAP.MinRSSIColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MinRSSI\' in table \'AP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAP.MinRSSIColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Channel {
                get {
                    try {
                        return ((int)(this[this.tableAP.ChannelColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Channel\' in table \'AP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAP.ChannelColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime FirstSeen {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableAP.FirstSeenColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FirstSeen\' in table \'AP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAP.FirstSeenColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LastSeen {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableAP.LastSeenColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LastSeen\' in table \'AP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAP.LastSeenColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double HDOP {
                get {
                    try {
                        return ((double)(this[this.tableAP.HDOPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'HDOP\' in table \'AP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAP.HDOPColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Lat {
                get {
                    try {
                        return ((double)(this[this.tableAP.LatColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Lat\' in table \'AP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAP.LatColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Lon {
                get {
                    try {
                        return ((double)(this[this.tableAP.LonColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Lon\' in table \'AP\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableAP.LonColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWEPNull() {
                return this.IsNull(this.tableAP.WEPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWEPNull() {
                this[this.tableAP.WEPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSSIDNull() {
                return this.IsNull(this.tableAP.SSIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSSIDNull() {
                this[this.tableAP.SSIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTypeNull() {
                return this.IsNull(this.tableAP.TypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTypeNull() {
                this[this.tableAP.TypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRSSINull() {
                return this.IsNull(this.tableAP.RSSIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRSSINull() {
                this[this.tableAP.RSSIColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaxRSSINull() {
                return this.IsNull(this.tableAP.MaxRSSIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaxRSSINull() {
                this[this.tableAP.MaxRSSIColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinRSSINull() {
                return this.IsNull(this.tableAP.MinRSSIColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinRSSINull() {
                this[this.tableAP.MinRSSIColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsChannelNull() {
                return this.IsNull(this.tableAP.ChannelColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetChannelNull() {
                this[this.tableAP.ChannelColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFirstSeenNull() {
                return this.IsNull(this.tableAP.FirstSeenColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFirstSeenNull() {
                this[this.tableAP.FirstSeenColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLastSeenNull() {
                return this.IsNull(this.tableAP.LastSeenColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLastSeenNull() {
                this[this.tableAP.LastSeenColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHDOPNull() {
                return this.IsNull(this.tableAP.HDOPColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHDOPNull() {
                this[this.tableAP.HDOPColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLatNull() {
                return this.IsNull(this.tableAP.LatColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLatNull() {
                this[this.tableAP.LatColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLonNull() {
                return this.IsNull(this.tableAP.LonColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLonNull() {
                this[this.tableAP.LonColumn] = global::System.Convert.DBNull;
            }
        }
        
        ///<summary>
        ///Row event argument class
        ///</summary>
        public class APRowChangeEvent : EventArgs {
            
            private APRow eventRow;

            private DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public APRowChangeEvent(APRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public APRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}

#pragma warning restore 1591

namespace BelriBex.PayerManagement.DataSets {
    using System;
    using System.Data;
    using System.Xml.Serialization;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.ComponentModel.ToolboxItem(true)]
    [System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [System.Xml.Serialization.XmlRootAttribute("QuaderoPayersDataSet")]
    [System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class QuaderoPayersDataSet : DataSet, IPayersDataSet {

        private BelriBex.Shared.DataAccess.DataAccessInitializer _databaseInitializer;
        private QuaderoPayersDataSetTableAdapters.EDIPayers14TableAdapter taEDIPayers14;
        private QuaderoPayersDataSetTableAdapters.EDIRegionsTableAdapter taEDIRegions;
        private QuaderoPayersDataSetTableAdapters.EDIReceiversTableAdapter taEDIReceivers;
        private QuaderoPayersDataSetTableAdapters.EDIServicesTableAdapter taEDIServices;
        private QuaderoPayersDataSetTableAdapters.EDIFlagsTableAdapter taEDIFlags;
        private QuaderoPayersDataSetTableAdapters.EDIPayerReceiversTableAdapter taEDIPayerReceivers;
        private QuaderoPayersDataSetTableAdapters.EDIPayerDetailsTableAdapter taEDIPayerDetails;
        private QuaderoPayersDataSetTableAdapters.EDIPayerFlagsTableAdapter taEDIPayerFlags;
        private QuaderoPayersDataSetTableAdapters.EDIPayerRegionsTableAdapter taEDIPayerRegions;
        private QuaderoPayersDataSetTableAdapters.EDIPayerVersionTableAdapter taEDIPayerVersion;

        private EDIPayers14DataTable tableEDIPayers14;
        private EDIReceiversDataTable tableEDIReceivers;
        private EDIRegionsDataTable tableEDIRegions;
        private EDIServicesDataTable tableEDIServices;
        private EDIFlagsDataTable tableEDIFlags;
        private EDIPayerReceiversDataTable tableEDIPayerReceivers;
        private EDIPayerDetailsDataTable tableEDIPayerDetails;
        private EDIPayerFlagsDataTable tableEDIPayerFlags;
        private EDIPayerRegionsDataTable tableEDIPayerRegions;
        private EDIPayerVersionDataTable tableEDIPayerVersion;

        public void InitializeTableAdapters(BelriBex.Shared.DataAccess.DataAccessInitializer initializer) {
            _databaseInitializer = initializer;
            taEDIPayers14 = new QuaderoPayersDataSetTableAdapters.EDIPayers14TableAdapter();
            taEDIRegions = new QuaderoPayersDataSetTableAdapters.EDIRegionsTableAdapter();
            taEDIReceivers = new QuaderoPayersDataSetTableAdapters.EDIReceiversTableAdapter();
            taEDIServices = new QuaderoPayersDataSetTableAdapters.EDIServicesTableAdapter();
            taEDIFlags = new QuaderoPayersDataSetTableAdapters.EDIFlagsTableAdapter();
            taEDIPayerReceivers = new QuaderoPayersDataSetTableAdapters.EDIPayerReceiversTableAdapter();
            taEDIPayerDetails = new QuaderoPayersDataSetTableAdapters.EDIPayerDetailsTableAdapter();
            taEDIPayerFlags = new QuaderoPayersDataSetTableAdapters.EDIPayerFlagsTableAdapter();
            taEDIPayerRegions = new QuaderoPayersDataSetTableAdapters.EDIPayerRegionsTableAdapter();
            taEDIPayerVersion = new QuaderoPayersDataSetTableAdapters.EDIPayerVersionTableAdapter();
        }

        public void FillPayerManagementDataSet()
        {
            FillEDIPayers14(_databaseInitializer.SharedDBConnectionString);
            FillEDIRegions(_databaseInitializer.SharedDBConnectionString);
            FillEDIReceivers(_databaseInitializer.SharedDBConnectionString);
            FillEDIServices(_databaseInitializer.SharedDBConnectionString);
            FillEDIFlags(_databaseInitializer.SharedDBConnectionString);
            FillEDIPayerReceivers(_databaseInitializer.SharedDBConnectionString);
            FillEDIPayerDetails(_databaseInitializer.SharedDBConnectionString);
            FillEDIPayerFlags(_databaseInitializer.SharedDBConnectionString);
            FillEDIPayerRegions(_databaseInitializer.SharedDBConnectionString);
        }

        public int UpdatePayerManagementDataSet()
        {
            updateCount = 0;
            UpdateEDIPayers14(_databaseInitializer.SharedDBConnectionString);
            UpdateEDIRegions(_databaseInitializer.SharedDBConnectionString);
            UpdateEDIReceivers(_databaseInitializer.SharedDBConnectionString);
            UpdateEDIServices(_databaseInitializer.SharedDBConnectionString);
            UpdateEDIFlags(_databaseInitializer.SharedDBConnectionString);
            UpdateEDIPayerReceivers(_databaseInitializer.SharedDBConnectionString);
            UpdateEDIPayerDetails(_databaseInitializer.SharedDBConnectionString);
            UpdateEDIPayerFlags(_databaseInitializer.SharedDBConnectionString);
            UpdateEDIPayerRegions(_databaseInitializer.SharedDBConnectionString);
            UpdateEDIPayerVersion(_databaseInitializer.SharedDBConnectionString);
            return updateCount;           
        }

        private void FillEDIPayers14(string connectionString)
        {
            this.taEDIPayers14.Connection.ConnectionString = connectionString;
            this.taEDIPayers14.Fill(this.EDIPayers14);
        }

        private void FillEDIRegions(string connectionString)
        {
            this.taEDIRegions.Connection.ConnectionString = connectionString;
            this.taEDIRegions.Fill(this.EDIRegions);
        }

        private void FillEDIReceivers(string connectionString)
        {
            this.taEDIReceivers.Connection.ConnectionString = connectionString;
            this.taEDIReceivers.Fill(this.EDIReceivers);
        }

        private void FillEDIServices(string connectionString)
        {
            this.taEDIServices.Connection.ConnectionString = connectionString;
            this.taEDIServices.Fill(this.EDIServices);
        }

        private void FillEDIFlags(string connectionString)
        {
            this.taEDIFlags.Connection.ConnectionString = connectionString;
            this.taEDIFlags.Fill(this.EDIFlags);
        }

        private void FillEDIPayerReceivers(string connectionString)
        {
            this.taEDIPayerReceivers.Connection.ConnectionString = connectionString;
            this.taEDIPayerReceivers.Fill(this.EDIPayerReceivers);
        }

        private void FillEDIPayerDetails(string connectionString)
        {
            this.taEDIPayerDetails.Connection.ConnectionString = connectionString;
            this.taEDIPayerDetails.Fill(this.EDIPayerDetails);
        }

        private void FillEDIPayerFlags(string connectionString)
        {
            this.taEDIPayerFlags.Connection.ConnectionString = connectionString;
            this.taEDIPayerFlags.Fill(this.EDIPayerFlags);
        }

        private void FillEDIPayerRegions(string connectionString)
        {
            this.taEDIPayerRegions.Connection.ConnectionString = connectionString;
            this.taEDIPayerRegions.Fill(this.EDIPayerRegions);
        }

        private void FillEDIPayerVersion(string connectionString)
        {
            this.taEDIPayerVersion.Connection.ConnectionString = connectionString;
            this.taEDIPayerVersion.Fill(this.EDIPayerVersion);
        }

        private void UpdateEDIPayers14(string connectionString)
        {
            this.taEDIPayers14.Connection.ConnectionString = connectionString;
            updateCount += this.taEDIPayers14.Update(this.EDIPayers14);
        }

        private void UpdateEDIRegions(string connectionString)
        {
            this.taEDIRegions.Connection.ConnectionString = connectionString;
            updateCount += this.taEDIRegions.Update(this.EDIRegions);
        }

        private void UpdateEDIReceivers(string connectionString)
        {
            this.taEDIReceivers.Connection.ConnectionString = connectionString;
            updateCount += this.taEDIReceivers.Update(this.EDIReceivers);
        }

        private void UpdateEDIServices(string connectionString)
        {
            this.taEDIServices.Connection.ConnectionString = connectionString;
            updateCount += this.taEDIServices.Update(this.EDIServices);
        }

        private void UpdateEDIFlags(string connectionString)
        {
            this.taEDIFlags.Connection.ConnectionString = connectionString;
            updateCount += this.taEDIFlags.Update(this.EDIFlags);
        }

        private void UpdateEDIPayerReceivers(string connectionString)
        {
            this.taEDIPayerReceivers.Connection.ConnectionString = connectionString;
            updateCount += this.taEDIPayerReceivers.Update(this.EDIPayerReceivers);
        }

        private void UpdateEDIPayerDetails(string connectionString)
        {
            this.taEDIPayerDetails.Connection.ConnectionString = connectionString;
            updateCount += this.taEDIPayerDetails.Update(this.EDIPayerDetails);
        }

        private void UpdateEDIPayerFlags(string connectionString)
        {
            this.taEDIPayerFlags.Connection.ConnectionString = connectionString;
            updateCount += this.taEDIPayerFlags.Update(this.EDIPayerFlags);
        }

        private void UpdateEDIPayerRegions(string connectionString)
        {
            this.taEDIPayerRegions.Connection.ConnectionString = connectionString;
            updateCount += this.taEDIPayerRegions.Update(this.EDIPayerRegions);
        }

        private void UpdateEDIPayerVersion(string connectionString)
        {
            this.taEDIPayerVersion.Connection.ConnectionString = connectionString;
            updateCount += this.taEDIPayerVersion.Update(this.EDIPayerVersion);
        }

        /// <summary>
        /// gets the EDIPayerVersion value
        /// </summary>
        /// <returns>EDIPayerVersion</returns>
        public String GetEDIPayerVersion()
        {
            String result = string.Empty;

            FillEDIPayerVersion(_databaseInitializer.SharedDBConnectionString);
            result = Convert.ToString(this.EDIPayerVersion.Compute("MAX(VersionDate)", ""));
            if (result == string.Empty)
                result = "1/1/2007";

            return result;
        } 

        private int updateCount = 0;

        private SchemaSerializationMode _schemaSerializationMode = SchemaSerializationMode.IncludeSchema;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public QuaderoPayersDataSet() {
            this.BeginInit();
            this.InitClass();
            System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
            this.EndInit();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected QuaderoPayersDataSet(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
                base(info, context, false) {
            if ((this.IsBinarySerialized(info, context) == true)) {
                this.InitVars(false);
                System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += schemaChangedHandler1;
                this.Relations.CollectionChanged += schemaChangedHandler1;
            }
            else {
                string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
                if ((this.DetermineSchemaSerializationMode(info, context) == SchemaSerializationMode.IncludeSchema)) {
                    DataSet ds = new DataSet();
                    ds.ReadXmlSchema(CreateSchemaReader(strSchema));
                    if ((ds.Tables["EDIPayers14"] != null)) {
                        base.Tables.Add(new EDIPayers14DataTable(ds.Tables["EDIPayers14"]));
                    }
                    if ((ds.Tables["EDIReceivers"] != null)) {
                        base.Tables.Add(new EDIReceiversDataTable(ds.Tables["EDIReceivers"]));
                    }
                    if ((ds.Tables["EDIRegions"] != null)) {
                        base.Tables.Add(new EDIRegionsDataTable(ds.Tables["EDIRegions"]));
                    }
                    if ((ds.Tables["EDIServices"] != null)) {
                        base.Tables.Add(new EDIServicesDataTable(ds.Tables["EDIServices"]));
                    }
                    if ((ds.Tables["EDIFlags"] != null)) {
                        base.Tables.Add(new EDIFlagsDataTable(ds.Tables["EDIFlags"]));
                    }
                    if ((ds.Tables["EDIPayerReceivers"] != null)) {
                        base.Tables.Add(new EDIPayerReceiversDataTable(ds.Tables["EDIPayerReceivers"]));
                    }
                    if ((ds.Tables["EDIPayerDetails"] != null)) {
                        base.Tables.Add(new EDIPayerDetailsDataTable(ds.Tables["EDIPayerDetails"]));
                    }
                    if ((ds.Tables["EDIPayerFlags"] != null)) {
                        base.Tables.Add(new EDIPayerFlagsDataTable(ds.Tables["EDIPayerFlags"]));
                    }
                    if ((ds.Tables["EDIPayerRegions"] != null)) {
                        base.Tables.Add(new EDIPayerRegionsDataTable(ds.Tables["EDIPayerRegions"]));
                    }
                    if ((ds.Tables["EDIPayerVersion"] != null)) {
                        base.Tables.Add(new EDIPayerVersionDataTable(ds.Tables["EDIPayerVersion"]));
                    }
                    this.DataSetName = ds.DataSetName;
                    this.Prefix = ds.Prefix;
                    this.Namespace = ds.Namespace;
                    this.Locale = ds.Locale;
                    this.CaseSensitive = ds.CaseSensitive;
                    this.EnforceConstraints = ds.EnforceConstraints;
                    this.Merge(ds, false, MissingSchemaAction.Add);
                    this.InitVars();
                }
                else {
                    this.ReadXmlSchema(CreateSchemaReader(strSchema));
                }
                this.GetSerializationData(info, context);
                System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                base.Tables.CollectionChanged += schemaChangedHandler;
                this.Relations.CollectionChanged += schemaChangedHandler;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private static System.Xml.XmlReader CreateSchemaReader(string schema) {
            System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(new System.IO.StringReader(schema));
            reader.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
            reader.XmlResolver = null;
            return reader;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EDIPayers14DataTable EDIPayers14 {
            get {
                return this.tableEDIPayers14;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EDIReceiversDataTable EDIReceivers {
            get {
                return this.tableEDIReceivers;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EDIRegionsDataTable EDIRegions {
            get {
                return this.tableEDIRegions;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EDIServicesDataTable EDIServices {
            get {
                return this.tableEDIServices;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EDIFlagsDataTable EDIFlags {
            get {
                return this.tableEDIFlags;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EDIPayerReceiversDataTable EDIPayerReceivers {
            get {
                return this.tableEDIPayerReceivers;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EDIPayerDetailsDataTable EDIPayerDetails {
            get {
                return this.tableEDIPayerDetails;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EDIPayerFlagsDataTable EDIPayerFlags {
            get {
                return this.tableEDIPayerFlags;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EDIPayerRegionsDataTable EDIPayerRegions {
            get {
                return this.tableEDIPayerRegions;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public EDIPayerVersionDataTable EDIPayerVersion {
            get {
                return this.tableEDIPayerVersion;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public override SchemaSerializationMode SchemaSerializationMode {
            get {
                return this._schemaSerializationMode;
            }
            set {
                this._schemaSerializationMode = value;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override DataSet Clone() {
            QuaderoPayersDataSet cln = ((QuaderoPayersDataSet)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeTables() {
            return false;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeRelations() {
            return false;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void ReadXmlSerializable(System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                DataSet ds = new DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["EDIPayers14"] != null)) {
                    base.Tables.Add(new EDIPayers14DataTable(ds.Tables["EDIPayers14"]));
                }
                if ((ds.Tables["EDIReceivers"] != null)) {
                    base.Tables.Add(new EDIReceiversDataTable(ds.Tables["EDIReceivers"]));
                }
                if ((ds.Tables["EDIRegions"] != null)) {
                    base.Tables.Add(new EDIRegionsDataTable(ds.Tables["EDIRegions"]));
                }
                if ((ds.Tables["EDIServices"] != null)) {
                    base.Tables.Add(new EDIServicesDataTable(ds.Tables["EDIServices"]));
                }
                if ((ds.Tables["EDIFlags"] != null)) {
                    base.Tables.Add(new EDIFlagsDataTable(ds.Tables["EDIFlags"]));
                }
                if ((ds.Tables["EDIPayerReceivers"] != null)) {
                    base.Tables.Add(new EDIPayerReceiversDataTable(ds.Tables["EDIPayerReceivers"]));
                }
                if ((ds.Tables["EDIPayerDetails"] != null)) {
                    base.Tables.Add(new EDIPayerDetailsDataTable(ds.Tables["EDIPayerDetails"]));
                }
                if ((ds.Tables["EDIPayerFlags"] != null)) {
                    base.Tables.Add(new EDIPayerFlagsDataTable(ds.Tables["EDIPayerFlags"]));
                }
                if ((ds.Tables["EDIPayerRegions"] != null)) {
                    base.Tables.Add(new EDIPayerRegionsDataTable(ds.Tables["EDIPayerRegions"]));
                }
                if ((ds.Tables["EDIPayerVersion"] != null)) {
                    base.Tables.Add(new EDIPayerVersionDataTable(ds.Tables["EDIPayerVersion"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            this.WriteXmlSchema(new System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return System.Xml.Schema.XmlSchema.Read(new System.Xml.XmlTextReader(stream), null);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.InitVars(true);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable) {
            this.tableEDIPayers14 = ((EDIPayers14DataTable)(base.Tables["EDIPayers14"]));
            if ((initTable == true)) {
                if ((this.tableEDIPayers14 != null)) {
                    this.tableEDIPayers14.InitVars();
                }
            }
            this.tableEDIReceivers = ((EDIReceiversDataTable)(base.Tables["EDIReceivers"]));
            if ((initTable == true)) {
                if ((this.tableEDIReceivers != null)) {
                    this.tableEDIReceivers.InitVars();
                }
            }
            this.tableEDIRegions = ((EDIRegionsDataTable)(base.Tables["EDIRegions"]));
            if ((initTable == true)) {
                if ((this.tableEDIRegions != null)) {
                    this.tableEDIRegions.InitVars();
                }
            }
            this.tableEDIServices = ((EDIServicesDataTable)(base.Tables["EDIServices"]));
            if ((initTable == true)) {
                if ((this.tableEDIServices != null)) {
                    this.tableEDIServices.InitVars();
                }
            }
            this.tableEDIFlags = ((EDIFlagsDataTable)(base.Tables["EDIFlags"]));
            if ((initTable == true)) {
                if ((this.tableEDIFlags != null)) {
                    this.tableEDIFlags.InitVars();
                }
            }
            this.tableEDIPayerReceivers = ((EDIPayerReceiversDataTable)(base.Tables["EDIPayerReceivers"]));
            if ((initTable == true)) {
                if ((this.tableEDIPayerReceivers != null)) {
                    this.tableEDIPayerReceivers.InitVars();
                }
            }
            this.tableEDIPayerDetails = ((EDIPayerDetailsDataTable)(base.Tables["EDIPayerDetails"]));
            if ((initTable == true)) {
                if ((this.tableEDIPayerDetails != null)) {
                    this.tableEDIPayerDetails.InitVars();
                }
            }
            this.tableEDIPayerFlags = ((EDIPayerFlagsDataTable)(base.Tables["EDIPayerFlags"]));
            if ((initTable == true)) {
                if ((this.tableEDIPayerFlags != null)) {
                    this.tableEDIPayerFlags.InitVars();
                }
            }
            this.tableEDIPayerRegions = ((EDIPayerRegionsDataTable)(base.Tables["EDIPayerRegions"]));
            if ((initTable == true)) {
                if ((this.tableEDIPayerRegions != null)) {
                    this.tableEDIPayerRegions.InitVars();
                }
            }
            this.tableEDIPayerVersion = ((EDIPayerVersionDataTable)(base.Tables["EDIPayerVersion"]));
            if ((initTable == true)) {
                if ((this.tableEDIPayerVersion != null)) {
                    this.tableEDIPayerVersion.InitVars();
                }
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "QuaderoPayersDataSet";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/QuaderoPayersDataSet.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            this.tableEDIPayers14 = new EDIPayers14DataTable();
            base.Tables.Add(this.tableEDIPayers14);
            this.tableEDIReceivers = new EDIReceiversDataTable();
            base.Tables.Add(this.tableEDIReceivers);
            this.tableEDIRegions = new EDIRegionsDataTable();
            base.Tables.Add(this.tableEDIRegions);
            this.tableEDIServices = new EDIServicesDataTable();
            base.Tables.Add(this.tableEDIServices);
            this.tableEDIFlags = new EDIFlagsDataTable();
            base.Tables.Add(this.tableEDIFlags);
            this.tableEDIPayerReceivers = new EDIPayerReceiversDataTable();
            base.Tables.Add(this.tableEDIPayerReceivers);
            this.tableEDIPayerDetails = new EDIPayerDetailsDataTable();
            base.Tables.Add(this.tableEDIPayerDetails);
            this.tableEDIPayerFlags = new EDIPayerFlagsDataTable();
            base.Tables.Add(this.tableEDIPayerFlags);
            this.tableEDIPayerRegions = new EDIPayerRegionsDataTable();
            base.Tables.Add(this.tableEDIPayerRegions);
            this.tableEDIPayerVersion = new EDIPayerVersionDataTable();
            base.Tables.Add(this.tableEDIPayerVersion);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeEDIPayers14() {
            return false;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeEDIReceivers() {
            return false;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeEDIRegions() {
            return false;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeEDIServices() {
            return false;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeEDIFlags() {
            return false;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeEDIPayerReceivers() {
            return false;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeEDIPayerDetails() {
            return false;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeEDIPayerFlags() {
            return false;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeEDIPayerRegions() {
            return false;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeEDIPayerVersion() {
            return false;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
    }
}

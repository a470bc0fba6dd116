namespace Dashboard.BusinessLayer.Common.DataSets {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DashboardTables : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class WarningsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            public event WarningsRowChangeEventHandler WarningsRowDeleted {
                add {
                    this.warningsRowDeleted += value;
                }
                remove {
                    this.warningsRowDeleted -= value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddWarningsRow(WarningsRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WarningsRow AddWarningsRow(System.Guid Id, string Warning) {
                WarningsRow rowWarningsRow = ((WarningsRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Id,
                        Warning};
                rowWarningsRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowWarningsRow);
                return rowWarningsRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WarningsRow FindById(System.Guid Id) {
                return ((WarningsRow)(this.Rows.Find(new object[] {
                            Id})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                WarningsDataTable cln = ((WarningsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new WarningsDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnId = base.Columns["Id"];
                this.columnWarning = base.Columns["Warning"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnId = new global::System.Data.DataColumn("Id", typeof(System.Guid), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnId);
                this.columnWarning = new global::System.Data.DataColumn("Warning", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWarning);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnId}, true));
                this.columnId.AllowDBNull = false;
                this.columnId.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public WarningsRow NewWarningsRow() {
                return ((WarningsRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new WarningsRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(WarningsRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.warningsRowChanged != null)) {
                    this.warningsRowChanged(this, new WarningsRowChangeEvent(((WarningsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.warningsRowChanging != null)) {
                    this.warningsRowChanging(this, new WarningsRowChangeEvent(((WarningsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.warningsRowDeleted != null)) {
                    this.warningsRowDeleted(this, new WarningsRowChangeEvent(((WarningsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.warningsRowDeleting != null)) {
                    this.warningsRowDeleting(this, new WarningsRowChangeEvent(((WarningsRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveWarningsRow(WarningsRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                DashboardTables ds = new DashboardTables();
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
                attribute2.FixedValue = "WarningsDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class DashboardUserOptionsRow : global::System.Data.DataRow {
            
            private DashboardUserOptionsDataTable tableDashboardUserOptions;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DashboardUserOptionsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDashboardUserOptions = ((DashboardUserOptionsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ID {
                get {
                    return ((System.Guid)(this[this.tableDashboardUserOptions.IDColumn]));
                }
                set {
                    this[this.tableDashboardUserOptions.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RefreshRate {
                get {
                    try {
                        return ((int)(this[this.tableDashboardUserOptions.RefreshRateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RefreshRate\' in table \'DashboardUserOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardUserOptions.RefreshRateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int GroupBy {
                get {
                    try {
                        return ((int)(this[this.tableDashboardUserOptions.GroupByColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GroupBy\' in table \'DashboardUserOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardUserOptions.GroupByColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CalendarSettings {
                get {
                    try {
                        return ((int)(this[this.tableDashboardUserOptions.CalendarSettingsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CalendarSettings\' in table \'DashboardUserOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardUserOptions.CalendarSettingsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime FiscalStart {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardUserOptions.FiscalStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FiscalStart\' in table \'DashboardUserOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardUserOptions.FiscalStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DateFilter {
                get {
                    try {
                        return ((int)(this[this.tableDashboardUserOptions.DateFilterColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateFilter\' in table \'DashboardUserOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardUserOptions.DateFilterColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateCreated {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardUserOptions.DateCreatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateCreated\' in table \'DashboardUserOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardUserOptions.DateCreatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateModified {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardUserOptions.DateModifiedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateModified\' in table \'DashboardUserOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardUserOptions.DateModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRefreshRateNull() {
                return this.IsNull(this.tableDashboardUserOptions.RefreshRateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRefreshRateNull() {
                this[this.tableDashboardUserOptions.RefreshRateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGroupByNull() {
                return this.IsNull(this.tableDashboardUserOptions.GroupByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGroupByNull() {
                this[this.tableDashboardUserOptions.GroupByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCalendarSettingsNull() {
                return this.IsNull(this.tableDashboardUserOptions.CalendarSettingsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCalendarSettingsNull() {
                this[this.tableDashboardUserOptions.CalendarSettingsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFiscalStartNull() {
                return this.IsNull(this.tableDashboardUserOptions.FiscalStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFiscalStartNull() {
                this[this.tableDashboardUserOptions.FiscalStartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateFilterNull() {
                return this.IsNull(this.tableDashboardUserOptions.DateFilterColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateFilterNull() {
                this[this.tableDashboardUserOptions.DateFilterColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateCreatedNull() {
                return this.IsNull(this.tableDashboardUserOptions.DateCreatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateCreatedNull() {
                this[this.tableDashboardUserOptions.DateCreatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateModifiedNull() {
                return this.IsNull(this.tableDashboardUserOptions.DateModifiedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateModifiedNull() {
                this[this.tableDashboardUserOptions.DateModifiedColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class DashboardVersionsRow : global::System.Data.DataRow {
            
            private DashboardVersionsDataTable tableDashboardVersions;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DashboardVersionsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDashboardVersions = ((DashboardVersionsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ID {
                get {
                    return ((System.Guid)(this[this.tableDashboardVersions.IDColumn]));
                }
                set {
                    this[this.tableDashboardVersions.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MajorVersion {
                get {
                    try {
                        return ((int)(this[this.tableDashboardVersions.MajorVersionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MajorVersion\' in table \'DashboardVersions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardVersions.MajorVersionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime InstallDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardVersions.InstallDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'InstallDate\' in table \'DashboardVersions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardVersions.InstallDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MinorVersion {
                get {
                    try {
                        return ((int)(this[this.tableDashboardVersions.MinorVersionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MinorVersion\' in table \'DashboardVersions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardVersions.MinorVersionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int BuildVersion {
                get {
                    try {
                        return ((int)(this[this.tableDashboardVersions.BuildVersionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BuildVersion\' in table \'DashboardVersions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardVersions.BuildVersionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RevisionVersion {
                get {
                    try {
                        return ((int)(this[this.tableDashboardVersions.RevisionVersionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RevisionVersion\' in table \'DashboardVersions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardVersions.RevisionVersionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateCreated {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardVersions.DateCreatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateCreated\' in table \'DashboardVersions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardVersions.DateCreatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateModified {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardVersions.DateModifiedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateModified\' in table \'DashboardVersions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardVersions.DateModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMajorVersionNull() {
                return this.IsNull(this.tableDashboardVersions.MajorVersionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMajorVersionNull() {
                this[this.tableDashboardVersions.MajorVersionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInstallDateNull() {
                return this.IsNull(this.tableDashboardVersions.InstallDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInstallDateNull() {
                this[this.tableDashboardVersions.InstallDateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinorVersionNull() {
                return this.IsNull(this.tableDashboardVersions.MinorVersionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinorVersionNull() {
                this[this.tableDashboardVersions.MinorVersionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBuildVersionNull() {
                return this.IsNull(this.tableDashboardVersions.BuildVersionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBuildVersionNull() {
                this[this.tableDashboardVersions.BuildVersionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRevisionVersionNull() {
                return this.IsNull(this.tableDashboardVersions.RevisionVersionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRevisionVersionNull() {
                this[this.tableDashboardVersions.RevisionVersionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateCreatedNull() {
                return this.IsNull(this.tableDashboardVersions.DateCreatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateCreatedNull() {
                this[this.tableDashboardVersions.DateCreatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateModifiedNull() {
                return this.IsNull(this.tableDashboardVersions.DateModifiedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateModifiedNull() {
                this[this.tableDashboardVersions.DateModifiedColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class DashboardProfilesRow : global::System.Data.DataRow {
            
            private DashboardProfilesDataTable tableDashboardProfiles;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DashboardProfilesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDashboardProfiles = ((DashboardProfilesDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ID {
                get {
                    return ((System.Guid)(this[this.tableDashboardProfiles.IDColumn]));
                }
                set {
                    this[this.tableDashboardProfiles.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ProfileName {
                get {
                    try {
                        return ((string)(this[this.tableDashboardProfiles.ProfileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProfileName\' in table \'DashboardProfiles\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardProfiles.ProfileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ProfilePassword {
                get {
                    try {
                        return ((string)(this[this.tableDashboardProfiles.ProfilePasswordColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProfilePassword\' in table \'DashboardProfiles\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardProfiles.ProfilePasswordColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateCreated {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardProfiles.DateCreatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateCreated\' in table \'DashboardProfiles\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardProfiles.DateCreatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateModified {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardProfiles.DateModifiedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateModified\' in table \'DashboardProfiles\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardProfiles.DateModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DisplayOrder {
                get {
                    try {
                        return ((string)(this[this.tableDashboardProfiles.DisplayOrderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DisplayOrder\' in table \'DashboardProfiles\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardProfiles.DisplayOrderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProfileNameNull() {
                return this.IsNull(this.tableDashboardProfiles.ProfileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProfileNameNull() {
                this[this.tableDashboardProfiles.ProfileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProfilePasswordNull() {
                return this.IsNull(this.tableDashboardProfiles.ProfilePasswordColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProfilePasswordNull() {
                this[this.tableDashboardProfiles.ProfilePasswordColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateCreatedNull() {
                return this.IsNull(this.tableDashboardProfiles.DateCreatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateCreatedNull() {
                this[this.tableDashboardProfiles.DateCreatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateModifiedNull() {
                return this.IsNull(this.tableDashboardProfiles.DateModifiedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateModifiedNull() {
                this[this.tableDashboardProfiles.DateModifiedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDisplayOrderNull() {
                return this.IsNull(this.tableDashboardProfiles.DisplayOrderColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDisplayOrderNull() {
                this[this.tableDashboardProfiles.DisplayOrderColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DashboardSelectedTotalsRow[] GetDashboardSelectedTotalsRows() {
                if ((this.Table.ChildRelations["DashboardProfiles_DashboardSelectedTotals"] == null)) {
                    return new DashboardSelectedTotalsRow[0];
                }
                else {
                    return ((DashboardSelectedTotalsRow[])(base.GetChildRows(this.Table.ChildRelations["DashboardProfiles_DashboardSelectedTotals"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DashboardSelectedWarningsRow[] GetDashboardSelectedWarningsRows() {
                if ((this.Table.ChildRelations["DashboardProfiles_DashboardSelectedWarnings"] == null)) {
                    return new DashboardSelectedWarningsRow[0];
                }
                else {
                    return ((DashboardSelectedWarningsRow[])(base.GetChildRows(this.Table.ChildRelations["DashboardProfiles_DashboardSelectedWarnings"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DashboardProfileListRow[] GetDashboardProfileListRows() {
                if ((this.Table.ChildRelations["DashboardProfiles_ProfileList"] == null)) {
                    return new DashboardProfileListRow[0];
                }
                else {
                    return ((DashboardProfileListRow[])(base.GetChildRows(this.Table.ChildRelations["DashboardProfiles_ProfileList"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DashboardTotalsToAvailableTrendsAndTotalsRow[] GetDashboardTotalsToAvailableTrendsAndTotalsRows() {
                if ((this.Table.ChildRelations["DashboardProfiles_DashboardTotalsToAvailableTrendsAndTotals"] == null)) {
                    return new DashboardTotalsToAvailableTrendsAndTotalsRow[0];
                }
                else {
                    return ((DashboardTotalsToAvailableTrendsAndTotalsRow[])(base.GetChildRows(this.Table.ChildRelations["DashboardProfiles_DashboardTotalsToAvailableTrendsAndTotals"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DashboardTrendsToAvailableTrendsAndTotalsRow[] GetDashboardTrendsToAvailableTrendsAndTotalsRows() {
                if ((this.Table.ChildRelations["DashboardProfiles_DashboardTrendsToAvailableTrendsAndTotals"] == null)) {
                    return new DashboardTrendsToAvailableTrendsAndTotalsRow[0];
                }
                else {
                    return ((DashboardTrendsToAvailableTrendsAndTotalsRow[])(base.GetChildRows(this.Table.ChildRelations["DashboardProfiles_DashboardTrendsToAvailableTrendsAndTotals"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class DashboardPracticeWindowMappingRow : global::System.Data.DataRow {
            
            private DashboardPracticeWindowMappingDataTable tableDashboardPracticeWindowMapping;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DashboardPracticeWindowMappingRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDashboardPracticeWindowMapping = ((DashboardPracticeWindowMappingDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ID {
                get {
                    return ((System.Guid)(this[this.tableDashboardPracticeWindowMapping.IDColumn]));
                }
                set {
                    this[this.tableDashboardPracticeWindowMapping.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PracticeName {
                get {
                    try {
                        return ((string)(this[this.tableDashboardPracticeWindowMapping.PracticeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PracticeName\' in table \'DashboardPracticeWindowMapping\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardPracticeWindowMapping.PracticeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateCreated {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardPracticeWindowMapping.DateCreatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateCreated\' in table \'DashboardPracticeWindowMapping\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardPracticeWindowMapping.DateCreatedColumn] = value;
                }
            }
        }
    }
}

namespace Dashboard.BusinessLayer.Common.DataSets {
    public partial class DashboardTables : global::System.Data.DataSet {
        public partial class DashboardSelectedWarningsRow : global::System.Data.DataRow {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid AvailableTrendsAndTotalsID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableDashboardSelectedWarnings.AvailableTrendsAndTotalsIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AvailableTrendsAndTotalsID\' in table \'DashboardSelectedWarnings\' is DB" +
                                "Null.", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedWarnings.AvailableTrendsAndTotalsIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime DateFrom {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardSelectedWarnings.DateFromColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateFrom\' in table \'DashboardSelectedWarnings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedWarnings.DateFromColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime DateTo {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardSelectedWarnings.DateToColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateTo\' in table \'DashboardSelectedWarnings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedWarnings.DateToColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ProfilesID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableDashboardSelectedWarnings.ProfilesIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProfilesID\' in table \'DashboardSelectedWarnings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedWarnings.ProfilesIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime DateCreated {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardSelectedWarnings.DateCreatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateCreated\' in table \'DashboardSelectedWarnings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedWarnings.DateCreatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime DateModified {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardSelectedWarnings.DateModifiedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateModified\' in table \'DashboardSelectedWarnings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedWarnings.DateModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::Dashboard.BusinessLayer.Common.DataSets.DashboardTables.DashboardProfilesRow DashboardProfilesRow {
                get {
                    return ((global::Dashboard.BusinessLayer.Common.DataSets.DashboardTables.DashboardProfilesRow)(this.GetParentRow(this.Table.ParentRelations["DashboardProfiles_DashboardSelectedWarnings"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["DashboardProfiles_DashboardSelectedWarnings"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::Dashboard.BusinessLayer.Common.DataSets.DashboardTables.DashboardAvailableTrendsAndTotalsRow DashboardAvailableTrendsAndTotalsRow {
                get {
                    return ((global::Dashboard.BusinessLayer.Common.DataSets.DashboardTables.DashboardAvailableTrendsAndTotalsRow)(this.GetParentRow(this.Table.ParentRelations["DashboardAvailableTrendsAndTotals_DashboardSelectedWarnings"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["DashboardAvailableTrendsAndTotals_DashboardSelectedWarnings"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::Dashboard.BusinessLayer.Common.DataSets.DashboardTables.DashboardDateOptionsRow DashboardDateOptionsRow {
                get {
                    return ((global::Dashboard.BusinessLayer.Common.DataSets.DashboardTables.DashboardDateOptionsRow)(this.GetParentRow(this.Table.ParentRelations["DashboardDateOptions_DashboardSelectedWarnings"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["DashboardDateOptions_DashboardSelectedWarnings"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Boolean IsWarningNameNull() {
                return this.IsNull(this.tableDashboardSelectedWarnings.WarningNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWarningNameNull() {
                this[this.tableDashboardSelectedWarnings.WarningNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Boolean IsComparisonNull() {
                return this.IsNull(this.tableDashboardSelectedWarnings.ComparisonColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetComparisonNull() {
                this[this.tableDashboardSelectedWarnings.ComparisonColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Boolean IsValueNull() {
                return this.IsNull(this.tableDashboardSelectedWarnings.ValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetValueNull() {
                this[this.tableDashboardSelectedWarnings.ValueColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Boolean IsDateOptionsIDNull() {
                return this.IsNull(this.tableDashboardSelectedWarnings.DateOptionsIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateOptionsIDNull() {
                this[this.tableDashboardSelectedWarnings.DateOptionsIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Boolean IsAvailableTrendsAndTotalsIDNull() {
                return this.IsNull(this.tableDashboardSelectedWarnings.AvailableTrendsAndTotalsIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAvailableTrendsAndTotalsIDNull() {
                this[this.tableDashboardSelectedWarnings.AvailableTrendsAndTotalsIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Boolean IsDateFromNull() {
                return this.IsNull(this.tableDashboardSelectedWarnings.DateFromColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateFromNull() {
                this[this.tableDashboardSelectedWarnings.DateFromColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Boolean IsDateToNull() {
                return this.IsNull(this.tableDashboardSelectedWarnings.DateToColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateToNull() {
                this[this.tableDashboardSelectedWarnings.DateToColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Boolean IsProfilesIDNull() {
                return this.IsNull(this.tableDashboardSelectedWarnings.ProfilesIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProfilesIDNull() {
                this[this.tableDashboardSelectedWarnings.ProfilesIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Boolean IsDateCreatedNull() {
                return this.IsNull(this.tableDashboardSelectedWarnings.DateCreatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateCreatedNull() {
                this[this.tableDashboardSelectedWarnings.DateCreatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Boolean IsDateModifiedNull() {
                return this.IsNull(this.tableDashboardSelectedWarnings.DateModifiedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateModifiedNull() {
                this[this.tableDashboardSelectedWarnings.DateModifiedColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// Represents strongly named DataRow class.
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class DashboardProfileListRow : global::System.Data.DataRow {
            private DashboardProfileListDataTable tableDashboardProfileList;
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DashboardProfileListRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDashboardProfileList = ((DashboardProfileListDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ID {
                get {
                    return ((global::System.Guid)(this[this.tableDashboardProfileList.IDColumn]));
                }
                set {
                    this[this.tableDashboardProfileList.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ProfileName {
                get {
                    try {
                        return ((string)(this[this.tableDashboardProfileList.ProfileNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProfileName\' in table \'DashboardProfileList\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardProfileList.ProfileNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PracticeName {
                get {
                    try {
                        return ((string)(this[this.tableDashboardProfileList.PracticeNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PracticeName\' in table \'DashboardProfileList\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardProfileList.PracticeNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid DashboardProfilesId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableDashboardProfileList.DashboardProfilesIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DashboardProfilesId\' in table \'DashboardProfileList\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardProfileList.DashboardProfilesIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid DashboardPracticeWindowMappingId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableDashboardProfileList.DashboardPracticeWindowMappingIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DashboardPracticeWindowMappingId\' in table \'DashboardProfileList" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardProfileList.DashboardPracticeWindowMappingIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::Dashboard.BusinessLayer.Common.DataSets.DashboardTables.DashboardProfilesRow DashboardProfilesRow {
                get {
                    return ((global::Dashboard.BusinessLayer.Common.DataSets.DashboardTables.DashboardProfilesRow)(this.GetParentRow(this.Table.ParentRelations["DashboardProfiles_ProfileList"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["DashboardProfiles_ProfileList"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::Dashboard.BusinessLayer.Common.DataSets.DashboardTables.DashboardPracticeWindowMappingRow DashboardPracticeWindowMappingRow {
                get {
                    return ((global::Dashboard.BusinessLayer.Common.DataSets.DashboardTables.DashboardPracticeWindowMappingRow)(this.GetParentRow(this.Table.ParentRelations["DashboardPracticeWindowMapping_ProfileList"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["DashboardPracticeWindowMapping_ProfileList"]);
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Boolean IsProfileNameNull() {
                return this.IsNull(this.tableDashboardProfileList.ProfileNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProfileNameNull() {
                this[this.tableDashboardProfileList.ProfileNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Boolean IsPracticeNameNull() {
                return this.IsNull(this.tableDashboardProfileList.PracticeNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPracticeNameNull() {
                this[this.tableDashboardProfileList.PracticeNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Boolean IsDashboardProfilesIdNull() {
                return this.IsNull(this.tableDashboardProfileList.DashboardProfilesIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDashboardProfilesIdNull() {
                this[this.tableDashboardProfileList.DashboardProfilesIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Boolean IsDashboardPracticeWindowMappingIdNull() {
                return this.IsNull(this.tableDashboardProfileList.DashboardPracticeWindowMappingIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDashboardPracticeWindowMappingIdNull() {
                this[this.tableDashboardProfileList.DashboardPracticeWindowMappingIdColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// Represents strongly named DataRow class.
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class LoggedInUsersRow : global::System.Data.DataRow {
            
            private LoggedInUsersDataTable tableLoggedInUsers;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal LoggedInUsersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableLoggedInUsers = ((LoggedInUsersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableLoggedInUsers.IdColumn]));
                }
                set {
                    this[this.tableLoggedInUsers.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DictionaryUser {
                get {
                    try {
                        return ((string)(this[this.tableLoggedInUsers.DictionaryUserColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DictionaryUser\' in table \'LoggedInUsers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLoggedInUsers.DictionaryUserColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string OSUser {
                get {
                    try {
                        return ((string)(this[this.tableLoggedInUsers.OSUserColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OSUser\' in table \'LoggedInUsers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLoggedInUsers.OSUserColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LoginTime {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableLoggedInUsers.LoginTimeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LoginTime\' in table \'LoggedInUsers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLoggedInUsers.LoginTimeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TableName {
                get {
                    try {
                        return ((string)(this[this.tableLoggedInUsers.TableNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TableName\' in table \'LoggedInUsers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLoggedInUsers.TableNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ComputerName {
                get {
                    try {
                        return ((string)(this[this.tableLoggedInUsers.ComputerNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ComputerName\' in table \'LoggedInUsers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLoggedInUsers.ComputerNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string IPAddress {
                get {
                    try {
                        return ((string)(this[this.tableLoggedInUsers.IPAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IPAddress\' in table \'LoggedInUsers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLoggedInUsers.IPAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string NameAndAddress {
                get {
                    try {
                        return ((string)(this[this.tableLoggedInUsers.NameAndAddressColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NameAndAddress\' in table \'LoggedInUsers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLoggedInUsers.NameAndAddressColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDictionaryUserNull() {
                return this.IsNull(this.tableLoggedInUsers.DictionaryUserColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDictionaryUserNull() {
                this[this.tableLoggedInUsers.DictionaryUserColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOSUserNull() {
                return this.IsNull(this.tableLoggedInUsers.OSUserColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOSUserNull() {
                this[this.tableLoggedInUsers.OSUserColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLoginTimeNull() {
                return this.IsNull(this.tableLoggedInUsers.LoginTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLoginTimeNull() {
                this[this.tableLoggedInUsers.LoginTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTableNameNull() {
                return this.IsNull(this.tableLoggedInUsers.TableNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTableNameNull() {
                this[this.tableLoggedInUsers.TableNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsComputerNameNull() {
                return this.IsNull(this.tableLoggedInUsers.ComputerNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetComputerNameNull() {
                this[this.tableLoggedInUsers.ComputerNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPAddressNull() {
                return this.IsNull(this.tableLoggedInUsers.IPAddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPAddressNull() {
                this[this.tableLoggedInUsers.IPAddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameAndAddressNull() {
                return this.IsNull(this.tableLoggedInUsers.NameAndAddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameAndAddressNull() {
                this[this.tableLoggedInUsers.NameAndAddressColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// Represents strongly named DataRow class.
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class TotalTrendResultRow : global::System.Data.DataRow {
            
            private TotalTrendResultDataTable tableTotalTrendResult;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TotalTrendResultRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTotalTrendResult = ((TotalTrendResultDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableTotalTrendResult.IdColumn]));
                }
                set {
                    this[this.tableTotalTrendResult.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateStart {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableTotalTrendResult.DateStartColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateStart\' in table \'TotalTrendResult\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTotalTrendResult.DateStartColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateEnd {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableTotalTrendResult.DateEndColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateEnd\' in table \'TotalTrendResult\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTotalTrendResult.DateEndColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Total {
                get {
                    try {
                        return ((double)(this[this.tableTotalTrendResult.TotalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Total\' in table \'TotalTrendResult\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTotalTrendResult.TotalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid TotalTrendId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableTotalTrendResult.TotalTrendIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TotalTrendId\' in table \'TotalTrendResult\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTotalTrendResult.TotalTrendIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TrendCategoryName {
                get {
                    try {
                        return ((string)(this[this.tableTotalTrendResult.TrendCategoryNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TrendCategoryName\' in table \'TotalTrendResult\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTotalTrendResult.TrendCategoryNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateStartNull() {
                return this.IsNull(this.tableTotalTrendResult.DateStartColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateStartNull() {
                this[this.tableTotalTrendResult.DateStartColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateEndNull() {
                return this.IsNull(this.tableTotalTrendResult.DateEndColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateEndNull() {
                this[this.tableTotalTrendResult.DateEndColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalNull() {
                return this.IsNull(this.tableTotalTrendResult.TotalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalNull() {
                this[this.tableTotalTrendResult.TotalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalTrendIdNull() {
                return this.IsNull(this.tableTotalTrendResult.TotalTrendIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalTrendIdNull() {
                this[this.tableTotalTrendResult.TotalTrendIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTrendCategoryNameNull() {
                return this.IsNull(this.tableTotalTrendResult.TrendCategoryNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTrendCategoryNameNull() {
                this[this.tableTotalTrendResult.TrendCategoryNameColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// Represents strongly named DataRow class.
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class TotalDisplayRow : global::System.Data.DataRow {
            
            private TotalDisplayDataTable tableTotalDisplay;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TotalDisplayRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTotalDisplay = ((TotalDisplayDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Id {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableTotalDisplay.IdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Id\' in table \'TotalDisplay\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTotalDisplay.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableTotalDisplay.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'TotalDisplay\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTotalDisplay.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double Value {
                get {
                    try {
                        return ((double)(this[this.tableTotalDisplay.ValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Value\' in table \'TotalDisplay\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTotalDisplay.ValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIdNull() {
                return this.IsNull(this.tableTotalDisplay.IdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIdNull() {
                this[this.tableTotalDisplay.IdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableTotalDisplay.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableTotalDisplay.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsValueNull() {
                return this.IsNull(this.tableTotalDisplay.ValueColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetValueNull() {
                this[this.tableTotalDisplay.ValueColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// Represents strongly named DataRow class.
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class WizardDisplayRow : global::System.Data.DataRow {
            
            private WizardDisplayDataTable tableWizardDisplay;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal WizardDisplayRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableWizardDisplay = ((WizardDisplayDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableWizardDisplay.IdColumn]));
                }
                set {
                    this[this.tableWizardDisplay.IdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Display {
                get {
                    try {
                        return ((string)(this[this.tableWizardDisplay.DisplayColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Display\' in table \'WizardDisplay\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWizardDisplay.DisplayColumn] = value;
                }
            }
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDisplayNull() {
                return this.IsNull(this.tableWizardDisplay.DisplayColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDisplayNull() {
                this[this.tableWizardDisplay.DisplayColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// Represents strongly named DataRow class.
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ProvidersRow : global::System.Data.DataRow {
            
            private ProvidersDataTable tableProviders;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ProvidersRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableProviders = ((ProvidersDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid Id {
                get {
                    return ((global::System.Guid)(this[this.tableProviders.IdColumn]));
                }
                set {
                    this[this.tableProviders.IdColumn] = value;
                }
            }
        }
    }
}
#pragma warning restore 1591

namespace Dashboard.BusinessLayer.Common.DataSets {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DashboardTables : global::System.Data.DataSet {

        public partial class DashboardPracticeWindowMappingRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime DateModified {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardPracticeWindowMapping.DateModifiedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateModified\' in table \'DashboardPracticeWindowMapping" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardPracticeWindowMapping.DateModifiedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ProfilesID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableDashboardPracticeWindowMapping.ProfilesIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProfilesID\' in table \'DashboardPracticeWindowMapping\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardPracticeWindowMapping.ProfilesIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool LoggedInUsers {
                get {
                    try {
                        return ((bool)(this[this.tableDashboardPracticeWindowMapping.LoggedInUsersColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LoggedInUsers\' in table \'DashboardPracticeWindowMappin" +
                                "g\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardPracticeWindowMapping.LoggedInUsersColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Totals {
                get {
                    try {
                        return ((bool)(this[this.tableDashboardPracticeWindowMapping.TotalsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Totals\' in table \'DashboardPracticeWindowMapping\' is " +
                                "DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardPracticeWindowMapping.TotalsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Trends {
                get {
                    try {
                        return ((bool)(this[this.tableDashboardPracticeWindowMapping.TrendsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Trends\' in table \'DashboardPracticeWindowMapping\' is" +
                                " DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardPracticeWindowMapping.TrendsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Warnings {
                get {
                    try {
                        return ((bool)(this[this.tableDashboardPracticeWindowMapping.WarningsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Warnings\' in table \'DashboardPracticeWindowMapping\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardPracticeWindowMapping.WarningsColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PracticeUserName {
                get {
                    try {
                        return ((string)(this[this.tableDashboardPracticeWindowMapping.PracticeUserNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PracticeUserName\' in table \'DashboardPracticeWindowM" +
                                "apping\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardPracticeWindowMapping.PracticeUserNameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PracticePassword {
                get {
                    try {
                        return ((string)(this[this.tableDashboardPracticeWindowMapping.PracticePasswordColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PracticePassword\' in table \'DashboardPracticeWindowM" +
                                "apping\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardPracticeWindowMapping.PracticePasswordColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPracticeNameNull() {
                return this.IsNull(this.tableDashboardPracticeWindowMapping.PracticeNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPracticeNameNull() {
                this[this.tableDashboardPracticeWindowMapping.PracticeNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateCreatedNull() {
                return this.IsNull(this.tableDashboardPracticeWindowMapping.DateCreatedColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateCreatedNull() {
                this[this.tableDashboardPracticeWindowMapping.DateCreatedColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateModifiedNull() {
                return this.IsNull(this.tableDashboardPracticeWindowMapping.DateModifiedColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateModifiedNull() {
                this[this.tableDashboardPracticeWindowMapping.DateModifiedColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProfilesIDNull() {
                return this.IsNull(this.tableDashboardPracticeWindowMapping.ProfilesIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProfilesIDNull() {
                this[this.tableDashboardPracticeWindowMapping.ProfilesIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLoggedInUsersNull() {
                return this.IsNull(this.tableDashboardPracticeWindowMapping.LoggedInUsersColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLoggedInUsersNull() {
                this[this.tableDashboardPracticeWindowMapping.LoggedInUsersColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTotalsNull() {
                return this.IsNull(this.tableDashboardPracticeWindowMapping.TotalsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTotalsNull() {
                this[this.tableDashboardPracticeWindowMapping.TotalsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTrendsNull() {
                return this.IsNull(this.tableDashboardPracticeWindowMapping.TrendsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTrendsNull() {
                this[this.tableDashboardPracticeWindowMapping.TrendsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWarningsNull() {
                return this.IsNull(this.tableDashboardPracticeWindowMapping.WarningsColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWarningsNull() {
                this[this.tableDashboardPracticeWindowMapping.WarningsColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPracticeUserNameNull() {
                return this.IsNull(this.tableDashboardPracticeWindowMapping.PracticeUserNameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPracticeUserNameNull() {
                this[this.tableDashboardPracticeWindowMapping.PracticeUserNameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPracticePasswordNull() {
                return this.IsNull(this.tableDashboardPracticeWindowMapping.PracticePasswordColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPracticePasswordNull() {
                this[this.tableDashboardPracticeWindowMapping.PracticePasswordColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DashboardProfileListRow[] GetDashboardProfileListRows() {
                if ((this.Table.ChildRelations["DashboardPracticeWindowMapping_ProfileList"] == null)) {
                    return new DashboardProfileListRow[0];
                }
                else {
                    return ((DashboardProfileListRow[])(base.GetChildRows(this.Table.ChildRelations["DashboardPracticeWindowMapping_ProfileList"])));
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DashboardAvailablePracticesRow : global::System.Data.DataRow {
            
            private DashboardAvailablePracticesDataTable tableDashboardAvailablePractices;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DashboardAvailablePracticesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDashboardAvailablePractices = ((DashboardAvailablePracticesDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DataSet_Name {
                get {
                    try {
                        return ((string)(this[this.tableDashboardAvailablePractices.DataSet_NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DataSet Name\' in table \'DashboardAvailablePractices\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardAvailablePractices.DataSet_NameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Data_Path {
                get {
                    try {
                        return ((string)(this[this.tableDashboardAvailablePractices.Data_PathColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Data Path\' in table \'DashboardAvailablePractices\' i" +
                                "s DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardAvailablePractices.Data_PathColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GL_Practice_ID {
                get {
                    try {
                        return ((string)(this[this.tableDashboardAvailablePractices.GL_Practice_IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GL_Practice_ID\' in table \'DashboardAvailablePractic" +
                                "es\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardAvailablePractices.GL_Practice_IDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDataSet_NameNull() {
                return this.IsNull(this.tableDashboardAvailablePractices.DataSet_NameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDataSet_NameNull() {
                this[this.tableDashboardAvailablePractices.DataSet_NameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsData_PathNull() {
                return this.IsNull(this.tableDashboardAvailablePractices.Data_PathColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetData_PathNull() {
                this[this.tableDashboardAvailablePractices.Data_PathColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGL_Practice_IDNull() {
                return this.IsNull(this.tableDashboardAvailablePractices.GL_Practice_IDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGL_Practice_IDNull() {
                this[this.tableDashboardAvailablePractices.GL_Practice_IDColumn] = global::System.Convert.DBNull;
            }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute(
                    "System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DashboardAvailableTrendsAndTotalsRow : global::System.Data.DataRow {

            private DashboardAvailableTrendsAndTotalsDataTable tableDashboardAvailableTrendsAndTotals;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DashboardAvailableTrendsAndTotalsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDashboardAvailableTrendsAndTotals = ((DashboardAvailableTrendsAndTotalsDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ID {
                get {
                    return ((global::System.Guid)(this[this.tableDashboardAvailableTrendsAndTotals.IDColumn]));
                }
                set {
                    this[this.tableDashboardAvailableTrendsAndTotals.IDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableDashboardAvailableTrendsAndTotals.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'DashboardAvailableTrendsAndTotals\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardAvailableTrendsAndTotals.NameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableDashboardAvailableTrendsAndTotals.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'DashboardAvailableTrendsAndTo" +
                                "tals\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardAvailableTrendsAndTotals.DescriptionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string SPToExecute {
                get {
                    try {
                        return ((string)(this[this.tableDashboardAvailableTrendsAndTotals.SPToExecuteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPToExecute\' in table \'DashboardAvailableTrendsAndTo" +
                                "tals\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardAvailableTrendsAndTotals.SPToExecuteColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Currency {
                get {
                    try {
                        return ((bool)(this[this.tableDashboardAvailableTrendsAndTotals.CurrencyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Currency\' in table \'DashboardAvailableTrendsAndTotal" +
                                "s\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardAvailableTrendsAndTotals.CurrencyColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Numeric {
                get {
                    try {
                        return ((bool)(this[this.tableDashboardAvailableTrendsAndTotals.NumericColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Numeric\' in table \'DashboardAvailableTrendsAndTotal" +
                                "s\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardAvailableTrendsAndTotals.NumericColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateCreated {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardAvailableTrendsAndTotals.DateCreatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateCreated\' in table \'DashboardAvailableTrendsAndTo" +
                                "tals\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardAvailableTrendsAndTotals.DateCreatedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateModified {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardAvailableTrendsAndTotals.DateModifiedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateModified\' in table \'DashboardAvailableTrendsAnd" +
                                "Totals\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardAvailableTrendsAndTotals.DateModifiedColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableDashboardAvailableTrendsAndTotals.NameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableDashboardAvailableTrendsAndTotals.NameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableDashboardAvailableTrendsAndTotals.DescriptionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableDashboardAvailableTrendsAndTotals.DescriptionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSPToExecuteNull() {
                return this.IsNull(this.tableDashboardAvailableTrendsAndTotals.SPToExecuteColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSPToExecuteNull() {
                this[this.tableDashboardAvailableTrendsAndTotals.SPToExecuteColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurrencyNull() {
                return this.IsNull(this.tableDashboardAvailableTrendsAndTotals.CurrencyColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurrencyNull() {
                this[this.tableDashboardAvailableTrendsAndTotals.CurrencyColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNumericNull() {
                return this.IsNull(this.tableDashboardAvailableTrendsAndTotals.NumericColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNumericNull() {
                this[this.tableDashboardAvailableTrendsAndTotals.NumericColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateCreatedNull() {
                return this.IsNull(this.tableDashboardAvailableTrendsAndTotals.DateCreatedColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateCreatedNull() {
                this[this.tableDashboardAvailableTrendsAndTotals.DateCreatedColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateModifiedNull() {
                return this.IsNull(this.tableDashboardAvailableTrendsAndTotals.DateModifiedColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateModifiedNull() {
                this[this.tableDashboardAvailableTrendsAndTotals.DateModifiedColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DashboardTotalsToAvailableTrendsAndTotalsRow[] GetDashboardTotalsToAvailableTrendsAndTotalsRows() {
                if ((this.Table.ChildRelations["DashboardAvailableTrendsAndTotals_DashboardTotalsToAvailableTrendsAndTotals"] == null)) {
                    return new DashboardTotalsToAvailableTrendsAndTotalsRow[0];
                }
                else {
                    return ((DashboardTotalsToAvailableTrendsAndTotalsRow[])(base.GetChildRows(this.Table.ChildRelations["DashboardAvailableTrendsAndTotals_DashboardTotalsToAvailableTrendsAndTotals"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DashboardTrendsToAvailableTrendsAndTotalsRow[] GetDashboardTrendsToAvailableTrendsAndTotalsRows() {
                if ((this.Table.ChildRelations["DashboardAvailableTrendsAndTotals_DashboardTrendsToAvailableTrendsAndTotals"] == null)) {
                    return new DashboardTrendsToAvailableTrendsAndTotalsRow[0];
                }
                else {
                    return ((DashboardTrendsToAvailableTrendsAndTotalsRow[])(base.GetChildRows(this.Table.ChildRelations["DashboardAvailableTrendsAndTotals_DashboardTrendsToAvailableTrendsAndTotals"])));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DashboardSelectedWarningsRow[] GetDashboardSelectedWarningsRows() {
                if ((this.Table.ChildRelations["DashboardAvailableTrendsAndTotals_DashboardSelectedWarnings"] == null)) {
                    return new DashboardSelectedWarningsRow[0];
                }
                else {
                    return ((DashboardSelectedWarningsRow[])(base.GetChildRows(this.Table.ChildRelations["DashboardAvailableTrendsAndTotals_DashboardSelectedWarnings"])));
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DashboardSelectedTotalsRow : global::System.Data.DataRow {
            
            private DashboardSelectedTotalsDataTable tableDashboardSelectedTotals;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DashboardSelectedTotalsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDashboardSelectedTotals = ((DashboardSelectedTotalsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ID {
                get {
                    return ((global::System.Guid)(this[this.tableDashboardSelectedTotals.IDColumn]));
                }
                set {
                    this[this.tableDashboardSelectedTotals.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateFrom {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardSelectedTotals.DateFromColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateFrom\' in table \'DashboardSelectedTotals\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedTotals.DateFromColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid DateOptionsID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableDashboardSelectedTotals.DateOptionsIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateOptionsID\' in table \'DashboardSelectedTotals" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedTotals.DateOptionsIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ProfilesID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableDashboardSelectedTotals.ProfilesIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProfilesID\' in table \'DashboardSelectedTotals\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedTotals.ProfilesIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateCreated {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardSelectedTotals.DateCreatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateCreated\' in table \'DashboardSelectedTotals\' " +
                                "is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedTotals.DateCreatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateModified {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardSelectedTotals.DateModifiedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateModified\' in table \'DashboardSelectedTotals\'" +
                                " is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedTotals.DateModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateTo {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardSelectedTotals.DateToColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateTo\' in table \'DashboardSelectedTotals\' is DBN" +
                                "ull.", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedTotals.DateToColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableDashboardSelectedTotals.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'DashboardSelectedTotals\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedTotals.NameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DashboardProfilesRow DashboardProfilesRow {
                get {
                    return ((DashboardProfilesRow)(this.GetParentRow(this.Table.ParentRelations["DashboardProfiles_DashboardSelectedTotals"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["DashboardProfiles_DashboardSelectedTotals"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DashboardDateOptionsRow DashboardDateOptionsRow {
                get {
                    return ((DashboardDateOptionsRow)(this.GetParentRow(this.Table.ParentRelations["DashboardSelectedTotals_DashboardDateOptions"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["DashboardSelectedTotals_DashboardDateOptions"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateFromNull() {
                return this.IsNull(this.tableDashboardSelectedTotals.DateFromColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateFromNull() {
                this[this.tableDashboardSelectedTotals.DateFromColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateOptionsIDNull() {
                return this.IsNull(this.tableDashboardSelectedTotals.DateOptionsIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateOptionsIDNull() {
                this[this.tableDashboardSelectedTotals.DateOptionsIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProfilesIDNull() {
                return this.IsNull(this.tableDashboardSelectedTotals.ProfilesIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProfilesIDNull() {
                this[this.tableDashboardSelectedTotals.ProfilesIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateCreatedNull() {
                return this.IsNull(this.tableDashboardSelectedTotals.DateCreatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateCreatedNull() {
                this[this.tableDashboardSelectedTotals.DateCreatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateModifiedNull() {
                return this.IsNull(this.tableDashboardSelectedTotals.DateModifiedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateModifiedNull() {
                this[this.tableDashboardSelectedTotals.DateModifiedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateToNull() {
                return this.IsNull(this.tableDashboardSelectedTotals.DateToColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateToNull() {
                this[this.tableDashboardSelectedTotals.DateToColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableDashboardSelectedTotals.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableDashboardSelectedTotals.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DashboardTotalsToAvailableTrendsAndTotalsRow[] GetDashboardTotalsToAvailableTrendsAndTotalsRows() {
                if ((this.Table.ChildRelations["DashboardSelectedTotals_DashboardTotalsToAvailableTrendsAndTotals"] == null)) {
                    return new DashboardTotalsToAvailableTrendsAndTotalsRow[0];
                }
                else {
                    return ((DashboardTotalsToAvailableTrendsAndTotalsRow[])(base.GetChildRows(this.Table.ChildRelations["DashboardSelectedTotals_DashboardTotalsToAvailableTrendsAndTotals"])));
                }
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class DashboardDateOptionsRow : global::System.Data.DataRow {
            
            private DashboardDateOptionsDataTable tableDashboardDateOptions;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DashboardDateOptionsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDashboardDateOptions = ((DashboardDateOptionsDataTable)(this.Table));
            }
        }
    }
}

namespace Dashboard.BusinessLayer.Common.DataSets {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DashboardTables : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class DashboardDateOptionsRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ID {
                get {
                    return ((global::System.Guid)(this[this.tableDashboardDateOptions.IDColumn]));
                }
                set {
                    this[this.tableDashboardDateOptions.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableDashboardDateOptions.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'DashboardDateOptions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardDateOptions.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableDashboardDateOptions.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'DashboardDateOptions\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tableDashboardDateOptions.DescriptionColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateCreated {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardDateOptions.DateCreatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateCreated\' in table \'DashboardDateOptions\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tableDashboardDateOptions.DateCreatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateModified {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardDateOptions.DateModifiedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateModified\' in table \'DashboardDateOptions\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tableDashboardDateOptions.DateModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableDashboardDateOptions.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableDashboardDateOptions.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableDashboardDateOptions.DescriptionColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableDashboardDateOptions.DescriptionColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateCreatedNull() {
                return this.IsNull(this.tableDashboardDateOptions.DateCreatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateCreatedNull() {
                this[this.tableDashboardDateOptions.DateCreatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateModifiedNull() {
                return this.IsNull(this.tableDashboardDateOptions.DateModifiedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateModifiedNull() {
                this[this.tableDashboardDateOptions.DateModifiedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DashboardSelectedTotalsRow[] GetDashboardSelectedTotalsRows() {
                if ((this.Table.ChildRelations["DashboardSelectedTotals_DashboardDateOptions"] == null)) {
                    return new DashboardSelectedTotalsRow[0];
                }
                else {
                    return ((DashboardSelectedTotalsRow[])(base.GetChildRows(this.Table.ChildRelations["DashboardSelectedTotals_DashboardDateOptions"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DashboardSelectedTrendsRow[] GetDashboardSelectedTrendsRows() {
                if ((this.Table.ChildRelations["DashboardDateOptions_DashboardSelectedTrends"] == null)) {
                    return new DashboardSelectedTrendsRow[0];
                }
                else {
                    return ((DashboardSelectedTrendsRow[])(base.GetChildRows(this.Table.ChildRelations["DashboardDateOptions_DashboardSelectedTrends"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DashboardSelectedWarningsRow[] GetDashboardSelectedWarningsRows() {
                if ((this.Table.ChildRelations["DashboardDateOptions_DashboardSelectedWarnings"] == null)) {
                    return new DashboardSelectedWarningsRow[0];
                }
                else {
                    return ((DashboardSelectedWarningsRow[])(base.GetChildRows(this.Table.ChildRelations["DashboardDateOptions_DashboardSelectedWarnings"])));
                }
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DashboardSelectedTrendsRow : global::System.Data.DataRow {
            
            private DashboardSelectedTrendsDataTable tableDashboardSelectedTrends;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DashboardSelectedTrendsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDashboardSelectedTrends = ((DashboardSelectedTrendsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ID {
                get {
                    return ((global::System.Guid)(this[this.tableDashboardSelectedTrends.IDColumn]));
                }
                set {
                    this[this.tableDashboardSelectedTrends.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string TrendReportName {
                get {
                    try {
                        return ((string)(this[this.tableDashboardSelectedTrends.TrendReportNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TrendReportName\' in table \'DashboardSelectedTrends\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedTrends.TrendReportNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Numeric {
                get {
                    try {
                        return ((bool)(this[this.tableDashboardSelectedTrends.NumericColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Numeric\' in table \'DashboardSelectedTrends\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedTrends.NumericColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Currency {
                get {
                    try {
                        return ((bool)(this[this.tableDashboardSelectedTrends.CurrencyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Currency\' in table \'DashboardSelectedTrends\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedTrends.CurrencyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ProfilesId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableDashboardSelectedTrends.ProfilesIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProfilesId\' in table \'DashboardSelectedTrends\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedTrends.ProfilesIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateFrom {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardSelectedTrends.DateFromColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateFrom\' in table \'DashboardSelectedTrends\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedTrends.DateFromColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateTo {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardSelectedTrends.DateToColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateTo\' in table \'DashboardSelectedTrends\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedTrends.DateToColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid DateOptionsId {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableDashboardSelectedTrends.DateOptionsIdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateOptionsId\' in table \'DashboardSelectedTrends\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedTrends.DateOptionsIdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateCreated {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardSelectedTrends.DateCreatedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateCreated\' in table \'DashboardSelectedTrends\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedTrends.DateCreatedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime DateModified {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDashboardSelectedTrends.DateModifiedColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateModified\' in table \'DashboardSelectedTrends\' is DBNul" +
                                "l.", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedTrends.DateModifiedColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DashboardDateOptionsRow DashboardDateOptionsRow {
                get {
                    return ((DashboardDateOptionsRow)(this.GetParentRow(this.Table.ParentRelations["DashboardDateOptions_DashboardSelectedTrends"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["DashboardDateOptions_DashboardSelectedTrends"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTrendReportNameNull() {
                return this.IsNull(this.tableDashboardSelectedTrends.TrendReportNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTrendReportNameNull() {
                this[this.tableDashboardSelectedTrends.TrendReportNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNumericNull() {
                return this.IsNull(this.tableDashboardSelectedTrends.NumericColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNumericNull() {
                this[this.tableDashboardSelectedTrends.NumericColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCurrencyNull() {
                return this.IsNull(this.tableDashboardSelectedTrends.CurrencyColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCurrencyNull() {
                this[this.tableDashboardSelectedTrends.CurrencyColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProfilesIdNull() {
                return this.IsNull(this.tableDashboardSelectedTrends.ProfilesIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProfilesIdNull() {
                this[this.tableDashboardSelectedTrends.ProfilesIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateFromNull() {
                return this.IsNull(this.tableDashboardSelectedTrends.DateFromColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateFromNull() {
                this[this.tableDashboardSelectedTrends.DateFromColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateToNull() {
                return this.IsNull(this.tableDashboardSelectedTrends.DateToColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateToNull() {
                this[this.tableDashboardSelectedTrends.DateToColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateOptionsIdNull() {
                return this.IsNull(this.tableDashboardSelectedTrends.DateOptionsIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateOptionsIdNull() {
                this[this.tableDashboardSelectedTrends.DateOptionsIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateCreatedNull() {
                return this.IsNull(this.tableDashboardSelectedTrends.DateCreatedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateCreatedNull() {
                this[this.tableDashboardSelectedTrends.DateCreatedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateModifiedNull() {
                return this.IsNull(this.tableDashboardSelectedTrends.DateModifiedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateModifiedNull() {
                this[this.tableDashboardSelectedTrends.DateModifiedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DashboardTrendsToAvailableTrendsAndTotalsRow[] GetDashboardTrendsToAvailableTrendsAndTotalsRows() {
                if ((this.Table.ChildRelations["DashboardSelectedTrends_DashboardTrendsToAvailableTrendsAndTotals"] == null)) {
                    return new DashboardTrendsToAvailableTrendsAndTotalsRow[0];
                }
                else {
                    return ((DashboardTrendsToAvailableTrendsAndTotalsRow[])(base.GetChildRows(this.Table.ChildRelations["DashboardSelectedTrends_DashboardTrendsToAvailableTrendsAndTotals"])));
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DashboardTotalsToAvailableTrendsAndTotalsRow : global::System.Data.DataRow {
            
            private DashboardTotalsToAvailableTrendsAndTotalsDataTable tableDashboardTotalsToAvailableTrendsAndTotals;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DashboardTotalsToAvailableTrendsAndTotalsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDashboardTotalsToAvailableTrendsAndTotals = ((DashboardTotalsToAvailableTrendsAndTotalsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ID {
                get {
                    return ((global::System.Guid)(this[this.tableDashboardTotalsToAvailableTrendsAndTotals.IDColumn]));
                }
                set {
                    this[this.tableDashboardTotalsToAvailableTrendsAndTotals.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid SelectedTotalsID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableDashboardTotalsToAvailableTrendsAndTotals.SelectedTotalsIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SelectedTotalsID\' in table \'DashboardTotalsToAvailableTren" +
                                "dsAndTotals\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardTotalsToAvailableTrendsAndTotals.SelectedTotalsIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ProfileID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableDashboardTotalsToAvailableTrendsAndTotals.ProfileIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProfileID\' in table \'DashboardTotalsToAvailableTrendsAndTo" +
                                "tals\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardTotalsToAvailableTrendsAndTotals.ProfileIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid AvailableTrendsAndTotalsID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableDashboardTotalsToAvailableTrendsAndTotals.AvailableTrendsAndTotalsIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AvailableTrendsAndTotalsID\' in table \'DashboardTotalsToA" +
                                "vailableTrendsAndTotals\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardTotalsToAvailableTrendsAndTotals.AvailableTrendsAndTotalsIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DashboardAvailableTrendsAndTotalsRow DashboardAvailableTrendsAndTotalsRow {
                get {
                    return ((DashboardAvailableTrendsAndTotalsRow)(this.GetParentRow(this.Table.ParentRelations["DashboardAvailableTrendsAndTotals_DashboardTotalsToAvailableTrendsAndTot" +
                            "als"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["DashboardAvailableTrendsAndTotals_DashboardTotalsToAvailableTrendsAndTot" +
                            "als"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DashboardSelectedTotalsRow DashboardSelectedTotalsRow {
                get {
                    return ((DashboardSelectedTotalsRow)(this.GetParentRow(this.Table.ParentRelations["DashboardSelectedTotals_DashboardTotalsToAvailableTrendsAndTotals"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["DashboardSelectedTotals_DashboardTotalsToAvailableTrendsAndTotals"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DashboardProfilesRow DashboardProfilesRow {
                get {
                    return ((DashboardProfilesRow)(this.GetParentRow(this.Table.ParentRelations["DashboardProfiles_DashboardTotalsToAvailableTrendsAndTotals"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["DashboardProfiles_DashboardTotalsToAvailableTrendsAndTotals"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSelectedTotalsIDNull() {
                return this.IsNull(this.tableDashboardTotalsToAvailableTrendsAndTotals.SelectedTotalsIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSelectedTotalsIDNull() {
                this[this.tableDashboardTotalsToAvailableTrendsAndTotals.SelectedTotalsIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProfileIDNull() {
                return this.IsNull(this.tableDashboardTotalsToAvailableTrendsAndTotals.ProfileIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProfileIDNull() {
                this[this.tableDashboardTotalsToAvailableTrendsAndTotals.ProfileIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAvailableTrendsAndTotalsIDNull() {
                return this.IsNull(this.tableDashboardTotalsToAvailableTrendsAndTotals.AvailableTrendsAndTotalsIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAvailableTrendsAndTotalsIDNull() {
                this[this.tableDashboardTotalsToAvailableTrendsAndTotals.AvailableTrendsAndTotalsIDColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class DashboardTrendsToAvailableTrendsAndTotalsRow : global::System.Data.DataRow {
            
            private DashboardTrendsToAvailableTrendsAndTotalsDataTable tableDashboardTrendsToAvailableTrendsAndTotals;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DashboardTrendsToAvailableTrendsAndTotalsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDashboardTrendsToAvailableTrendsAndTotals = ((DashboardTrendsToAvailableTrendsAndTotalsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ID {
                get {
                    return ((global::System.Guid)(this[this.tableDashboardTrendsToAvailableTrendsAndTotals.IDColumn]));
                }
                set {
                    this[this.tableDashboardTrendsToAvailableTrendsAndTotals.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid SelectedTrendsID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableDashboardTrendsToAvailableTrendsAndTotals.SelectedTrendsIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SelectedTrendsID\' in table \'DashboardTrendsToAvailableTren" +
                                "dsAndTotals\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardTrendsToAvailableTrendsAndTotals.SelectedTrendsIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid ProfileID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableDashboardTrendsToAvailableTrendsAndTotals.ProfileIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ProfileID\' in table \'DashboardTrendsToAvailableTrendsAndTo" +
                                "tals\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardTrendsToAvailableTrendsAndTotals.ProfileIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid AvailableTrendsAndTotalsID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableDashboardTrendsToAvailableTrendsAndTotals.AvailableTrendsAndTotalsIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'AvailableTrendsAndTotalsID\' in table \'DashboardTrendsToA" +
                                "vailableTrendsAndTotals\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardTrendsToAvailableTrendsAndTotals.AvailableTrendsAndTotalsIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DashboardAvailableTrendsAndTotalsRow DashboardAvailableTrendsAndTotalsRow {
                get {
                    return ((DashboardAvailableTrendsAndTotalsRow)(this.GetParentRow(this.Table.ParentRelations["DashboardAvailableTrendsAndTotals_DashboardTrendsToAvailableTrendsAndTot" +
                            "als"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["DashboardAvailableTrendsAndTotals_DashboardTrendsToAvailableTrendsAndTot" +
                            "als"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DashboardSelectedTrendsRow DashboardSelectedTrendsRow {
                get {
                    return ((DashboardSelectedTrendsRow)(this.GetParentRow(this.Table.ParentRelations["DashboardSelectedTrends_DashboardTrendsToAvailableTrendsAndTotals"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["DashboardSelectedTrends_DashboardTrendsToAvailableTrendsAndTotals"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DashboardProfilesRow DashboardProfilesRow {
                get {
                    return ((DashboardProfilesRow)(this.GetParentRow(this.Table.ParentRelations["DashboardProfiles_DashboardTrendsToAvailableTrendsAndTotals"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["DashboardProfiles_DashboardTrendsToAvailableTrendsAndTotals"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSelectedTrendsIDNull() {
                return this.IsNull(this.tableDashboardTrendsToAvailableTrendsAndTotals.SelectedTrendsIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSelectedTrendsIDNull() {
                this[this.tableDashboardTrendsToAvailableTrendsAndTotals.SelectedTrendsIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsProfileIDNull() {
                return this.IsNull(this.tableDashboardTrendsToAvailableTrendsAndTotals.ProfileIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetProfileIDNull() {
                this[this.tableDashboardTrendsToAvailableTrendsAndTotals.ProfileIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAvailableTrendsAndTotalsIDNull() {
                return this.IsNull(this.tableDashboardTrendsToAvailableTrendsAndTotals.AvailableTrendsAndTotalsIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAvailableTrendsAndTotalsIDNull() {
                this[this.tableDashboardTrendsToAvailableTrendsAndTotals.AvailableTrendsAndTotalsIDColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class DashboardSelectedWarningsRow : global::System.Data.DataRow {
            
            private DashboardSelectedWarningsDataTable tableDashboardSelectedWarnings;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal DashboardSelectedWarningsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDashboardSelectedWarnings = ((DashboardSelectedWarningsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Guid ID {
                get {
                    return ((global::System.Guid)(this[this.tableDashboardSelectedWarnings.IDColumn]));
                }
                set {
                    this[this.tableDashboardSelectedWarnings.IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WarningName {
                get {
                    try {
                        return ((string)(this[this.tableDashboardSelectedWarnings.WarningNameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WarningName\' in table \'DashboardSelectedWarnings\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedWarnings.WarningNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Comparison {
                get {
                    try {
                        return ((string)(this[this.tableDashboardSelectedWarnings.ComparisonColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Comparison\' in table \'DashboardSelectedWarnings\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedWarnings.ComparisonColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public decimal Value {
                get {
                    try {
                        return ((decimal)(this[this.tableDashboardSelectedWarnings.ValueColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Value\' in table \'DashboardSelectedWarnings\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedWarnings.ValueColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid DateOptionsID {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tableDashboardSelectedWarnings.DateOptionsIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DateOptionsID\' in table \'DashboardSelectedWarnings\' is D" +
                                "BNull.", e);
                    }
                }
                set {
                    this[this.tableDashboardSelectedWarnings.DateOptionsIDColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591

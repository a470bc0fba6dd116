namespace BelriBex.PayerManagement.DataSets {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public partial class QuaderoPayersDataSet : global::System.Data.DataSet, IPayersDataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DNSystem.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EDIPayerFlagsRow : global::System.Data.DataRow {
            
            private EDIPayerFlagsDataTable tableEDIPayerFlags;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EDIPayerFlagsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableEDIPayerFlags = ((EDIPayerFlagsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PayerFlagID {
                get {
                    try {
                        return ((int)(this[this.tableEDIPayerFlags.PayerFlagIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PayerFlagID\' in table \'EDIPayerFlags\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIPayerFlags.PayerFlagIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PayerDetailID {
                get {
                    try {
                        return ((int)(this[this.tableEDIPayerFlags.PayerDetailIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PayerDetailID\' in table \'EDIPayerFlags\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIPayerFlags.PayerDetailIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FlagID {
                get {
                    try {
                        return ((int)(this[this.tableEDIPayerFlags.FlagIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FlagID\' in table \'EDIPayerFlags\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIPayerFlags.FlagIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPayerFlagIDNull() {
                return this.IsNull(this.tableEDIPayerFlags.PayerFlagIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPayerFlagIDNull() {
                this[this.tableEDIPayerFlags.PayerFlagIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPayerDetailIDNull() {
                return this.IsNull(this.tableEDIPayerFlags.PayerDetailIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPayerDetailIDNull() {
                this[this.tableEDIPayerFlags.PayerDetailIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFlagIDNull() {
                return this.IsNull(this.tableEDIPayerFlags.FlagIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFlagIDNull() {
                this[this.tableEDIPayerFlags.FlagIDColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DNSystem.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EDIPayerRegionsRow : global::System.Data.DataRow {
            
            private EDIPayerRegionsDataTable tableEDIPayerRegions;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EDIPayerRegionsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableEDIPayerRegions = ((EDIPayerRegionsDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PayerRegionID {
                get {
                    try {
                        return ((int)(this[this.tableEDIPayerRegions.PayerRegionIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PayerRegionID\' in table \'EDIPayerRegions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIPayerRegions.PayerRegionIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PayerID {
                get {
                    try {
                        return ((string)(this[this.tableEDIPayerRegions.PayerIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PayerID\' in table \'EDIPayerRegions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIPayerRegions.PayerIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RegionID {
                get {
                    try {
                        return ((int)(this[this.tableEDIPayerRegions.RegionIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RegionID\' in table \'EDIPayerRegions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIPayerRegions.RegionIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPayerRegionIDNull() {
                return this.IsNull(this.tableEDIPayerRegions.PayerRegionIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPayerRegionIDNull() {
                this[this.tableEDIPayerRegions.PayerRegionIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPayerIDNull() {
                return this.IsNull(this.tableEDIPayerRegions.PayerIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPayerIDNull() {
                this[this.tableEDIPayerRegions.PayerIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRegionIDNull() {
                return this.IsNull(this.tableEDIPayerRegions.RegionIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRegionIDNull() {
                this[this.tableEDIPayerRegions.RegionIDColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DNSystem.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EDIPayerVersionRow : global::System.Data.DataRow {
            
            private EDIPayerVersionDataTable tableEDIPayerVersion;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EDIPayerVersionRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableEDIPayerVersion = ((EDIPayerVersionDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int VersionNumber {
                get {
                    try {
                        return ((int)(this[this.tableEDIPayerVersion.VersionNumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VersionNumber\' in table \'EDIPayerVersion\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIPayerVersion.VersionNumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.DateTime VersionDate {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableEDIPayerVersion.VersionDateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VersionDate\' in table \'EDIPayerVersion\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIPayerVersion.VersionDateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVersionNumberNull() {
                return this.IsNull(this.tableEDIPayerVersion.VersionNumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVersionNumberNull() {
                this[this.tableEDIPayerVersion.VersionNumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVersionDateNull() {
                return this.IsNull(this.tableEDIPayerVersion.VersionDateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVersionDateNull() {
                this[this.tableEDIPayerVersion.VersionDateColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DNSystem.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EDIPayers14RowChangeEvent : global::System.EventArgs {
            
            private EDIPayers14Row eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EDIPayers14RowChangeEvent(EDIPayers14Row row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EDIPayers14Row Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }

        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DNSystem.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EDIReceiversRowChangeEvent : global::System.EventArgs {
            
            private EDIReceiversRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EDIReceiversRowChangeEvent(EDIReceiversRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EDIReceiversRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DNSystem.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EDIRegionsRowChangeEvent : global::System.EventArgs {
            
            private EDIRegionsRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EDIRegionsRowChangeEvent(EDIRegionsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EDIRegionsRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DNSystem.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EDIServicesRowChangeEvent : global::System.EventArgs {
            
            private EDIServicesRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EDIServicesRowChangeEvent(EDIServicesRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EDIServicesRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DNSystem.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EDIFlagsRowChangeEvent : global::System.EventArgs {
            
            private EDIFlagsRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EDIFlagsRowChangeEvent(EDIFlagsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EDIFlagsRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DNSystem.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EDIPayerReceiversRowChangeEvent : global::System.EventArgs {
            
            private EDIPayerReceiversRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EDIPayerReceiversRowChangeEvent(EDIPayerReceiversRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EDIPayerReceiversRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DNSystem.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EDIPayerDetailsRowChangeEvent : global::System.EventArgs {
            
            private EDIPayerDetailsRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EDIPayerDetailsRowChangeEvent(EDIPayerDetailsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EDIPayerDetailsRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DNSystem.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EDIPayerFlagsRowChangeEvent : global::System.EventArgs {
            
            private EDIPayerFlagsRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EDIPayerFlagsRowChangeEvent(EDIPayerFlagsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EDIPayerFlagsRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DNSystem.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EDIPayerRegionsRowChangeEvent : global::System.EventArgs {
            
            private EDIPayerRegionsRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EDIPayerRegionsRowChangeEvent(EDIPayerRegionsRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EDIPayerRegionsRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DNSystem.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EDIPayerVersionRowChangeEvent : global::System.EventArgs {
            
            private EDIPayerVersionRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EDIPayerVersionRowChangeEvent(EDIPayerVersionRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public EDIPayerVersionRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        public delegate void EDIFlagsRowChangeEventHandler(object sender, EDIFlagsRowChangeEvent e);
        
        public delegate void EDIPayerDetailsRowChangeEventHandler(object sender, EDIPayerDetailsRowChangeEvent e);
        
        public delegate void EDIPayerFlagsRowChangeEventHandler(object sender, EDIPayerFlagsRowChangeEvent e);
        
        public delegate void EDIPayerReceiversRowChangeEventHandler(object sender, EDIPayerReceiversRowChangeEvent e);
        
        public delegate void EDIPayerRegionsRowChangeEventHandler(object sender, EDIPayerRegionsRowChangeEvent e);
        
        public delegate void EDIPayerVersionRowChangeEventHandler(object sender, EDIPayerVersionRowChangeEvent e);
        
        public delegate void EDIPayers14RowChangeEventHandler(object sender, EDIPayers14RowChangeEvent e);
        
        public delegate void EDIReceiversRowChangeEventHandler(object sender, EDIReceiversRowChangeEvent e);
        
        public delegate void EDIRegionsRowChangeEventHandler(object sender, EDIRegionsRowChangeEvent e);
        
        public delegate void EDIServicesRowChangeEventHandler(object sender, EDIServicesRowChangeEvent e);
    }
}

#pragma warning restore 1591

#pragma warning disable 1591

namespace BelriBex.PayerManagement.DataSets {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuaderoPayersDataSet : global::System.Data.DataSet, IPayersDataSet {
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class EDIPayerVersionDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.EDIPayerVersionRowDeleting != null)) {
                    this.EDIPayerVersionRowDeleting(this, new EDIPayerVersionRowChangeEvent(((EDIPayerVersionRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveEDIPayerVersionRow(EDIPayerVersionRow row) {
                this.Rows.Remove(row);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                QuaderoPayersDataSet ds = new QuaderoPayersDataSet();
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
                attribute2.FixedValue = "EDIPayerVersionDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EDIPayers14Row : global::System.Data.DataRow {

            private EDIPayers14DataTable tableEDIPayers14;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EDIPayers14Row(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableEDIPayers14 = ((EDIPayers14DataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PayerID {
                get {
                    try {
                        return ((string)(this[this.tableEDIPayers14.PayerIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PayerID\' in table \'EDIPayers14\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIPayers14.PayerIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPayerIDNull() {
                return this.IsNull(this.tableEDIPayers14.PayerIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPayerIDNull() {
                this[this.tableEDIPayers14.PayerIDColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EDIReceiversRow : global::System.Data.DataRow {

            private EDIReceiversDataTable tableEDIReceivers;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EDIReceiversRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableEDIReceivers = ((EDIReceiversDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ReceiverID {
                get {
                    try {
                        return ((int)(this[this.tableEDIReceivers.ReceiverIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReceiverID\' in table \'EDIReceivers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIReceivers.ReceiverIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableEDIReceivers.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'EDIReceivers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIReceivers.DescriptionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ServerURL {
                get {
                    try {
                        return ((string)(this[this.tableEDIReceivers.ServerURLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ServerURL\' in table \'EDIReceivers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIReceivers.ServerURLColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CertificateFile {
                get {
                    try {
                        return ((string)(this[this.tableEDIReceivers.CertificateFileColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CertificateFile\' in table \'EDIReceivers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIReceivers.CertificateFileColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LoginUsername {
                get {
                    try {
                        return ((string)(this[this.tableEDIReceivers.LoginUsernameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LoginUsername\' in table \'EDIReceivers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIReceivers.LoginUsernameColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string LoginPassword {
                get {
                    try {
                        return ((string)(this[this.tableEDIReceivers.LoginPasswordColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LoginPassword\' in table \'EDIReceivers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIReceivers.LoginPasswordColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ReceiverCode {
                get {
                    try {
                        return ((string)(this[this.tableEDIReceivers.ReceiverCodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReceiverCode\' in table \'EDIReceivers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIReceivers.ReceiverCodeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IsProduction {
                get {
                    try {
                        return ((int)(this[this.tableEDIReceivers.IsProductionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsProduction\' in table \'EDIReceivers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIReceivers.IsProductionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReceiverIDNull() {
                return this.IsNull(this.tableEDIReceivers.ReceiverIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReceiverIDNull() {
                this[this.tableEDIReceivers.ReceiverIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableEDIReceivers.DescriptionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableEDIReceivers.DescriptionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsServerURLNull() {
                return this.IsNull(this.tableEDIReceivers.ServerURLColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetServerURLNull() {
                this[this.tableEDIReceivers.ServerURLColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCertificateFileNull() {
                return this.IsNull(this.tableEDIReceivers.CertificateFileColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCertificateFileNull() {
                this[this.tableEDIReceivers.CertificateFileColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLoginUsernameNull() {
                return this.IsNull(this.tableEDIReceivers.LoginUsernameColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLoginUsernameNull() {
                this[this.tableEDIReceivers.LoginUsernameColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLoginPasswordNull() {
                return this.IsNull(this.tableEDIReceivers.LoginPasswordColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLoginPasswordNull() {
                this[this.tableEDIReceivers.LoginPasswordColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReceiverCodeNull() {
                return this.IsNull(this.tableEDIReceivers.ReceiverCodeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReceiverCodeNull() {
                this[this.tableEDIReceivers.ReceiverCodeColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsProductionNull() {
                return this.IsNull(this.tableEDIReceivers.IsProductionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsProductionNull() {
                this[this.tableEDIReceivers.IsProductionColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EDIRegionsRow : global::System.Data.DataRow {

            private EDIRegionsDataTable tableEDIRegions;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EDIRegionsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableEDIRegions = ((EDIRegionsDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int RegionID {
                get {
                    try {
                        return ((int)(this[this.tableEDIRegions.RegionIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RegionID\' in table \'EDIRegions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIRegions.RegionIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableEDIRegions.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'EDIRegions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIRegions.DescriptionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Abbreviation {
                get {
                    try {
                        return ((string)(this[this.tableEDIRegions.AbbreviationColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Abbreviation\' in table \'EDIRegions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIRegions.AbbreviationColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int IsState {
                get {
                    try {
                        return ((int)(this[this.tableEDIRegions.IsStateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'IsState\' in table \'EDIRegions\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIRegions.IsStateColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRegionIDNull() {
                return this.IsNull(this.tableEDIRegions.RegionIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRegionIDNull() {
                this[this.tableEDIRegions.RegionIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableEDIRegions.DescriptionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableEDIRegions.DescriptionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAbbreviationNull() {
                return this.IsNull(this.tableEDIRegions.AbbreviationColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAbbreviationNull() {
                this[this.tableEDIRegions.AbbreviationColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsStateNull() {
                return this.IsNull(this.tableEDIRegions.IsStateColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsStateNull() {
                this[this.tableEDIRegions.IsStateColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EDIServicesRow : global::System.Data.DataRow {

            private EDIServicesDataTable tableEDIServices;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EDIServicesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableEDIServices = ((EDIServicesDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ServiceID {
                get {
                    try {
                        return ((int)(this[this.tableEDIServices.ServiceIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ServiceID\' in table \'EDIServices\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIServices.ServiceIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableEDIServices.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'EDIServices\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIServices.DescriptionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Code {
                get {
                    try {
                        return ((string)(this[this.tableEDIServices.CodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Code\' in table \'EDIServices\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIServices.CodeColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsServiceIDNull() {
                return this.IsNull(this.tableEDIServices.ServiceIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetServiceIDNull() {
                this[this.tableEDIServices.ServiceIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableEDIServices.DescriptionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableEDIServices.DescriptionColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCodeNull() {
                return this.IsNull(this.tableEDIServices.CodeColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCodeNull() {
                this[this.tableEDIServices.CodeColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EDIFlagsRow : global::System.Data.DataRow {

            private EDIFlagsDataTable tableEDIFlags;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EDIFlagsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableEDIFlags = ((EDIFlagsDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int FlagID {
                get {
                    try {
                        return ((int)(this[this.tableEDIFlags.FlagIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FlagID\' in table \'EDIFlags\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIFlags.FlagIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Description {
                get {
                    try {
                        return ((string)(this[this.tableEDIFlags.DescriptionColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Description\' in table \'EDIFlags\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIFlags.DescriptionColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFlagIDNull() {
                return this.IsNull(this.tableEDIFlags.FlagIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFlagIDNull() {
                this[this.tableEDIFlags.FlagIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescriptionNull() {
                return this.IsNull(this.tableEDIFlags.DescriptionColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescriptionNull() {
                this[this.tableEDIFlags.DescriptionColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EDIPayerReceiversRow : global::System.Data.DataRow {

            private EDIPayerReceiversDataTable tableEDIPayerReceivers;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EDIPayerReceiversRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableEDIPayerReceivers = ((EDIPayerReceiversDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PayerReceiverID {
                get {
                    try {
                        return ((int)(this[this.tableEDIPayerReceivers.PayerReceiverIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PayerReceiverID\' in table \'EDIPayerReceivers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIPayerReceivers.PayerReceiverIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PayerID {
                get {
                    try {
                        return ((string)(this[this.tableEDIPayerReceivers.PayerIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PayerID\' in table \'EDIPayerReceivers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIPayerReceivers.PayerIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ReceiverID {
                get {
                    try {
                        return ((int)(this[this.tableEDIPayerReceivers.ReceiverIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ReceiverID\' in table \'EDIPayerReceivers\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIPayerReceivers.ReceiverIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPayerReceiverIDNull() {
                return this.IsNull(this.tableEDIPayerReceivers.PayerReceiverIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPayerReceiverIDNull() {
                this[this.tableEDIPayerReceivers.PayerReceiverIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPayerIDNull() {
                return this.IsNull(this.tableEDIPayerReceivers.PayerIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPayerIDNull() {
                this[this.tableEDIPayerReceivers.PayerIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReceiverIDNull() {
                return this.IsNull(this.tableEDIPayerReceivers.ReceiverIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReceiverIDNull() {
                this[this.tableEDIPayerReceivers.ReceiverIDColumn] = global::System.Convert.DBNull;
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EDIPayerDetailsRow : global::System.Data.DataRow {

            private EDIPayerDetailsDataTable tableEDIPayerDetails;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal EDIPayerDetailsRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableEDIPayerDetails = ((EDIPayerDetailsDataTable)(this.Table));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PayerDetailID {
                get {
                    try {
                        return ((int)(this[this.tableEDIPayerDetails.PayerDetailIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PayerDetailID\' in table \'EDIPayerDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIPayerDetails.PayerDetailIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PayerReceiverID {
                get {
                    try {
                        return ((int)(this[this.tableEDIPayerDetails.PayerReceiverIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PayerReceiverID\' in table \'EDIPayerDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIPayerDetails.PayerReceiverIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int ServiceID {
                get {
                    try {
                        return ((int)(this[this.tableEDIPayerDetails.ServiceIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ServiceID\' in table \'EDIPayerDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIPayerDetails.ServiceIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int PayerTypeID {
                get {
                    try {
                        return ((int)(this[this.tableEDIPayerDetails.PayerTypeIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PayerTypeID\' in table \'EDIPayerDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIPayerDetails.PayerTypeIDColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Desc {
                get {
                    try {
                        return ((string)(this[this.tableEDIPayerDetails.DescColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Desc\' in table \'EDIPayerDetails\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableEDIPayerDetails.DescColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPayerDetailIDNull() {
                return this.IsNull(this.tableEDIPayerDetails.PayerDetailIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPayerDetailIDNull() {
                this[this.tableEDIPayerDetails.PayerDetailIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPayerReceiverIDNull() {
                return this.IsNull(this.tableEDIPayerDetails.PayerReceiverIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPayerReceiverIDNull() {
                this[this.tableEDIPayerDetails.PayerReceiverIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsServiceIDNull() {
                return this.IsNull(this.tableEDIPayerDetails.ServiceIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetServiceIDNull() {
                this[this.tableEDIPayerDetails.ServiceIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPayerTypeIDNull() {
                return this.IsNull(this.tableEDIPayerDetails.PayerTypeIDColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPayerTypeIDNull() {
                this[this.tableEDIPayerDetails.PayerTypeIDColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDescNull() {
                return this.IsNull(this.tableEDIPayerDetails.DescColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDescNull() {
                this[this.tableEDIPayerDetails.DescColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591

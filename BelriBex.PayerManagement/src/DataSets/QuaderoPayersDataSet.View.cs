/*
 * Defines typed DataTable classes for payer version numbers, payer-to-flag links and
 * payer-to-region links, nested inside the QuaderoPayersDataSet class. Each table builds its
 * columns and a unique constraint on its first column in InitClass, and InitVars re-reads those
 * columns by name whenever the base class has rebuilt them, such as after Clone or
 * deserialization. Rows are created through NewRow, which calls the NewRowFromBuilder override, so
 * every row is an instance of the matching typed row class and the casts in the accessors hold.
 * The overridden row-event hooks call the base hook first, then raise a typed event that carries
 * the cast row and the action. The flag and region tables also describe themselves to
 * XmlSerializer through GetTypedTableSchema.
 */
namespace BelriBex.PayerManagement.DataSets {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class QuaderoPayersDataSet : global::System.Data.DataSet, IPayersDataSet
    {
        [global::System.Serializable()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class EDIPayerVersionDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Every typed accessor reads these column fields, so they must point at columns in
            /// this instance's own Columns collection. InitClass sets them when it creates the
            /// columns, and InitVars sets them by looking each column up by name.
            /// </summary>
            private global::System.Data.DataColumn columnVersionNumber;
            
            private global::System.Data.DataColumn columnVersionDate;

            /// <summary>
            /// TableName is assigned before InitClass runs, so the columns and the constraint are
            /// created on a table that already has its final name. Column setup is bracketed by
            /// BeginInit and EndInit.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public EDIPayerVersionDataTable() {
                this.TableName = "EDIPayerVersion";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies only the table-level settings of another table, not its columns or rows, so
            /// the column fields stay null here. CaseSensitive, Locale and Namespace are copied
            /// only when they differ from the source table's DataSet, which means the source must
            /// belong to a DataSet. Locales are compared by their string names, for example "en-US"
            /// against "en-US".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal EDIPayerVersionDataTable(global::System.Data.DataTable table) {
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
            
            /// <summary>
            /// The base constructor restores the columns from the serialized data and does not call
            /// InitClass, so InitVars is needed to bind the column fields to the restored columns
            /// by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected EDIPayerVersionDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            /// <summary>
            /// Returns the field set by InitClass or InitVars; it is null on a table made by the
            /// copy constructor until InitVars runs.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn VersionNumberColumn {
                get {
                    return this.columnVersionNumber;
                }
            }						
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn VersionDateColumn {
                get {
                    return this.columnVersionDate;
                }
            }					

            /// <summary>
            /// Counts every row held in Rows, whatever its RowState. A row marked deleted but not
            /// yet accepted is still counted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }					

            /// <summary>
            /// Reads by position in Rows and casts the result to the typed row. The cast holds
            /// because NewRowFromBuilder makes every row of this table. An index outside 0 to
            /// Count-1 throws from the underlying Rows collection.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public EDIPayerVersionRow this[int index] {
                get {
                    return ((EDIPayerVersionRow)(this.Rows[index]));
                }
            }								

            /// <summary>
            /// These typed events are raised by the OnRow... overrides below, each time after the
            /// base DataTable event has fired.
            /// </summary>
            public event EDIPayerVersionRowChangeEventHandler EDIPayerVersionRowChanging;

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
            public event EDIPayerVersionRowChangeEventHandler EDIPayerVersionRowChanged;

            public event EDIPayerVersionRowChangeEventHandler EDIPayerVersionRowDeleting;

            public event EDIPayerVersionRowChangeEventHandler EDIPayerVersionRowDeleted;

            /// <summary>
            /// The row should come from NewEDIPayerVersionRow on this table. A row that already
            /// belongs to another table is rejected by Rows.Add, and the unique VersionNumber
            /// constraint is checked at this point.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddEDIPayerVersionRow(EDIPayerVersionRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Builds the row in two steps. NewRow creates a detached typed row, and ItemArray
            /// fills it. Only Rows.Add attaches it, so a row whose VersionNumber is a duplicate is
            /// never added. For example, calling (3, date) while a row with VersionNumber 3 exists
            /// fails in Rows.Add.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public EDIPayerVersionRow AddEDIPayerVersionRow(int VersionNumber, System.DateTime VersionDate) {
                EDIPayerVersionRow rowEDIPayerVersionRow = ((EDIPayerVersionRow)(this.NewRow()));
                // The values are matched to columns by position, so this order must follow the
                // order in which InitClass adds the columns: VersionNumber, then VersionDate.
                object[] columnValuesArray = new object[] {
                        VersionNumber,
                        VersionDate};
                rowEDIPayerVersionRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowEDIPayerVersionRow);
                return rowEDIPayerVersionRow;
            }

            /// <summary>
            /// Enumerates Rows directly, so the items are the typed row objects. Each item has to
            /// be cast by the caller, because this is the non-generic IEnumerator.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// The base Clone copies the schema into an instance obtained from CreateInstance.
            /// InitVars then rebinds the column fields to the columns that the clone actually
            /// holds, so the typed column properties of the clone refer to its own columns.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::System.Data.DataTable Clone() {
                EDIPayerVersionDataTable cln = ((EDIPayerVersionDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            /// <summary>
            /// Lets base operations such as Clone create this typed class instead of a plain
            /// DataTable. The cast in Clone depends on this.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new EDIPayerVersionDataTable();
            }
            
            /// <summary>
            /// Looks the columns up by name, so the names here must match the names given in
            /// InitClass exactly. A column that is not found leaves its field null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal void InitVars() {
                this.columnVersionNumber = base.Columns["VersionNumber"];
                this.columnVersionDate = base.Columns["VersionDate"];
            }

            /// <summary>
            /// Creates the schema: an int VersionNumber and a DateTime VersionDate, each mapped as
            /// an XML element, plus a uniqueness rule on VersionNumber.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            private void InitClass() {
                this.columnVersionNumber = new global::System.Data.DataColumn("VersionNumber", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVersionNumber);
                this.columnVersionDate = new global::System.Data.DataColumn("VersionDate", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVersionDate);
                // The final false argument makes this a plain unique constraint, not a primary
                // key. Adding or editing a row so that two rows share a VersionNumber throws a
                // ConstraintException.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnVersionNumber}, false));
                this.columnVersionNumber.Unique = true;
            }

            /// <summary>
            /// The returned row is detached. It has no place in Rows and no constraint checks run
            /// on it until it is passed to AddEDIPayerVersionRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public EDIPayerVersionRow NewEDIPayerVersionRow() {
                return ((EDIPayerVersionRow)(this.NewRow()));
            }

            /// <summary>
            /// DataTable.NewRow calls this hook, so every row this table creates is an
            /// EDIPayerVersionRow. All the typed casts in this class rely on it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new EDIPayerVersionRow(builder);
            }

            /// <summary>
            /// Reports the typed row class to the base DataTable so that the rows it builds match
            /// the class made by NewRowFromBuilder.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Type GetRowType() {
                return typeof(EDIPayerVersionRow);
            }

            /// <summary>
            /// The base hook runs first, so listeners on the plain RowChanged event see the change
            /// before typed listeners do. When no typed handler is attached, nothing more happens.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.EDIPayerVersionRowChanged != null)) {
                    this.EDIPayerVersionRowChanged(this, new EDIPayerVersionRowChangeEvent(((EDIPayerVersionRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                // Handlers run before the change is committed. An exception thrown by a handler,
                // typed or plain, stops the change from being applied.
                base.OnRowChanging(e);
                if ((this.EDIPayerVersionRowChanging != null)) {
                    this.EDIPayerVersionRowChanging(this, new EDIPayerVersionRowChangeEvent(((EDIPayerVersionRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.EDIPayerVersionRowDeleted != null)) {
                    this.EDIPayerVersionRowDeleted(this, new EDIPayerVersionRowChangeEvent(((EDIPayerVersionRow)(e.Row)), e.Action));
                }
            }
        }
        public partial class EDIPayerFlagsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {

            /// <summary>
            /// The add and remove accessors are marked Synchronized, so they lock on this table
            /// instance and subscriptions made from different threads cannot lose each other. The
            /// handlers are stored in the ediPayerFlagsRow... delegate fields that the OnRow...
            /// overrides read.
            /// </summary>
            public event EDIPayerFlagsRowChangeEventHandler EDIPayerFlagsRowChanging {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ediPayerFlagsRowChanging += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ediPayerFlagsRowChanging -= value;
                }
            }

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
            public event EDIPayerFlagsRowChangeEventHandler EDIPayerFlagsRowChanged {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ediPayerFlagsRowChanged += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ediPayerFlagsRowChanged -= value;
                }
            }

            public event EDIPayerFlagsRowChangeEventHandler EDIPayerFlagsRowDeleting {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ediPayerFlagsRowDeleting += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ediPayerFlagsRowDeleting -= value;
                }
            }

            public event EDIPayerFlagsRowChangeEventHandler EDIPayerFlagsRowDeleted {
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.ediPayerFlagsRowDeleted += value;
                }
                [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.ediPayerFlagsRowDeleted -= value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddEDIPayerFlagsRow(EDIPayerFlagsRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Works like the version table's add method: the values go in the column order set by
            /// InitClass (PayerFlagID, PayerDetailID, FlagID), and a duplicate PayerFlagID makes
            /// Rows.Add fail, so that row is not added.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public EDIPayerFlagsRow AddEDIPayerFlagsRow(int PayerFlagID, int PayerDetailID, int FlagID) {
                EDIPayerFlagsRow rowEDIPayerFlagsRow = ((EDIPayerFlagsRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        PayerFlagID,
                        PayerDetailID,
                        FlagID};
                rowEDIPayerFlagsRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowEDIPayerFlagsRow);
                return rowEDIPayerFlagsRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            /// <summary>
            /// Same pattern as the other tables: InitVars rebinds the three column fields to the
            /// columns held by the clone.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::System.Data.DataTable Clone() {
                EDIPayerFlagsDataTable cln = ((EDIPayerFlagsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new EDIPayerFlagsDataTable();
            }
            
            /// <summary>
            /// These names must match the ones given in InitClass; the typed accessors of a cloned
            /// or deserialized table depend on this lookup.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal void InitVars() {
                this.columnPayerFlagID = base.Columns["PayerFlagID"];
                this.columnPayerDetailID = base.Columns["PayerDetailID"];
                this.columnFlagID = base.Columns["FlagID"];
            }

            /// <summary>
            /// Three int columns, with PayerFlagID unique, not a primary key. PayerDetailID and
            /// FlagID may repeat across rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            private void InitClass() {
                this.columnPayerFlagID = new global::System.Data.DataColumn("PayerFlagID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPayerFlagID);
                this.columnPayerDetailID = new global::System.Data.DataColumn("PayerDetailID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPayerDetailID);
                this.columnFlagID = new global::System.Data.DataColumn("FlagID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFlagID);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnPayerFlagID}, false));
                this.columnPayerFlagID.Unique = true;
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public EDIPayerFlagsRow NewEDIPayerFlagsRow() {
                return ((EDIPayerFlagsRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new EDIPayerFlagsRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Type GetRowType() {
                return typeof(EDIPayerFlagsRow);
            }

            /// <summary>
            /// Reads the private delegate field that the synchronized event accessors maintain; a
            /// null field means no typed handler is attached.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ediPayerFlagsRowChanged != null)) {
                    this.ediPayerFlagsRowChanged(this, new EDIPayerFlagsRowChangeEvent(((EDIPayerFlagsRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ediPayerFlagsRowChanging != null)) {
                    this.ediPayerFlagsRowChanging(this, new EDIPayerFlagsRowChangeEvent(((EDIPayerFlagsRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ediPayerFlagsRowDeleted != null)) {
                    this.ediPayerFlagsRowDeleted(this, new EDIPayerFlagsRowChangeEvent(((EDIPayerFlagsRow)(e.Row)), e.Action));
                }
            }

            /// <summary>
            /// Raised before a row is marked deleted, after the base RowDeleting event. A handler
            /// that throws stops the deletion.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ediPayerFlagsRowDeleting != null)) {
                    this.ediPayerFlagsRowDeleting(this, new EDIPayerFlagsRowChangeEvent(((EDIPayerFlagsRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove takes the row out of the table at once. Unlike DataRow.Delete, it leaves
            /// no Deleted row behind to be sent as a deletion later.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void RemoveEDIPayerFlagsRow(EDIPayerFlagsRow row) {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// XmlSerializer calls this method, named in the XmlSchemaProvider attribute, to
            /// describe the table type. It adds the whole dataset schema to the set, then returns a
            /// complex type that ends with a sequence of two wildcard elements.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A full QuaderoPayersDataSet is created only so that its schema can be added to
                // the set. The row content itself is described only by the wildcard elements
                // below.
                QuaderoPayersDataSet ds = new QuaderoPayersDataSet();
                xs.Add(ds.GetSchemaSerializable());
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                // Accepts any number of XML Schema elements, zero or more, which carries an inline
                // schema. Lax processing validates them only where a matching declaration is
                // known.
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                // Requires exactly one element from the diffgram namespace: MinOccurs is 1, and
                // MaxOccurs is left at its default of 1. The row data itself travels in this
                // element.
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                // Both attributes have fixed values, the dataset's namespace and the table class
                // name, which tie the XML to this typed table.
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "EDIPayerFlagsDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        /// <summary>
        /// Links a payer, stored as a string key, to a region, stored as an int. PayerRegionID is
        /// the unique column.
        /// </summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class EDIPayerRegionsDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnPayerRegionID;
            
            private global::System.Data.DataColumn columnPayerID;
            
            private global::System.Data.DataColumn columnRegionID;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public EDIPayerRegionsDataTable() {
                this.TableName = "EDIPayerRegions";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            /// <summary>
            /// Copies only the table-level settings, as the version table's copy constructor does.
            /// The source table must belong to a DataSet, and its columns and rows are not copied.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal EDIPayerRegionsDataTable(global::System.Data.DataTable table) {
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
            
            /// <summary>
            /// The base constructor restores the columns from the serialized data, and InitVars
            /// then binds the three column fields to them by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected EDIPayerRegionsDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn PayerRegionIDColumn {
                get {
                    return this.columnPayerRegionID;
                }
            }						
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn PayerIDColumn {
                get {
                    return this.columnPayerID;
                }
            }					

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public global::System.Data.DataColumn RegionIDColumn {
                get {
                    return this.columnRegionID;
                }
            }							

            [global::System.Diagnostics.DebuggerNonUserCode()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }					

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public EDIPayerRegionsRow this[int index] {
                get {
                    return ((EDIPayerRegionsRow)(this.Rows[index]));
                }
            }								
            
            public event EDIPayerRegionsRowChangeEventHandler EDIPayerRegionsRowChanging;

            [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
            public event EDIPayerRegionsRowChangeEventHandler EDIPayerRegionsRowChanged;

            public event EDIPayerRegionsRowChangeEventHandler EDIPayerRegionsRowDeleting;

            public event EDIPayerRegionsRowChangeEventHandler EDIPayerRegionsRowDeleted;

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void AddEDIPayerRegionsRow(EDIPayerRegionsRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// PayerID is a string here, unlike the other ID columns. A value longer than 20
            /// characters is rejected when ItemArray is assigned, so that row never reaches
            /// Rows.Add. A duplicate PayerRegionID is rejected by Rows.Add.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public EDIPayerRegionsRow AddEDIPayerRegionsRow(int PayerRegionID, string PayerID, int RegionID) {
                EDIPayerRegionsRow rowEDIPayerRegionsRow = ((EDIPayerRegionsRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        PayerRegionID,
                        PayerID,
                        RegionID};
                rowEDIPayerRegionsRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowEDIPayerRegionsRow);
                return rowEDIPayerRegionsRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public override global::System.Data.DataTable Clone() {
                EDIPayerRegionsDataTable cln = ((EDIPayerRegionsDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new EDIPayerRegionsDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCode()]
            internal void InitVars() {
                this.columnPayerRegionID = base.Columns["PayerRegionID"];
                this.columnPayerID = base.Columns["PayerID"];
                this.columnRegionID = base.Columns["RegionID"];
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            private void InitClass() {
                this.columnPayerRegionID = new global::System.Data.DataColumn("PayerRegionID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPayerRegionID);
                // The only string column among these tables; its length limit is set at the end of
                // InitClass.
                this.columnPayerID = new global::System.Data.DataColumn("PayerID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPayerID);
                this.columnRegionID = new global::System.Data.DataColumn("RegionID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRegionID);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnPayerRegionID}, false));
                this.columnPayerRegionID.Unique = true;
                // The limit is enforced when a value is set: a 21-character PayerID is rejected,
                // while one of 20 characters or fewer is accepted.
                this.columnPayerID.MaxLength = 20;
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            public EDIPayerRegionsRow NewEDIPayerRegionsRow() {
                return ((EDIPayerRegionsRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new EDIPayerRegionsRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override global::System.Type GetRowType() {
                return typeof(EDIPayerRegionsRow);
            }

            /// <summary>
            /// The base hook runs first, then the typed EDIPayerRegionsRowChanged event is raised
            /// if any handler is attached.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.EDIPayerRegionsRowChanged != null)) {
                    this.EDIPayerRegionsRowChanged(this, new EDIPayerRegionsRowChangeEvent(((EDIPayerRegionsRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.EDIPayerRegionsRowChanging != null)) {
                    this.EDIPayerRegionsRowChanging(this, new EDIPayerRegionsRowChangeEvent(((EDIPayerRegionsRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.EDIPayerRegionsRowDeleted != null)) {
                    this.EDIPayerRegionsRowDeleted(this, new EDIPayerRegionsRowChangeEvent(((EDIPayerRegionsRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCode()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.EDIPayerRegionsRowDeleting != null)) {
                    this.EDIPayerRegionsRowDeleting(this, new EDIPayerRegionsRowChangeEvent(((EDIPayerRegionsRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Removes the row immediately rather than marking it Deleted, so no pending deletion
            /// remains for this row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
            public void RemoveEDIPayerRegionsRow(EDIPayerRegionsRow row) {
                this.Rows.Remove(row);
            }

            /// <summary>
            /// Built the same way as the flag table's schema type: the full dataset schema is added
            /// to xs, followed by the two wildcard elements. Only the fixed tableTypeName value
            /// differs.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCode()]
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
                // This fixed value names this class, so XML produced for one table type does not
                // validate as the other.
                attribute2.FixedValue = "EDIPayerRegionsDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
    }
}
#pragma warning restore 1591

/*
 * Wraps an ADO.NET connection in DbCon, which creates DbStmt objects that each own one DbCommand
 * on that connection, bound to whatever transaction sits in _Tran at creation. A DbStmt runs text
 * or stored-procedure commands either as non-queries or through a reader. Opening a reader already
 * moves to the first row, and Read hands back that buffered row before advancing, so a "while
 * (Read())" loop sees every row. Parameters added before a command is set up stay with it and with
 * ReExec/ReOpen, and the next AddPar or setup clears them first. Typed getters read the current
 * row, and an optional delegate receives one log line per operation.
 */
using System;
using System.Text;
using System.Globalization;
using System.Data;
using System.Data.Common;
using System.IO;

/// <summary>
/// Holds one DbConnection and disposes it on Dispose only when OwnConnection is set.
/// </summary>
public class DbCon : IDisposable {
    /// <summary>
    /// Receives finished log text, already ending in "\n".
    /// </summary>
    public delegate void LogMethod( String sql );
    private LogMethod _LogMethod;
    private StreamWriter _LogWriter;

    private DbConnection Con;
    /// <summary>
    /// Statements copy this transaction only when they are created, so changing it later leaves
    /// existing statements on the old one.
    /// </summary>
    public  DbTransaction _Tran;
    private bool OwnConnection;

    // Construktors
    public DbCon(String providerName, String connectionString) {
        // Resolves the factory by provider name and opens at once, so a bad name or connection
        // string throws from the constructor.
        DbProviderFactory myFactory = DbProviderFactories.GetFactory(providerName);
        Con = myFactory.CreateConnection();
        OwnConnection = true;
        Con.ConnectionString = connectionString;
        Con.Open();
    }
    /// <summary>
    /// Uses the connection as given without opening it, and ownConnection decides whether Dispose
    /// closes it.
    /// </summary>
    public DbCon(DbConnection connection, bool ownConnection) {
        Con = connection;
        OwnConnection = ownConnection;
    }
    /// <summary>
    /// Always takes ownership and opens the connection with the given string.
    /// </summary>
    public DbCon(DbConnection connection, String connectionString) {
        Con = connection;
        OwnConnection = true;
        Con.ConnectionString = connectionString;
        Con.Open();
    }
    // Destruktor
    public void Dispose()
    {
        Dispose(true);
        // Unterdr√ºcke Aufruf des Finalizers
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Only the disposing path does work, and because Con is then null a second Dispose does
    /// nothing.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
                if (Con != null)
            {
                if (OwnConnection) {
                    Con.Dispose();
                }
                // Cleared even when the connection is not owned, so a later NewStmt fails on the
                // null from GetDbCon.
                Con = null;
            }
        }
    }

    // Methoden
    public void SetLogger(LogMethod method) {
        _LogMethod = method;
    }

    /// <summary>
    /// Replaces any earlier delegate, and flushing after each entry keeps the file current if the
    /// process stops.
    /// </summary>
    public void SetLogger(StreamWriter writer) {
        _LogWriter = writer;
        _LogMethod = delegate(String sql) {
            _LogWriter.Write(sql);
            _LogWriter.Flush();
        };
    }

    /// <summary>
    /// Returns a statement already positioned on the first row, if there is one, and the caller
    /// must dispose it.
    /// </summary>
    public DbStmt OpenStmt(String sql) {
        DbStmt stmt = new DbStmt(this, _LogMethod, _Tran);
        stmt.Open(sql);
        return stmt;
    }

    /// <summary>
    /// The affected-row count from Exec is dropped, and the statement is returned for its output
    /// parameters.
    /// </summary>
    public DbStmt ExecStmt(String sql) {
        DbStmt stmt = new DbStmt(this, _LogMethod, _Tran);
        stmt.Exec(sql);
        return stmt;
     }

    public DbStmt NewStmt() {
        DbStmt stmt = new DbStmt(this, _LogMethod, _Tran);
        return stmt;
    }

    /// <summary>
    /// Doubles every single quote for use inside an SQL literal, so "it's" becomes "it''s". Input
    /// without quotes is returned unchanged, and null throws.
    /// </summary>
    public static string Esc(string s) {
        if (s.IndexOf('\'') == -1) return s;
        StringBuilder sb = new StringBuilder();
        for (int i=0; i < s.Length; i++) {
            if (s[i] == '\'') {
                sb.Append(s[i]);
            }
            sb.Append(s[i]);
        }
        return sb.ToString();
    }

    public DbConnection GetDbCon() { return Con; }
}

public class DbStmt : IDisposable {
    protected DbCon     Con;
    protected DbCommand Cmd;
    protected DbDataReader Reader;
    /// <summary>
    /// True when no current row exists, either before a successful read or after the reader has run
    /// out.
    /// </summary>
    protected bool Eof;
    /// <summary>
    /// Marks a row that DoOpen has read but no Read call has returned yet.
    /// </summary>
    protected bool FirstRec;
    /// <summary>
    /// Set once a command has been set up with parameters attached, and tells the next AddPar or
    /// SetupCmd to clear them.
    /// </summary>
    protected bool ParsBound;
    protected DbCon.LogMethod LogMethod;

    public bool IsEof {
        get {
            return Eof;
        }
    }

    /// <summary>
    /// Created only through DbCon, which passes its logger and current transaction.
    /// </summary>
    internal DbStmt(DbCon con, DbCon.LogMethod logMethod, DbTransaction tran) {
        Con = con;
        LogMethod = logMethod;
        Cmd = con.GetDbCon().CreateCommand();
        Cmd.Transaction = tran;
        Reader = null;
        ParsBound = false;
    }

    public void Dispose()
    {
        Dispose(true);
        // Unterdr√ºcke Aufruf des Finalizers
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Close runs inside try so that the command is disposed and nulled even if closing the reader
    /// throws.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
        if (disposing) {
            if (Cmd != null) {
                try {
                    Close();
                }
                finally {
                    Cmd.Dispose();
                    Cmd = null;
                }
            }
        }
    }

    // Ausf√ºhrung eines SQL-Kommandos ohne Ergebnismenge
    public int Exec(string sql) {
        if (LogMethod != null) LogMethod("DbStmt.Exec: " + sql + "\n");
        SetupCmd(sql, CommandType.Text);
        // Returns the provider's affected-row count.
        return Cmd.ExecuteNonQuery();
    }

    // Ausf√ºhrung einer Stored Procedure ohne Ergebnismenge
    public int ExecSp(String spName) {
        if (LogMethod != null) LogMethod("DbStmt.ExecSp: " + spName + "\n");
        SetupCmd(spName, CommandType.StoredProcedure);
        return Cmd.ExecuteNonQuery();
    }

    // erneute Aus«∏hrung des letzten Kommandos ohne Ergebnismenge
    public int ReExec() {
        // Skips SetupCmd, so the command text and bound parameters stay, and values changed with
        // SetPar take effect.
        if (LogMethod != null) LogMethod("DbStmt.ReExec\n");
        return Cmd.ExecuteNonQuery();
    }

    // Ausf√ºhrung eine Abfrage mit Ergebnismenge
    public bool Open(string sql) {
        if (LogMethod != null) LogMethod("DbStmt.Open: " + sql + "\n");
        SetupCmd(sql, CommandType.Text);
        return DoOpen();
    }

    // Ausf√ºhrung einer Stored Procedure mit Ergebnismenge
    public bool OpenSp(String spName) {
        if (LogMethod != null) LogMethod("DbStmt.OpenSp: " + spName + "\n");
        SetupCmd(spName, CommandType.StoredProcedure);
        return DoOpen();
    }

    // Prepare
    public void Prepare(string sql) {
        // Only sets up text and type, so that parameters can be bound and the command run by
        // ReExec or ReOpen; nothing executes here.
        if (LogMethod != null) LogMethod("DbStmt.Prepare: " + sql + "\n");
        SetupCmd(sql, CommandType.Text);
    }
    // Prepare Stored Procedure
    public void PrepareSp(String spName) {
        if (LogMethod != null) LogMethod("DbStmt.PrepareSp: " + spName + "\n");
        SetupCmd(spName, CommandType.StoredProcedure);
    }

    // erneute Ausf√ºhrung der letzte Abfrage
    public bool ReOpen() {
        if (LogMethod != null) LogMethod("DbStmt.ReOpen\n");
        // The old reader must be closed before the command can open a new one on the same
        // connection.
        if (Reader != null) {
            Eof = true;
            Reader.Close();
            Reader = null;
        }
        return DoOpen();
    }

    // Schritt auf den n√§chsten Datensatz der Ergebnismenge
    public bool Next() {
        // Needs an open reader, so calling it again after the end hits a null Reader, which Read
        // avoids by checking Eof.
        bool more = Reader.Read();
        if (!more) {
            Eof = true;
            // The reader is closed as soon as rows run out, so field getters fail after the end.
            Reader.Close();
            Reader = null;
        }
        else {
            Eof = false;
        }
        FirstRec = false;
        return !Eof;
    }

    // Next, aber first beruecksichtigt
    public bool Read() {
        // With two rows, Open reads row 1, Read returns it unmoved, a second Read moves to row 2,
        // and a third returns false. An empty result gives Eof at once.
        if (Eof) return false;
        if (FirstRec) { FirstRec = false; return true; }
        return Next();
    }

    // Reader schliessen
    public void Close() {
        if (Reader != null) {
            Reader.Close();
            Reader = null;
        }
        // Parameters go too, so ReExec after Close runs without them.
        Cmd.Parameters.Clear();
        ParsBound = false;
    }

    // Input-Parameter hinzuf√ºgen
    public void AddPar(string parName, Object val, ParameterDirection dir) {
        if (LogMethod != null) LogMethod("DbStmt.AddPar: '" + parName + "' = '" + (val ?? "(null)").ToString() + "'\n");
        // Parameters from the previous execution are discarded before the first new one is added.
        if (ParsBound) {
            Cmd.Parameters.Clear();
            ParsBound = false;
        }
        DbParameter par = Cmd.CreateParameter();
        par.ParameterName = parName;
        par.Direction = dir;
        if (val == null) {
            // A null argument is stored as DBNull.Value, the form providers expect for SQL NULL.
            par.IsNullable = true;
            par.Value = DBNull.Value;
        }
        else {
            par.Value = val;
        }
        Cmd.Parameters.Add(par);
    }
    public void AddPar(string parName, Object val) {
        AddPar(parName, val, ParameterDirection.Input);
    }
    // Mehrere Input-Parameter gleicher Art hinzuf√ºgen
    public void AddPars(params Object[] pars) {
        // Takes name/value pairs such as ("@id", 5, "@name", "x"). An odd count throws on the
        // missing value, and a non-string name fails the cast.
        for (int i=0; i < pars.Length; i += 2) {
            AddPar((string)pars[i], pars[i+1]);
        }
    }

    /// <summary>
    /// The parameter must already exist in the collection, and ParsBound is left as it is.
    /// </summary>
    public void SetPar(string parName, Object val) {
        if (LogMethod != null) LogMethod("DbStmt.SetPar: '" + parName + "' = '" + (val ?? "(null)").ToString() + "'\n");
        if (val == null) {
            Cmd.Parameters[parName].IsNullable = true;
            Cmd.Parameters[parName].Value = DBNull.Value;
        }
        else {
            Cmd.Parameters[parName].Value = val;
        }
    }

    public void SetParsFrom(DbStmt src) {
        int ix;
        // Matches each parameter name, less a leading @, to a field of src's current row, ignoring case.
        // Parameters without a matching field keep their value, and src must be positioned on a row.
        foreach (DbParameter par in Cmd.Parameters) {
            ix = src.GetFldIx(par.ParameterName.TrimStart('@'));
            if (ix >= 0) {
                // GetValue yields DBNull rather than null for NULL fields, so the log shows an
                // empty value there.
                if (LogMethod != null) LogMethod("DbStmt.SetParsFrom: '" + par.ParameterName + "' = '" + (src.Reader.GetValue(ix) ?? "(null)").ToString() + "'\n");
                if (src.Reader.IsDBNull(ix)) {
                    par.IsNullable = true;
                    par.Value = DBNull.Value;
                }
                else {
                    par.Value = src.Reader.GetValue(ix);
                }
            }
        }
    }

    // FldCt - liefert die Anzahl der Datenfelder eines Statements
    public int FldCt() {
        // Needs an open reader, so it throws once the result has been read to the end.
        return Reader.FieldCount;
    }

    // Get Funktionen, abhängig vom Feldtype

    // S - String
    public String S(string fldName) {
        // GetOrdinal throws for unknown names, and a value like a number is turned to text with
        // the current culture.
        int ix = Reader.GetOrdinal(fldName);
        if (Reader.IsDBNull(ix)) return null;
        return Reader.GetValue(ix).ToString();
    }
    public String S(string fldName, string nullValue) {
        int ix = Reader.GetOrdinal(fldName);
        if (Reader.IsDBNull(ix)) return nullValue;
        return Reader.GetValue(ix).ToString();
    }

    // S - String (mit Feldnummer)
    public String S(int fldIx) {
        if (Reader.IsDBNull(fldIx)) return null;
        return Reader.GetValue(fldIx).ToString();
    }
    public String S(int fldIx, string nullValue) {
        if (Reader.IsDBNull(fldIx)) return nullValue;
        return Reader.GetValue(fldIx).ToString();
    }

    // O - Object (mit Feldnummer)
    public Object O(int fldIx) {
        if (Reader.IsDBNull(fldIx)) return null;
        return Reader.GetValue(fldIx);
    }
    public Object O(int fldIx, object nullValue) {
        if (Reader.IsDBNull(fldIx)) return nullValue;
        return Reader.GetValue(fldIx);
    }

    // I - Int32
    public int I(string fldName) {
        int ix = Reader.GetOrdinal(fldName);
        // An int is returned as is, a bool as 0 or 1, and anything else is parsed from text with
        // the invariant culture, so a long 42 gives 42 but a decimal "3.5" throws FormatException.
        // NULL is not checked here.
        if (Reader.GetFieldType(ix) == typeof(int)) {
            return Reader.GetInt32(ix);
        }
        if (Reader.GetFieldType(ix) == typeof(bool)) {
            if (!Reader.GetBoolean(ix)) return 0;
            return 1;
        }
        return int.Parse(Reader[ix].ToString(), CultureInfo.InvariantCulture);
    }
    public int I(string fldName, int nullValue) {
        int ix = Reader.GetOrdinal(fldName);
        // NULL returns nullValue before any type test, the only difference from the overload
        // above.
        if (Reader.IsDBNull(ix)) return nullValue;
        if (Reader.GetFieldType(ix) == typeof(int)) {
            return Reader.GetInt32(ix);
        }
        if (Reader.GetFieldType(ix) == typeof(bool)) {
            if (!Reader.GetBoolean(ix)) return 0;
            return 1;
        }
        return int.Parse(Reader[ix].ToString(), CultureInfo.InvariantCulture);
    }

    // F - float/Double (mit Feldname)
    public double F(string fldName) {
        int ix = Reader.GetOrdinal(fldName);
        if (Reader.GetFieldType(ix) == typeof(double)) {
            return Reader.GetDouble(ix);
        }
        // Other numeric types are converted, and text is read with the invariant culture, so "2.5"
        // gives 2.5.
        return Convert.ToDouble(Reader[ix], CultureInfo.InvariantCulture);
    }
    public double F(string fldName, double nullValue) {
        int ix = Reader.GetOrdinal(fldName);
        if (Reader.IsDBNull(ix)) return nullValue;
        if (Reader.GetFieldType(ix) == typeof(double)) {
            return Reader.GetDouble(ix);
        }
        return Convert.ToDouble(Reader[ix], CultureInfo.InvariantCulture);
    }

    // decimal
    public decimal D(string fldName) {
        int ix = Reader.GetOrdinal(fldName);
        if (Reader.GetFieldType(ix) == typeof(decimal)) {
            return Reader.GetDecimal(ix);
        }
        return Convert.ToDecimal(Reader[ix], CultureInfo.InvariantCulture);
    }
    public decimal D(string fldName, decimal nullValue) {
        int ix = Reader.GetOrdinal(fldName);
        if (Reader.IsDBNull(ix)) return nullValue;
        if (Reader.GetFieldType(ix) == typeof(decimal)) {
            return Reader.GetDecimal(ix);
        }
        return Convert.ToDecimal(Reader[ix], CultureInfo.InvariantCulture);
    }


    // Date/Time
    public DateTime T(string fldName) {
        int ix = Reader.GetOrdinal(fldName);
        if (Reader.GetFieldType(ix) == typeof(DateTime)) {
            return Reader.GetDateTime(ix);
        }
        // Text fields are parsed with the current culture, unlike the numeric getters.
        return DateTime.Parse(Reader[ix].ToString());
    }
    public DateTime T(string fldName, DateTime nullValue) {
        int ix = Reader.GetOrdinal(fldName);
        if (Reader.IsDBNull(ix)) return nullValue;
        if (Reader.GetFieldType(ix) == typeof(DateTime)) {
            return Reader.GetDateTime(ix);
        }
        return DateTime.Parse(Reader[ix].ToString());
    }

    // Entsprechende Out-Parameter auslesen
    public int GetParI(String parName) {
        // Meant for output or return parameters after execution, and DBNull makes Convert.ToInt32
        // throw.
        return Convert.ToInt32(Cmd.Parameters[parName].Value);
    }
    public int GetParI(String parName, int nullValue) {
        if (Cmd.Parameters[parName].Value == null || Cmd.Parameters[parName].Value == DBNull.Value) return nullValue;
        return GetParI(parName);
    }

    public String GetParS(String parName) {
        // Convert.ToString turns DBNull into an empty string, so the overload below is needed to
        // tell NULL apart.
        return Convert.ToString(Cmd.Parameters[parName].Value);
    }
    public String GetParS(String parName, string nullValue) {
        if (Cmd.Parameters[parName].Value == null || Cmd.Parameters[parName].Value == DBNull.Value) return nullValue;
        return GetParS(parName);
    }

    // ist fldName null
    public Boolean IsNull(string fldName) {
        int ix = Reader.GetOrdinal(fldName);
        return Reader.IsDBNull(ix);
    }

    /// <summary>
    /// Returns the previous timeout so that the caller can restore it.
    /// </summary>
    public int SetTimeout(int secs) {
        int old = Cmd.CommandTimeout;
        Cmd.CommandTimeout = secs;
        return old;
    }

    // Zum Holen der Connection
    public DbCon GetCon() { return Con; }

    // Interne Funktionen
    // SetupCmd - Bereitet Command vor: CommandText und alles Drumherum
    protected void SetupCmd(string cmdText, CommandType cmdType) {
        // Every setup resets the position state, so getters fail until DoOpen reads a row.
        Eof = true;
        FirstRec = true;
        if (Reader != null) {
            Reader.Close();
            Reader = null;
        }
        // Parameters attached at the last setup are cleared now. If no setup has bound them yet,
        // any present were just added and are marked bound for this command.
        if (ParsBound) {
            Cmd.Parameters.Clear();
            ParsBound = false;
        } else if (Cmd.Parameters.Count > 0) {
            ParsBound = true;
        }
        Cmd.CommandText = cmdText;
        Cmd.CommandType = cmdType;
    }

    // Eigentliches Ausfuehren einer Abfrage
    private bool DoOpen() {
        // Reads ahead once so that the return value tells whether a row exists, then FirstRec
        // makes Read hand that row out first.
        Reader = Cmd.ExecuteReader();
        bool more = Next();
        FirstRec = true;
        return more;
    }

    // Locate field index
    private int GetFldIx(string fldName) {
        // Compares names case-insensitively with the invariant culture, returns the first match,
        // and gives -1 when none matches.
        for (int i = 0; i < Reader.FieldCount; i++) {
            if (String.Compare(fldName, Reader.GetName(i), true, CultureInfo.InvariantCulture) == 0) {
                return i;
            }
        }
        return -1;
    }
}

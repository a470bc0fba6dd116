/*
 * Checks DbCon and DbStmt against a temporary SQLite file, reached by the provider name
 * "Mono.Data.Sqlite". The tests cover name/value parameter binding, typed getters with and without
 * defaults, null columns, decimal reading under a comma-decimal culture, reopening with a changed
 * parameter, and copying a row into parameters. xUnit makes one instance per test, so each test
 * gets its own file, which Dispose deletes.
 */
using System;
using System.Globalization;
using System.IO;
using Xunit;

namespace ZalveRen.Tests
{
    /// <summary>
    /// DbCon and DbStmt over SQLite, the provider being found through DbProviderFactories.
    /// </summary>
    public class DbConTests : IDisposable
    {
        readonly string file = Path.Combine(Path.GetTempPath(), "dbcon" + Guid.NewGuid().ToString("N") + ".db");

        public void Dispose()
        {
            File.Delete(file);
        }

        [Fact]
        public void InsertsWithParametersAndReadsTypedValuesBack()
        {
            using (DbCon con = new DbCon("Mono.Data.Sqlite", "Data Source=" + file))
            {
                // ExecStmt hands back a statement, disposed at once since the DDL returns no rows.
                con.ExecStmt("CREATE TABLE codes (code TEXT, descr TEXT, len INTEGER, price REAL, added TEXT)").Dispose();
                using (DbStmt ins = con.NewStmt())
                {
                    // Names and values alternate; the apostrophe travels as a bound value, so it
                    // needs no escaping.
                    ins.AddPars("@code", "A01", "@descr", "O'Brien fever", "@len", 3, "@price", 2.5, "@added", "2024-03-01");
                    Assert.Equal(1, ins.Exec("INSERT INTO codes VALUES (@code, @descr, @len, @price, @added)"));
                    // The same statement takes new values under the same names; the B02 row later
                    // reads back with descr and price null.
                    ins.AddPars("@code", "B02", "@descr", null, "@len", 4, "@price", null, "@added", null);
                    Assert.Equal(1, ins.Exec("INSERT INTO codes VALUES (@code, @descr, @len, @price, @added)"));
                }

                // Esc makes the apostrophe usable inside the quoted literal; the query finds only
                // the A01 row.
                using (DbStmt q = con.OpenStmt("SELECT * FROM codes WHERE descr = '" + DbCon.Esc("O'Brien fever") + "'"))
                {
                    Assert.True(q.Read());
                    Assert.Equal("A01", q.S("code"));
                    Assert.Equal(3, q.I("len"));
                    Assert.Equal(2.5, q.F("price"));
                    // The REAL 2.5 reads as double through F and as decimal through D.
                    Assert.Equal(2.5m, q.D("price"));
                    // A locale with a decimal comma reads the same value.
                    CultureInfo culture = CultureInfo.CurrentCulture;
                    // de-DE writes 2.5 as "2,5"; D must still return 2.5m.
                    CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                    try
                    {
                        Assert.Equal(2.5m, q.D("price"));
                    }
                    finally
                    {
                        CultureInfo.CurrentCulture = culture;
                    }
                    // After the only row, Read is false and IsEof is set.
                    Assert.False(q.Read());
                    Assert.True(q.IsEof);
                }

                using (DbStmt q = con.NewStmt())
                {
                    q.AddPar("@code", "B02");
                    Assert.True(q.Open("SELECT * FROM codes WHERE code = @code"));
                    Assert.True(q.IsNull("descr"));
                    Assert.Equal("none", q.S("descr", "none"));
                    Assert.Equal(-1, q.I("price", -1));

                    q.SetPar("@code", "ZZZ");
                    // ReOpen reruns the same SQL with the new value; with no row it returns false
                    // and sets IsEof.
                    Assert.False(q.ReOpen());
                    Assert.True(q.IsEof);
                    Assert.False(q.Read());
                }
            }
        }

        [Fact]
        public void SetParsFromCopiesTheCurrentRowIntoAtNamedParameters()
        {
            using (DbCon con = new DbCon("Mono.Data.Sqlite", "Data Source=" + file))
            {
                con.ExecStmt("CREATE TABLE codes (code TEXT, descr TEXT)").Dispose();
                con.ExecStmt("CREATE TABLE copies (code TEXT, descr TEXT)").Dispose();
                con.ExecStmt("INSERT INTO codes VALUES ('A01', NULL)").Dispose();
                using (DbStmt src = con.OpenStmt("SELECT * FROM codes"))
                using (DbStmt ins = con.NewStmt())
                {
                    Assert.True(src.Read());
                    // The parameters must exist before SetParsFrom, which overwrites them from the
                    // current row of src.
                    ins.AddPars("@code", "none", "@descr", "none");
                    ins.SetParsFrom(src);
                    Assert.Equal(1, ins.Exec("INSERT INTO copies VALUES (@code, @descr)"));
                }
                using (DbStmt q = con.OpenStmt("SELECT * FROM copies"))
                {
                    Assert.True(q.Read());
                    Assert.Equal("A01", q.S("code"));
                    // The NULL in the source row replaced "none", so nulls are copied too.
                    Assert.True(q.IsNull("descr"));
                }
            }
        }
    }
}

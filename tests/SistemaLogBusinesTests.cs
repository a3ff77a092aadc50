/*
 * Checks SistemaLogBusines against a SQLite file rebuilt before every test. An insert stores each
 * column. ObterPorId returns eleven columns, without dataLog. AlterarLog rewrites only the
 * matching row and keeps its dataLog. An unknown id reads empty. A failed open surfaces as an
 * exception carrying LastMessage.
 */
using System;
using System.Data;
using System.IO;
using DataBaseAccessLib;
using KsSistemaLog.Cadastro;
using KsSistemaLog.Entities;
using Xunit;

// One class: its tests run one after another, each on the database made fresh from src/KsSistemaLog.sql.
public class SistemaLogBusinesTests
{
    /// <summary>
    /// Must name the data source of "defaultConnection", or deleting it resets nothing.
    /// </summary>
    const string Db = "KsSistemaLog.db";
    /// <summary>
    /// Fixed time written by Entry, so DataLog can be compared exactly.
    /// </summary>
    static readonly DateTime Recorded = new DateTime(2026, 3, 4, 5, 6, 7);

    public SistemaLogBusinesTests()
    {
        // File.Delete does not throw when the file is absent, so a first run also works.
        File.Delete(Db);
        var dba = new DataBaseAccess();
        Assert.True(dba.open(), dba.LastMessage);
        // The whole schema script runs as one command with no bound parameters.
        dba.executeNonQuery(File.ReadAllText("KsSistemaLog.sql"), null);
        dba.close();
    }

    /// <summary>
    /// parametro5 is null so the tests can see that it is stored as DBNull.
    /// </summary>
    static SistemaLogEntity Entry(string user, EnumCodigoErro.StatusErro code) => new SistemaLogEntity
    {
        userLog = user, nomeSistema = "Portal", metodoUtilizado = "Salvar", descricaoMotivo = "falhou",
        parametro1 = "p1", parametro2 = "p2", parametro3 = "p3", parametro4 = "p4", parametro5 = null,
        idCodigoErro = (int)code, dataLog = Recorded
    };

    /// <summary>
    /// Reads dataLog straight from the table, because ObterPorId's eleven columns leave it out.
    /// </summary>
    static DateTime DataLog(int id)
    {
        var dba = new DataBaseAccess();
        dba.open();
        var dt = dba.getDataTable("SELECT dataLog FROM KsSistemaLog WHERE idLogSistemas = @idLogSistemas", new { idLogSistemas = id });
        dba.close();
        return (DateTime)dt.Rows[0][0];
    }

    [Fact]
    public void IncluirLog_records_every_column_and_ObterPorId_reads_it_back()
    {
        SistemaLogBusines.IncluirLog(Entry("ana", EnumCodigoErro.StatusErro.SAP));

        DataTable dt = SistemaLogBusines.ObterPorId(1);

        Assert.Equal(11, dt.Columns.Count);
        // Integer columns come back as long, and 8L is StatusErro.SAP as stored.
        Assert.Equal(new object[] { 1L, "ana", "Portal", "Salvar", "falhou", "p1", "p2", "p3", "p4", DBNull.Value, 8L },
            ((DataRow)Assert.Single(dt.Rows)).ItemArray);
        Assert.Equal(Recorded, DataLog(1));
    }

    [Fact]
    public void AlterarLog_changes_only_the_named_row_and_keeps_dataLog()
    {
        SistemaLogBusines.IncluirLog(Entry("ana", EnumCodigoErro.StatusErro.Interno));
        SistemaLogBusines.IncluirLog(Entry("bia", EnumCodigoErro.StatusErro.Interno));
        var changed = Entry("caio", EnumCodigoErro.StatusErro.Login);
        changed.idLogSistemas = 2;
        changed.parametro5 = "p5";
        changed.dataLog = DateTime.Now;

        // The table returned by AlterarLog has no rows.
        Assert.Empty(SistemaLogBusines.AlterarLog(changed).Rows);

        // 5L is StatusErro.Login, and parametro5 is now set.
        Assert.Equal(new object[] { 2L, "caio", "Portal", "Salvar", "falhou", "p1", "p2", "p3", "p4", "p5", 5L },
            SistemaLogBusines.ObterPorId(2).Rows[0].ItemArray);
        Assert.Equal("ana", SistemaLogBusines.ObterPorId(1).Rows[0]["userLog"]);
        // The stored time stays Recorded even though changed.dataLog is DateTime.Now.
        Assert.Equal(Recorded, DataLog(2));
    }

    [Fact]
    public void An_id_that_matches_no_row_reads_empty_and_changes_nothing()
    {
        SistemaLogBusines.IncluirLog(Entry("ana", EnumCodigoErro.StatusErro.Interno));
        var missing = Entry("caio", EnumCodigoErro.StatusErro.Login);
        missing.idLogSistemas = 99;

        // An unmatched id must not throw.
        SistemaLogBusines.AlterarLog(missing);

        Assert.Empty(SistemaLogBusines.ObterPorId(99).Rows);
        Assert.Equal("ana", SistemaLogBusines.ObterPorId(1).Rows[0]["userLog"]);
    }

    [Fact]
    public void A_database_that_cannot_be_opened_throws_with_the_reason()
    {
        File.Delete(Db);
        // A directory under the database name makes open fail.
        Directory.CreateDirectory(Db);
        try
        {
            var dba = new DataBaseAccess();
            Assert.False(dba.open());
            // The exact type Exception is required, and its message must equal the reason recorded
            // by the failed open.
            Assert.Equal(dba.LastMessage, Assert.Throws<Exception>(() => SistemaLogBusines.ObterPorId(1)).Message);
        }
        finally
        {
            // Removing the directory lets later constructors delete and recreate the file.
            Directory.Delete(Db);
        }
    }
}

/*
 * Drives SistemaLogBusines from end to end: two IncluirLog calls, reads by id, one AlterarLog,
 * then a second read. The ids 1 and 2 passed to Print are the ids that the two inserts receive
 * when the log starts empty.
 */
using System;
using System.Data;
using KsSistemaLog.Cadastro;
using KsSistemaLog.Entities;

// Records two entries in a new log, reads them back, changes the second and reads it again.
static class Program
{
    static void Print(int id)
    {
        // A row's columns are joined with " | ". An id with no row yields an empty table, so
        // nothing is printed.
        foreach (DataRow row in SistemaLogBusines.ObterPorId(id).Rows)
            Console.WriteLine(string.Join(" | ", row.ItemArray));
    }

    static void Main()
    {
        SistemaLogBusines.IncluirLog(new SistemaLogEntity { userLog = "maria", nomeSistema = "Portal", metodoUtilizado = "Entrar",
            descricaoMotivo = "Senha inválida", parametro1 = "maria", idCodigoErro = (int)EnumCodigoErro.StatusErro.Login, dataLog = DateTime.Now });
        SistemaLogBusines.IncluirLog(new SistemaLogEntity { userLog = "joao", nomeSistema = "Pedidos", metodoUtilizado = "EnviarPedido",
            descricaoMotivo = "SAP fora do ar", parametro1 = "4711", idCodigoErro = (int)EnumCodigoErro.StatusErro.SAP, dataLog = DateTime.Now });
        Print(1);
        Print(2);

        // dataLog is left at its default here, and the tests check that AlterarLog keeps the
        // stored dataLog anyway.
        SistemaLogBusines.AlterarLog(new SistemaLogEntity { idLogSistemas = 2, userLog = "joao", nomeSistema = "Pedidos", metodoUtilizado = "EnviarPedido",
            descricaoMotivo = "SAP voltou; pedido reenviado", parametro1 = "4711", idCodigoErro = (int)EnumCodigoErro.StatusErro.Interno });
        Console.WriteLine("Depois de AlterarLog:");
        Print(2);
    }
}

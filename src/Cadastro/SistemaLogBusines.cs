/*
 * Reads, inserts and updates rows of the KsSistemaLog table through static methods. Each method
 * creates its own DataBaseAccess, opens it, runs one SQL statement and closes it in a finally
 * block, so no connection is shared between calls. Reads and the update go through getDataTable,
 * while the insert uses executeNonQuery. Exceptions are rethrown to the caller after the
 * connection is closed.
 */
using System;
using KsSistemaLog.Entities;
using DataBaseAccessLib;
using System.Data;
using System.Web.Configuration;

namespace KsSistemaLog.Cadastro
{
    public static class SistemaLogBusines
    {
        /// <summary>
        /// Read once, when the class is first used; if the defaultConnection entry is absent, the
        /// indexer yields null and the type initializer throws.
        /// </summary>
        public static string CONNECTIONSTRING = WebConfigurationManager.ConnectionStrings["defaultConnection"].ConnectionString;
        /// <summary>
        /// Obtem todos os dados de log do sistema
        /// </summary>
        /// <returns>Datatable com os registros</returns>
        private static DataTable ObterTodosLog()
        {
            // A fresh access object per call keeps each operation self-contained; the finally
            // block closes it whether the query succeeds or throws.
            DataBaseAccess dba = new DataBaseAccess();
            string SQL;

            try
            {

                // A failed open becomes an exception carrying LastMessage, so the caller learns
                // why the connection could not be made.
                if (!dba.open())
                    throw new Exception(dba.LastMessage);

                SQL = @"SELECT [idLogSistemas] ,[userLog] ,[nomeSistema]
                              ,[metodoUtilizado]
                              ,[descricaoMotivo]
                              ,[parametro1]
                              ,[parametro2]
                              ,[parametro3]
                              ,[parametro4]
                              ,[parametro5]
                              ,[idCodigoErro]
                          FROM [dbo].[KsSistemaLog]";

                // No parameter object is passed because the query has no placeholders, and without
                // a WHERE clause every row is returned.
                return dba.getDataTable(SQL,null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dba.close();
            }
        }

        /// <summary>
        /// Inclui o registro no Log de sistema
        /// </summary>
        public static void IncluirLog(SistemaLogEntity entity)
        {
           DataBaseAccess dba = new DataBaseAccess();
            dba.open();
            
            try
            {
                string SQL;

                // Trim removes the leading newline and indentation of the verbatim literal. This
                // statement also writes dataLog, which neither SELECT here reads back.
                SQL = @"
                    INSERT INTO [dbo].[KsSistemaLog]
                               ([userLog]
                               ,[nomeSistema]
                               ,[metodoUtilizado]
                               ,[descricaoMotivo]
                               ,[parametro1]
                               ,[parametro2]
                               ,[parametro3]
                               ,[parametro4]
                               ,[parametro5]
                               ,[idCodigoErro]
                               ,[dataLog])
                         VALUES
                               (@userLog,@nomeSistema,@metodoUtilizado,@descricaoMotivo,@parametro1,@parametro2,@parametro3,@parametro4,@parametro5,@idCodigoErro,@dataLog)".Trim();



                // The entity travels with the SQL so that its values can fill the @-placeholders,
                // @dataLog included.
                dba.executeNonQuery(SQL, entity);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on success and on failure, so the connection opened at the start is
                // released either way.
                dba.close();
            }
                     
        }

        /// <summary>
        /// Altera os dados do registro na tabela de Log
        /// </summary>
        public static DataTable AlterarLog(SistemaLogEntity entity)
        {
            DataBaseAccess dba = new DataBaseAccess();

            try
            {
                if (!dba.open())
                    throw new Exception(dba.LastMessage);

                string SQL;

                // Overwrites every column the SELECTs read except the key; the WHERE on
                // idLogSistemas limits the change to rows with that key.
                SQL = @"UPDATE [dbo].[KsSistemaLog] SET 
                             [userLog] =            @userLog
                            ,[nomeSistema] =        @nomeSistema
                            ,[metodoUtilizado] =    @metodoUtilizado
                            ,[descricaoMotivo] =    @descricaoMotivo
                            ,[parametro1] =         @parametro1
                            ,[parametro2] =         @parametro2
                            ,[parametro3] =         @parametro3
                            ,[parametro4] =         @parametro4
                            ,[parametro5] =         @parametro5
                            ,[idCodigoErro] =       @idCodigoErro
                            WHERE idLogSistemas = @idLogSistemas";


               // The update goes through getDataTable with the entity as its parameter source, and
               // the result is handed back to the caller.
               return dba.getDataTable(SQL,entity);
               
              
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dba.close();
            }
        }

        /// <summary>
        /// Obtém o registro de log por ID
        /// </summary>
        /// <param name="id">ID do registro de log</param>
        /// <returns>retorna o datatable</returns>
        public static DataTable ObterPorId(int id)
        {
            DataBaseAccess dba = new DataBaseAccess();
            string SQL;

            try
            {
                if (!dba.open())
                    throw new Exception(dba.LastMessage);

                // The integer id is formatted straight into the text, so for id 42 the filter
                // reads idLogSistemas = 42.
                SQL = string.Format(@"SELECT [idLogSistemas] ,[userLog] ,[nomeSistema]
                              ,[metodoUtilizado]
                              ,[descricaoMotivo]
                              ,[parametro1]
                              ,[parametro2]
                              ,[parametro3]
                              ,[parametro4]
                              ,[parametro5]
                              ,[idCodigoErro]
                          FROM [dbo].[KsSistemaLog] where idLogSistemas = {0}", id);


                return dba.getDataTable(SQL,null);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                dba.close();
            }
        }

    }
}

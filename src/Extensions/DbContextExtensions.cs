/*
 * Extension methods on an Entity Framework DbContext that run a named stored procedure over the
 * context's own database connection. Each method builds a command from that connection, sets it to
 * stored-procedure mode, attaches any given SqlParameter objects, opens the connection and then
 * executes it. The methods differ only in what they return: an affected-row count, a data reader
 * or a single scalar. ExecuteCommand simply forwards to ExecuteNonQueryAsync.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;

namespace GALREVAN.Framework.DB.Extensions
{
    public static class DbContextExtensions
    {
        #region Extension of DBContext
        /// <summary>
        ///   <para>
        ///      Executes db command asynchronously.
        ///   </para>
        /// </summary>
        /// <param name="db">The context to perform command with.</param>
        /// <param name="sqlProcedure">Store Proc Name.</param>
        /// <param name="parameters">SqlParamter List.</param>
        /// <returns>
        /// <para>
        ///   A task that represents the asynchronous save operation. The task result contains the
        ///   number of state entries written to the database.
        /// </para>
        /// </returns>
        public static async Task<int> ExecuteCommand(this DbContext db, string sqlProcedure, List<SqlParameter> parameters)
        {
            // use ef cotext database connection
            return await db.ExecuteNonQueryAsync(sqlProcedure, parameters);
        }

        /// <summary>
        /// Returns the count the provider reports for the procedure's statements; on SQL Server
        /// this is -1 when the procedure runs with SET NOCOUNT ON.
        /// </summary>
        public static async Task<int> ExecuteNonQueryAsync(this DbContext db, string sqlProcedure, List<SqlParameter> parameters)
        {
            // use ef cotext database connection
            using (DbCommand command = db.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = sqlProcedure;
                command.CommandType = System.Data.CommandType.StoredProcedure;

                // A null or empty list leaves the command without parameters; otherwise the
                // parameters keep the list's order.
                if (parameters != null && parameters.Count > 0)
                    command.Parameters.AddRange(parameters.ToArray());

                // The connection is opened only after the command is set up. EF Core treats this
                // as an explicit open, so the connection stays open after the method returns until
                // it is closed or the context is disposed.
                await db.Database.OpenConnectionAsync();
                return await command.ExecuteNonQueryAsync();
            }
        }

        /// <summary>
        /// The caller owns the returned reader, reads its rows (for example with MapToList) and
        /// disposes it; only the command is disposed when the using block exits.
        /// </summary>
        public static async Task<DbDataReader> ExecuteReader(this DbContext db, string sqlProcedure, List<SqlParameter> parameters)
        {
            using (DbCommand command = db.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = sqlProcedure;
                command.CommandType = System.Data.CommandType.StoredProcedure;

                if (parameters != null && parameters.Count > 0)
                    command.Parameters.AddRange(parameters.ToArray());

                await db.Database.OpenConnectionAsync();
                return await command.ExecuteReaderAsync();
            }
        }

        /// <summary>
        /// Yields the first column of the first row of the procedure's first result set, or null
        /// when there is no row; a SQL NULL comes back as DBNull.Value.
        /// </summary>
        public static async Task<object> ExecuteScalarAsync(this DbContext db, string sqlProcedure, List<SqlParameter> parameters)
        {
            using (DbCommand command = db.Database.GetDbConnection().CreateCommand())
            {
                command.CommandText = sqlProcedure;
                command.CommandType = System.Data.CommandType.StoredProcedure;

                if (parameters != null && parameters.Count > 0)
                    command.Parameters.AddRange(parameters.ToArray());

                await db.Database.OpenConnectionAsync();
                return await command.ExecuteScalarAsync();
            }
        }

        #endregion
    }
}

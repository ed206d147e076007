// Stands in for a SQL Server connection, which can't run here: the work goes to an in-process
// SQLite connection, and stored procedures are SQL bodies registered by name in Procedures.
using Microsoft.Data.SqlClient;
using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Stubs.SqlServer
{
    public class SqlServerStandIn : DbConnection
    {
        private readonly SqliteConnection sqlite;

        public SqlServerStandIn(string connectionString)
        {
            this.sqlite = new SqliteConnection(connectionString);
        }

        /// <summary>
        /// Stored procedures by name, each a SQL body that names its parameters as @Name.
        /// </summary>
        public Dictionary<string, string> Procedures { get; } = new Dictionary<string, string>();

        public override string ConnectionString { get => this.sqlite.ConnectionString; set => this.sqlite.ConnectionString = value; }
        public override string Database => this.sqlite.Database;
        public override string DataSource => this.sqlite.DataSource;
        public override string ServerVersion => this.sqlite.ServerVersion;
        public override ConnectionState State => this.sqlite.State;

        public override void ChangeDatabase(string databaseName) => this.sqlite.ChangeDatabase(databaseName);
        public override void Open() => this.sqlite.Open();
        public override void Close() => this.sqlite.Close();
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => throw new NotSupportedException("The stand-in runs no transactions.");
        protected override DbCommand CreateDbCommand() => new Command(this) { Connection = this };

        /// <summary>
        /// Collects SqlParameters in a SqlCommand's own collection and runs on SQLite only when
        /// executed. The SQLite command is not disposed with it, so a reader it returned stays
        /// readable.
        /// </summary>
        private sealed class Command : DbCommand
        {
            private readonly SqlServerStandIn owner;
            private readonly SqlParameterCollection parameters = new SqlCommand().Parameters;

            public Command(SqlServerStandIn owner)
            {
                this.owner = owner;
            }

            public override string CommandText { get; set; }
            public override int CommandTimeout { get; set; }
            public override CommandType CommandType { get; set; }
            public override UpdateRowSource UpdatedRowSource { get; set; }
            public override bool DesignTimeVisible { get; set; }
            protected override DbConnection DbConnection { get; set; }
            protected override DbTransaction DbTransaction { get; set; }
            protected override DbParameterCollection DbParameterCollection => this.parameters;

            public override void Cancel()
            {
            }

            public override void Prepare()
            {
            }

            protected override DbParameter CreateDbParameter() => new SqlParameter();
            public override int ExecuteNonQuery() => this.ToSqlite().ExecuteNonQuery();
            public override object ExecuteScalar() => this.ToSqlite().ExecuteScalar();
            protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => this.ToSqlite().ExecuteReader(behavior);

            private SqliteCommand ToSqlite()
            {
                string sql = this.CommandText;
                if (this.CommandType == CommandType.StoredProcedure && !this.owner.Procedures.TryGetValue(this.CommandText, out sql))
                {
                    throw new InvalidOperationException($"Unknown stored procedure '{this.CommandText}'.");
                }

                SqliteCommand command = this.owner.sqlite.CreateCommand();
                command.CommandText = sql;
                foreach (SqlParameter parameter in this.parameters)
                {
                    command.Parameters.AddWithValue(parameter.ParameterName, parameter.Value ?? DBNull.Value);
                }
                return command;
            }
        }
    }
}

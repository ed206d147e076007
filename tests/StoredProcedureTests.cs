/*
 * Tests the stored-procedure helpers against SqlServerStandIn, where each procedure is a SQL body
 * registered by name. They cover writing, reading, mapping and scalar results. The SafeGet helpers
 * are checked on rows that hold NULLs and on rows that hold values.
 */
using GALREVAN.Framework.DB.Extensions;
using Microsoft.EntityFrameworkCore;
using Stubs.SqlServer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Backend.Tests
{
    public class PersonRow
    {
        /// <summary>
        /// SQLite returns INTEGER columns as Int64, so ID is a long.
        /// </summary>
        public long ID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// No column fills Missing, so the test expects MapToList to leave its initial value alone.
        /// </summary>
        public string Missing { get; set; } = "unset";
    }

    public class StoredProcedureTests
    {
        private static DbContext Open(SqlServerStandIn connection, string table)
        {
            var db = new DbContext(new DbContextOptionsBuilder().UseSqlite(connection).Options);
            db.Database.OpenConnection();
            db.Database.ExecuteSqlRaw(table);
            return db;
        }

        [Fact]
        public async Task ProceduresWriteReadAndAggregateRows()
        {
            var connection = new SqlServerStandIn("Data Source=:memory:");
            connection.Procedures["AddPerson"] = "INSERT INTO People (Id, Name, Age) VALUES (@Id, @Name, @Age)";
            // The column names "id" and "NAME" differ in case from PersonRow, so the test expects
            // mapping to match names regardless of case.
            connection.Procedures["ListPeople"] = "SELECT id, NAME FROM People ORDER BY Id";
            connection.Procedures["TotalAge"] = "SELECT SUM(Age) FROM People";
            connection.Procedures["NobodyOlderThan"] = "SELECT Name FROM People WHERE Age > @Age";
            using var db = Open(connection, "CREATE TABLE People (Id INTEGER, Name TEXT, Age INTEGER)");

            // The rows are inserted out of order so that the ORDER BY in ListPeople is actually
            // tested.
            foreach (var (id, name, age) in new[] { (2, "Bea", 40), (1, "Al", 30) })
            {
                var parameters = new Dictionary<string, object> { { "@Id", id }, { "@Name", name }, { "@Age", age } };
                // ExecuteCommand is expected to return the affected row count, which is 1 for each
                // insert.
                Assert.Equal(1, await db.ExecuteCommand("AddPerson", parameters.ConvertToSqlParameters().ToList()));
            }

            using (var reader = await db.ExecuteReader("ListPeople", null))
            {
                var rows = reader.MapToList<PersonRow>();
                Assert.Equal(new[] { (1L, "Al", "unset"), (2L, "Bea", "unset") }, rows.Select(r => (r.ID, r.Name, r.Missing)));
            }

            // SUM over ages 30 and 40 gives 70, and SQLite returns it as a long.
            Assert.Equal(70L, await db.ExecuteScalarAsync("TotalAge", null));
            var tooOld = new Dictionary<string, object> { { "@Age", 99 } }.ConvertToSqlParameters().ToList();
            // No age is above 99, so the query yields no row and the scalar is expected to be
            // null.
            Assert.Null(await db.ExecuteScalarAsync("NobodyOlderThan", tooOld));
        }

        [Fact]
        public async Task SafeGettersFallBackOnNullColumns()
        {
            var connection = new SqlServerStandIn("Data Source=:memory:");
            connection.Procedures["Rows"] = "SELECT G, S, I FROM Things ORDER BY Id";
            using var db = Open(connection, "CREATE TABLE Things (Id INTEGER, G TEXT, S TEXT, I INTEGER);"
                + "INSERT INTO Things VALUES (1, NULL, NULL, NULL), (2, '5f1c6b0e-8a3d-4b59-9c0e-2a7d3e4f5a6b', 'text', 7)");
            var stored = Guid.Parse("5f1c6b0e-8a3d-4b59-9c0e-2a7d3e4f5a6b");

            using var reader = await db.ExecuteReader("Rows", new List<Microsoft.Data.SqlClient.SqlParameter>());
            Assert.True(reader.Read());
            // In the first row every column is NULL, so the plain getters fall back to Guid.Empty,
            // string.Empty and 0, while the nullable getters return null.
            Assert.Equal((Guid.Empty, (Guid?)null, string.Empty, 0, (int?)null),
                (reader.SafeGetGuid("G"), reader.SafeGetGuidNullable("G"), reader.SafeGetString("S"), reader.SafeGetInt("I"), reader.SafeGetIntNullable("I")));
            Assert.True(reader.Read());
            // G is stored as TEXT, and SafeGetGuid is expected to parse it into the same Guid as
            // stored.
            Assert.Equal((stored, (Guid?)stored, "text", 7, (int?)7),
                (reader.SafeGetGuid("G"), reader.SafeGetGuidNullable("G"), reader.SafeGetString("S"), reader.SafeGetInt("I"), reader.SafeGetIntNullable("I")));
        }
    }
}

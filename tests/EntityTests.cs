/*
 * Tests the entity base classes by saving and reloading them through EF Core on in-memory SQLite
 * and by checking their validation attributes. They also cover the ACL text that converts to and
 * from ACLObject and the PostgreSQL check on DBSettings. Each assertion states the behaviour the
 * base classes must keep.
 */
using GALREVAN.Framework.Common.ACL;
using GALREVAN.Framework.Common.Configs;
using GALREVAN.Framework.Common.Constants;
using GALREVAN.Framework.DB;
using GALREVAN.Framework.DB.Extensions;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text.Json;
using Xunit;

namespace Backend.Tests
{
    public class Item : ResEntityBaseObject
    {
    }

    public class Secured : BaseACLEntity
    {
        /// <summary>
        /// EF Core picks a property named Id as the key by convention.
        /// </summary>
        public int Id { get; set; }
    }

    public class Note : BaseMetaContentEntity
    {
        public int Id { get; set; }
    }

    public class EntityContext : DbContext
    {
        public EntityContext(SqliteConnection connection) : base(new DbContextOptionsBuilder().UseSqlite(connection).Options)
        {
        }

        public DbSet<Item> Items { get; set; }
        public DbSet<Secured> Secured { get; set; }
        public DbSet<Note> Notes { get; set; }
    }

    public class EntityTests
    {
        [Fact]
        public void EntitiesPersistThroughEfCore()
        {
            // An in-memory SQLite database lasts only while this connection is open, so both
            // contexts below share it.
            using var connection = new SqliteConnection("Data Source=:memory:");
            connection.Open();
            using (var db = new EntityContext(connection))
            {
                db.Database.EnsureCreated();
                db.Items.Add(new Item { Code = "C1", Name = "First" });
                db.Secured.Add(new Secured { ACLObject = new ACLObject() });
                db.Notes.Add(new Note { MetadataContent = "{\"a\":1}", MetaContentType = "application/json" });
                db.SaveChanges();
            }

            // A second context has nothing tracked, so every value asserted below comes back from
            // the table.
            using (var db = new EntityContext(connection))
            {
                var item = db.Items.Single();
                Assert.Equal(("C1", "First"), (item.Code, item.Name));
                // ApplicationId is never set, so it stays Guid.Empty through the round trip.
                Assert.Equal(Guid.Empty, item.ApplicationId);
                // No user was set, yet the saved row is expected to name the administrator as both
                // creator and last modifier.
                Assert.Equal(UserConstants.AdministratorId, item.CreatedByUserId);
                Assert.Equal(UserConstants.AdministratorId, item.LastModifiedByUserId);
                Assert.NotNull(item.CreatedOnDate);
                Assert.NotNull(item.LastModifiedOnDate);

                Assert.NotNull(db.Secured.Single().ACLObject);
                // ACLObject is not mapped as a column, so the non-null object above can only have
                // been rebuilt from the stored ACL text.
                Assert.DoesNotContain(db.Model.FindEntityType(typeof(Secured)).GetProperties(), p => p.Name == nameof(Secured.ACLObject));

                var note = db.Notes.Single();
                Assert.Equal(("{\"a\":1}", "application/json"), (note.MetadataContent, note.MetaContentType));
            }
        }

        [Fact]
        public void CodeAndNameAreRequiredUpTo255Characters()
        {
            // Passing true to TryValidateObject checks every attribute, length limits included,
            // not only Required.
            static bool IsValid(string code, string name)
            {
                var item = new Item { Code = code, Name = name };
                return Validator.TryValidateObject(item, new ValidationContext(item), new List<ValidationResult>(), true);
            }

            Assert.False(IsValid(null, "Name"));
            // 256 characters fails and 255 passes, which pins the limit exactly.
            Assert.False(IsValid("C1", new string('n', 256)));
            Assert.True(IsValid("C1", new string('n', 255)));

            // The connection is never opened, because building the model needs no database.
            using var connection = new SqliteConnection("Data Source=:memory:");
            using var db = new EntityContext(connection);
            var type = db.Model.FindEntityType(typeof(Item));
            foreach (var property in new[] { type.FindProperty("Code"), type.FindProperty("Name") })
            {
                Assert.False(property.IsNullable);
                Assert.Equal(255, property.GetMaxLength());
            }
        }

        [Fact]
        public void AclTextMapsToAndFromTheObject()
        {
            var entity = new BaseACLEntity();
            Assert.Equal(string.Empty, entity.ACL);

            entity.ACLObject = new ACLObject();
            // Text that is only whitespace clears the object to null rather than failing to parse.
            entity.ACL = " ";
            Assert.Null(entity.ACLObject);

            // ThrowsAny also accepts exception types derived from JsonException.
            Assert.ThrowsAny<JsonException>(() => entity.ACL = "{not json");
        }

        [Theory]
        [InlineData("PostgreSQL", true)]
        [InlineData("npgsql-postgres", true)]
        [InlineData("SqlServer", false)]
        public void IsPostgresqlDbMatchesPostgreInAnyCase(string dbType, bool expected)
        {
            // "npgsql-postgres" passes even though it does not start with "PostgreSQL", so the
            // match is expected on a "postgre" fragment in any case.
            Assert.Equal(expected, new DBSettings { DbType = dbType }.IsPostgresqlDb());
        }
    }
}

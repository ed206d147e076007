/*
 * Saves two products through EF Core on a shared in-memory SQLite database, reads them back and
 * prints them. It then reaches the same database through SqlServerStandIn, registers a
 * stored-procedure body by name and runs it with a prefix parameter. The rows come back as
 * ProductRow objects through MapToList.
 */
using GALREVAN.Framework.DB;
using GALREVAN.Framework.DB.Extensions;
using Microsoft.EntityFrameworkCore;
using Stubs.SqlServer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Example
{
    public class Product : ResEntityBaseObject
    {
    }

    public class ProductRow
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }

    public class ShopContext : DbContext
    {
        public ShopContext(DbContextOptions options) : base(options)
        {
        }

        public DbSet<Product> Products { get; set; }
    }

    public static class Program
    {
        public static async Task Main()
        {
            // Both connections share one in-memory database, which lives while either is open.
            const string database = "Data Source=example;Mode=Memory;Cache=Shared";
            using var db = new ShopContext(new DbContextOptionsBuilder().UseSqlite(database).Options);
            // EF Core would otherwise open and close the connection around each operation, which
            // would drop the memory database between EnsureCreated and the inserts.
            db.Database.OpenConnection();
            db.Database.EnsureCreated();

            db.Products.Add(new Product { Code = "A-1", Name = "Apple" });
            db.Products.Add(new Product { Code = "B-1", Name = "Banana" });
            db.SaveChanges();
            // Clearing tracked entities makes the query below build new objects from the stored
            // rows instead of returning the instances just added.
            db.ChangeTracker.Clear();
            foreach (var product in db.Products.OrderBy(p => p.Code))
            {
                Console.WriteLine($"Saved {product.Id}: {product.Code} {product.Name}, created {product.CreatedOnDate}");
            }

            // It takes the same connection string, so its SQLite connection sees the Products
            // table created above.
            var connection = new SqlServerStandIn(database);
            using var procedures = new DbContext(new DbContextOptionsBuilder().UseSqlite(connection).Options);
            connection.Procedures["GetProducts"] = "SELECT Code, Name FROM Products WHERE Code LIKE @Prefix ORDER BY Code";
            // "A%" matches only code "A-1", so a single row, Apple, is printed.
            var parameters = new Dictionary<string, object> { { "@Prefix", "A%" } }.ConvertToSqlParameters().ToList();
            using var reader = await procedures.ExecuteReader("GetProducts", parameters);
            foreach (var row in reader.MapToList<ProductRow>())
            {
                Console.WriteLine($"GetProducts: {row.Code} {row.Name}");
            }
        }
    }
}

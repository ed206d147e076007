/*
 * Tells from the DbType setting whether the configured database is PostgreSQL.
 */
using GALREVAN.Framework.Common.Configs;
using System;
using System.Linq;

namespace GALREVAN.Framework.DB.Extensions
{
    public static class DbSettingsExtensions
    {
        public static bool IsPostgresqlDb(this DBSettings dbSettings)
        {
            // Matches "postgre" in any case, so "Postgres" gives true.
            return (dbSettings.DbType == "PostgreSQL" || dbSettings.DbType.Contains("postgre", StringComparison.OrdinalIgnoreCase));
        }
    }
}

/*
 * Extension methods that read values from a DbDataReader. MapToList turns every remaining row into
 * a new T by matching result columns to T's properties by name, ignoring case. The SafeGet helpers
 * read one named column and replace SQL NULL with a default.
 */
using Microsoft.EntityFrameworkCore;
using GALREVAN.Framework.Common.Configs;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Text;

namespace GALREVAN.Framework.DB.Extensions
{
    public static class DbDataReaderExtensions
    {
        #region Extension of DbDataReader
        public static List<T> MapToList<T>(this DbDataReader dr)
        {
            var output = new List<T>();

            var props = typeof(T).GetRuntimeProperties();

            // Keys are lowercased column names, kept only when a property has the same name, so a
            // column "UserId" matches a property "userid"; two such columns differing only in case
            // make ToDictionary throw.
            var colMapping = dr.GetColumnSchema()
                .Where(x => props.Any(y => y.Name.ToLower() == x.ColumnName.ToLower()))
                .ToDictionary(key => key.ColumnName.ToLower());

            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    // T needs a public parameterless constructor.
                    T item = Activator.CreateInstance<T>();

                    foreach (var prop in props)
                    {
                        // A property with no matching column fails the dictionary lookup, and a
                        // value the property cannot take fails SetValue; both are skipped and the
                        // row is still added.
                        try
                        {

                            var val = dr.GetValue(colMapping[prop.Name.ToLower()].ColumnOrdinal!.Value);
                            prop.SetValue(item, val == DBNull.Value ? null : val);
                        }
                        catch (Exception)
                        {
                            // ignored
                        }
                    }

                    output.Add(item);
                }
            }

            return output;
        }

        // following methods are null-safe versions of the DbDataReader getters
        public static Guid SafeGetGuid(this DbDataReader reader, string name) { return reader.IsDBNull(name) ? Guid.Empty : reader.GetGuid(name); }
        public static Guid? SafeGetGuidNullable(this DbDataReader reader, string name) { return reader.IsDBNull(name) ? null : reader.GetGuid(name); }
        public static string SafeGetString(this DbDataReader reader, string name) { return reader.IsDBNull(name) ? string.Empty : reader.GetString(name); }
        public static int SafeGetInt(this DbDataReader reader, string name) { return reader.IsDBNull(name) ? 0 : reader.GetInt32(name); }
        public static int? SafeGetIntNullable(this DbDataReader reader, string name) { return reader.IsDBNull(name) ? null : reader.GetInt32(name); }
        #endregion
    }
}

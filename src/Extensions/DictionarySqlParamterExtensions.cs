/*
 * Turns a dictionary of names and values into an array of SqlParameter objects, one per entry, in
 * the dictionary's enumeration order.
 */
using Microsoft.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;

namespace GALREVAN.Framework.DB.Extensions
{
    public static class DictionarySqlParamterExtensions
    {
        public static SqlParameter[] ConvertToSqlParameters(this Dictionary<string, object> conditionParameters)
        {
            var paramters = new List<SqlParameter>();
            foreach (var condition in conditionParameters)
            {
                // The database type is inferred from the value's .NET type.
                paramters.Add(new SqlParameter(condition.Key, condition.Value));
            }
            return paramters.ToArray();
        }
    }
}

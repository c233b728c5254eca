/*
 * Every public method goes through Command, which opens a new connection and binds the values in
 * order as p0, p1 and so on. The caller's using blocks then dispose both the command and its
 * connection. Query maps each row onto a new T by reflection, Single takes the first mapped row,
 * and Scalar returns one value, which is how counts and RETURNING results reach the BAL classes.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using Npgsql;

namespace ShoppingCart.BAL
{
    /// <summary>
    /// Runs parameterized SQL (@p0, @p1, ...) on the database named by the connection string ShoppingCart
    /// and fills models from the columns of the same name.
    /// </summary>
    internal static class Db
    {
        private static NpgsqlCommand Command(string sql, object[] values)
        {
            var connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["ShoppingCart"].ConnectionString);
            connection.Open();
            var command = new NpgsqlCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
            {
                // A C# null is sent as SQL NULL through DBNull.Value; values[0] is bound to @p0,
                // values[1] to @p1, and so on.
                command.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
            }
            return command;
        }

        public static List<T> Query<T>(string sql, params object[] values) where T : new()
        {
            var list = new List<T>();
            using (var command = Command(sql, values))
            using (command.Connection)
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    T item = new T();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // Matching ignores case because PostgreSQL returns unquoted names in lower
                        // case, so a column categoryid still reaches CategoryId. Columns with no
                        // matching property are skipped.
                        PropertyInfo property = typeof(T).GetProperty(reader.GetName(i),
                            BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance);
                        if (property != null && !reader.IsDBNull(i))
                        {
                            // The value is set without conversion, so a property's type must match
                            // the type the column reads as, or SetValue throws.
                            property.SetValue(item, reader.GetValue(i));
                        }
                    }
                    list.Add(item);
                }
            }
            return list;
        }

        /// <returns>The first row, or a model with its default values when there is none.</returns>
        public static T Single<T>(string sql, params object[] values) where T : new()
        {
            // All matching rows are read and mapped before First picks one.
            return Query<T>(sql, values).DefaultIfEmpty(new T()).First();
        }

        public static object Scalar(string sql, params object[] values)
        {
            using (var command = Command(sql, values))
            using (command.Connection)
            {
                // ExecuteScalar gives the first column of the first row, or null when the
                // statement returns no rows, as a plain INSERT does.
                return command.ExecuteScalar();
            }
        }
    }
}

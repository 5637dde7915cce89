/*
 * Runs the DAOs' SQL through IDbCommand objects built on a connection the caller has already
 * opened. Each command is created, filled with parameters from a dictionary, run, and disposed
 * within one call, and Query also disposes its reader. Insert derives its SQL from the keys of the
 * values dictionary. QueryFirst builds on Query, and GetString and GetDateTime turn a column into
 * a nullable value by name.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace PELDEBEX.ServerCluster.Sync.Clipad
{
    /// <summary>
    /// Runs the data-access classes' SQL on a caller's connection. Every value goes in as an
    /// @-named parameter; null is written as DBNull and read back as null.
    /// </summary>
    internal static class ClipadDbUtils
    {
        #region Methods

        /// <summary>
        /// Returns the provider's count of affected rows. The DAOs ignore that count.
        /// </summary>
        public static int Execute(IDbConnection connection, string sql, IDictionary<string, object> parameters)
        {
            using (var command = CreateCommand(connection, sql, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the first column of the first row as a plain object whose runtime type the
        /// provider chooses, so callers convert it themselves.
        /// </summary>
        public static object ExecuteScalar(IDbConnection connection, string sql, IDictionary<string, object> parameters)
        {
            using (var command = CreateCommand(connection, sql, parameters))
            {
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Inserts one row with a column and a parameter for each key of values.
        /// </summary>
        public static void Insert(IDbConnection connection, string table, IDictionary<string, object> values)
        {
            var names = new List<string>(values.Keys);
            // For the keys Id and ClientName with table ClipadContact, this gives "INSERT INTO
            // ClipadContact (Id, ClientName) VALUES (@Id, @ClientName)". Only the values travel as
            // parameters; the table and key names are written into the SQL text.
            var sql = string.Format("INSERT INTO {0} ({1}) VALUES (@{2})", table, string.Join(", ", names), string.Join(", @", names));

            Execute(connection, sql, values);
        }

        /// <summary>
        /// All rows are read into the list before the reader is disposed. The read callback must
        /// therefore copy values out of the record, which is only valid until the next Read.
        /// </summary>
        public static List<T> Query<T>(IDbConnection connection, string sql, IDictionary<string, object> parameters, Func<IDataRecord, T> read)
        {
            var items = new List<T>();

            using (var command = CreateCommand(connection, sql, parameters))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                    items.Add(read(reader));
            }

            return items;
        }

        /// <summary>
        /// Returns the first row read, or null when the query finds none.
        /// </summary>
        public static T QueryFirst<T>(IDbConnection connection, string sql, IDictionary<string, object> parameters, Func<IDataRecord, T> read) where T : class
        {
            // Reads the whole result set and keeps only the first item, so an unfiltered query
            // still materialises every row.
            var items = Query(connection, sql, parameters, read);

            return items.Count == 0 ? null : items[0];
        }

        public static string GetString(IDataRecord record, string name)
        {
            // GetOrdinal fails when the SELECT does not return a column of that name, so each
            // mapped column must appear in the query.
            var i = record.GetOrdinal(name);

            return record.IsDBNull(i) ? null : record.GetString(i);
        }

        public static DateTime? GetDateTime(IDataRecord record, string name)
        {
            var i = record.GetOrdinal(name);

            return record.IsDBNull(i) ? (DateTime?) null : record.GetDateTime(i);
        }

        private static IDbCommand CreateCommand(IDbConnection connection, string sql, IDictionary<string, object> parameters)
        {
            var command = connection.CreateCommand();

            command.CommandText = sql;

            foreach (var pair in parameters)
            {
                var parameter = command.CreateParameter();

                // Adds the "@" that the SQL placeholders use, so dictionary keys are written
                // without it.
                parameter.ParameterName = "@" + pair.Key;
                // ADO.NET represents a SQL NULL as DBNull.Value, not as a null Value.
                parameter.Value = pair.Value ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }

            return command;
        }

        #endregion
    }
}

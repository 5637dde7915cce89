/*
 * Stores and reads one settings record on a connection supplied by the caller. Save first deletes
 * every row of ClipadConfiguration and then inserts one row, so Get reads back whatever the last
 * Save wrote. Get returns null only while no Save has succeeded.
 */
using System.Collections.Generic;
using System.Data;

namespace PELDEBEX.ServerCluster.Sync.Clipad
{
    /// <summary>
    /// Keeps one settings row in the ClipadConfiguration table; Save replaces it.
    /// </summary>
    public class ClipadConfigurationDao : IClipadConfigurationDao
    {
        #region Fields

        /// <summary>
        /// The caller opens this connection and keeps ownership of it; this class never opens,
        /// closes or disposes it.
        /// </summary>
        private readonly IDbConnection _connection;

        #endregion

        #region Constructors

        public ClipadConfigurationDao(IDbConnection connection)
        {
            _connection = connection;
        }

        #endregion

        #region Methods

        public ClipadConfiguration Get()
        {
            // The query has no WHERE or ORDER BY, so it depends on Save keeping at most one row.
            // The category ids are read with GetGuid rather than through the null-aware helpers.
            return ClipadDbUtils.QueryFirst(_connection, "SELECT * FROM ClipadConfiguration", new Dictionary<string, object>(),
                record => new ClipadConfiguration
                {
                    IsEnabled = record.GetBoolean(record.GetOrdinal("IsEnabled")),
                    Interval = record.GetInt32(record.GetOrdinal("Interval")),
                    UserId = record.GetGuid(record.GetOrdinal("UserId")),
                    MainCategoryId = record.GetGuid(record.GetOrdinal("MainCategoryId")),
                    SecondaryCategoryId = record.GetGuid(record.GetOrdinal("SecondaryCategoryId"))
                });
        }

        public void Save(ClipadConfiguration clipadConfiguration)
        {
            // Without this delete, each Save would add a row and Get would return an unspecified
            // one of them. The two statements run separately, so if the insert fails the table is
            // left empty and Get returns null.
            ClipadDbUtils.Execute(_connection, "DELETE FROM ClipadConfiguration", new Dictionary<string, object>());
            ClipadDbUtils.Insert(_connection, "ClipadConfiguration", new Dictionary<string, object>
            {
                { "IsEnabled", clipadConfiguration.IsEnabled },
                { "Interval", clipadConfiguration.Interval },
                { "UserId", clipadConfiguration.UserId },
                { "MainCategoryId", clipadConfiguration.MainCategoryId },
                { "SecondaryCategoryId", clipadConfiguration.SecondaryCategoryId }
            });
        }

        #endregion
    }
}

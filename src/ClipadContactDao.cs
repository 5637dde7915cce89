/*
 * Mirrors contact records into ClipadContact on a caller-owned connection through ClipadDbUtils.
 * Replicate deletes any row with the record's Id, inserts every field, and then calls Load so the
 * caller gets back the stored row. LoadAll reads only Id and LastUpdate for each row, and Load
 * reads one full record by Id. NULL text columns come back as null strings and a NULL LastUpdate
 * comes back as a null DateTime?.
 */
using System.Collections.Generic;
using System.Data;

namespace PELDEBEX.ServerCluster.Sync.Clipad
{
    /// <summary>
    /// Keeps contacts in the ClipadContact table, one row per Id.
    /// </summary>
    public class ClipadContactDao : IClipadContactDao
    {
        #region Fields

        /// <summary>
        /// Opened and owned by the caller; it is shared by every call on this instance.
        /// </summary>
        private readonly IDbConnection _connection;

        #endregion

        #region Constructors

        public ClipadContactDao(IDbConnection connection)
        {
            _connection = connection;
        }

        #endregion

        #region Methods

        public ClipadContact Load(string id)
        {
            // Returns null for an Id with no row, as QueryFirst yields null on an empty result. If
            // several rows ever shared an Id, the first one read would win.
            return ClipadDbUtils.QueryFirst(_connection, "SELECT * FROM ClipadContact WHERE Id = @Id", new Dictionary<string, object> { { "Id", id } },
                record => new ClipadContact
                {
                    Id = ClipadDbUtils.GetString(record, "Id"),
                    ClientStatus = ClipadDbUtils.GetString(record, "ClientStatus"),
                    ClientName = ClipadDbUtils.GetString(record, "ClientName"),
                    ClientAdd1 = ClipadDbUtils.GetString(record, "ClientAdd1"),
                    ClientAdd2 = ClipadDbUtils.GetString(record, "ClientAdd2"),
                    ClientAdd3 = ClipadDbUtils.GetString(record, "ClientAdd3"),
                    ClientCityState = ClipadDbUtils.GetString(record, "ClientCityState"),
                    ClientZipCode = ClipadDbUtils.GetString(record, "ClientZipCode"),
                    ClientAttention = ClipadDbUtils.GetString(record, "ClientAttention"),
                    ClientSalutation = ClipadDbUtils.GetString(record, "ClientSalutation"),
                    ClientEmail = ClipadDbUtils.GetString(record, "ClientEmail"),
                    ClientEmail2 = ClipadDbUtils.GetString(record, "ClientEmail2"),
                    ClientEmail3 = ClipadDbUtils.GetString(record, "ClientEmail3"),
                    ClientBusPhone1 = ClipadDbUtils.GetString(record, "ClientBusPhone1"),
                    ClientBusPhone2 = ClipadDbUtils.GetString(record, "ClientBusPhone2"),
                    ClientFax = ClipadDbUtils.GetString(record, "ClientFax"),
                    ClientResPhone = ClipadDbUtils.GetString(record, "ClientResPhone"),
                    LastUpdate = ClipadDbUtils.GetDateTime(record, "LastUpdate")
                });
        }

        public IList<ClipadContactShort> LoadAll()
        {
            // Row order is unspecified because the query has no ORDER BY, which is why the tests
            // sort before comparing. An empty table gives an empty list, not null.
            return ClipadDbUtils.Query(_connection, "SELECT Id, LastUpdate FROM ClipadContact", new Dictionary<string, object>(),
                record => new ClipadContactShort
                {
                    Id = ClipadDbUtils.GetString(record, "Id"),
                    LastUpdate = ClipadDbUtils.GetDateTime(record, "LastUpdate")
                });
        }

        /// <summary>
        /// Replaces any stored row with the same Id.
        /// </summary>
        public ClipadContact Replicate(ClipadContact clipadContact)
        {
            // This delete turns Replicate into replace-or-insert. Replicating "c1" twice still
            // leaves one row, so LoadAll's count stays the same.
            ClipadDbUtils.Execute(_connection, "DELETE FROM ClipadContact WHERE Id = @Id", new Dictionary<string, object> { { "Id", clipadContact.Id } });
            // The dictionary keys double as column names in the generated INSERT, so each key must
            // match a ClipadContact column exactly. Null properties are stored as SQL NULL.
            ClipadDbUtils.Insert(_connection, "ClipadContact", new Dictionary<string, object>
            {
                { "Id", clipadContact.Id },
                { "ClientStatus", clipadContact.ClientStatus },
                { "ClientName", clipadContact.ClientName },
                { "ClientAdd1", clipadContact.ClientAdd1 },
                { "ClientAdd2", clipadContact.ClientAdd2 },
                { "ClientAdd3", clipadContact.ClientAdd3 },
                { "ClientCityState", clipadContact.ClientCityState },
                { "ClientZipCode", clipadContact.ClientZipCode },
                { "ClientAttention", clipadContact.ClientAttention },
                { "ClientSalutation", clipadContact.ClientSalutation },
                { "ClientEmail", clipadContact.ClientEmail },
                { "ClientEmail2", clipadContact.ClientEmail2 },
                { "ClientEmail3", clipadContact.ClientEmail3 },
                { "ClientBusPhone1", clipadContact.ClientBusPhone1 },
                { "ClientBusPhone2", clipadContact.ClientBusPhone2 },
                { "ClientFax", clipadContact.ClientFax },
                { "ClientResPhone", clipadContact.ClientResPhone },
                { "LastUpdate", clipadContact.LastUpdate }
            });

            // Reading the row back returns the values as the database stored them, in a new object
            // rather than the argument itself.
            return Load(clipadContact.Id);
        }

        #endregion
    }
}

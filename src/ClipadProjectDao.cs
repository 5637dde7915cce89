/*
 * Mirrors project records into ClipadProject, keyed by Id, on a caller-owned connection. Replicate
 * deletes any row with the same Id, inserts every field including Archived, and returns the row
 * read back through Load. LoadAll lists only Id and LastUpdate for each row.
 * HasPropertyByClipadContactId counts the projects whose ClientId equals a contact's Id.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace PELDEBEX.ServerCluster.Sync.Clipad
{
    /// <summary>
    /// Keeps projects in the ClipadProject table, one row per Id.
    /// </summary>
    public class ClipadProjectDao : IClipadProjectDao
    {
        #region Fields

        /// <summary>
        /// Opened and owned by the caller; this class never opens, closes or disposes it.
        /// </summary>
        private readonly IDbConnection _connection;

        #endregion

        #region Constructors

        public ClipadProjectDao(IDbConnection connection)
        {
            _connection = connection;
        }

        #endregion

        #region Methods

        public ClipadProject Load(string id)
        {
            // Returns null when no row has the Id. Every text column and LastUpdate may be NULL,
            // but Archived is read with GetBoolean and has no null check.
            return ClipadDbUtils.QueryFirst(_connection, "SELECT * FROM ClipadProject WHERE Id = @Id", new Dictionary<string, object> { { "Id", id } },
                record => new ClipadProject
                {
                    Id = ClipadDbUtils.GetString(record, "Id"),
                    ProjectId = ClipadDbUtils.GetString(record, "ProjectId"),
                    ClientId = ClipadDbUtils.GetString(record, "ClientId"),
                    Boro = ClipadDbUtils.GetString(record, "Boro"),
                    Block = ClipadDbUtils.GetString(record, "Block"),
                    Lot = ClipadDbUtils.GetString(record, "Lot"),
                    HighLot = ClipadDbUtils.GetString(record, "HighLot"),
                    Active = ClipadDbUtils.GetString(record, "Active"),
                    Applicant = ClipadDbUtils.GetString(record, "Applicant"),
                    StreetNumber = ClipadDbUtils.GetString(record, "StreetNumber"),
                    Street = ClipadDbUtils.GetString(record, "Street"),
                    ZipCode = ClipadDbUtils.GetString(record, "ZipCode"),
                    TaxClass = ClipadDbUtils.GetString(record, "TaxClass"),
                    BldgClass = ClipadDbUtils.GetString(record, "BldgClass"),
                    FileNo = ClipadDbUtils.GetString(record, "FileNo"),
                    LastUpdate = ClipadDbUtils.GetDateTime(record, "LastUpdate"),
                    Archived = record.GetBoolean(record.GetOrdinal("Archived"))
                });
        }

        public IList<ClipadProjectShort> LoadAll()
        {
            // Row order is unspecified because the query has no ORDER BY. An empty table yields an
            // empty list.
            return ClipadDbUtils.Query(_connection, "SELECT Id, LastUpdate FROM ClipadProject", new Dictionary<string, object>(),
                record => new ClipadProjectShort
                {
                    Id = ClipadDbUtils.GetString(record, "Id"),
                    LastUpdate = ClipadDbUtils.GetDateTime(record, "LastUpdate")
                });
        }

        /// <summary>
        /// Replaces any stored row with the same Id.
        /// </summary>
        public ClipadProject Replicate(ClipadProject clipadProject)
        {
            // Removing any existing row first lets the same Id be replicated repeatedly without a
            // second row appearing in LoadAll.
            ClipadDbUtils.Execute(_connection, "DELETE FROM ClipadProject WHERE Id = @Id", new Dictionary<string, object> { { "Id", clipadProject.Id } });
            // Each key becomes a column name in the generated INSERT and must match the
            // ClipadProject table. Null strings and a null LastUpdate are stored as NULL.
            ClipadDbUtils.Insert(_connection, "ClipadProject", new Dictionary<string, object>
            {
                { "Id", clipadProject.Id },
                { "ProjectId", clipadProject.ProjectId },
                { "ClientId", clipadProject.ClientId },
                { "Boro", clipadProject.Boro },
                { "Block", clipadProject.Block },
                { "Lot", clipadProject.Lot },
                { "HighLot", clipadProject.HighLot },
                { "Active", clipadProject.Active },
                { "Applicant", clipadProject.Applicant },
                { "StreetNumber", clipadProject.StreetNumber },
                { "Street", clipadProject.Street },
                { "ZipCode", clipadProject.ZipCode },
                { "TaxClass", clipadProject.TaxClass },
                { "BldgClass", clipadProject.BldgClass },
                { "FileNo", clipadProject.FileNo },
                { "LastUpdate", clipadProject.LastUpdate },
                { "Archived", clipadProject.Archived }
            });

            // The returned object is read fresh from the table, not the instance passed in.
            return Load(clipadProject.Id);
        }

        public bool HasPropertyByClipadContactId(string clipadClientId)
        {
            // A null argument binds as NULL, and "ClientId = NULL" is never true in SQL, so the
            // count is 0 and the result is false.
            var count = ClipadDbUtils.ExecuteScalar(_connection, "SELECT COUNT(*) FROM ClipadProject WHERE ClientId = @ClientId", new Dictionary<string, object> { { "ClientId", clipadClientId } });

            // The scalar comes back as a boxed integer of a provider-chosen type. Convert.ToInt64
            // accepts any integer type, and any count above zero means the contact has at least
            // one project.
            return Convert.ToInt64(count) > 0;
        }

        #endregion
    }
}

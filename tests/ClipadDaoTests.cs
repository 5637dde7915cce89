/*
 * Exercises the three DAOs against a SQLite database that lives in memory. xUnit creates a new
 * instance of this class for each test. The constructor opens the connection and applies
 * Schema.sql, and Dispose closes the connection, which discards the database, so no test sees
 * another's rows.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using Xunit;

namespace PELDEBEX.ServerCluster.Sync.Clipad.Tests
{
    public class ClipadDaoTests : IDisposable
    {
        #region Fields

        private readonly SqliteConnection _connection;

        #endregion

        #region Constructors

        public ClipadDaoTests()
        {
            // A ":memory:" database exists only while this one connection stays open.
            _connection = new SqliteConnection("Data Source=:memory:");
            _connection.Open();

            using (var command = _connection.CreateCommand())
            {
                command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Schema.sql"));
                command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            _connection.Dispose();
        }

        #endregion

        #region Tests

        [Fact]
        public void ConfigurationSaveReplacesWhatGetReturns()
        {
            var dao = new ClipadConfigurationDao(_connection);
            // Before any Save the table is empty, so Get returns null.
            Assert.Null(dao.Get());

            dao.Save(new ClipadConfiguration { IsEnabled = false, Interval = 5, UserId = Guid.NewGuid() });
            var saved = new ClipadConfiguration { IsEnabled = true, Interval = 30, UserId = Guid.NewGuid(), MainCategoryId = Guid.NewGuid(), SecondaryCategoryId = Guid.NewGuid() };
            // The first Save is overwritten, so every assertion below must match this second
            // record.
            dao.Save(saved);

            var read = dao.Get();
            Assert.True(read.IsEnabled);
            Assert.Equal(30, read.Interval);
            Assert.Equal(saved.UserId, read.UserId);
            Assert.Equal(saved.MainCategoryId, read.MainCategoryId);
            Assert.Equal(saved.SecondaryCategoryId, read.SecondaryCategoryId);
        }

        [Fact]
        public void ContactsReplicateListAndLoad()
        {
            var dao = new ClipadContactDao(_connection);
            // The value carries milliseconds, so the equality checks below also require sub-second
            // precision to survive the round trip.
            var updated = new DateTime(2026, 3, 4, 5, 6, 7, 890);
            var first = new ClipadContact { Id = "c1", ClientName = "Acme", ClientEmail = "a@acme.test", LastUpdate = updated };
            dao.Replicate(first);
            // LastUpdate is left unset here, which stores NULL and must read back as null, as
            // asserted for all[1].
            dao.Replicate(new ClipadContact { Id = "c2", ClientName = "Bolt" });

            // Sorted by Id because LoadAll returns rows in no defined order.
            var all = dao.LoadAll().OrderBy(c => c.Id).ToList();
            Assert.Equal(new[] { "c1", "c2" }, all.Select(c => c.Id));
            Assert.Equal(updated, all[0].LastUpdate);
            Assert.Null(all[1].LastUpdate);

            var loaded = dao.Load("c1");
            Assert.Equal("Acme", loaded.ClientName);
            Assert.Equal("a@acme.test", loaded.ClientEmail);
            Assert.Null(loaded.ClientFax);
            Assert.Equal(updated, loaded.LastUpdate);

            first.ClientName = "Acme Ltd";
            // Replicating a changed record must return the new value and must not add a row, so
            // the count stays 2.
            Assert.Equal("Acme Ltd", dao.Replicate(first).ClientName);
            Assert.Equal(2, dao.LoadAll().Count);
            Assert.Null(dao.Load("unknown"));
        }

        [Fact]
        public void ProjectsReplicateListLoadAndBelongToContact()
        {
            var dao = new ClipadProjectDao(_connection);
            var first = new ClipadProject { Id = "p1", ClientId = "c1", Boro = "1", Block = "100", Lot = "5", LastUpdate = new DateTime(2026, 3, 4), Archived = true };
            dao.Replicate(first);
            dao.Replicate(new ClipadProject { Id = "p2", ClientId = "c2" });

            var all = dao.LoadAll().OrderBy(p => p.Id).ToList();
            Assert.Equal(new[] { "p1", "p2" }, all.Select(p => p.Id));
            Assert.Equal(first.LastUpdate, all[0].LastUpdate);

            var loaded = dao.Load("p1");
            // The loaded object is distinct from first, so this relies on ClipadProject's
            // field-based == operator rather than reference identity.
            Assert.True(loaded == first);
            Assert.True(loaded.Archived);
            Assert.Null(loaded.Street);

            first.Street = "Main St";
            Assert.Equal("Main St", dao.Replicate(first).Street);
            Assert.Equal(2, dao.LoadAll().Count);
            Assert.Null(dao.Load("unknown"));

            // p1 has ClientId "c1", while no project has "c3".
            Assert.True(dao.HasPropertyByClipadContactId("c1"));
            Assert.False(dao.HasPropertyByClipadContactId("c3"));
        }

        #endregion
    }
}

/*
 * Tests the computed and equality members of ClipadProject and ClipadContact on plain objects,
 * without a database. A shared generic factory gives each project the same field values, so only
 * the field changed in a test differs.
 */
using Xunit;

namespace PELDEBEX.ServerCluster.Sync.Clipad.Tests
{
    public class ClipadItemTests
    {
        #region Helpers

        /// <summary>
        /// The subclass adds nothing, so it checks that Equals(object) also compares the exact
        /// runtime type.
        /// </summary>
        private class DerivedProject : ClipadProject
        {
        }

        private static T NewProject<T>() where T : ClipadProject, new()
        {
            return new T { Id = "42", ProjectId = "P1", ClientId = "C1", Boro = "1", Block = "100", Lot = "5", Street = "Main St" };
        }

        #endregion

        #region Tests

        [Fact]
        public void NameAppendsHighLotRangeOnlyForPositiveNumber()
        {
            var project = NewProject<ClipadProject>();
            project.HighLot = "10";
            // HighLot "10" appends "-10" after Lot 5. "0", the non-numeric "A" and null all leave
            // the name without a range.
            Assert.Equal("1, 100, 5-10", project.Name);

            foreach (var highLot in new[] { "0", "A", null })
            {
                project.HighLot = highLot;
                Assert.Equal("1, 100, 5", project.Name);
            }
        }

        [Fact]
        public void TicketIdJoinsBoroBlockLotAndId()
        {
            // Boro 1, Block 100 and Lot 5 are joined with dots, and the Id 42 follows a dash.
            Assert.Equal("1.100.5-42", NewProject<ClipadProject>().TicketId);
        }

        [Fact]
        public void ProjectsCompareByFieldsExceptArchivedAndExactType()
        {
            var a = NewProject<ClipadProject>();
            var b = NewProject<ClipadProject>();
            // Archived differs, yet both the equality checks and the hash codes must match.
            b.Archived = true;

            Assert.True(a.Equals(b));
            Assert.True(a == b);
            Assert.True(a.Equals((object) b));
            Assert.Equal(a.GetHashCode(), b.GetHashCode());

            b.Street = "Other St";
            Assert.True(a != b);

            Assert.False(a.Equals((object) NewProject<DerivedProject>()));
            // The == operator must handle null on either side without throwing.
            Assert.True((ClipadProject) null == null);
            Assert.False(a == null);
        }

        [Fact]
        public void ContactToStringIsClientName()
        {
            Assert.Equal("Acme", new ClipadContact { ClientName = "Acme" }.ToString());
            // With ClientName unset, ToString returns null rather than an empty string.
            Assert.Null(new ClipadContact().ToString());
        }

        #endregion
    }
}

/*
 * Builds the full schema in a new SQLite file in a temp folder, writes two applications with raw
 * SQL into the four tables of the Application class chain, and checks that reading them back
 * through the context returns every mapped field. The first application sets every field. The
 * second sets only the key, Guid, Name and the two user ids, so the NULL strings and default
 * values also have to survive the round trip.
 */
using Microsoft.Data.Sqlite;
using Xunit;

namespace ConsoleApplication48.Tests
{
    public class ApplicationsTests
    {
        [Fact]
        public void ApplicationsReturnsTheStoredApplicationsWithEveryMappedField()
        {
            string connectionString = "Data Source=" + Path.Combine(Directory.CreateTempSubdirectory().FullName, "apps.db");
            using var context = new CalnomexAppsContext(connectionString);
            var schemaHandler = context.GetSchemaHandler();
            schemaHandler.ExecuteDDLScript(schemaHandler.CreateDDLScript());
            // The same query object is enumerated both before and after the inserts, so the checks
            // rely on each enumeration reading the database again.
            IQueryable<Application> applications = context.Applications;
            Assert.Empty(applications);

            var stored = new[]
            {
                new Application { Id = 1, Guid = Guid.NewGuid(), Name = "Calendar", Description = "Plans", Enabled = true,
                    CreatedByUserId = 10, CreatedOnDate = new DateTime(2026, 1, 2, 3, 4, 5), LastModifiedByUserId = 11, LastModifiedOnDate = new DateTime(2026, 2, 3, 4, 5, 6),
                    Created = new DateTimeOffset(2026, 1, 2, 3, 4, 5, TimeSpan.FromHours(2)), CreatedBy = "ann", Modified = new DateTimeOffset(2026, 2, 3, 4, 5, 6, TimeSpan.Zero), ModifiedBy = "bob" },
                new Application { Id = 2, Guid = Guid.NewGuid(), Name = "Notes", CreatedByUserId = 20, LastModifiedByUserId = 21 },
            };
            // The rows are written over a second connection to the same file, bypassing the
            // context, so reading back is the only part the context does.
            using (var connection = new SqliteConnection(connectionString))
            {
                connection.Open();
                foreach (Application application in stored)
                    Insert(connection, application);
            }

            // Ordering by Id lines the results up with the stored array. Each application becomes
            // an object array of its thirteen fields, compared element by element.
            Assert.Equal(stored.Select(Fields), applications.OrderBy(a => a.Id).AsEnumerable().Select(Fields));
            // Checks that a filter on a mapped field selects the right row: Notes is the
            // application with Id 2.
            Assert.Equal(2, applications.Where(a => a.Name == "Notes").Single().Id);
        }

        private static object[] Fields(Application a)
        {
            return new object[] { a.Id, a.Guid, a.Name, a.Description, a.Enabled, a.CreatedByUserId, a.CreatedOnDate, a.LastModifiedByUserId,
                a.LastModifiedOnDate, a.Created, a.CreatedBy, a.Modified, a.ModifiedBy };
        }

        private static void Insert(SqliteConnection connection, Application a)
        {
            SqliteCommand command = connection.CreateCommand();
            // One row per table from BaseEntity down to Application, all with the same id, so the
            // join on the key column combines them into one application.
            command.CommandText = "INSERT INTO BaseEntity (id) VALUES (@id);"
                + "INSERT INTO AuditEntity (id, createdByUserId, createdOnDate, lastModifiedByUserId, lastModifiedOnDate, created, createdBy, modified, modifiedBy)"
                + " VALUES (@id, @createdByUserId, @createdOnDate, @lastModifiedByUserId, @lastModifiedOnDate, @created, @createdBy, @modified, @modifiedBy);"
                + "INSERT INTO AuditEnableEntity (id, enabled) VALUES (@id, @enabled);"
                + "INSERT INTO Application (id, guid, name, description) VALUES (@id, @guid, @name, @description)";
            command.Parameters.AddWithValue("@id", a.Id);
            command.Parameters.AddWithValue("@createdByUserId", a.CreatedByUserId);
            command.Parameters.AddWithValue("@createdOnDate", a.CreatedOnDate);
            command.Parameters.AddWithValue("@lastModifiedByUserId", a.LastModifiedByUserId);
            command.Parameters.AddWithValue("@lastModifiedOnDate", a.LastModifiedOnDate);
            command.Parameters.AddWithValue("@created", a.Created);
            // A null string is passed as DBNull.Value so the column stores SQL NULL, which reads
            // back as the field's default null.
            command.Parameters.AddWithValue("@createdBy", (object)a.CreatedBy ?? DBNull.Value);
            command.Parameters.AddWithValue("@modified", a.Modified);
            command.Parameters.AddWithValue("@modifiedBy", (object)a.ModifiedBy ?? DBNull.Value);
            command.Parameters.AddWithValue("@enabled", a.Enabled);
            command.Parameters.AddWithValue("@guid", a.Guid);
            command.Parameters.AddWithValue("@name", a.Name);
            command.Parameters.AddWithValue("@description", (object)a.Description ?? DBNull.Value);
            command.ExecuteNonQuery();
        }
    }
}

/*
 * Runs the built program three times as a separate dotnet process in an empty temp folder, where
 * the test expects it to create ForwardTestEntityDiagrams.db. Between the second and third runs
 * the test drops the Application table. It then checks that every mapped class has its own table,
 * holding the id key and its own fields.
 */
using System.Diagnostics;
using Microsoft.Data.Sqlite;
using Xunit;

namespace ConsoleApplication48.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartCreatesTheTableOfEveryMappedClass()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            Start(folder);

            using var connection = new SqliteConnection("Data Source=" + Path.Combine(folder, "ForwardTestEntityDiagrams.db"));
            connection.Open();
            // A later start leaves the whole schema alone and creates only a table that is missing.
            Start(folder);
            SqliteCommand drop = connection.CreateCommand();
            drop.CommandText = "DROP TABLE [Application]";
            drop.ExecuteNonQuery();
            // The third run has to recreate only the dropped Application table; the other tables
            // keep their columns.
            Start(folder);
            // Each table has id as its key, and BaseEntity has nothing else. EnableEntity gets a
            // table even though it is not in Application's chain.
            Assert.Equal(new[] { "id key" }, Columns(connection, "BaseEntity"));
            Assert.Equal(new[] { "created", "createdBy", "createdByUserId", "createdOnDate", "id key", "lastModifiedByUserId", "lastModifiedOnDate", "modified", "modifiedBy" }, Columns(connection, "AuditEntity"));
            Assert.Equal(new[] { "enabled", "id key" }, Columns(connection, "EnableEntity"));
            Assert.Equal(new[] { "enabled", "id key" }, Columns(connection, "AuditEnableEntity"));
            Assert.Equal(new[] { "description", "guid", "id key", "name" }, Columns(connection, "Application"));
        }

        private static void Start(string folder)
        {
            // Using the temp folder as the working directory puts the program's database file
            // where the test opens it.
            var start = new ProcessStartInfo("dotnet") { WorkingDirectory = folder };
            start.ArgumentList.Add(typeof(CalnomexAppsContext).Assembly.Location);
            using (Process program = Process.Start(start))
            {
                program.WaitForExit();
                Assert.Equal(0, program.ExitCode);
            }
        }

        private static List<string> Columns(SqliteConnection connection, string table)
        {
            SqliteCommand command = connection.CreateCommand();
            command.CommandText = "SELECT name, pk FROM pragma_table_info(@table) ORDER BY name";
            command.Parameters.AddWithValue("@table", table);
            var columns = new List<string>();
            using SqliteDataReader reader = command.ExecuteReader();
            while (reader.Read())
                columns.Add(reader.GetString(0) + (reader.GetInt32(1) == 1 ? " key" : ""));
            return columns;
        }
    }
}

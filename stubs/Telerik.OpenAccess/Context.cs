// Stand-in for the ORM's context, which no registry serves. It writes SQL Server's dialect alone;
// SQL Server does not run here, so the connection string opens a SQLite file through
// Microsoft.Data.Sqlite, which runs the same scripts.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using Microsoft.Data.Sqlite;
using Telerik.OpenAccess.Metadata;
using Telerik.OpenAccess.RT;
using Telerik.OpenAccess.SPI.dataobjects;

namespace Telerik.OpenAccess
{
    public class BackendConfiguration
    {
        public string Backend { get; set; }
    }

    public class OpenAccessContext : IDisposable
    {
        private static readonly MethodInfo getFieldValue = typeof(SqliteDataReader).GetMethod(nameof(SqliteDataReader.GetFieldValue));
        private readonly SqliteConnection connection;
        private readonly Model model;

        /// <summary>
        /// connection names a connection string of the program's App.config, or is one itself.
        /// </summary>
        public OpenAccessContext(string connection, BackendConfiguration backendConfiguration, MetadataSource metadataSource)
        {
            if (backendConfiguration.Backend != "mssql")
                throw new NotSupportedException("Backend '" + backendConfiguration.Backend + "' is not supported; only 'mssql' is.");
            model = new Model(metadataSource);
            this.connection = new SqliteConnection(ConfigurationManager.ConnectionStrings[connection]?.ConnectionString ?? connection);
            this.connection.Open();
        }

        /// <summary>
        /// Deferred: the database is read each time the result is enumerated.
        /// </summary>
        public IQueryable<T> GetAll<T>()
        {
            return Load<T>().AsQueryable();
        }

        /// <summary>
        /// One SELECT joining the tables of T's mapped classes, from the root down, on the key; one T
        /// per row. Registered fields are handed in by slot through the entity's state manager, the
        /// others are set directly; a NULL leaves the field's default.
        /// </summary>
        private IEnumerable<T> Load<T>()
        {
            List<MappedClass> chain = model.Chain(typeof(T));
            var columns = chain.SelectMany(mapped => mapped.Columns.Select(c => (mapped.Table, c.Field, c.Column))).ToList();
            int[] slots = columns.Select(c => PersistentClassesRegistry.SlotOf(c.Field)).ToArray();
            MethodInfo[] getters = columns.Select(c => getFieldValue.MakeGenericMethod(c.Field.FieldType)).ToArray();
            string root = "[" + chain[0].Table + "]";
            string key = "[" + model.Key.Column + "]";
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT " + string.Join(", ", columns.Select(c => "[" + c.Table + "].[" + c.Column + "]"))
                    + " FROM " + root + string.Concat(chain.Skip(1).Select(c => " JOIN [" + c.Table + "] ON [" + c.Table + "]." + key + " = " + root + "." + key));
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        T item = (T)Activator.CreateInstance(typeof(T), true);
                        var manager = new LoadingStateManager();
                        for (int i = 0; i < columns.Count; i++)
                        {
                            object value = reader.IsDBNull(i) ? null : getters[i].Invoke(reader, new object[] { i });
                            if (slots[i] >= 0)
                                manager.Values[slots[i]] = value;
                            else if (value != null)
                                columns[i].Field.SetValue(item, value);
                        }
                        if (manager.Values.Count > 0)
                            manager.Load((PersistenceCapable)item);
                        yield return item;
                    }
                }
            }
        }

        public SchemaHandler GetSchemaHandler()
        {
            return new SchemaHandler(connection, model);
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }

    public class SchemaUpdateProperties
    {
    }

    public class SchemaHandler
    {
        private static readonly Dictionary<Type, string> sqlTypes = new Dictionary<Type, string>
        {
            [typeof(int)] = "int",
            [typeof(bool)] = "bit",
            [typeof(DateTime)] = "datetime",
            [typeof(DateTimeOffset)] = "datetimeoffset",
            [typeof(Guid)] = "uniqueidentifier",
            [typeof(string)] = "nvarchar(255)",
        };

        private readonly SqliteConnection connection;
        private readonly Model model;

        internal SchemaHandler(SqliteConnection connection, Model model)
        {
            this.connection = connection;
            this.model = model;
        }

        /// <summary>
        /// One CREATE TABLE per mapped class, in mapping order.
        /// </summary>
        public string CreateDDLScript()
        {
            return string.Concat(model.Classes.Select(CreateTable));
        }

        /// <summary>
        /// The CREATE TABLE of each mapped class whose table the database lacks, in mapping order;
        /// empty when it has them all. The columns of existing tables are not compared. properties
        /// is accepted and has no effect.
        /// </summary>
        public string CreateUpdateDDLScript(SchemaUpdateProperties properties)
        {
            return string.Concat(model.Classes.Where(mapped => !TableExists(mapped.Table)).Select(CreateTable));
        }

        public void ExecuteDDLScript(string script)
        {
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = script;
                command.ExecuteNonQuery();
            }
        }

        private string CreateTable(MappedClass mapped)
        {
            var lines = mapped.Columns.Select(c => Column(c.Column, c.Field.FieldType, c.Field == model.Key.Field && model.Generator == KeyGenerator.Autoinc)).ToList();
            if (!mapped.Columns.Contains(model.Key))
                lines.Insert(0, Column(model.Key.Column, model.Key.Field.FieldType, false));
            lines.Add("CONSTRAINT [pk_" + mapped.Table + "] PRIMARY KEY ([" + model.Key.Column + "])");
            return "CREATE TABLE [" + mapped.Table + "] (\n    " + string.Join(",\n    ", lines) + "\n);\n";
        }

        private bool TableExists(string table)
        {
            using (SqliteCommand command = connection.CreateCommand())
            {
                command.CommandText = "SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = @table";
                command.Parameters.AddWithValue("@table", table);
                return (long)command.ExecuteScalar() > 0;
            }
        }

        private static string Column(string name, Type type, bool identity)
        {
            if (!sqlTypes.TryGetValue(type, out string sqlType))
                throw new NotSupportedException("No column type for " + type + ".");
            return "[" + name + "] " + sqlType + (identity ? " IDENTITY" : "") + (type.IsValueType ? " NOT NULL" : " NULL");
        }
    }
}

/*
 * Provides the OpenAccess context through which the program reaches the database. It pairs a
 * connection with SQL Server backend settings and a combined mapping model, and exposes stored
 * Application records as a query.
 */
using System.Linq;
using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata;
using Telerik.OpenAccess.Metadata.Fluent;
using Telerik.OpenAccess.Metadata.Fluent.Advanced;

namespace ConsoleApplication48
{
    public class CalnomexAppsContext : OpenAccessContext
    {
        /// <summary>
        /// Used as the name of a connection string whenever a constructor is given no explicit
        /// connection.
        /// </summary>
        private static string connectionStringName = "ForwardTestEntityDiagrams";
        /// <summary>
        /// Static initializers run once per type in textual order, so every context built without
        /// its own backend shares this single instance.
        /// </summary>
        private static BackendConfiguration backend = GetBackendConfiguration();
        /// <summary>
        /// Merges the base mappings and the Application mapping into one model that all four
        /// constructors reuse.
        /// </summary>
        private static MetadataSource metadataSource = new Telerik.OpenAccess.Metadata.AggregateMetadataSource(new BaseEntitiesMetadataSource(AggregationOptions.Late), new EntitiesMetadataSource(AggregationOptions.Late), AggregationOptions.Early);

        public CalnomexAppsContext()
            : base(connectionStringName, backend, metadataSource)
        {
        }

        public CalnomexAppsContext(string connection)
            : base(connection, backend, metadataSource)
        {
        }

        public CalnomexAppsContext(BackendConfiguration backendConfiguration)
            : base(connectionStringName, backendConfiguration, metadataSource)
        {
        }
	
        public CalnomexAppsContext(string connection, BackendConfiguration backendConfiguration)
            : base(connection, backendConfiguration, metadataSource)
        {
        }

        public IQueryable<Application> Applications
        {
            get
            {
                // Each read returns a deferred query, and nothing is fetched from the database
                // until it is enumerated.
                return this.GetAll<Application>();
            }
        }

        public static BackendConfiguration GetBackendConfiguration()
        {
            BackendConfiguration backend = new BackendConfiguration();
            // The "mssql" backend name selects Microsoft SQL Server as the database dialect.
            backend.Backend = "mssql";

			return backend;
        }
    }
}

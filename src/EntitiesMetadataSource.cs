/*
 * Describes how Application maps to the database through OpenAccess fluent configuration, on top
 * of the mappings of BaseEntitiesMetadataSource. The constructors only forward to the base, and
 * PrepareMapping returns the configurations that this source contributes.
 */
using System.Collections.Generic;
using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata;
using Telerik.OpenAccess.Metadata.Fluent;
using Telerik.OpenAccess.Metadata.Fluent.Advanced;

namespace ConsoleApplication48
{
	public class EntitiesMetadataSource : BaseEntitiesMetadataSource
	{
        public EntitiesMetadataSource()
            : base()
        {
        }

        public EntitiesMetadataSource(AggregationOptions aggregationOptions)
            : base(aggregationOptions)
        {
        }

        public EntitiesMetadataSource(MetadataContainer metadataContainer)
            : base(metadataContainer)
        {
        }

        public EntitiesMetadataSource(MetadataContainer metadataContainer, AggregationOptions aggregationOptions)
            : base(metadataContainer, aggregationOptions)
        {
        }

        protected override IList<MappingConfiguration> PrepareMapping()
        {
            IList<MappingConfiguration> configurations = new List<MappingConfiguration>();

            MappingConfiguration<Application> applicationConfig = new MappingConfiguration<Application>();
			// Vertical inheritance gives each class in the hierarchy its own table, so
			// Application's own fields land in the "Application" table. The prefix rule that
			// follows pairs each property with its underscore-prefixed backing field.
			applicationConfig.MapType().Inheritance(InheritanceStrategy.Vertical).ToTable("Application");
            ((MappingConfiguration)applicationConfig).FieldNamingRules.AddPrefix = "_";
            
            
            // The cast in the step above reaches FieldNamingRules, which the typed configuration
            // does not expose directly.
            configurations.Add(applicationConfig);
		
			// Only Application is configured here, and it is returned in a new list on each call.
			return configurations;
		}
	}
}

// Stand-in for the ORM's fluent mapping API, which no registry serves: the types that the
// project's metadata sources use, and the model that they describe, written from those callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Telerik.OpenAccess.Metadata.Fluent;
using Telerik.OpenAccess.Metadata.Fluent.Advanced;

namespace Telerik.OpenAccess.Metadata
{
    public enum AggregationOptions { Early, Late }

    /// <summary>
    /// Vertical inheritance, the one strategy provided: each class has its own table, keyed to its
    /// base class's table.
    /// </summary>
    public enum InheritanceStrategy { Vertical }

    public enum KeyGenerator { Autoinc }

    public class MetadataContainer
    {
    }

    public abstract class MetadataSource
    {
        internal abstract IEnumerable<MappingConfiguration> GetMapping();
    }

    /// <summary>
    /// Joins the configurations of its sources, the first source's before the second's.
    /// </summary>
    public class AggregateMetadataSource : MetadataSource
    {
        private readonly MetadataSource first;
        private readonly MetadataSource second;

        public AggregateMetadataSource(MetadataSource first, MetadataSource second, AggregationOptions aggregationOptions)
        {
            this.first = first;
            this.second = second;
        }

        internal override IEnumerable<MappingConfiguration> GetMapping()
        {
            return first.GetMapping().Concat(second.GetMapping());
        }
    }

    /// <summary>
    /// A mapped class: its table and its own persistent fields with their columns.
    /// </summary>
    internal sealed class MappedClass
    {
        public Type Type;
        public string Table;
        public List<(FieldInfo Field, string Column)> Columns;
    }

    /// <summary>
    /// The classes of a metadata source in mapping order. The root class's table holds the key;
    /// every other class's table holds the same key column beside its own fields.
    /// </summary>
    internal sealed class Model
    {
        public readonly List<MappedClass> Classes = new List<MappedClass>();
        public (FieldInfo Field, string Column) Key;
        public KeyGenerator? Generator;

        public Model(MetadataSource source)
        {
            foreach (MappingConfiguration configuration in source.GetMapping())
            {
                string prefix = configuration.FieldNamingRules.AddPrefix ?? "";
                var columns = configuration.Type
                    .GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => !f.IsDefined(typeof(NonSerializedAttribute)))
                    .Select(f => (Field: f, Column: f.Name.StartsWith(prefix, StringComparison.Ordinal) ? f.Name.Substring(prefix.Length) : f.Name))
                    .ToList();
                Classes.Add(new MappedClass { Type = configuration.Type, Table = configuration.Table, Columns = columns });
                if (configuration.IdentityProperty != null)
                {
                    Key = columns.Single(c => string.Equals(c.Column, configuration.IdentityProperty, StringComparison.OrdinalIgnoreCase));
                    Generator = configuration.Generator;
                }
            }
        }

        /// <summary>
        /// The mapped classes from the root down to type.
        /// </summary>
        public List<MappedClass> Chain(Type type)
        {
            var chain = new List<MappedClass>();
            for (Type t = type; t != null; t = t.BaseType)
            {
                MappedClass mapped = Classes.FirstOrDefault(c => c.Type == t);
                if (mapped != null)
                    chain.Insert(0, mapped);
            }
            if (chain.Count == 0 || chain[chain.Count - 1].Type != type)
                throw new InvalidOperationException(type + " is not mapped.");
            return chain;
        }
    }
}

namespace Telerik.OpenAccess.Metadata.Fluent
{
    public abstract class FluentMetadataSource : MetadataSource
    {
        protected FluentMetadataSource()
        {
        }

        protected FluentMetadataSource(AggregationOptions aggregationOptions)
        {
        }

        protected FluentMetadataSource(MetadataContainer metadataContainer)
        {
        }

        protected FluentMetadataSource(MetadataContainer metadataContainer, AggregationOptions aggregationOptions)
        {
        }

        protected abstract IList<MappingConfiguration> PrepareMapping();

        internal override IEnumerable<MappingConfiguration> GetMapping()
        {
            return PrepareMapping();
        }
    }

    public abstract class MappingConfiguration
    {
        internal string Table;
        internal string IdentityProperty;
        internal KeyGenerator? Generator;

        internal abstract Type Type { get; }

        public FieldNamingRules FieldNamingRules { get; } = new FieldNamingRules();
    }

    public class MappingConfiguration<T> : MappingConfiguration
    {
        internal override Type Type => typeof(T);

        public TypeMapping MapType()
        {
            return new TypeMapping(this);
        }

        public PropertyMapping HasProperty<TProperty>(Expression<Func<T, TProperty>> property)
        {
            return new PropertyMapping(this, ((MemberExpression)property.Body).Member.Name);
        }
    }
}

namespace Telerik.OpenAccess.Metadata.Fluent.Advanced
{
    public class FieldNamingRules
    {
        /// <summary>
        /// The prefix of the field names, which the column names leave off.
        /// </summary>
        public string AddPrefix { get; set; }
    }

    public class TypeMapping
    {
        private readonly MappingConfiguration configuration;

        internal TypeMapping(MappingConfiguration configuration)
        {
            this.configuration = configuration;
        }

        public TypeMapping Inheritance(InheritanceStrategy strategy)
        {
            return this;
        }

        public void ToTable(string table)
        {
            configuration.Table = table;
        }
    }

    public class PropertyMapping
    {
        private readonly MappingConfiguration configuration;
        private readonly string property;

        internal PropertyMapping(MappingConfiguration configuration, string property)
        {
            this.configuration = configuration;
            this.property = property;
        }

        public void IsIdentity(KeyGenerator generator)
        {
            configuration.IdentityProperty = property;
            configuration.Generator = generator;
        }
    }
}

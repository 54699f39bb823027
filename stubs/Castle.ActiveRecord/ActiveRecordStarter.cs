// Replacement for Castle ActiveRecord (not served by NuGet here): maps the [ActiveRecord] classes
// for NHibernate, builds its session factory and drops or creates their tables.
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using Castle.ActiveRecord.Framework;
using NHibernate.Cfg;
using NHibernate.Tool.hbm2ddl;

namespace Castle.ActiveRecord
{
    public static class ActiveRecordStarter
    {
        private static Configuration configuration;

        public static void Initialize(Assembly assembly, IConfigurationSource source)
        {
            configuration = new Configuration().SetProperties(source.Properties);
            foreach (Type type in assembly.GetTypes().Where(t => t.IsDefined(typeof(ActiveRecordAttribute))))
            {
                configuration.AddXml(MappingOf(type));
            }
            ActiveRecordMediator.Holder = new SessionFactoryHolder(configuration.BuildSessionFactory());
        }

        public static void DropSchema()
        {
            new SchemaExport(configuration).Drop(false, true);
        }

        public static void CreateSchema()
        {
            new SchemaExport(configuration).Create(false, true);
        }

        /// <summary>
        /// The class is not lazy: its properties are not virtual, so NHibernate can't proxy it.
        /// </summary>
        private static string MappingOf(Type type)
        {
            StringBuilder xml = new StringBuilder("<hibernate-mapping xmlns=\"urn:nhibernate-mapping-2.2\">");
            xml.Append($"<class name=\"{NameOf(type)}\" table=\"{type.Name}\" lazy=\"false\">");
            // NHibernate wants the id before the other properties.
            foreach (PropertyInfo property in type.GetProperties().OrderBy(p => !p.IsDefined(typeof(PrimaryKeyAttribute))))
            {
                if (property.IsDefined(typeof(PrimaryKeyAttribute)))
                {
                    xml.Append($"<id name=\"{property.Name}\" column=\"{property.Name}\"><generator class=\"native\"/></id>");
                }
                else if (property.IsDefined(typeof(PropertyAttribute)))
                {
                    xml.Append($"<property name=\"{property.Name}\" column=\"{property.Name}\"/>");
                }
                else if (property.GetCustomAttribute<BelongsToAttribute>() is BelongsToAttribute belongsTo)
                {
                    xml.Append($"<many-to-one name=\"{property.Name}\" column=\"{belongsTo.Column ?? property.Name}\"/>");
                }
                else if (property.GetCustomAttribute<HasManyAttribute>() is HasManyAttribute hasMany)
                {
                    // HasMany's Table is ignored by this stub, which writes the bag with no table,
                    // unlike Castle ActiveRecord, where Table names the collection's table.
                    xml.Append($"<bag name=\"{property.Name}\" cascade=\"{hasMany.Cascade.ToString().ToLowerInvariant()}\">"
                        + $"<key column=\"{hasMany.ColumnKey}\"/><one-to-many class=\"{NameOf(hasMany.MapType)}\"/></bag>");
                }
            }
            return xml.Append("</class></hibernate-mapping>").ToString();
        }

        private static string NameOf(Type type)
        {
            return type.FullName + ", " + type.Assembly.GetName().Name;
        }
    }
}

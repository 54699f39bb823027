// Replacement for Castle ActiveRecord (not served by NuGet here): the mapping attributes that
// ActiveRecordStarter reads to map the classes for NHibernate.
using System;

namespace Castle.ActiveRecord
{
    /// <summary>
    /// A class mapped to the table of its own name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ActiveRecordAttribute : Attribute
    {
    }

    /// <summary>
    /// The identifier, in the column of the property's name, numbered by the database.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PrimaryKeyAttribute : Attribute
    {
    }

    /// <summary>
    /// A plain column of the property's name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class PropertyAttribute : Attribute
    {
    }

    /// <summary>
    /// A many-to-one reference kept in Column (the property's name when none is given).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class BelongsToAttribute : Attribute
    {
        public BelongsToAttribute()
        {
        }

        public BelongsToAttribute(string column)
        {
            Column = column;
        }

        public string Column { get; set; }
    }

    /// <summary>
    /// A one-to-many bag of MapType, whose rows point back through ColumnKey.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class HasManyAttribute : Attribute
    {
        public HasManyAttribute(Type mapType)
        {
            MapType = mapType;
        }

        public Type MapType { get; }

        public string Table { get; set; }

        public string ColumnKey { get; set; }

        public ManyRelationCascadeEnum Cascade { get; set; }
    }

    /// <summary>
    /// What saving or deleting the owner does to the collection's members.
    /// </summary>
    public enum ManyRelationCascadeEnum
    {
        None,
        All
    }
}

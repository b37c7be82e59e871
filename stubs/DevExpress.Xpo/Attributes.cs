// Stand-in for the mapping attributes of DevExpress XPO, read by the object store's metadata
// (XPClassInfo): they name tables and columns, mark keys, sizes, associations and delayed or
// converted members. See README.md, section "Stand-ins in stubs/".
using System;

namespace DevExpress.Xpo
{
    /// <summary>Maps a member (or a class) under the given name, or makes a read-only member persistent.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class PersistentAttribute : Attribute
    {
        public string MapTo { get; private set; }
        public PersistentAttribute() { }
        public PersistentAttribute(string mapTo) { MapTo = mapTo; }
    }

    /// <summary>Keeps a member out of the database; on a class, its members go to the table of the persistent subclass.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class NonPersistentAttribute : Attribute { }

    /// <summary>Marks the key member; with autoGenerate the store makes its value (a new Guid, or the next number of the table's generator).</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class KeyAttribute : Attribute
    {
        public bool AutoGenerate { get; private set; }
        public KeyAttribute() { }
        public KeyAttribute(bool autoGenerate) { AutoGenerate = autoGenerate; }
    }

    /// <summary>Column size of a string member; Unlimited (-1) maps to a text BLOB.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class SizeAttribute : Attribute
    {
        public const int DefaultStringMappingFieldSize = 100;
        public const int Unlimited = -1;
        public int Size { get; private set; }
        public SizeAttribute(int size) { Size = size; }
    }

    /// <summary>Joins a reference or collection member with its counterpart of the same name in the other class.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class AssociationAttribute : Attribute
    {
        public string Name { get; private set; }
        public Type ElementType { get; private set; }
        public AssociationAttribute() { }
        public AssociationAttribute(string name) { Name = name; }
        public AssociationAttribute(string name, Type elementType) { Name = name; ElementType = elementType; }
    }

    /// <summary>The associated objects are part of the owner: they are deleted with it.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class AggregatedAttribute : Attribute { }

    /// <summary>The member is read from the database on first access instead of with its object.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class DelayedAttribute : Attribute
    {
        public DelayedAttribute() { }
        public DelayedAttribute(string fieldName) { }
    }

    /// <summary>Stores the member through the given DevExpress.Xpo.Metadata.ValueConverter.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class ValueConverterAttribute : Attribute
    {
        public Type ConverterType { get; private set; }
        public ValueConverterAttribute(Type converterType) { ConverterType = converterType; }
    }
}

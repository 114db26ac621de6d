using System;

namespace MelvoRa.Gemini
{
    /// <summary>Mapping metadata of generated entity classes: the RFL type of a class or member.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property)]
    public class RFLTypeAttribute : Attribute
    {
        public RFLTypeAttribute(Type type) { Type = type; }
        public Type Type { get; }
    }

    /// <summary>Schema namespace and name of an entity class.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SellenorDBClassAttribute : Attribute
    {
        public SellenorDBClassAttribute(string schemaNamespace, string name) { SchemaNamespace = schemaNamespace; Name = name; }
        public string SchemaNamespace { get; }
        public string Name { get; }
    }

    /// <summary>Content class(es) of an entity class, comma separated.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ItemTypeAttribute : Attribute
    {
        public ItemTypeAttribute(string itemType) { ItemType = itemType; }
        public string ItemType { get; }
    }

    /// <summary>Table (and table prefix) an entity class is stored in.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class SellenorDBTableAttribute : Attribute
    {
        public SellenorDBTableAttribute(string name, string prefix = null) { Name = name; Prefix = prefix; }
        public string Name { get; }
        public string Prefix { get; }
    }

    /// <summary>Column a property is stored in.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SellenorDBColumnAttribute : Attribute
    {
        public SellenorDBColumnAttribute(long flags, string dbType, string name, string[] tags) { Flags = flags; DbType = dbType; Name = name; Tags = tags; }
        public long Flags { get; }
        public string DbType { get; }
        public string Name { get; }
        public string[] Tags { get; }
    }

    /// <summary>Reference to another entity, stored in a RefID column.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SellenorDBRelationAttribute : Attribute
    {
        public SellenorDBRelationAttribute(long flags, string name, string inverseName = "", string[] tags = null, string column = null) { Flags = flags; Name = name; InverseName = inverseName; Tags = tags; Column = column; }
        public long Flags { get; }
        public string Name { get; }
        public string InverseName { get; }
        public string[] Tags { get; }
        public string Column { get; }
    }

    /// <summary>Many-to-many relation through a link entity: the link's element for this side and for the other side.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class SellenorDBMNRelationAttribute : Attribute
    {
        public SellenorDBMNRelationAttribute(long flags, string name, string otherName) { Flags = flags; Name = name; OtherName = otherName; }
        public long Flags { get; }
        public string Name { get; }
        public string OtherName { get; }
    }
}

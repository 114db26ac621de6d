/*
 * Builds schema-hierarchy data from a schema's parent chain and reads the schema's "sqlfields"
 * tag. CreateSchemaHierarchyField joins the class keys, most derived first, with the runtime
 * SchemaHierarchy element's SplitChar into one field value.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace MelvoRa.Gemini.Serializer.Db.Extensions;

public static class SellenorRFLSchemaExtensions
{
    private const string SchemaHierarchyColumnName = "SchemaHierarchy";

    public static SellenorDBField CreateSchemaHierarchyField(this SellenorRFLSchema schema)
    {
        var schemaHierarchySchemaElement = SellenorRFLSchemaElement.CreateRuntimeElement(schema, SchemaHierarchyColumnName);
        var classKeyHierarchy = CreateClassKeyHierarchy(schema); // forget about the framework classkeys

        return new SellenorDBField(schemaHierarchySchemaElement, string.Join(schemaHierarchySchemaElement.SplitChar, classKeyHierarchy));
    }

    /// <summary>
    /// Follows Parent links upward from the given schema and stops at the first framework class
    /// unless includingFramework is true, e.g. Child → Base → framework root gives [Child, Base].
    /// </summary>
    public static List<string> CreateClassKeyHierarchy(this SellenorRFLSchema schema, bool includingFramework = false)
    {
        var classKeyHierarchy = new List<string>();
        while (schema != null)
        {
            if (!includingFramework && schema.IsFrameworkClass)
            {
                break;
            }

            classKeyHierarchy.Add(schema.ClassKey.Value);
            schema = schema.Parent;
        }

        return classKeyHierarchy;
    }

    public static bool HasAdditionalSqlFields(this SellenorRFLSchema schema)
        => schema.Tags.HasTag("sqlfields");

    /// <summary>
    /// A missing tag gives an empty sequence. The value is split on ';' and empty entries are
    /// dropped.
    /// </summary>
    public static IEnumerable<string> GetAdditionalSqlFields(this SellenorRFLSchema schema)
        => schema.Tags.GetTagValue("sqlfields", string.Empty).Split(new[] { ";" }, System.StringSplitOptions.RemoveEmptyEntries);
}

/*
 * Base for SQL blocks that collect the values bound to a statement's placeholders, in the order
 * they are added. Subclasses append values through the protected helpers, and the command builder
 * reads ParameterValues afterwards.
 */
using System.Collections.Generic;

namespace MelvoRa.Gemini.Serializer.Db.Blocks.MariaDB;

abstract class ParameteredBlock
{
    public SellenorDBFieldCollection ParameterValues { get; } = [];
    public bool HasParameterValues => ParameterValues.Count > 0;

    protected void AddParameterValue(SellenorRFLSchemaElement schemaElement, object? value)
    {
        ParameterValues.Add(new SellenorDBField(schemaElement, value));
    }

    protected void AddParameterValue(SellenorRFLSchema schema, string name, object? value)
    {
        // The bare name is wrapped in a runtime element of the given schema, so the value fits the
        // same SellenorDBField shape as declared columns.
        var runtimeElement = SellenorRFLSchemaElement.CreateRuntimeElement(schema, name);
        ParameterValues.Add(new SellenorDBField(runtimeElement, value));
    }

    protected void AddParameterValue(SellenorDBField value)
    {
        ParameterValues.Add(value);
    }
        
    protected void AddParameterValues(SellenorDBFieldCollection other)
    {
        // The other collection is appended at the end, after any values already collected.
        ParameterValues.AddRange(other);
    }
}

/*
 * Base for query blocks that gather bound values in ParameterValues. Values are only ever
 * appended, so subclasses must add them in the same order as their placeholders.
 */
using System.Collections.Generic;

namespace MelvoRa.Gemini.Serializer.Db.Blocks.PostgreSQL
{
    internal abstract class ParameteredBlock
    {
        public SellenorDBFieldCollection ParameterValues { get; } = new SellenorDBFieldCollection();

        public bool HasParameterValues => ParameterValues.Count != 0;

        protected void AddParameterValue(SellenorRFLSchemaElement schemaElement, object value)
        {
            ParameterValues.Add(new SellenorDBField(schemaElement, value));
        }

        /// <summary>
        /// Wraps a bare column name in a runtime schema element. This lets a value with no declared
        /// element, such as a serialized SQL field, still be bound.
        /// </summary>
        protected void AddParameterValue(SellenorRFLSchema schema, string name, object value)
        {
            SellenorRFLSchemaElement schemaElement = SellenorRFLSchemaElement.CreateRuntimeElement(schema, name);
            ParameterValues.Add(new SellenorDBField(schemaElement, value));
        }

        protected void AddParameterValue(SellenorDBField value)
        {
            ParameterValues.Add(value);
        }

        protected void AddParameterValues(SellenorDBFieldCollection other)
        {
            ParameterValues.AddRange(other);
        }
    }
}

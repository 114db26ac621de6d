/*
 * Base class for SQL blocks that gather the values to bind as command parameters. Subclasses
 * append SellenorDBField entries through the protected AddParameterValue overloads, and the
 * database classes read ParameterValues to bind them to a command.
 */
namespace MelvoRa.Gemini.Serializer.Db.Blocks.SQLServer
{
    internal abstract class ParameteredBlock
    {
        protected void AddParameterValue(SellenorRFLSchemaElement pSE, object value)
        {
            ParameterValues.Add(new SellenorDBField(pSE, value));
        }

        /// <summary>
        /// Builds a runtime schema element from the bare name, so a value can be added without an
        /// existing element.
        /// </summary>
        protected void AddParameterValue(SellenorRFLSchema schema, string name, object value)
        {
            SellenorRFLSchemaElement pSE =
                SellenorRFLSchemaElement.CreateRuntimeElement(schema, name);
            ParameterValues.Add(new SellenorDBField(pSE, value));
        }

        protected void AddParameterValue(SellenorDBField value)
        {
            ParameterValues.Add(value);
        }

        protected void AddParameterValues(SellenorDBFieldCollection other)
        {
            ParameterValues.AddRange(other);
        }

        public bool HasParameterValues => ParameterValues.Count != 0;

        /// <summary>
        /// Values keep the order they were added in, and the binding code relies on that order.
        /// </summary>
        public SellenorDBFieldCollection ParameterValues { get; } = new SellenorDBFieldCollection();
    }
}

/*
 * Adds an extension method that passes the schema set to Root.RegisterSchema and returns the same
 * set, so calls can be chained.
 */
using MelvoRa.Gemini;
using TC;

namespace TC
{
    public static class SellenorRFLSchemaSetExtensions
    {
        public static SellenorRFLSchemaSet RegisterSchemaForTC(this SellenorRFLSchemaSet schemaSet)
        {
            Root.RegisterSchema (schemaSet);
            return schemaSet;
        }
    }
}

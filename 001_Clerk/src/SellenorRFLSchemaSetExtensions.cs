/*
 * Registers the Clerk schemas on a schema set and returns that set for chaining.
 */
namespace Clerk
{
    public static class SellenorRFLSchemaSetExtensions
    {
        public static MelvoRa.Gemini.SellenorRFLSchemaSet RegisterSchemaForClerk(this MelvoRa.Gemini.SellenorRFLSchemaSet schemaSet)
        {
            Clerk.Root.RegisterSchema(schemaSet);
            return schemaSet;
        }
    }
}

/*
 * Chains Root.RegisterSchema onto a schema set and returns the set for further calls.
 */
using MelvoRa.Gemini;

namespace TNT
{
	public static class SellenorRFLSchemaSetExtensions
	{
		public static SellenorRFLSchemaSet RegisterSchemaForTNT(this SellenorRFLSchemaSet schemaSet)
		{
			Root.RegisterSchema(schemaSet);
			return schemaSet;
		}
	}
}

using MelvoRa.Gemini;

namespace ObjAccess {
	/// <summary>
	/// Extensions for eefficient registry of SellenorRFLSchema
	/// </summary>
	public static class SellenorRFLSchemaSetExtensions {
		/// <summary>
		/// Registers Gemini.Object.Acces DLL's SellenorRFLSchema(s) into 'schemaSet'.
		/// </summary>
		/// <param name="schemaSet">SchemaSet the SellenorRFLSchema(s) shall to be registered.</param>
		/// <returns>The 'schemaSet' parameter itself.</returns>
		public static SellenorRFLSchemaSet RegisterSchemaForObjAccess(this SellenorRFLSchemaSet schemaSet) {
			// Registration runs under the lock in Root.RegisterSchema, so concurrent callers may
			// share one schema set; returning it allows chaining further registrations.
			Root.RegisterSchema(schemaSet);
			return schemaSet;
		}
	}
}

using ObjAccess;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Diagnostics;

namespace MelvoRa.Gemini.ObjectAccess {
	/// <summary>
	/// Allgemeiner Service für AccessRight Schema und Objekte
	/// </summary>
	public static class AccessRightServices {
		/// <summary>
		/// Prefix for the object name
		/// </summary>
		public const string Prefix = "AR_";

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static readonly Dictionary<SellenorRFLSchema, List<SellenorRFLSchemaElement>> Schema2AccessElements;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static readonly Dictionary<string, SellenorRFLSchema> Name2Schema;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private const string AccessEnumerationName = "Access";

		/// <summary>
		/// Erstellt ein AccessRight Objekt
		/// </summary>
		/// <param name="schema">Objektschema</param>
		/// <returns>AccessRight Objekt</returns>
		public static AccessRight NoAccess(SellenorRFLSchema schema) {
			// Returns null when no registered access-right schema matches, so FullAccess and
			// callers must handle null.
			var schemaName = GetAccessSchemaName(schema);
			if (string.IsNullOrEmpty(schemaName)) {
				return null;
			}
			var accessRightSchema = Name2Schema[schemaName];
			// A freshly created instance is taken to hold None (0) in every access element, the
			// lowest value in combining.
			return Services.CreateMemoryContext().CreateInstanceBySchema(accessRightSchema) as AccessRight;
		}

		/// <summary>
		/// Erstellt ein AccessRight Objekt mit vollen Rechten
		/// </summary>
		/// <param name="schema">Objektschema</param>
		/// <returns>AccessRight Objekt mit vollen Rechten</returns>
		public static AccessRight FullAccess(SellenorRFLSchema schema) {
			var result = NoAccess(schema);
			// ResetAll ignores null, so an unknown schema yields null here instead of throwing.
			ResetAll(result, Root.Access.Allowed);
			return result;
		}

		/// <summary>
		/// Kombiniert Access-Eigenschaften für ein Objekt
		/// </summary>
		/// <param name="accessrights">Access Objekte</param>
		/// <param name="schema">Objektschema</param>
		/// <returns>Neues AccessRight Objekt</returns>
		public static AccessRight CombineForSchema(IEnumerable<AccessRight> accessrights, SellenorRFLSchema schema) {

			var schemaName = GetAccessSchemaName(schema);
			if (string.IsNullOrEmpty(schemaName)) {
				return null;
			}
			// The no-access object is appended so the combination has at least one source even
			// when accessrights is empty; since None is 0 it never lowers any value.
			var lst = new List<AccessRight>(accessrights) /* Start with all permissions to false */ {
				NoAccess(schema)
			};
			var accessSchema = Name2Schema[schemaName];
			// Indexers throw if the name or schema is missing; the name was just checked against
			// Name2Schema, and every schema in it from the scan also has an element list.
			return AccessServices.CombineAccess(accessSchema, Schema2AccessElements[accessSchema], lst);

		}


		/// <summary>
		/// Setzt alle AccessRight Elemente auf die angegebene Berechtigung.
		/// </summary>
		/// <param name="p">AccessRight</param>
		/// <param name="acc">Berechtigung</param>
		public static void ResetAll(AccessRight p, Root.Access acc) {
			if (null == p) {
				return;
			}
			var ses = GetAccessElements(p.Schema);
			foreach (var se in ses) {
				se.SetData(p, acc);
			}
		}

		/// <summary>
		/// Liefert die Access-Elemente für das AccessRight Schema.
		/// Erwartet wird der Präfix AR_ ... <see cref="Prefix"/>.
		/// </summary>
		/// <param name="schema">Suchschema</param>
		/// <returns></returns>
		public static List<SellenorRFLSchemaElement> GetAccessElements(SellenorRFLSchema schema) {
			// Only schemas found with the "AR_" prefix in the static constructor are known here.
			if (!Schema2AccessElements.ContainsKey(schema)) {
				throw new GeminiException("Schema '" + schema.ClassName + "' is unknown.");
			}
			return Schema2AccessElements[schema];
		}

		/// <summary>
		/// Hole den AccessRight Schema-Name für Schema. 
		/// Erwartet wird der Präfix AR_ ... <see cref="Prefix"/>.
		/// Prüft in der angegebenen Reihenfolge, ob der Schema-Name vorhanden ist.
		/// </summary>
		/// <param name="schema">Suchschema</param>
		/// <returns>Schemaname</returns>
		private static string GetAccessSchemaName(SellenorRFLSchema schema) {
			// The first matching key wins, so the order returned by CreateSchemaKeysByModel
			// decides which access-right schema applies.
			foreach (var name in Services.CreateSchemaKeysByModel(schema)) {
				if (Name2Schema.ContainsKey(name)) {
					return name;
				}
			}
			return null;
		}

		/// <summary>
		/// Baut den Cache der Schemata mit Zugriffsrechten einmalig auf.
		/// </summary>
		static AccessRightServices() {
			Schema2AccessElements = new Dictionary<SellenorRFLSchema, List<SellenorRFLSchemaElement>>();
			Name2Schema = new Dictionary<string, SellenorRFLSchema>();
			//this behaviour is necessary after the creation of the context is changed. The initial schemaSet is sync on construction
			foreach (var schema in Services.CreateMemoryContext().SchemaSet.Schemata) {
				if (schema.ClassName.StartsWith(Prefix, StringComparison.InvariantCulture)) {
					var lstElements = new List<SellenorRFLSchemaElement>();
					foreach (var se in schema.SchemaElements) {
						// Element matching here is case-sensitive, unlike GetAccessSchemaElements,
						// which ignores case.
						if (typeof(long) == se.Type && se.EnumerationType == AccessEnumerationName) {
							lstElements.Add(se);
						}//if
					}//foreach
					// The key drops the prefix, e.g. "AR_WordList" is stored as "WordList".
					Name2Schema[schema.ClassName.Substring(Prefix.Length)] = schema; /* The Key removes prefix AR_*/
					Schema2AccessElements[schema] = lstElements;
				}//if
			}//foreach

			// Extra mappings run after the scan, so they override scanned names with the same key.
			foreach (var kvp in Mappings) {
				Name2Schema[kvp.Key] = kvp.Value;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private static List<KeyValuePair<string, SellenorRFLSchema>> Mappings {
			// Returns an empty list, so the loop over Mappings adds nothing.
			get {
				return new List<KeyValuePair<string, SellenorRFLSchema>>();
			}
		}
	}
}

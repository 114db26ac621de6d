using MelvoRa.Gemini.ObjectAccess.Diagnostics;
using ObjAccess;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace MelvoRa.Gemini.ObjectAccess {
	/// <summary>
	/// Kombiniert Access-Eigenschaften für ein Objekt.
	/// </summary>
	public static class AccessServices {
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal const string AccessEnumerationName = "Access";

		/// <summary>
		/// Kombination von AccessRight Objekten.
		/// </summary>
		/// <param name="lst">AccessRight Objekte</param>
		/// <returns>AccessRight Objekt</returns>
		internal static AccessRight CombineAccess(SellenorRFLSchema schema, IEnumerable<SellenorRFLSchemaElement> ses, IEnumerable<AccessRight> lst) {
			// Starts from a new instance whose elements are then raised to the maximum over all
			// sources.
			var combined = Services.CreateEntityBySchema<AccessRight>(Services.CreateMemoryContext(), schema.ClassName, false);
			foreach (var p in lst) {
				CombineAccessToFirst(ses, combined, p);
			}//foreach
			return combined;
		}

		/// <summary>
		/// Kombination von Permission Objekten.
		/// </summary>
		/// <param name="lst">Permission Objekte</param>
		/// <returns>Permission Objekt</returns>
		internal static Permission CombinePermission(SellenorRFLSchema schema, IEnumerable<SellenorRFLSchemaElement> ses, IEnumerable<Permission> lst) {
			var combined = Services.CreateEntityBySchema<Permission>(Services.CreateMemoryContext(), schema.ClassName, false);
			foreach (var p in lst) {
				CombineAccessToFirst(ses, combined, p);
			}//foreach
			return combined;
		}

		/// <summary>
		/// Kombination von Permission Objekten.
		/// </summary>
		/// <param name="lst">Permission Objekte</param>
		/// <returns>Permission Objekt</returns>
		internal static Permission CombinePermission(SellenorRFLSchema schema, IEnumerable<SellenorRFLSchemaElement> ses, SellenorDBEntityCollection lst) {
			var combined = Services.CreateEntityBySchema<Permission>(Services.CreateMemoryContext(), schema.ClassName, false);
			// The cast throws if the collection holds anything other than Permission.
			foreach (Permission p in lst) {
				CombineAccessToFirst(ses, combined, p);
			}//foreach
			return combined;
		}

		/// <summary>
		/// Get all Access SchemaElements
		/// </summary>
		/// <param name="schema">Der RFLSchema</param>
		/// <returns></returns>
		public static IEnumerable<SellenorRFLSchemaElement> GetAccessSchemaElements(SellenorRFLSchema schema) {
			// Matches long elements tagged with the Access enumeration, ignoring case.
			return schema.SchemaElements.Where(se => typeof(long) == se.Type && string.Equals(se.EnumerationType, AccessEnumerationName, System.StringComparison.InvariantCultureIgnoreCase));
		}

		/// <summary>
		/// Kombination von Berechtigungen in das erste Objekt
		/// </summary>
		/// <param name="ses">MemberSchemata für die Berechtigungen</param>
		/// <param name="p1">AccessRight 1</param>
		/// <param name="p2">Access Right 2</param>
		public static void CombineAccessToFirst(IEnumerable<SellenorRFLSchemaElement> ses, SellenorDBEntityObjAccess p1, SellenorDBEntityObjAccess p2) {
			// Timing is logged in finally so a failed combination is still measured.
			var startTimestamp = Stopwatch.GetTimestamp();
			try {
				foreach (var se in ses) {
					long c = CombineAccess(se, p1, p2);
					// The result is written into p1, so p1 is changed in place and serves as the
					// running total.
					se.SetData(p1, c);
				}
			}
			finally {
				var stopTimestamp = Stopwatch.GetTimestamp();
				double elapsedTicks = stopTimestamp - startTimestamp;
				// Converts Stopwatch ticks to TimeSpan ticks, since the Stopwatch frequency can
				// differ from 10,000,000 per second.
				var elapsedSpan = new TimeSpan((long) (MethodTimer.MethodTimerHelper.TimestampToTicks * elapsedTicks));
				MethodTimeLogger.Log(typeof(AccessServices).GetMethod(nameof(CombineAccessToFirst), new[] { typeof(IEnumerable<SellenorRFLSchemaElement>), typeof(SellenorDBEntityObjAccess), typeof(SellenorDBEntityObjAccess) }), (long) elapsedSpan.TotalMilliseconds);
			}
		}

		/// <summary>
		/// Access Kombination
		/// </summary>
		/// <param name="se">SchemaElement</param>
		/// <param name="p1">AccessRight 1</param>
		/// <param name="p2">AccessRight 2</param>
		/// <returns></returns>
		private static long CombineAccess(SellenorRFLSchemaElement se, SellenorDBEntityObjAccess p1, SellenorDBEntityObjAccess p2) {
			long val1;
			se.GetData(p1, out val1);
			long val2;
			se.GetData(p2, out val2);
			// The larger value wins: Denied (2) beats Allowed (1) beats None (0); combining
			// Allowed with Denied gives Denied.
			return Math.Max(val1, val2);
		}
	}
}

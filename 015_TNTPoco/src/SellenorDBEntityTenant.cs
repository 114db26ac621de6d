/*
 * Base for tenant objects that adds an access right and a change log next to the entity data.
 */
namespace TNT.Poco
{
	using System;
	using System.Collections.Generic;

	public class SellenorDBEntityTenant : MelvoRa.Gemini.Poco.PocoEntity
	{
		#region Access
		[Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public ObjAccess.Poco.AccessRight Access { get; private set; }

		public override void SetAccess(ObjAccess.AccessRight ar)
		{
			// A null right leaves Access unchanged; otherwise a fresh copy replaces it.
			if (ar is null) return;
			this.Access = new ObjAccess.Poco.AccessRight();
			this.Access.Fill(ar, true);
		}
		#endregion

		#region ChangeLog
		[Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
		public List<ObjAccess.Poco.ChangeLog> ChangeLog { get; private set; }
		
		public override void SetChangeLog(
			System.Collections.Generic.ICollection<ObjAccess.ChangeLog> log,
			ChangeLogConversionFunctions convert)
		{
			// A null or empty log keeps ChangeLog as it was, so it can stay null and out of the
			// JSON.
			if (log is null || 0 == log.Count) return;
			this.ChangeLog = ObjAccess.Poco.ChangeLog.Import(log, convert);
		}
		#endregion

		#region ReferenceItems
		public abstract class ReferenceObject : MelvoRa.Gemini.Poco.PocoEntity.ReferenceObject
		{
			protected ReferenceObject() : base() { }
		}
		#endregion
	}
}

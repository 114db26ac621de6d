/*
 * Base POCO entity that ignores access rights and exposes an imported change log only when one is
 * supplied.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using MelvoRa.Gemini;

namespace ObjAccess.Poco
{
	public class SellenorDBEntityObjAccess : MelvoRa.Gemini.Poco.PocoEntity
	{
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<ChangeLog> ChangeLog { get; private set; }

		public override void SetAccess(ObjAccess.AccessRight ar)
		{
		}

		public override void SetChangeLog(ICollection<ObjAccess.ChangeLog> log, ChangeLogConversionFunctions convert)
		{
			// A null or empty log leaves ChangeLog null, so JSON serialization omits it.
			if (log == null || log.Count == 0)
				return;
			this.ChangeLog = Poco.ChangeLog.Import(log, convert);
		}

		public abstract class ReferenceObject : MelvoRa.Gemini.Poco.PocoEntity.ReferenceObject
		{
			protected ReferenceObject() { }
		}
	}
}

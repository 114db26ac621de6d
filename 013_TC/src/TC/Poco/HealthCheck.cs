/*
 * Maps a TC.HealthCheck entity to and from a JSON-serializable object: an enabled switch, two
 * addresses, a waiting period, an alert count, a mail-deletion switch and one linked server.
 * FillAutomatically copies values in, ExportToGeminiObject writes scalars back and
 * ExportReferencedObjects writes the server link, and per-field ignore flags can skip either
 * direction. No field here is encrypted, so the protect and unprotect overrides only forward the
 * protector to an embedded Server.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;


namespace TC.Poco
{
	public class HealthCheck : SellenorDBEntityTC
	{
		/// <summary>
		/// The value fields are nullable so that null means "not set": such a field is left out of
		/// JSON and skipped on export.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? Enabled;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public String ListenAddress;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? WaitingPeriodSec;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? AlertAfterCountWaitingPeriods;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? DeleteMail;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public String SendAddress;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public ToolServer Server;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public ToolServer.ReferenceObject Server_Ref;

		/// <summary>
		/// The base fill runs first, then each scalar is copied unless its Gemini2Poco flag is set.
		/// The server is taken only when ImportReferenceHandling has a Server key and the source
		/// server is non-null: a null ImportInfo yields only Server_Ref, and a non-null one yields
		/// a full embedded Server.
		/// </summary>
		protected override void FillAutomatically(SellenorDBEntity e, Boolean noid)
		{
			TC.HealthCheck x = e as TC.HealthCheck;
			base.FillAutomatically(x, noid);
			if (!Enabled_Gemini2Poco_Ignore)
			{
				this.Enabled = x.Enabled;
			}
			if (!ListenAddress_Gemini2Poco_Ignore)
			{
				this.ListenAddress = x.ListenAddress;
			}
			if (!WaitingPeriodSec_Gemini2Poco_Ignore)
			{
				this.WaitingPeriodSec = x.WaitingPeriodSec;
			}
			if (!AlertAfterCountWaitingPeriods_Gemini2Poco_Ignore)
			{
				this.AlertAfterCountWaitingPeriods = x.AlertAfterCountWaitingPeriods;
			}
			if (!DeleteMail_Gemini2Poco_Ignore)
			{
				this.DeleteMail = x.DeleteMail;
			}
			if (!SendAddress_Gemini2Poco_Ignore)
			{
				this.SendAddress = x.SendAddress;
			}
			if (ImportReferenceHandling.ContainsKey(TC.HealthCheck.MemberSchema.Server))
			{
				TC.ToolServer xchild = x.Server;
				if (xchild != null)
				{
					ImportInfo info = ImportReferenceHandling[TC.HealthCheck.MemberSchema.Server];
					if (info == null)
					{
						Server_Ref = new ToolServer.ReferenceObject();
						Server_Ref.Fill(xchild);
					}
					else
					{
						Server = new ToolServer();
						Server.FillEmbedded(xchild, noid, info);
					}
				}
			}
		}

		/// <summary>
		/// The import map decides when it has a Server key, and the export map decides otherwise.
		/// Only an embedded Server with non-null info receives the protector, and a null Server is
		/// skipped by the null-conditional call.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			if (ImportReferenceHandling.ContainsKey(TC.HealthCheck.MemberSchema.Server))
			{
				if (ImportReferenceHandling[TC.HealthCheck.MemberSchema.Server] != null)
				{
					Server?.Protect(dataProtector);
				}
			}
			else
			{
				if (ExportReferenceHandling.ContainsKey(TC.HealthCheck.MemberSchema.Server) && ExportReferenceHandling[TC.HealthCheck.MemberSchema.Server] != null)
				{
					Server?.Protect(dataProtector);
				}
			}
		}
	
		/// <summary>
		/// Makes the same import-before-export choice as ProtectAutomatically, so the same Server
		/// is unprotected under the same map state.
		/// </summary>
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			if (ImportReferenceHandling.ContainsKey(TC.HealthCheck.MemberSchema.Server))
			{
				if (ImportReferenceHandling[TC.HealthCheck.MemberSchema.Server] != null)
				{
					Server?.Unprotect(dataProtector);
				}
			}
			else
			{
				if (ExportReferenceHandling.ContainsKey(TC.HealthCheck.MemberSchema.Server) && ExportReferenceHandling[TC.HealthCheck.MemberSchema.Server] != null)
				{
					Server?.Unprotect(dataProtector);
				}
			}
		}
	
		[JsonIgnore]
		protected bool Enabled_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool ListenAddress_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool WaitingPeriodSec_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool AlertAfterCountWaitingPeriods_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool DeleteMail_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool SendAddress_Gemini2Poco_Ignore { get; set; }
		/// <summary>
		/// After this call, FillAutomatically copies none of the six scalar fields; the Server link
		/// is unaffected.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			Enabled_Gemini2Poco_Ignore = true;
			ListenAddress_Gemini2Poco_Ignore = true;
			WaitingPeriodSec_Gemini2Poco_Ignore = true;
			AlertAfterCountWaitingPeriods_Gemini2Poco_Ignore = true;
			DeleteMail_Gemini2Poco_Ignore = true;
			SendAddress_Gemini2Poco_Ignore = true;
		}

		[JsonIgnore]
		protected bool Enabled_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool ListenAddress_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool WaitingPeriodSec_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool AlertAfterCountWaitingPeriods_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool DeleteMail_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool SendAddress_Poco2Gemini_Ignore { get; set; }
		/// <summary>
		/// After this call, ExportToGeminiObject writes none of the six scalar fields;
		/// ExportReferencedObjects still handles the Server link.
		/// </summary>
		protected void DeactivateAllPoco2Gemini()
		{
			Enabled_Poco2Gemini_Ignore = true;
			ListenAddress_Poco2Gemini_Ignore = true;
			WaitingPeriodSec_Poco2Gemini_Ignore = true;
			AlertAfterCountWaitingPeriods_Poco2Gemini_Ignore = true;
			DeleteMail_Poco2Gemini_Ignore = true;
			SendAddress_Poco2Gemini_Ignore = true;
		}

		/// <summary>
		/// A field is written only when its flag allows it and it is non-null. Example:
		/// WaitingPeriodSec 30 sets the target to 30, while null leaves the target's current value
		/// in place rather than resetting it.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity)
		{
			TC.HealthCheck x = entity as TC.HealthCheck;
			base.ExportToGeminiObject(x);
			if (!Enabled_Poco2Gemini_Ignore)
			{
				if (this.Enabled != null)
				{
					x.Enabled = this.Enabled.Value;
				}
			}
			if (!ListenAddress_Poco2Gemini_Ignore)
			{
				if (this.ListenAddress != null)
				{
					x.ListenAddress = this.ListenAddress;
				}
			}
			if (!WaitingPeriodSec_Poco2Gemini_Ignore)
			{
				if (this.WaitingPeriodSec != null)
				{
					x.WaitingPeriodSec = this.WaitingPeriodSec.Value;
				}
			}
			if (!AlertAfterCountWaitingPeriods_Poco2Gemini_Ignore)
			{
				if (this.AlertAfterCountWaitingPeriods != null)
				{
					x.AlertAfterCountWaitingPeriods = this.AlertAfterCountWaitingPeriods.Value;
				}
			}
			if (!DeleteMail_Poco2Gemini_Ignore)
			{
				if (this.DeleteMail != null)
				{
					x.DeleteMail = this.DeleteMail.Value;
				}
			}
			if (!SendAddress_Poco2Gemini_Ignore)
			{
				if (this.SendAddress != null)
				{
					x.SendAddress = this.SendAddress;
				}
			}
		}

		/// <summary>
		/// A non-null ExportInfo exports the embedded Server as an object, and a null info exports
		/// Server_Ref as a reference, with the change logged before the value is set. Nothing
		/// happens when the member has no key or the chosen field is null.
		/// </summary>
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
		{
			TC.HealthCheck x = entity as TC.HealthCheck;
			base.ExportReferencedObjects(ctx, x);
			if (ExportReferenceHandling.ContainsKey(TC.HealthCheck.MemberSchema.Server))
			{
				ExportInfo info = ExportReferenceHandling[TC.HealthCheck.MemberSchema.Server];
				if (info != null)
				{
					if (this.Server != null)
					{
						Services.SetChangeLogObject(this, TC.HealthCheck.MemberSchema.Server, this.Server, info.LogAsReference);
						Services.SetSingleObject<ToolServer, TC.ToolServer>(ctx, this.Server, x, TC.HealthCheck.MemberSchema.Server, IsCreating(x), info);
					}
				}
				else if (this.Server_Ref != null)
				{
					Services.SetChangeLogReference(this, TC.HealthCheck.MemberSchema.Server, this.Server_Ref);
					Services.SetSingleReference<ToolServer.ReferenceObject, TC.ToolServer>(ctx, this.Server_Ref, x, TC.HealthCheck.MemberSchema.Server);
				}
			}
		}

		/// <summary>
		/// Hides the inherited ReferenceObject; its fill adds nothing to the base fill.
		/// </summary>
		public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
		{
			protected override void FillAutomatically(SellenorDBEntity e)
			{
				TC.HealthCheck x = e as TC.HealthCheck;
				base.FillAutomatically(x);
			}
		}
	}
}

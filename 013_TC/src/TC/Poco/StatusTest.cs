using TC;
using System;
using System.Linq;
using Newtonsoft.Json;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MemberSchema = TC.StatusTest.MemberSchema;
namespace TC.Poco
{
	using OBDALIA.Poco;
	/// <summary>
	/// Represents StatusTest  entities.
	/// <para>Some properties may be missing in this class definition if there was never any data added to instances of this type.</para>
	/// </summary>
	public partial class StatusTest : TC.Poco.SellenorDBEntityTC
	{
		/// <summary>
		/// Updated
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public System.Nullable<System.Boolean> Updated;
		/// <summary>
		/// UpdateFailed
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public System.Nullable<System.Boolean> UpdateFailed;
		/// <summary>
		/// TestFailed
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public System.Nullable<System.Boolean> TestFailed;
		/// <summary>
		/// Unavailable
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public System.Nullable<System.Boolean> Unavailable;
		/// <summary>
		/// EngineStatus
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public OBDALIA.Poco.StatusEngine EngineStatus;
		/// <summary>
		/// EngineStatus - for references
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public StatusEngine.ReferenceObject EngineStatus_Ref;
		/// <summary>
		/// Fills all properties from a database entity.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="noid"></param>
		protected override void FillAutomatically(SellenorDBEntity e, bool noid = false)
		{
			// The cast throws InvalidCastException for any entity other than TC.StatusTest. The
			// base fill must run before the members below.
			var ent = (TC.StatusTest)e;
			base.FillAutomatically(ent, noid);
			// Nulls on the entity are copied as they are, so a set flag here can be overwritten
			// with null.
			if (!this.Updated_Gemini2Poco_Ignore)
			{
				this.Updated = ent.Updated;
			}
			if (!this.UpdateFailed_Gemini2Poco_Ignore)
			{
				this.UpdateFailed = ent.UpdateFailed;
			}
			if (!this.TestFailed_Gemini2Poco_Ignore)
			{
				this.TestFailed = ent.TestFailed;
			}
			if (!this.Unavailable_Gemini2Poco_Ignore)
			{
				this.Unavailable = ent.Unavailable;
			}
			// With no import entry for EngineStatus, both EngineStatus and EngineStatus_Ref keep
			// their prior values.
			if (this.ImportReferenceHandling.ContainsKey(MemberSchema.EngineStatus))
			{
				// this schema member is embedded
				var valueToImport = ent.EngineStatus;
				// A null EngineStatus on the entity leaves both fields untouched rather than
				// clearing them.
				if (valueToImport != null)
				{
					ImportInfo importInfo = this.ImportReferenceHandling[MemberSchema.EngineStatus];
					// A null ImportInfo means pointer only; a non-null one embeds a full
					// StatusEngine built with the same noid.
					if (importInfo == null)
					{
						this.EngineStatus_Ref = new StatusEngine.ReferenceObject();
						this.EngineStatus_Ref.Fill(valueToImport);
					}
					else
					{
						this.EngineStatus = new StatusEngine();
						this.EngineStatus.FillEmbedded(valueToImport, noid, importInfo);
					}
				}
			}
		}
		/// <summary>
		/// Reference-only members are never protected. The import map decides first; the export map
		/// is checked only when the import map has no EngineStatus key.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			if (this.ImportReferenceHandling.ContainsKey(MemberSchema.EngineStatus))
			{
				if (this.ImportReferenceHandling[MemberSchema.EngineStatus] != null)
				{
					this.EngineStatus?.Protect(dataProtector);
				}
			} else if (this.ExportReferenceHandling.ContainsKey(MemberSchema.EngineStatus))
			{
				if (this.ExportReferenceHandling[MemberSchema.EngineStatus] != null)
				{
					this.EngineStatus?.Protect(dataProtector);
				}
			}
		}
		/// <summary>
		/// Uses the same precedence as ProtectAutomatically so both passes pick the same member.
		/// </summary>
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			if (this.ImportReferenceHandling.ContainsKey(MemberSchema.EngineStatus))
			{
				if (this.ImportReferenceHandling[MemberSchema.EngineStatus] != null)
				{
					this.EngineStatus?.Unprotect(dataProtector);
				}
			} else if (this.ExportReferenceHandling.ContainsKey(MemberSchema.EngineStatus))
			{
				if (this.ExportReferenceHandling[MemberSchema.EngineStatus] != null)
				{
					this.EngineStatus?.Unprotect(dataProtector);
				}
			}
		}
		/// <summary>
		/// ignore Updated
		/// </summary>
		[JsonIgnore]
		protected bool Updated_Gemini2Poco_Ignore { get; set; }
		/// <summary>
		/// ignore UpdateFailed
		/// </summary>
		[JsonIgnore]
		protected bool UpdateFailed_Gemini2Poco_Ignore { get; set; }
		/// <summary>
		/// ignore TestFailed
		/// </summary>
		[JsonIgnore]
		protected bool TestFailed_Gemini2Poco_Ignore { get; set; }
		/// <summary>
		/// ignore Unavailable
		/// </summary>
		[JsonIgnore]
		protected bool Unavailable_Gemini2Poco_Ignore { get; set; }
		/// <summary>
		/// ignores all properties - handy starting point to write a custom converter
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			// EngineStatus has no flag and is still imported after this call.
			this.Updated_Gemini2Poco_Ignore = true;
			this.UpdateFailed_Gemini2Poco_Ignore = true;
			this.TestFailed_Gemini2Poco_Ignore = true;
			this.Unavailable_Gemini2Poco_Ignore = true;
		}
		/// <summary>
		/// ignore Updated
		/// </summary>
		[JsonIgnore]
		protected bool Updated_Poco2Gemini_Ignore { get; set; }
		/// <summary>
		/// ignore UpdateFailed
		/// </summary>
		[JsonIgnore]
		protected bool UpdateFailed_Poco2Gemini_Ignore { get; set; }
		/// <summary>
		/// ignore TestFailed
		/// </summary>
		[JsonIgnore]
		protected bool TestFailed_Poco2Gemini_Ignore { get; set; }
		/// <summary>
		/// ignore Unavailable
		/// </summary>
		[JsonIgnore]
		protected bool Unavailable_Poco2Gemini_Ignore { get; set; }
		/// <summary>
		/// ignores all properties - handy starting point to write a custom converter
		/// </summary>
		protected void DeactivateAllPoco2Gemini()
		{
			this.Updated_Poco2Gemini_Ignore = true;
			this.UpdateFailed_Poco2Gemini_Ignore = true;
			this.TestFailed_Poco2Gemini_Ignore = true;
			this.Unavailable_Poco2Gemini_Ignore = true;
		}
		/// <summary>
		/// Converts this Poco to a database entity.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity)
		{
			// The base export runs first. Null members below are skipped, so the entity keeps its
			// stored value.
			TC.StatusTest ent = (TC.StatusTest)entity;
			base.ExportToGeminiObject(ent);
			// Each flag is checked before the null test, and Value is read only after a value is
			// confirmed.
			if (!this.Updated_Poco2Gemini_Ignore && this.Updated != null)
			{
				ent.Updated = this.Updated.Value;
			}
			if (!this.UpdateFailed_Poco2Gemini_Ignore && this.UpdateFailed != null)
			{
				ent.UpdateFailed = this.UpdateFailed.Value;
			}
			if (!this.TestFailed_Poco2Gemini_Ignore && this.TestFailed != null)
			{
				ent.TestFailed = this.TestFailed.Value;
			}
			if (!this.Unavailable_Poco2Gemini_Ignore && this.Unavailable != null)
			{
				ent.Unavailable = this.Unavailable.Value;
			}
		}
		/// <summary>
		/// Exports included entities from object graph that can be exported.
		/// </summary>
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
		{
			var ent = (TC.StatusTest)entity;
			base.ExportReferencedObjects(ctx, ent);
			// Without an export entry, EngineStatus is not written to ent.
			if (this.ExportReferenceHandling.ContainsKey(MemberSchema.EngineStatus))
			{
				ExportInfo exportInfo = this.ExportReferenceHandling[MemberSchema.EngineStatus];
				// A non-null ExportInfo sends the embedded object and ignores EngineStatus_Ref. A
				// null one sends only the reference, and only if it is set.
				if (exportInfo != null)
				{
					if (this.EngineStatus != null) 
					{
						Services.SetChangeLogObject(this, MemberSchema.EngineStatus, this.EngineStatus, exportInfo.LogAsReference);
						Services.SetSingleObject<StatusEngine, TC.StatusEngine>(ctx, this.EngineStatus, ent, MemberSchema.EngineStatus, this.IsCreating(ent), exportInfo);
					}
				} else if (this.EngineStatus_Ref != null)
				{
					Services.SetChangeLogReference(this, MemberSchema.EngineStatus, this.EngineStatus_Ref);
					Services.SetSingleReference<StatusEngine.ReferenceObject, TC.StatusEngine>(ctx, this.EngineStatus_Ref, ent, MemberSchema.EngineStatus);
				}
			}
		}
		/// <summary>
		/// Represents StatusTest in import/export scenarios to express "pointers" to objects.
		/// <para>Some properties may be missing in this class definition if there was never any data added to instances of this type.</para>
		/// </summary>
		public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
		{
			/// <summary>
			/// Fills all properties from a database entity, it takes members of this class and asks source entity for values.
			/// If a property is not set in this class, it remains unchanged during this operation. Only values in the source
			/// that are not null will be transferred to this instance.
			/// </summary>
			/// <param name="e"></param>
			protected override void FillAutomatically(SellenorDBEntity e)
			{
				// The cast rejects other entity types; no members are added beyond the base.
				var ent = (TC.StatusTest)e;
				base.FillAutomatically(ent);
			}
		}	// End of ReferenceObject
	}
}

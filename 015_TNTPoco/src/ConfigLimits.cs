/*
 * Maps a TNT.ConfigLimits entity's numeric limits, its flags and its optional Tenant link to a
 * JSON-serialisable object and back. Every limit is nullable here. FillAutomatically copies each
 * Gemini value unless that member's Gemini2Poco flag is set, and ExportToGeminiObject writes back
 * only values that are present and whose Poco2Gemini flag is clear. The Tenant link follows the
 * reference-handling maps: ImportReferenceHandling chooses between an embedded Tenant and a
 * Tenant_Ref on fill, ExportReferenceHandling chooses which of them ExportReferencedObjects sends,
 * and Protect and Unprotect reach only the embedded Tenant.
 */
using System;
using MelvoRa.Gemini;
using Newtonsoft.Json;
using MelvoRa.Gemini.Poco;
using System.Linq;
using System.ComponentModel.DataAnnotations;

namespace TNT.Poco {
	/// <summary>
	/// Unlike Config there is no subtype test: every member applies to every ConfigLimits entity.
	/// </summary>
	public class ConfigLimits : SellenorDBEntityTenant
	{
		#region member properties
		
		///<summary> optional </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? MaxActiveJobs;

		///<summary> optional </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? MaxQuarantines;

		///<summary> optional </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? MaxActiveEngines;

		///<summary> optional </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? MaxClerkAbsencesPerUser;

		///<summary> optional </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? HideClerkOptionAlways;

		///<summary> optional </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? DisallowTrailerDocumentChangeOnUse;

		///<summary> gem_object_optional </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Tenant Tenant;

		///<summary> gem_object_optional </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Tenant.ReferenceObject Tenant_Ref;

		#endregion members

		/// <summary>
		/// Determine if a Gemini resource can be created from this instance
		/// (all mandatory properties are set, all lookup lists are referencing existing resources)
		/// </summary>
		/// <param name="msg">Error message</param>
		/// <returns>True if a Gemini resource can be created from this instance</returns>
		public override bool CanCreate(out string msg)
		{
			// No member is mandatory, so creation is always allowed and msg is null.
			msg = null;
			return true;
		}


		/// <summary>
		/// Fills the Poco class readonly properties with the related Gemini object's data.
		/// </summary>
		/// <param name="e">Corresponding Gemini Server-Object</param>
		/// <param name="noid">Enable or disable ID loading</param>		
		protected override void FillAutomatically(SellenorDBEntity e, bool noid)
		{
			// Throws InvalidCastException for any other entity type; base members fill first.
			var c = (TNT.ConfigLimits)e;
			base.FillAutomatically(c, noid);

			// A set flag keeps the current POCO value, which may be null or one set by the caller.
			if (!this.MaxActiveJobs_Gemini2Poco_Ignore)
			{
				this.MaxActiveJobs = c.MaxActiveJobs;
			}

			if (!this.MaxQuarantines_Gemini2Poco_Ignore)
			{
				this.MaxQuarantines = c.MaxQuarantines;
			}

			if (!this.MaxActiveEngines_Gemini2Poco_Ignore)
			{
				this.MaxActiveEngines = c.MaxActiveEngines;
			}

			if (!this.MaxClerkAbsencesPerUser_Gemini2Poco_Ignore)
			{
				this.MaxClerkAbsencesPerUser = c.MaxClerkAbsencesPerUser;
			}

			if (!this.HideClerkOptionAlways_Gemini2Poco_Ignore)
			{
				this.HideClerkOptionAlways = c.HideClerkOptionAlways;
			}

			if (!this.DisallowTrailerDocumentChangeOnUse_Gemini2Poco_Ignore)
			{
				this.DisallowTrailerDocumentChangeOnUse = c.DisallowTrailerDocumentChangeOnUse;
			}


			// A missing key skips Tenant. A present key with a null value builds only Tenant_Ref.
			// A non-null value embeds a full Tenant and passes the value on for its nested
			// members. A null Gemini Tenant leaves both untouched.
			if (this.ImportReferenceHandling.ContainsKey(TNT.ConfigLimits.MemberSchema.Tenant))
			{
				var gs = c.Tenant;
				if (gs != null)
				{
					var ir = this.ImportReferenceHandling[TNT.ConfigLimits.MemberSchema.Tenant];
					if (ir == null)
					{
						this.Tenant_Ref = new Tenant.ReferenceObject();
						this.Tenant_Ref.Fill(gs);
					}
					else
					{
						this.Tenant = new Tenant();
						this.Tenant.FillEmbedded(gs, noid, ir);
					}
				}
			}
		}

		/// <summary>
		/// Apply protection of sensitive data using the given data protector interface
		/// </summary>
		/// <param name="dataProtector">The data protector implementation to use</param>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			// The import map is checked first; the export map decides only when the import map
			// lacks the key. Tenant_Ref is never passed to the protector.
			if (this.ImportReferenceHandling.ContainsKey(TNT.ConfigLimits.MemberSchema.Tenant))
			{
				if (this.ImportReferenceHandling[TNT.ConfigLimits.MemberSchema.Tenant] != null)
				{
					this.Tenant?.Protect(dataProtector);
				}
			}
			else if (this.ExportReferenceHandling.ContainsKey(TNT.ConfigLimits.MemberSchema.Tenant))
			{
				if (this.ExportReferenceHandling[TNT.ConfigLimits.MemberSchema.Tenant] != null)
				{
					this.Tenant?.Protect(dataProtector);
				}
			}
		}

		/// <summary>
		/// Remove protection of sensitive data using the given data protector interface
		/// </summary>
		/// <param name="dataProtector">The data protector implementation to use</param>
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			// Uses the same decision as ProtectAutomatically, so a Tenant protected under one
			// setting is unprotected under that same setting.
			if (this.ImportReferenceHandling.ContainsKey(TNT.ConfigLimits.MemberSchema.Tenant))
			{
				if (this.ImportReferenceHandling[TNT.ConfigLimits.MemberSchema.Tenant] != null)
				{
					this.Tenant?.Unprotect(dataProtector);
				}
			}
			else if (this.ExportReferenceHandling.ContainsKey(TNT.ConfigLimits.MemberSchema.Tenant))
			{
				if (this.ExportReferenceHandling[TNT.ConfigLimits.MemberSchema.Tenant] != null)
				{
					this.Tenant?.Unprotect(dataProtector);
				}
			}
		}


		#region Gemini2Poco Import Attributes

		/// <summary>
		/// When true, FillAutomatically keeps the POCO's MaxActiveJobs; JsonIgnore keeps the flag
		/// out of JSON. The flags below work the same for their members.
		/// </summary>
		[JsonIgnore]
		protected bool MaxActiveJobs_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool MaxQuarantines_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool MaxActiveEngines_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool MaxClerkAbsencesPerUser_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool HideClerkOptionAlways_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected bool DisallowTrailerDocumentChangeOnUse_Gemini2Poco_Ignore { get; set; }

		/// <summary>
		/// Sets all six scalar import flags; the Tenant link is governed only by
		/// ImportReferenceHandling.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			MaxActiveJobs_Gemini2Poco_Ignore = true;
			MaxQuarantines_Gemini2Poco_Ignore = true;
			MaxActiveEngines_Gemini2Poco_Ignore = true;
			MaxClerkAbsencesPerUser_Gemini2Poco_Ignore = true;
			HideClerkOptionAlways_Gemini2Poco_Ignore = true;
			DisallowTrailerDocumentChangeOnUse_Gemini2Poco_Ignore = true;
		}
		#endregion Gemini2Poco Import Attributes

		#region Poco2Gemini Export Attributes

		/// <summary>
		/// When true, ExportToGeminiObject leaves the entity's MaxActiveJobs as it is; the flags
		/// below do the same for their members.
		/// </summary>
		[JsonIgnore]
		protected bool MaxActiveJobs_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool MaxQuarantines_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool MaxActiveEngines_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool MaxClerkAbsencesPerUser_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool HideClerkOptionAlways_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected bool DisallowTrailerDocumentChangeOnUse_Poco2Gemini_Ignore { get; set; }

		/// <summary>
		/// Sets all six scalar export flags; Tenant export is unaffected.
		/// </summary>
		protected void DeactivateAllPoco2Gemini()
		{
			MaxActiveJobs_Poco2Gemini_Ignore = true;
			MaxQuarantines_Poco2Gemini_Ignore = true;
			MaxActiveEngines_Poco2Gemini_Ignore = true;
			MaxClerkAbsencesPerUser_Poco2Gemini_Ignore = true;
			HideClerkOptionAlways_Poco2Gemini_Ignore = true;
			DisallowTrailerDocumentChangeOnUse_Poco2Gemini_Ignore = true;
		}
		#endregion Poco2Gemini Export Attributes

		/// <summary>
		/// Copy poco values to gemini object
		/// </summary>
		/// <param name="entity">Gemini object to update</param>
		public override void ExportToGeminiObject(SellenorDBEntity entity)
		{
			var e = (TNT.ConfigLimits)entity;
			base.ExportToGeminiObject(e);
			if (!this.MaxActiveJobs_Poco2Gemini_Ignore)
			{
				// Null means leave unchanged, so a limit cannot be cleared through this object.
				// Example: MaxActiveJobs null with a Gemini value of 5 leaves 5; MaxActiveJobs 10
				// replaces it with 10.
				if (this.MaxActiveJobs.HasValue)
				{
					e.MaxActiveJobs = this.MaxActiveJobs.Value;
				}
			}

			if (!this.MaxQuarantines_Poco2Gemini_Ignore)
			{
				if (this.MaxQuarantines.HasValue)
				{
					e.MaxQuarantines = this.MaxQuarantines.Value;
				}
			}

			if (!this.MaxActiveEngines_Poco2Gemini_Ignore)
			{
				if (this.MaxActiveEngines.HasValue)
				{
					e.MaxActiveEngines = this.MaxActiveEngines.Value;
				}
			}

			if (!this.MaxClerkAbsencesPerUser_Poco2Gemini_Ignore)
			{
				if (this.MaxClerkAbsencesPerUser.HasValue)
				{
					e.MaxClerkAbsencesPerUser = this.MaxClerkAbsencesPerUser.Value;
				}
			}

			// Booleans follow the same rule, so false is written but null is not.
			if (!this.HideClerkOptionAlways_Poco2Gemini_Ignore)
			{
				if (this.HideClerkOptionAlways.HasValue)
				{
					e.HideClerkOptionAlways = this.HideClerkOptionAlways.Value;
				}
			}

			if (!this.DisallowTrailerDocumentChangeOnUse_Poco2Gemini_Ignore)
			{
				if (this.DisallowTrailerDocumentChangeOnUse.HasValue)
				{
					e.DisallowTrailerDocumentChangeOnUse = this.DisallowTrailerDocumentChangeOnUse.Value;
				}
			}

		}

		/// <summary>
		/// Copy poco values to gemini object
		/// </summary>
		/// <param name="ctx">The gemini datamodel context</param>
		/// <param name="entity">Gemini object to update</param>
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
		{	
			var e = (TNT.ConfigLimits)entity;
			base.ExportReferencedObjects(ctx, e);
			// Export mirrors the fill: a non-null handling value sends the embedded Tenant, a null
			// value sends Tenant_Ref, and a missing key sends nothing. In each case the change log
			// call comes before the entity update.
			if (this.ExportReferenceHandling.ContainsKey(TNT.ConfigLimits.MemberSchema.Tenant))
			{
				var ei = this.ExportReferenceHandling[TNT.ConfigLimits.MemberSchema.Tenant];
				if (ei != null)
				{
					if (this.Tenant != null)
					{
					    Services.SetChangeLogObject<Poco.ConfigLimits, Poco.Tenant>(this, TNT.ConfigLimits.MemberSchema.Tenant, this.Tenant, ei.LogAsReference);						
					    Services.SetSingleObject<Poco.Tenant, TNT.Tenant>(ctx, this.Tenant, e, TNT.ConfigLimits.MemberSchema.Tenant, IsCreating(e), ei);
					}
				}
				else
				{
					// Only Tenant_Ref counts here; an embedded Tenant set alongside it is not
					// sent.
					if (this.Tenant_Ref != null)
					{
					    Services.SetChangeLogReference<Poco.ConfigLimits, Poco.Tenant.ReferenceObject>(this, TNT.ConfigLimits.MemberSchema.Tenant, this.Tenant_Ref);						
						Services.SetSingleReference<Poco.Tenant.ReferenceObject, TNT.Tenant>(ctx, this.Tenant_Ref, e, TNT.ConfigLimits.MemberSchema.Tenant);
					}
				}
			}
		}

		/// <summary>
		/// Adds nothing to the base reference fill beyond the cast, which throws for entities that
		/// are not a TNT.ConfigLimits.
		/// </summary>
		public class ReferenceObject : SellenorDBEntityTenant.ReferenceObject
		{

			protected override void FillAutomatically(SellenorDBEntity e)
			{
				var c = (TNT.ConfigLimits)e;
				base.FillAutomatically(c);
			}

		}
	}

}

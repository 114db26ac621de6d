/*
 * Copies billing fields between a KMBillingBase storage entity and a JSON-serializable object with
 * nullable fields, in both directions. Every field declared here lives on the KMBillingRecord
 * subtype, so FillAutomatically and ExportToGeminiObject copy these fields only when the entity is
 * a KMBillingRecord; otherwise they handle just the base-class data. Per-field Ignore flags let a
 * subclass leave fields out of either direction. The type declares no references or protected
 * members, so its protection and reference-export methods add nothing to the base.
 */
using DBSchema;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System;

namespace DBSchema.Poco
{
	public class KMBillingBase : SellenorDBEntity
	{
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public String ReportedBy;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public String TenantGUID;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Nullable<Int64> Operation;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Nullable<Int64> Count;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Nullable<DateTime> StartDateTime;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Nullable<DateTime> EndDateTime;

		protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, Boolean noid)
		{
			// Throws InvalidCastException for any entity that is not a KMBillingBase.
			DBSchema.KMBillingBase entity = (DBSchema.KMBillingBase)e;

			base.FillAutomatically(entity, noid);

			// A KMBillingBase that is not a KMBillingRecord leaves all six fields at their current
			// values, which are null on a new object.
			DBSchema.KMBillingRecord subEntity2 = entity as DBSchema.KMBillingRecord;
			if (subEntity2 != null)
			{
				// Values are copied as they are, nulls included, so a fill overwrites anything set
				// before.
				if (!this.ReportedBy_Gemini2Poco_Ignore)
				{
					this.ReportedBy = subEntity2.ReportedBy;
				}
				if (!this.TenantGUID_Gemini2Poco_Ignore)
				{
					this.TenantGUID = subEntity2.TenantGUID;
				}
				if (!this.Operation_Gemini2Poco_Ignore)
				{
					this.Operation = subEntity2.Operation;
				}
				if (!this.Count_Gemini2Poco_Ignore)
				{
					this.Count = subEntity2.Count;
				}
				if (!this.StartDateTime_Gemini2Poco_Ignore)
				{
					// Start and end times are converted in both directions with
					// ConvertSellenorDateTime, so a round trip returns the same stored value.
					this.StartDateTime = PocoEntity.ConvertSellenorDateTime(subEntity2.StartDateTime);
				}
				if (!this.EndDateTime_Gemini2Poco_Ignore)
				{
					this.EndDateTime = PocoEntity.ConvertSellenorDateTime(subEntity2.EndDateTime);
				}
			}
		}

		/// <summary>
		/// Empty because no field here is a reference or needs protection; UnprotectAutomatically
		/// below is empty for the same reason.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
		}

		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
		}

		#region Gemini2Poco

		[JsonIgnore]
		protected Boolean ReportedBy_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected Boolean TenantGUID_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected Boolean Operation_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected Boolean Count_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected Boolean StartDateTime_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected Boolean EndDateTime_Gemini2Poco_Ignore { get; set; }

		/// <summary>
		/// After this call a fill copies only base-class data.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			this.ReportedBy_Gemini2Poco_Ignore = true;
			this.TenantGUID_Gemini2Poco_Ignore = true;
			this.Operation_Gemini2Poco_Ignore = true;
			this.Count_Gemini2Poco_Ignore = true;
			this.StartDateTime_Gemini2Poco_Ignore = true;
			this.EndDateTime_Gemini2Poco_Ignore = true;
		}

		#endregion Gemini2Poco

		#region Poco2Gemini

		[JsonIgnore]
		protected Boolean ReportedBy_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected Boolean TenantGUID_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected Boolean Operation_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected Boolean Count_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected Boolean StartDateTime_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected Boolean EndDateTime_Poco2Gemini_Ignore { get; set; }

		protected void DeactivateAllPoco2Gemini()
		{
			this.ReportedBy_Poco2Gemini_Ignore = true;
			this.TenantGUID_Poco2Gemini_Ignore = true;
			this.Operation_Poco2Gemini_Ignore = true;
			this.Count_Poco2Gemini_Ignore = true;
			this.StartDateTime_Poco2Gemini_Ignore = true;
			this.EndDateTime_Poco2Gemini_Ignore = true;
		}

		/// <summary>
		/// Writes a field only when its Ignore flag is off and the field has a value, so a null
		/// Operation or Count leaves the stored number unchanged rather than clearing it.
		/// </summary>
		public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
		{
			DBSchema.KMBillingBase geminiObject = (DBSchema.KMBillingBase)entity;

			base.ExportToGeminiObject(geminiObject);

			// When the target is not a KMBillingRecord, none of the six fields are written.
			DBSchema.KMBillingRecord subEntity2 = geminiObject as DBSchema.KMBillingRecord;
			if (subEntity2 != null)
			{
				if (!this.ReportedBy_Poco2Gemini_Ignore && this.ReportedBy != null)
				{
					subEntity2.ReportedBy = this.ReportedBy;
				}
				if (!this.TenantGUID_Poco2Gemini_Ignore && this.TenantGUID != null)
				{
					subEntity2.TenantGUID = this.TenantGUID;
				}
				if (!this.Operation_Poco2Gemini_Ignore && this.Operation.HasValue)
				{
					subEntity2.Operation = this.Operation.Value;
				}
				if (!this.Count_Poco2Gemini_Ignore && this.Count.HasValue)
				{
					subEntity2.Count = this.Count.Value;
				}
				if (!this.StartDateTime_Poco2Gemini_Ignore && this.StartDateTime.HasValue)
				{
					subEntity2.StartDateTime = PocoEntity.ConvertSellenorDateTime(this.StartDateTime.Value);
				}
				if (!this.EndDateTime_Poco2Gemini_Ignore && this.EndDateTime.HasValue)
				{
					subEntity2.EndDateTime = PocoEntity.ConvertSellenorDateTime(this.EndDateTime.Value);
				}
			}
		}

		#endregion Poco2Gemini

		/// <summary>
		/// No references are declared here, so only the base class's referenced objects are
		/// exported.
		/// </summary>
		public override void ExportReferencedObjects(SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
		{
			DBSchema.KMBillingBase geminiObject = (DBSchema.KMBillingBase)entity;

			base.ExportReferencedObjects(ctx, geminiObject);
		}

		/// <summary>
		/// Reference form of KMBillingBase; it adds no fields of its own.
		/// </summary>
		public class ReferenceObject : SellenorDBEntity.ReferenceObject
		{
			protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
			{
				DBSchema.KMBillingBase entity = (DBSchema.KMBillingBase)e;

				base.FillAutomatically(entity);
			}
		}
	}
}

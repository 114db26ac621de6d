/*
 * Maps a DLPLiveAtta storage entity to and from a JSON-serializable object whose fields are all
 * nullable. FillAutomatically copies values in from the entity, ExportToGeminiObject writes the
 * set values back, and ExportReferencedObjects then saves the ParentEntry link, either as an
 * embedded DLPLive or as a reference object. Per-field Ignore flags are shared by these methods
 * and let a subclass exclude fields from either direction. The inherited import and export
 * reference-handling maps decide which ParentEntry form is filled, protected and exported.
 */
using DBSchema;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System;

namespace DBSchema.Poco
{
	public class DLPLiveAtta : SellenorDBEntity
	{
		/// <summary>
		/// Null fields are left out of the JSON, and on export a null field leaves the stored value
		/// untouched.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public String CollectConfigID;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Nullable<DateTime> Date;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public String Server;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public String Sender;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public String QueryID;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public String CategoryID;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Nullable<Int64> CurCount;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Nullable<Int64> CurSizeSum;

		/// <summary>
		/// Holds the parent when it is embedded in full, while ParentEntry_Ref holds it when only a
		/// reference is kept; FillAutomatically sets at most one of the two.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DBSchema.Poco.DLPLive ParentEntry;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DBSchema.Poco.DLPLive.ReferenceObject ParentEntry_Ref;

		protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, Boolean noid)
		{
			// The cast throws InvalidCastException for any entity that is not a DLPLiveAtta.
			DBSchema.DLPLiveAtta entity = (DBSchema.DLPLiveAtta)e;

			base.FillAutomatically(entity, noid);

			// These four fields exist only on the view subtype, so for a plain DLPLiveAtta they
			// keep their current values, which are null on a new object.
			DBSchema.DLPLiveAttaView viewEntity = entity as DBSchema.DLPLiveAttaView;
			if (viewEntity != null)
			{
				if (!this.CollectConfigID_Gemini2Poco_Ignore)
				{
					this.CollectConfigID = viewEntity.CollectConfigID;
				}
				if (!this.Date_Gemini2Poco_Ignore)
				{
					// Date goes through ConvertSellenorDateTime in both directions, so any change to
					// that conversion must stay symmetric with the export path.
					this.Date = PocoEntity.ConvertSellenorDateTime(viewEntity.Date);
				}
				if (!this.Server_Gemini2Poco_Ignore)
				{
					this.Server = viewEntity.Server;
				}
				if (!this.Sender_Gemini2Poco_Ignore)
				{
					this.Sender = viewEntity.Sender;
				}
			}
			// Import copies a value even when it is null and overwrites anything set earlier,
			// whereas export skips nulls.
			if (!this.QueryID_Gemini2Poco_Ignore)
			{
				this.QueryID = entity.QueryID;
			}
			if (!this.CategoryID_Gemini2Poco_Ignore)
			{
				this.CategoryID = entity.CategoryID;
			}
			if (!this.CurCount_Gemini2Poco_Ignore)
			{
				this.CurCount = entity.CurCount;
			}
			if (!this.CurSizeSum_Gemini2Poco_Ignore)
			{
				this.CurSizeSum = entity.CurSizeSum;
			}
			// The parent is imported only when the import map has a ParentEntry key; without one,
			// neither ParentEntry nor ParentEntry_Ref is touched.
			if (this.ImportReferenceHandling.ContainsKey(DBSchema.DLPLiveAtta.MemberSchema.ParentEntry))
			{
				DBSchema.DLPLive entityValue = entity.ParentEntry;
				if (entityValue != null)
				{
					ImportInfo importInfo = this.ImportReferenceHandling[DBSchema.DLPLiveAtta.MemberSchema.ParentEntry];
					// A null ImportInfo means reference mode: the reference object is filled and
					// the method returns. A non-null one embeds a full DLPLive, filled with the
					// same noid flag and that ImportInfo.
					if (importInfo == null)
					{
						this.ParentEntry_Ref = new DBSchema.Poco.DLPLive.ReferenceObject();
						this.ParentEntry_Ref.Fill(entityValue);
						return;
					}
					this.ParentEntry = new DBSchema.Poco.DLPLive();
					this.ParentEntry.FillEmbedded(entityValue, noid, importInfo);
				}
			}
		}

		/// <summary>
		/// Only an embedded parent is passed to the protector. The import map takes precedence: if
		/// it has a ParentEntry key, the export map is not checked even when the import value is
		/// null.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			if (this.ImportReferenceHandling.ContainsKey(DBSchema.DLPLiveAtta.MemberSchema.ParentEntry))
			{
				if (this.ImportReferenceHandling[DBSchema.DLPLiveAtta.MemberSchema.ParentEntry] != null)
				{
					this.ParentEntry?.Protect(dataProtector);
				}
			}
			else if (this.ExportReferenceHandling.ContainsKey(DBSchema.DLPLiveAtta.MemberSchema.ParentEntry) && this.ExportReferenceHandling[DBSchema.DLPLiveAtta.MemberSchema.ParentEntry] != null)
			{
				this.ParentEntry?.Protect(dataProtector);
			}
		}

		/// <summary>
		/// Uses the same conditions as ProtectAutomatically, so the parent is unprotected exactly
		/// when it would have been protected.
		/// </summary>
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			if (this.ImportReferenceHandling.ContainsKey(DBSchema.DLPLiveAtta.MemberSchema.ParentEntry))
			{
				if (this.ImportReferenceHandling[DBSchema.DLPLiveAtta.MemberSchema.ParentEntry] != null)
				{
					this.ParentEntry?.Unprotect(dataProtector);
				}
			}
			else if (this.ExportReferenceHandling.ContainsKey(DBSchema.DLPLiveAtta.MemberSchema.ParentEntry) && this.ExportReferenceHandling[DBSchema.DLPLiveAtta.MemberSchema.ParentEntry] != null)
			{
				this.ParentEntry?.Unprotect(dataProtector);
			}
		}

		#region Gemini2Poco

		/// <summary>
		/// Each Gemini2Poco flag is false by default and stops FillAutomatically from copying one
		/// field; JsonIgnore keeps it out of the serialized output.
		/// </summary>
		[JsonIgnore]
		protected Boolean CollectConfigID_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected Boolean Date_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected Boolean Server_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected Boolean Sender_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected Boolean QueryID_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected Boolean CategoryID_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected Boolean CurCount_Gemini2Poco_Ignore { get; set; }

		[JsonIgnore]
		protected Boolean CurSizeSum_Gemini2Poco_Ignore { get; set; }

		/// <summary>
		/// After this call a fill copies only base-class data and the ParentEntry link, because the
		/// link has no flag.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			this.CollectConfigID_Gemini2Poco_Ignore = true;
			this.Date_Gemini2Poco_Ignore = true;
			this.Server_Gemini2Poco_Ignore = true;
			this.Sender_Gemini2Poco_Ignore = true;
			this.QueryID_Gemini2Poco_Ignore = true;
			this.CategoryID_Gemini2Poco_Ignore = true;
			this.CurCount_Gemini2Poco_Ignore = true;
			this.CurSizeSum_Gemini2Poco_Ignore = true;
		}

		#endregion Gemini2Poco

		#region Poco2Gemini

		/// <summary>
		/// Each Poco2Gemini flag stops ExportToGeminiObject from writing one field to the entity.
		/// </summary>
		[JsonIgnore]
		protected Boolean CollectConfigID_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected Boolean Date_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected Boolean Server_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected Boolean Sender_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected Boolean QueryID_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected Boolean CategoryID_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected Boolean CurCount_Poco2Gemini_Ignore { get; set; }

		[JsonIgnore]
		protected Boolean CurSizeSum_Poco2Gemini_Ignore { get; set; }

		protected void DeactivateAllPoco2Gemini()
		{
			this.CollectConfigID_Poco2Gemini_Ignore = true;
			this.Date_Poco2Gemini_Ignore = true;
			this.Server_Poco2Gemini_Ignore = true;
			this.Sender_Poco2Gemini_Ignore = true;
			this.QueryID_Poco2Gemini_Ignore = true;
			this.CategoryID_Poco2Gemini_Ignore = true;
			this.CurCount_Poco2Gemini_Ignore = true;
			this.CurSizeSum_Poco2Gemini_Ignore = true;
		}

		/// <summary>
		/// Writes only fields that are set and not ignored. For example, an object with only
		/// CurCount = 5 changes CurCount on the entity and leaves QueryID, CategoryID and the rest
		/// as stored.
		/// </summary>
		public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
		{
			DBSchema.DLPLiveAtta geminiObject = (DBSchema.DLPLiveAtta)entity;

			base.ExportToGeminiObject(geminiObject);

			// View-only fields are written only when the target is a DLPLiveAttaView; otherwise
			// they are dropped without notice.
			DBSchema.DLPLiveAttaView viewEntity = geminiObject as DBSchema.DLPLiveAttaView;
			if (viewEntity != null)
			{
				if (!this.CollectConfigID_Poco2Gemini_Ignore && this.CollectConfigID != null)
				{
					viewEntity.CollectConfigID = this.CollectConfigID;
				}
				if (!this.Date_Poco2Gemini_Ignore && this.Date.HasValue)
				{
					viewEntity.Date = PocoEntity.ConvertSellenorDateTime(this.Date.Value);
				}
				if (!this.Server_Poco2Gemini_Ignore && this.Server != null)
				{
					viewEntity.Server = this.Server;
				}
				if (!this.Sender_Poco2Gemini_Ignore && this.Sender != null)
				{
					viewEntity.Sender = this.Sender;
				}
			}
			if (!this.QueryID_Poco2Gemini_Ignore && this.QueryID != null)
			{
				geminiObject.QueryID = this.QueryID;
			}
			if (!this.CategoryID_Poco2Gemini_Ignore && this.CategoryID != null)
			{
				geminiObject.CategoryID = this.CategoryID;
			}
			if (!this.CurCount_Poco2Gemini_Ignore && this.CurCount.HasValue)
			{
				geminiObject.CurCount = this.CurCount.Value;
			}
			if (!this.CurSizeSum_Poco2Gemini_Ignore && this.CurSizeSum.HasValue)
			{
				geminiObject.CurSizeSum = this.CurSizeSum.Value;
			}
		}

		#endregion Poco2Gemini

		/// <summary>
		/// Saves the ParentEntry link after the field export. With a non-null ExportInfo, the
		/// embedded parent is logged and then passed to SetSingleObject together with
		/// IsCreating(geminiObject). With a null ExportInfo, the reference object is logged and
		/// linked instead. Nothing happens when the map has no ParentEntry key or the chosen field
		/// is null.
		/// </summary>
		public override void ExportReferencedObjects(SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
		{
			DBSchema.DLPLiveAtta geminiObject = (DBSchema.DLPLiveAtta)entity;

			base.ExportReferencedObjects(ctx, geminiObject);

			if (this.ExportReferenceHandling.ContainsKey(DBSchema.DLPLiveAtta.MemberSchema.ParentEntry))
			{
				ExportInfo exportInfo = this.ExportReferenceHandling[DBSchema.DLPLiveAtta.MemberSchema.ParentEntry];
				if (exportInfo != null)
				{
					if (this.ParentEntry != null)
					{
						Services.SetChangeLogObject<DBSchema.Poco.DLPLiveAtta, DBSchema.Poco.DLPLive>(this, DBSchema.DLPLiveAtta.MemberSchema.ParentEntry, this.ParentEntry, exportInfo.LogAsReference);
						Services.SetSingleObject<DBSchema.Poco.DLPLive, DBSchema.DLPLive>(ctx, this.ParentEntry, geminiObject, DBSchema.DLPLiveAtta.MemberSchema.ParentEntry, this.IsCreating(geminiObject), exportInfo);
					}
				}
				else if (this.ParentEntry_Ref != null)
				{
					Services.SetChangeLogReference<DBSchema.Poco.DLPLiveAtta, DBSchema.Poco.DLPLive.ReferenceObject>(this, DBSchema.DLPLiveAtta.MemberSchema.ParentEntry, this.ParentEntry_Ref);
					Services.SetSingleReference<DBSchema.Poco.DLPLive.ReferenceObject, DBSchema.DLPLive>(ctx, this.ParentEntry_Ref, geminiObject, DBSchema.DLPLiveAtta.MemberSchema.ParentEntry);
				}
			}
		}

		/// <summary>
		/// Reference form of DLPLiveAtta; it adds no fields, so filling it copies only what the
		/// base reference type holds.
		/// </summary>
		public class ReferenceObject : SellenorDBEntity.ReferenceObject
		{
			protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
			{
				// The cast rejects any entity other than DLPLiveAtta before the base fill runs.
				DBSchema.DLPLiveAtta entity = (DBSchema.DLPLiveAtta)e;

				base.FillAutomatically(entity);
			}
		}
	}
}

/*
 * Maps one DLPBaselineAtta database entity to a JSON-serializable object and back.
 * FillAutomatically copies entity values into the public fields. ExportToGeminiObject copies the
 * non-null fields back onto an entity, and ExportReferencedObjects writes the ParentEntry link
 * through Services. Each plain field has two ignore flags, one for each direction; the flags
 * default to false and can be set one by one or all at once by the DeactivateAll methods. The
 * ImportReferenceHandling and ExportReferenceHandling maps decide whether ParentEntry travels as a
 * full embedded DLPBaseline or only as a ReferenceObject. The protect and unprotect overrides read
 * the same maps.
 */
using System;
using MelvoRa.Gemini.Poco;

namespace DBSchema.Poco 
{
	public class DLPBaselineAtta :SellenorDBEntity 
	{
        /// <summary>
        /// Every field uses NullValueHandling.Ignore, so a null value is left out of the JSON.
        /// ExportToGeminiObject also skips null fields, so null means "not set" in both places.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CollectConfigID;
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DateTime? CreationDate;
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Sender;
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string CategoryID;
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? CountMean;
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? CountPerDay;
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? CountMin;
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? CountMax;
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? SizeMean;
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? SizePerDay;
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? SizeMin;
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public long? SizeMax;
        /// <summary>
        /// ParentEntry holds the whole parent when the map entry for it carries handling info, and
        /// ParentEntry_Ref holds only the reference when that entry is null. FillAutomatically sets
        /// at most one of them.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DLPBaseline ParentEntry;
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public DLPBaseline.ReferenceObject ParentEntry_Ref;

        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            // The cast throws InvalidCastException when e is not a DBSchema.DLPBaselineAtta. The
            // base fill runs before this type's own fields are copied.
            var objectEntityObjectName = (DBSchema.DLPBaselineAtta)e;
            base.FillAutomatically(objectEntityObjectName, noid);
            // CollectConfigID, CreationDate and Sender exist only on the view type. When e is a
            // plain DLPBaselineAtta, the as-cast yields null and these three fields keep their
            // current values, while the fields after the view block are still copied.
            var objectEntityObject = objectEntityObjectName as DLPBaselineAttaView;

			if (objectEntityObject != null)
			{
        // Each flag defaults to false, so a field is copied unless its Gemini2Poco flag has been
        // set. Unlike export, the entity value is copied as is, with no null check.
        if (!CollectConfigID_Gemini2Poco_Ignore) 
        {
			CollectConfigID = objectEntityObject.CollectConfigID;
		} 
        if (!CreationDate_Gemini2Poco_Ignore) 
        {
			// The date goes through ConvertSellenorDateTime in both directions, so both sides use the
			// same date conversion.
			CreationDate = PocoEntity.ConvertSellenorDateTime(objectEntityObject.CreationDate);
		} 
        if (!Sender_Gemini2Poco_Ignore) 
        {
			Sender = objectEntityObject.Sender;
		}
			}
        if (!CategoryID_Gemini2Poco_Ignore) 
        {
			CategoryID = objectEntityObjectName.CategoryID;
		} 
        if (!CountMean_Gemini2Poco_Ignore) 
        {
			CountMean = objectEntityObjectName.CountMean;
		} 
        if (!CountPerDay_Gemini2Poco_Ignore) 
        {
			CountPerDay = objectEntityObjectName.CountPerDay;
		} 
        if (!CountMin_Gemini2Poco_Ignore) 
        {
			CountMin = objectEntityObjectName.CountMin;
		} 
        if (!CountMax_Gemini2Poco_Ignore) 
        {
			CountMax = objectEntityObjectName.CountMax;
		} 
        if (!SizeMean_Gemini2Poco_Ignore) 
        {
			SizeMean = objectEntityObjectName.SizeMean;
		} 
        if (!SizePerDay_Gemini2Poco_Ignore) 
        {
			SizePerDay = objectEntityObjectName.SizePerDay;
		} 
        if (!SizeMin_Gemini2Poco_Ignore) 
        {
			SizeMin = objectEntityObjectName.SizeMin;
		} 
        if (!SizeMax_Gemini2Poco_Ignore) 
        {
			SizeMax = objectEntityObjectName.SizeMax;
		}
		
			// ParentEntry is read only when the import map names it. With the key absent, or with
			// a null parent on the entity, ParentEntry and ParentEntry_Ref both keep whatever they
			// held.
			if (this.ImportReferenceHandling.ContainsKey(DBSchema.DLPBaselineAtta.MemberSchema.ParentEntry))
			{
                var my = objectEntityObjectName.ParentEntry;
				if (my != null)
				{
					var info = this.ImportReferenceHandling[DBSchema.DLPBaselineAtta.MemberSchema.ParentEntry];
					
					// A null handling entry means reference only, so just the ReferenceObject is
					// filled. A non-null entry embeds a whole DLPBaseline and passes noid and the
					// entry on to FillEmbedded.
					if (info == null)
					{
                        this.ParentEntry_Ref = new DBSchema.Poco.DLPBaseline.ReferenceObject();
                        this.ParentEntry_Ref.Fill(my);
					}
					else
					{
                        this.ParentEntry = new DBSchema.Poco.DLPBaseline();
						this.ParentEntry.FillEmbedded(my, noid, info);
					}
				}
			}
        }

		/// <summary>
		/// Protection reaches ParentEntry only when the governing map entry is non-null, which is
		/// the embedded case; ParentEntry_Ref is never passed the protector. If the import map
		/// holds the key, the export map is not checked, even when the import entry is null.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			if (this.ImportReferenceHandling.ContainsKey(DBSchema.DLPBaselineAtta.MemberSchema.ParentEntry))
			{
				if (this.ImportReferenceHandling[DBSchema.DLPBaselineAtta.MemberSchema.ParentEntry] != null)
				{
					this.ParentEntry?.Protect(dataProtector);
				}
			}
			else if (this.ExportReferenceHandling.ContainsKey(DBSchema.DLPBaselineAtta.MemberSchema.ParentEntry))
			{
				if (this.ExportReferenceHandling[DBSchema.DLPBaselineAtta.MemberSchema.ParentEntry] != null)
				{
					this.ParentEntry?.Protect(dataProtector);
				}
			}
		}

		/// <summary>
		/// Mirrors ProtectAutomatically with the same map precedence, so a parent protected through
		/// one map is unprotected through that same map as long as neither map changes in between.
		/// </summary>
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			if (this.ImportReferenceHandling.ContainsKey(DBSchema.DLPBaselineAtta.MemberSchema.ParentEntry))
			{
				if (this.ImportReferenceHandling[DBSchema.DLPBaselineAtta.MemberSchema.ParentEntry] != null)
				{
					this.ParentEntry?.Unprotect(dataProtector);
				}
			}
			else if (this.ExportReferenceHandling.ContainsKey(DBSchema.DLPBaselineAtta.MemberSchema.ParentEntry))
			{
				if (this.ExportReferenceHandling[DBSchema.DLPBaselineAtta.MemberSchema.ParentEntry] != null)
				{
					this.ParentEntry?.Unprotect(dataProtector);
				}
			}
		}

		/// <summary>
		/// These flags carry JsonIgnore, so they are never serialized, and a deserialized object
		/// starts with all of them false.
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		protected bool CollectConfigID_Gemini2Poco_Ignore 
        {
		  get;
		  set;
		}

		[Newtonsoft.Json.JsonIgnore]
		protected bool CreationDate_Gemini2Poco_Ignore 
        {
		  get;
		  set;
		}

		[Newtonsoft.Json.JsonIgnore]
		protected bool Sender_Gemini2Poco_Ignore 
        {
		  get;
		  set;
		}

		[Newtonsoft.Json.JsonIgnore]
		protected bool CategoryID_Gemini2Poco_Ignore 
        {
		  get;
		  set;
		}

		[Newtonsoft.Json.JsonIgnore]
		protected bool CountMean_Gemini2Poco_Ignore 
        {
		  get;
		  set;
		}

		[Newtonsoft.Json.JsonIgnore]
		protected bool CountPerDay_Gemini2Poco_Ignore 
        {
		  get;
		  set;
		}

		[Newtonsoft.Json.JsonIgnore]
		protected bool CountMin_Gemini2Poco_Ignore 
        {
		  get;
		  set;
		}

		[Newtonsoft.Json.JsonIgnore]
		protected bool CountMax_Gemini2Poco_Ignore 
        {
		  get;
		  set;
		}

		[Newtonsoft.Json.JsonIgnore]
		protected bool SizeMean_Gemini2Poco_Ignore 
        {
		  get;
		  set;
		}

		[Newtonsoft.Json.JsonIgnore]
		protected bool SizePerDay_Gemini2Poco_Ignore 
        {
		  get;
		  set;
		}

		[Newtonsoft.Json.JsonIgnore]
		protected bool SizeMin_Gemini2Poco_Ignore 
        {
		  get;
		  set;
		}

		[Newtonsoft.Json.JsonIgnore]
		protected bool SizeMax_Gemini2Poco_Ignore 
        {
		  get;
		  set;
		}

		/// <summary>
		/// Sets every Gemini2Poco flag, after which FillAutomatically copies none of the twelve
		/// plain fields. The base fill and the ParentEntry handling are not governed by these flags
		/// and still run.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
            this.CollectConfigID_Gemini2Poco_Ignore = true;
            this.CreationDate_Gemini2Poco_Ignore = true;
            this.Sender_Gemini2Poco_Ignore = true;
            this.CategoryID_Gemini2Poco_Ignore = true;
            this.CountMean_Gemini2Poco_Ignore = true;
            this.CountPerDay_Gemini2Poco_Ignore = true;
            this.CountMin_Gemini2Poco_Ignore = true;
            this.CountMax_Gemini2Poco_Ignore = true;
            this.SizeMean_Gemini2Poco_Ignore = true;
            this.SizePerDay_Gemini2Poco_Ignore = true;
            this.SizeMin_Gemini2Poco_Ignore = true;
            this.SizeMax_Gemini2Poco_Ignore = true;
		}

		/// <summary>
		/// The Poco2Gemini flags gate ExportToGeminiObject field by field, independently of the
		/// Gemini2Poco flags. A field can therefore be read from the entity but never written back,
		/// or the reverse.
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		protected bool CollectConfigID_Poco2Gemini_Ignore 
        {
		  get;
		  set;
		}

		[Newtonsoft.Json.JsonIgnore]
		protected bool CreationDate_Poco2Gemini_Ignore 
        {
		  get;
		  set;
		}

		[Newtonsoft.Json.JsonIgnore]
		protected bool Sender_Poco2Gemini_Ignore 
        {
		  get;
		  set;
		}

		[Newtonsoft.Json.JsonIgnore]
		protected bool CategoryID_Poco2Gemini_Ignore 
        {
		  get;
		  set;
		}

		[Newtonsoft.Json.JsonIgnore]
		protected bool CountMean_Poco2Gemini_Ignore 
        {
		  get;
		  set;
		}

		[Newtonsoft.Json.JsonIgnore]
		protected bool CountPerDay_Poco2Gemini_Ignore 
        {
		  get;
		  set;
		}

		[Newtonsoft.Json.JsonIgnore]
		protected bool CountMin_Poco2Gemini_Ignore 
        {
		  get;
		  set;
		}

		[Newtonsoft.Json.JsonIgnore]
		protected bool CountMax_Poco2Gemini_Ignore 
        {
		  get;
		  set;
		}

		[Newtonsoft.Json.JsonIgnore]
		protected bool SizeMean_Poco2Gemini_Ignore 
        {
		  get;
		  set;
		}

		[Newtonsoft.Json.JsonIgnore]
		protected bool SizePerDay_Poco2Gemini_Ignore 
        {
		  get;
		  set;
		}

		[Newtonsoft.Json.JsonIgnore]
		protected bool SizeMin_Poco2Gemini_Ignore 
        {
		  get;
		  set;
		}

		[Newtonsoft.Json.JsonIgnore]
		protected bool SizeMax_Poco2Gemini_Ignore 
        {
		  get;
		  set;
		}

		/// <summary>
		/// Sets every Poco2Gemini flag, which makes ExportToGeminiObject write none of the twelve
		/// plain fields while the base export still runs.
		/// </summary>
		protected void DeactivateAllPoco2Gemini()
		{
            this.CollectConfigID_Poco2Gemini_Ignore = true;
            this.CreationDate_Poco2Gemini_Ignore = true;
            this.Sender_Poco2Gemini_Ignore = true;
            this.CategoryID_Poco2Gemini_Ignore = true;
            this.CountMean_Poco2Gemini_Ignore = true;
            this.CountPerDay_Poco2Gemini_Ignore = true;
            this.CountMin_Poco2Gemini_Ignore = true;
            this.CountMax_Poco2Gemini_Ignore = true;
            this.SizeMean_Poco2Gemini_Ignore = true;
            this.SizePerDay_Poco2Gemini_Ignore = true;
            this.SizeMin_Poco2Gemini_Ignore = true;
            this.SizeMax_Poco2Gemini_Ignore = true;
		}

        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {
            // As in FillAutomatically, the cast throws for an entity of another type, and the base
            // export runs before this type's fields are written.
            var objectEntityObjectName = (DBSchema.DLPBaselineAtta)entity;
            base.ExportToGeminiObject(objectEntityObjectName);
            var objectEntityObject = objectEntityObjectName as DLPBaselineAttaView;

			if (objectEntityObject != null)
			{
        // A null field is skipped, so export can set values but never clear them. For example,
        // with CountMin null and CountMax 10, the entity keeps its old CountMin and gets CountMax
        // 10.
        if (!CollectConfigID_Poco2Gemini_Ignore && CollectConfigID != null) 
        {
			objectEntityObject.CollectConfigID = CollectConfigID;
		} 
        if (!CreationDate_Poco2Gemini_Ignore && CreationDate != null) 
        {
			objectEntityObject.CreationDate = PocoEntity.ConvertSellenorDateTime(CreationDate.Value);
		} 
        if (!Sender_Poco2Gemini_Ignore && Sender != null) 
        {
			objectEntityObject.Sender = Sender;
		}
			}
        // The fields from here on exist on every DLPBaselineAtta, so they are written even when
        // the entity is not a view.
        if (!CategoryID_Poco2Gemini_Ignore && CategoryID != null) 
        {
			objectEntityObjectName.CategoryID = CategoryID;
		} 
        if (!CountMean_Poco2Gemini_Ignore && CountMean != null) 
        {
			objectEntityObjectName.CountMean = CountMean.Value;
		} 
        if (!CountPerDay_Poco2Gemini_Ignore && CountPerDay != null) 
        {
			objectEntityObjectName.CountPerDay = CountPerDay.Value;
		} 
        if (!CountMin_Poco2Gemini_Ignore && CountMin != null) 
        {
			objectEntityObjectName.CountMin = CountMin.Value;
		} 
        if (!CountMax_Poco2Gemini_Ignore && CountMax != null) 
        {
			objectEntityObjectName.CountMax = CountMax.Value;
		} 
        if (!SizeMean_Poco2Gemini_Ignore && SizeMean != null) 
        {
			objectEntityObjectName.SizeMean = SizeMean.Value;
		} 
        if (!SizePerDay_Poco2Gemini_Ignore && SizePerDay != null) 
        {
			objectEntityObjectName.SizePerDay = SizePerDay.Value;
		} 
        if (!SizeMin_Poco2Gemini_Ignore && SizeMin != null) 
        {
			objectEntityObjectName.SizeMin = SizeMin.Value;
		} 
        if (!SizeMax_Poco2Gemini_Ignore && SizeMax != null) 
        {
			objectEntityObjectName.SizeMax = SizeMax.Value;
		}
  }

        /// <summary>
        /// Writes the ParentEntry link onto the entity. Nothing happens unless the export map names
        /// ParentEntry.
        /// </summary>
        public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
        {
            var objectEntityObjectName = (DBSchema.DLPBaselineAtta)entity;
            base.ExportReferencedObjects(ctx, objectEntityObjectName);

			if (this.ExportReferenceHandling.ContainsKey(DBSchema.DLPBaselineAtta.MemberSchema.ParentEntry))
			{
				var info = this.ExportReferenceHandling[DBSchema.DLPBaselineAtta.MemberSchema.ParentEntry];
				// A non-null entry exports the embedded ParentEntry as a full object and passes
				// along whether the entity is being created. A null entry exports only
				// ParentEntry_Ref. In either branch a null member is skipped, which leaves the
				// entity's existing link as it is.
				if (info != null)
				{
					if (this.ParentEntry != null)
					{
						// Each branch records the change in the change log first and then sets the
						// link. The embedded branch passes info.LogAsReference to the log call.
						Services.SetChangeLogObject<DLPBaselineAtta, DLPBaseline>(this, DBSchema.DLPBaselineAtta.MemberSchema.ParentEntry, this.ParentEntry, info.LogAsReference);
                        Services.SetSingleObject<DLPBaseline, DBSchema.DLPBaseline>(ctx, this.ParentEntry, objectEntityObjectName, DBSchema.DLPBaselineAtta.MemberSchema.ParentEntry, base.IsCreating(objectEntityObjectName), info);
					}
				}
				else if (this.ParentEntry_Ref != null)
				{
                    Services.SetChangeLogReference<DLPBaselineAtta, DLPBaseline.ReferenceObject>(this, DBSchema.DLPBaselineAtta.MemberSchema.ParentEntry, this.ParentEntry_Ref);
                    Services.SetSingleReference<DLPBaseline.ReferenceObject, DBSchema.DLPBaseline>(ctx, this.ParentEntry_Ref, objectEntityObjectName, DBSchema.DLPBaselineAtta.MemberSchema.ParentEntry);
				}
			}
        }

        /// <summary>
        /// The parameterless constructor leaves every field null and every ignore flag false.
        /// Newtonsoft JSON deserialization starts from this same state.
        /// </summary>
        public DLPBaselineAtta()
        {
        }

		public class ReferenceObject : SellenorDBEntity.ReferenceObject
		{
			protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e) 
			{
				// The cast adds no fields. It only makes the fill throw InvalidCastException for
				// an entity of another type; everything else comes from the base fill.
				var objectEntity = (DBSchema.DLPBaselineAtta)e;
				base.FillAutomatically(objectEntity);
			}
		}
	}
}

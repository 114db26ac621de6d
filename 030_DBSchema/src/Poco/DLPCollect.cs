/*
 * Maps DLPCollect records between this JSON-serializable object and the DBSchema.DLPCollect
 * entity, and leaves null members out of the JSON. FillAutomatically copies the entity's scalar
 * fields into this object. ExportToGeminiObject writes the non-null scalars back, and
 * ExportReferencedObjects writes the Attachments collection through a context. Protected per-field
 * flags, one set for each direction, let a derived class switch single fields off, and the two
 * DeactivateAll methods switch off a whole direction at once. Attachments travel either as full
 * embedded objects or as references, chosen by whether the ImportReferenceHandling or
 * ExportReferenceHandling entry for the member holds a null info object.
 */
namespace DBSchema.Poco {
	using System;
	using System.Collections.Generic;
	using MelvoRa.Gemini;
	using MelvoRa.Gemini.Poco;
	using Newtonsoft.Json;
	
	/// <summary>
	/// Every scalar field is nullable, so null can mean "not set": the JSON omits it and
	/// ExportToGeminiObject leaves the entity's value as it was. Attachments and Attachments_Ref
	/// are two forms of the same child collection, and one FillAutomatically call assigns at most
	/// one of them.
	/// </summary>
	public class DLPCollect : SellenorDBEntity {
		
		// Member with scalar type
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string CollectConfigID;
		
		// Member with scalar type
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DateTime? CollectBegin;
		
		// Member with scalar type
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public DateTime? CollectEnd;
		
		// Member with scalar type
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Server;
		
		// Member with scalar type
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Sender;
		
		// Member with scalar type
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? MailCount;
		
		// Member with scalar type
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? MailSize;
		
		// Member with scalar type
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? MailSizeMin;
		
		// Member with scalar type
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? MailSizeMax;
		
		// Member with scalar type
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? BodySize;
		
		// Member with scalar type
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? BodySizeMin;
		
		// Member with scalar type
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? BodySizeMax;
		
		// Member with scalar type
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? RecipientCount;
		
		// Member with scalar type
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? RecipientCountMin;
		
		// Member with scalar type
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? RecipientCountMax;
		
		// Member with scalar type
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? AttachmentCount;
		
		// Member with scalar type
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? AttachmentCountMin;
		
		// Member with scalar type
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? AttachmentCountMax;
		
		// Member with collection of DLPCollectAtta references
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<DLPCollectAtta> Attachments;
		
		/// <summary>
		/// Holds the attachments as reference objects instead of full copies. FillAutomatically
		/// fills it when the import info for Attachments is null, and ExportReferencedObjects reads
		/// it only when the export info is null. ProtectAutomatically and UnprotectAutomatically
		/// never touch it.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<DLPCollectAtta.ReferenceObject> Attachments_Ref;
		
		// filling from Gemini 2 Poco
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity entity, bool noid)
        {
            // The cast throws InvalidCastException for any other entity type, and the base class
            // fills its own part before the fields below.
            DBSchema.DLPCollect e = ((DBSchema.DLPCollect)(entity));
            base.FillAutomatically(e, noid);
            // Each scalar is copied unless its Gemini2Poco flag is set. The flags default to
            // false, so unless a derived class sets them, every field is taken over. There is no
            // null check in this direction, unlike ExportToGeminiObject.
            if (!CollectConfigID_Gemini2Poco_Ignore)
            {
                this.CollectConfigID = e.CollectConfigID;
            }
            if (!CollectBegin_Gemini2Poco_Ignore)
            {
                // Dates go through ConvertSellenorDateTime in both directions, so the stored form and
                // the DateTime? here stay convertible.
                this.CollectBegin = ConvertSellenorDateTime(e.CollectBegin);
            }
            if (!CollectEnd_Gemini2Poco_Ignore)
            {
                this.CollectEnd = ConvertSellenorDateTime(e.CollectEnd);
            }
            if (!Server_Gemini2Poco_Ignore)
            {
                this.Server = e.Server;
            }
            if (!Sender_Gemini2Poco_Ignore)
            {
                this.Sender = e.Sender;
            }
            // Counts and sizes are copied one at a time, and this class does not check a total,
            // Min and Max trio against each other.
            if (!MailCount_Gemini2Poco_Ignore)
            {
                this.MailCount = e.MailCount;
            }
            if (!MailSize_Gemini2Poco_Ignore)
            {
                this.MailSize = e.MailSize;
            }
            if (!MailSizeMin_Gemini2Poco_Ignore)
            {
                this.MailSizeMin = e.MailSizeMin;
            }
            if (!MailSizeMax_Gemini2Poco_Ignore)
            {
                this.MailSizeMax = e.MailSizeMax;
            }
            if (!BodySize_Gemini2Poco_Ignore)
            {
                this.BodySize = e.BodySize;
            }
            if (!BodySizeMin_Gemini2Poco_Ignore)
            {
                this.BodySizeMin = e.BodySizeMin;
            }
            if (!BodySizeMax_Gemini2Poco_Ignore)
            {
                this.BodySizeMax = e.BodySizeMax;
            }
            if (!RecipientCount_Gemini2Poco_Ignore)
            {
                this.RecipientCount = e.RecipientCount;
            }
            if (!RecipientCountMin_Gemini2Poco_Ignore)
            {
                this.RecipientCountMin = e.RecipientCountMin;
            }
            if (!RecipientCountMax_Gemini2Poco_Ignore)
            {
                this.RecipientCountMax = e.RecipientCountMax;
            }
            if (!AttachmentCount_Gemini2Poco_Ignore)
            {
                this.AttachmentCount = e.AttachmentCount;
            }
            if (!AttachmentCountMin_Gemini2Poco_Ignore)
            {
                this.AttachmentCountMin = e.AttachmentCountMin;
            }
            if (!AttachmentCountMax_Gemini2Poco_Ignore)
            {
                this.AttachmentCountMax = e.AttachmentCountMax;
            }
            // Attachments are imported only when the member has an entry in
            // ImportReferenceHandling; otherwise Attachments and Attachments_Ref keep whatever
            // they held before.
            if (ImportReferenceHandling.ContainsKey(DBSchema.DLPCollect.MemberSchema.Attachments))
            {
                SellenorDBCollection<DBSchema.DLPCollectAtta> localAttachments = e.Attachments;
                // An empty collection also leaves both lists untouched. After filling from an
                // entity with zero attachments, Attachments is still null unless it had been set
                // earlier.
                if (localAttachments.Count > 0)
                {
                    ImportInfo importInfo = this.ImportReferenceHandling[DBSchema.DLPCollect.MemberSchema.Attachments];
                    // A null ImportInfo means references only: each child becomes a
                    // ReferenceObject filled from the entity. A new list replaces any earlier
                    // Attachments_Ref, and Attachments is not assigned by this call.
                    if ((importInfo == null))
                    {
                        this.Attachments_Ref = new List<DLPCollectAtta.ReferenceObject>();
                        foreach (DBSchema.DLPCollectAtta localObj in localAttachments)
                        {
                            DLPCollectAtta.ReferenceObject obj = new DLPCollectAtta.ReferenceObject();
                            obj.Fill(localObj);
                            this.Attachments_Ref.Add(obj);
                        }
                    }
                    else
                    {
                        // A non-null ImportInfo means full copies. Each child is built with
                        // FillEmbedded, which is passed noid and this ImportInfo. The list is
                        // rebuilt, so earlier contents are dropped rather than appended to.
                        this.Attachments = new List<DLPCollectAtta>();
                        foreach (DBSchema.DLPCollectAtta localObj in localAttachments)
                        {
                            DLPCollectAtta obj = new DLPCollectAtta();
                            obj.FillEmbedded(localObj, noid, importInfo);
                            this.Attachments.Add(obj);
                        }
                    }
                }
            }
        }
        
        // Protect and unprotect secrets
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
		    // Only embedded Attachments are protected, and a null list skips everything. The
		    // member counts as embedded in two cases. The first is when ImportReferenceHandling
		    // has an entry for it with a non-null value. The second is when there is no import
		    // entry at all and ExportReferenceHandling has such an entry. An import entry whose
		    // value is null ends the check without consulting the export side.
		    if ((Attachments != null))
			{
			    if (ImportReferenceHandling.ContainsKey(DBSchema.DLPCollect.MemberSchema.Attachments))
			    {
			        if ((ImportReferenceHandling[DBSchema.DLPCollect.MemberSchema.Attachments] != null))
			        {
			            foreach (var entity in Attachments)
					    {
					        // Null items in the list are skipped rather than passed to Protect.
					        if ((entity == null))
					        {
					            continue;
					        }
					        entity.Protect(dataProtector);
					    }
				    }
			    }
			    else
			    {
			        if (ExportReferenceHandling.ContainsKey(DBSchema.DLPCollect.MemberSchema.Attachments))
					{
						if ((ExportReferenceHandling[DBSchema.DLPCollect.MemberSchema.Attachments] != null))
						{
						    foreach (var entity in Attachments)
						    {
						        if ((entity == null))
						        {
						            continue;
						        }
						        entity.Protect(dataProtector);
						    }
					    }
					}
			    }
			}
		}
		/// <summary>
		/// Mirrors ProtectAutomatically under the same conditions and calls Unprotect on each
		/// non-null child. A list protected under one set of handling entries is therefore
		/// unprotected only if the same entries are present when this runs.
		/// </summary>
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
		    if ((Attachments != null))
			{
			    if (ImportReferenceHandling.ContainsKey(DBSchema.DLPCollect.MemberSchema.Attachments))
			    {
			        if ((ImportReferenceHandling[DBSchema.DLPCollect.MemberSchema.Attachments] != null))
			        {
			            foreach (var entity in Attachments)
					    {
					        if ((entity == null))
					        {
					            continue;
					        }
					        entity.Unprotect(dataProtector);
					    }
				    }
			    }
			    else
			    {
			        if (ExportReferenceHandling.ContainsKey(DBSchema.DLPCollect.MemberSchema.Attachments))
					{
						if ((ExportReferenceHandling[DBSchema.DLPCollect.MemberSchema.Attachments] != null))
						{
						    foreach (var entity in Attachments)
						    {
						        if ((entity == null))
						        {
						            continue;
						        }
						        entity.Unprotect(dataProtector);
						    }
					    }
					}
			    }
			}
		}
		
		
		/// <summary>
		/// JsonIgnore keeps these flags out of JSON in both directions. Because they are protected,
		/// only this class or a derived class can set them, and FillAutomatically checks them field
		/// by field.
		/// </summary>
		[JsonIgnore]
		protected bool CollectConfigID_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CollectBegin_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool CollectEnd_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool Server_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool Sender_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool MailCount_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool MailSize_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool MailSizeMin_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool MailSizeMax_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool BodySize_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool BodySizeMin_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool BodySizeMax_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool RecipientCount_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool RecipientCountMin_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool RecipientCountMax_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool AttachmentCount_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool AttachmentCountMin_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool AttachmentCountMax_Gemini2Poco_Ignore { get; set; }
		
		/// <summary>
		/// Sets all eighteen Gemini2Poco flags, after which FillAutomatically copies no scalar
		/// field of this class. The base fill still runs, and Attachments, which have no flag,
		/// still follow ImportReferenceHandling. A derived class can call this and then clear
		/// single flags so that only those fields are imported.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			CollectConfigID_Gemini2Poco_Ignore = true;
			CollectBegin_Gemini2Poco_Ignore = true;
			CollectEnd_Gemini2Poco_Ignore = true;
			Server_Gemini2Poco_Ignore = true;
			Sender_Gemini2Poco_Ignore = true;
			MailCount_Gemini2Poco_Ignore = true;
			MailSize_Gemini2Poco_Ignore = true;
			MailSizeMin_Gemini2Poco_Ignore = true;
			MailSizeMax_Gemini2Poco_Ignore = true;
			BodySize_Gemini2Poco_Ignore = true;
			BodySizeMin_Gemini2Poco_Ignore = true;
			BodySizeMax_Gemini2Poco_Ignore = true;
			RecipientCount_Gemini2Poco_Ignore = true;
			RecipientCountMin_Gemini2Poco_Ignore = true;
			RecipientCountMax_Gemini2Poco_Ignore = true;
			AttachmentCount_Gemini2Poco_Ignore = true;
			AttachmentCountMin_Gemini2Poco_Ignore = true;
			AttachmentCountMax_Gemini2Poco_Ignore = true;
		}
		
		
		/// <summary>
		/// These are the counterparts of the flags above for the other direction:
		/// ExportToGeminiObject skips any field whose flag is true. They are also kept out of JSON.
		/// </summary>
		[JsonIgnore]
		protected bool CollectConfigID_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CollectBegin_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool CollectEnd_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool Server_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool Sender_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool MailCount_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool MailSize_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool MailSizeMin_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool MailSizeMax_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool BodySize_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool BodySizeMin_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool BodySizeMax_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool RecipientCount_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool RecipientCountMin_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool RecipientCountMax_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool AttachmentCount_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool AttachmentCountMin_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool AttachmentCountMax_Poco2Gemini_Ignore { get; set; }
		
		/// <summary>
		/// Sets all eighteen Poco2Gemini flags, so ExportToGeminiObject writes no scalar of this
		/// class. The base export call and ExportReferencedObjects are not affected.
		/// </summary>
		protected void DeactivateAllPoco2Gemini()
		{
			CollectConfigID_Poco2Gemini_Ignore = true;
			CollectBegin_Poco2Gemini_Ignore = true;
			CollectEnd_Poco2Gemini_Ignore = true;
			Server_Poco2Gemini_Ignore = true;
			Sender_Poco2Gemini_Ignore = true;
			MailCount_Poco2Gemini_Ignore = true;
			MailSize_Poco2Gemini_Ignore = true;
			MailSizeMin_Poco2Gemini_Ignore = true;
			MailSizeMax_Poco2Gemini_Ignore = true;
			BodySize_Poco2Gemini_Ignore = true;
			BodySizeMin_Poco2Gemini_Ignore = true;
			BodySizeMax_Poco2Gemini_Ignore = true;
			RecipientCount_Poco2Gemini_Ignore = true;
			RecipientCountMin_Poco2Gemini_Ignore = true;
			RecipientCountMax_Poco2Gemini_Ignore = true;
			AttachmentCount_Poco2Gemini_Ignore = true;
			AttachmentCountMin_Poco2Gemini_Ignore = true;
			AttachmentCountMax_Poco2Gemini_Ignore = true;
		}
		
		public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
		{
			// The cast throws InvalidCastException for any other entity type, and the base class
			// exports its own part before the fields below.
			DBSchema.DLPCollect e = ((DBSchema.DLPCollect)(entity));
			base.ExportToGeminiObject(e);
			// A field is written only when its flag is clear and it holds a value, so null means
			// "leave the entity as it is". For example, with MailCount null and MailSize 2048,
			// e.MailSize becomes 2048 while e.MailCount keeps its earlier value. Attachments are
			// not written here; ExportReferencedObjects handles them with a context.
			if (((!this.CollectConfigID_Poco2Gemini_Ignore && (this.CollectConfigID != null))))
			{
			    e.CollectConfigID = this.CollectConfigID;
			}
			// .Value is read only after the null check, so it cannot throw here. The date goes
			// through the same ConvertSellenorDateTime conversion that FillAutomatically uses in
			// the other direction.
			if (((!this.CollectBegin_Poco2Gemini_Ignore && (this.CollectBegin != null))))
			{
			    e.CollectBegin = ConvertSellenorDateTime(this.CollectBegin.Value);
			}
			if (((!this.CollectEnd_Poco2Gemini_Ignore && (this.CollectEnd != null))))
			{
			    e.CollectEnd = ConvertSellenorDateTime(this.CollectEnd.Value);
			}
			if (((!this.Server_Poco2Gemini_Ignore && (this.Server != null))))
			{
			    e.Server = this.Server;
			}
			if (((!this.Sender_Poco2Gemini_Ignore && (this.Sender != null))))
			{
			    e.Sender = this.Sender;
			}
			// From here on, each nullable long is unwrapped with .Value and is written only when
			// it has a value.
			if (((!this.MailCount_Poco2Gemini_Ignore && (this.MailCount != null))))
			{
			    e.MailCount = this.MailCount.Value;
			}
			if (((!this.MailSize_Poco2Gemini_Ignore && (this.MailSize != null))))
			{
			    e.MailSize = this.MailSize.Value;
			}
			if (((!this.MailSizeMin_Poco2Gemini_Ignore && (this.MailSizeMin != null))))
			{
			    e.MailSizeMin = this.MailSizeMin.Value;
			}
			if (((!this.MailSizeMax_Poco2Gemini_Ignore && (this.MailSizeMax != null))))
			{
			    e.MailSizeMax = this.MailSizeMax.Value;
			}
			if (((!this.BodySize_Poco2Gemini_Ignore && (this.BodySize != null))))
			{
			    e.BodySize = this.BodySize.Value;
			}
			if (((!this.BodySizeMin_Poco2Gemini_Ignore && (this.BodySizeMin != null))))
			{
			    e.BodySizeMin = this.BodySizeMin.Value;
			}
			if (((!this.BodySizeMax_Poco2Gemini_Ignore && (this.BodySizeMax != null))))
			{
			    e.BodySizeMax = this.BodySizeMax.Value;
			}
			if (((!this.RecipientCount_Poco2Gemini_Ignore && (this.RecipientCount != null))))
			{
			    e.RecipientCount = this.RecipientCount.Value;
			}
			if (((!this.RecipientCountMin_Poco2Gemini_Ignore && (this.RecipientCountMin != null))))
			{
			    e.RecipientCountMin = this.RecipientCountMin.Value;
			}
			if (((!this.RecipientCountMax_Poco2Gemini_Ignore && (this.RecipientCountMax != null))))
			{
			    e.RecipientCountMax = this.RecipientCountMax.Value;
			}
			if (((!this.AttachmentCount_Poco2Gemini_Ignore && (this.AttachmentCount != null))))
			{
			    e.AttachmentCount = this.AttachmentCount.Value;
			}
			if (((!this.AttachmentCountMin_Poco2Gemini_Ignore && (this.AttachmentCountMin != null))))
			{
			    e.AttachmentCountMin = this.AttachmentCountMin.Value;
			}
			if (((!this.AttachmentCountMax_Poco2Gemini_Ignore && (this.AttachmentCountMax != null))))
			{
			    e.AttachmentCountMax = this.AttachmentCountMax.Value;
			}
		}
		/// <summary>
		/// Writes the Attachments collection to the entity, but only when the member has an entry
		/// in ExportReferenceHandling; without that entry, neither list is exported.
		/// </summary>
		public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
		{
			DBSchema.DLPCollect e = ((DBSchema.DLPCollect)(entity));
			// The base class handles its referenced objects first, before the Attachments of this
			// class.
			base.ExportReferencedObjects(ctx, e);
			if (ExportReferenceHandling.ContainsKey(DBSchema.DLPCollect.MemberSchema.Attachments))
			{
				ExportInfo exportInfo = this.ExportReferenceHandling[DBSchema.DLPCollect.MemberSchema.Attachments];
				// A non-null ExportInfo selects the embedded path, and a null Attachments list
				// exports nothing. The change log is recorded from this object's list, with
				// exportInfo.LogAsReference deciding how it is logged, before SetMultiObject
				// applies the children to e. SetMultiObject receives the result of IsCreating(e)
				// and exportInfo.
				if ((exportInfo != null))
				{
					if (((this.Attachments != null)))
					{
					    Services.SetChangeLogObject<DLPCollect, DLPCollectAtta>(this, DBSchema.DLPCollect.MemberSchema.Attachments, this.Attachments, exportInfo.LogAsReference);
						Services.SetMultiObject<DLPCollectAtta, DBSchema.DLPCollectAtta>(ctx, this.Attachments, e, DBSchema.DLPCollect.MemberSchema.Attachments, IsCreating(e), exportInfo);
					}
				}
				else
				{
				    // A null ExportInfo selects the reference path, matching the import side,
				    // where a null ImportInfo produced Attachments_Ref. A null Attachments_Ref
				    // exports nothing, and here too the change log is set before SetMultiReference
				    // changes e.
				    if ((Attachments_Ref != null))
					{
					    Services.SetChangeLogReference<DLPCollect, DLPCollectAtta.ReferenceObject>(this, DBSchema.DLPCollect.MemberSchema.Attachments, Attachments_Ref);
						Services.SetMultiReference<DLPCollectAtta.ReferenceObject, DBSchema.DLPCollectAtta>(ctx, Attachments_Ref, e, DBSchema.DLPCollect.MemberSchema.Attachments);
					}
				}
			}
		}

		/// <summary>
		/// Reference form of a DLPCollect. Its fill adds nothing beyond the base class except the
		/// type check.
		/// </summary>
		public class ReferenceObject : SellenorDBEntity.ReferenceObject {
			protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e) {
		        // The cast throws InvalidCastException unless the entity is a DBSchema.DLPCollect,
		        // and the base class then does all the filling.
		        DBSchema.DLPCollect tmp = ((DBSchema.DLPCollect)(e));
				base.FillAutomatically(tmp);
			}
		}
	}
}

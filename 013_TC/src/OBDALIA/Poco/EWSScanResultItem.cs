/*
 * Converts between a TC.EWSScanResultItem database entity and a plain object that Newtonsoft.Json
 * can serialize, in both directions. Scalar fields are copied one to one. Four optional links to
 * EWSScanResultItemInfo are each carried either as a full embedded object or as a lighter
 * ReferenceObject. FillAutomatically reads the entity into this object, and ExportToGeminiObject
 * plus ExportReferencedObjects write it back. ProtectAutomatically and UnprotectAutomatically run
 * an IDataProtector over the embedded links only. Two sets of per-field ignore flags let a
 * subclass stop any scalar from being copied in either direction, and the two Deactivate methods
 * set a whole set at once.
 */
using TC;
using System;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using MelvoRa.Cymerel;

namespace OBDALIA.Poco
{
    using TC.Poco;
	/// <summary>
	/// All scalar and link data lives in public fields, not properties. The many flag properties
	/// are marked JsonIgnore, so the JSON form holds only the data fields plus whatever the base
	/// class contributes.
	/// </summary>
	public class EWSScanResultItem:SellenorDBEntityTC
	{
		/// <summary>
		/// Every data field uses NullValueHandling.Ignore. An unset string, a DateTime? without a
		/// value or an absent link is therefore left out of the JSON output instead of being
		/// written as null.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Folder;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Subject;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Details;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string MessageClass;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Name;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Error;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Nullable<DateTime> DateTimeReceived;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Nullable<DateTime> DateTimeSent;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public Nullable<DateTime> DateTimeCreated;

		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string StoreID;
		
		
		
        /// <summary>
        /// Each of the four links has a pair of fields: the embedded object and its _Ref twin. In
        /// one FillAutomatically call, at most one field of a pair is set, chosen by the
        /// ImportReferenceHandling entry. In ExportReferencedObjects, the embedded field is used
        /// when the ExportReferenceHandling entry is non-null, and the _Ref field is used when that
        /// entry is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public EWSScanResultItemInfo EWSScanResultItemInfoReplaced;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public EWSScanResultItemInfo.ReferenceObject EWSScanResultItemInfoReplaced_Ref;
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public EWSScanResultItemInfo EWSScanResultItemInfoRestricted;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public EWSScanResultItemInfo.ReferenceObject EWSScanResultItemInfoRestricted_Ref;
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public EWSScanResultItemInfo EWSScanResultItemInfoDeleted;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public EWSScanResultItemInfo.ReferenceObject EWSScanResultItemInfoDeleted_Ref;
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public EWSScanResultItemInfo EWSScanResultItemInfoError;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public EWSScanResultItemInfo.ReferenceObject EWSScanResultItemInfoError_Ref;
		
		
		

		/// <summary>
		/// FillAutomatically lets the base class fill first, then copies the scalars and then the
		/// links. The cast throws InvalidCastException if e is not a TC.EWSScanResultItem. The noid
		/// argument reaches both the base call and every FillEmbedded call unchanged.
		/// </summary>
		protected override void FillAutomatically(SellenorDBEntity e, bool noid)
		{
			TC.EWSScanResultItem ent = (TC.EWSScanResultItem)e;
			base.FillAutomatically(ent, noid);
			// Each copy is skipped when its Gemini2Poco flag is true. The field then keeps its
			// earlier value, which on a fresh object is null and so also drops out of the JSON.
			if(!Folder_Gemini2Poco_Ignore){				Folder = ent.Folder;}
			if(!Subject_Gemini2Poco_Ignore){				Subject = ent.Subject;}
			if(!Details_Gemini2Poco_Ignore){				Details = ent.Details;}
			if(!MessageClass_Gemini2Poco_Ignore){				MessageClass = ent.MessageClass;}
			if(!Name_Gemini2Poco_Ignore){				Name = ent.Name;}
			if(!Error_Gemini2Poco_Ignore){				Error = ent.Error;}
			// Dates go through ConvertSellenorDateTime, and the result is stored in a nullable DateTime
			// field.
			if(!DateTimeReceived_Gemini2Poco_Ignore){				DateTimeReceived = PocoEntity.ConvertSellenorDateTime(ent.DateTimeReceived);}
			// A single failing date conversion throws out of FillAutomatically before the
			// remaining scalars and links are filled.
			if(!DateTimeSent_Gemini2Poco_Ignore){				DateTimeSent = PocoEntity.ConvertSellenorDateTime(ent.DateTimeSent);}
			if(!DateTimeCreated_Gemini2Poco_Ignore){				DateTimeCreated = PocoEntity.ConvertSellenorDateTime(ent.DateTimeCreated);}
			if(!StoreID_Gemini2Poco_Ignore){				StoreID = ent.StoreID;}
			
			
			
			
			
			
			// A link is read only when its member key is present in ImportReferenceHandling;
			// without the key, both fields of the pair stay as they were. For example, if the key
			// is mapped to null, the link becomes a ReferenceObject filled from the entity. If the
			// key is mapped to an ImportInfo, a new EWSScanResultItemInfo is built through
			// FillEmbedded with that ImportInfo.
			if(this.ImportReferenceHandling.ContainsKey(TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoReplaced))
			{
			    TC.EWSScanResultItemInfo refEntity = ent.EWSScanResultItemInfoReplaced;
			    // If the entity has no linked object, neither field of the pair is touched, even
			    // though the key was requested. Earlier values therefore survive a repeated fill.
			    if(refEntity!=null)
			    {
			        ImportInfo importInfo = this.ImportReferenceHandling[TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoReplaced];
			        // noids is only a local copy of noid, handed to FillEmbedded so the embedded
			        // object follows the same id choice as this one.
			        bool noids = noid;
			        if(importInfo==null)
			        {
			            this.EWSScanResultItemInfoReplaced_Ref = new EWSScanResultItemInfo.ReferenceObject();
			            this.EWSScanResultItemInfoReplaced_Ref.Fill(refEntity);
			        }
			        else
			        {
			            this.EWSScanResultItemInfoReplaced = new EWSScanResultItemInfo();
                        this.EWSScanResultItemInfoReplaced.FillEmbedded(refEntity, noids, importInfo);
			        }
			    }
			}
			
			
			
			// The Restricted link uses the same key check, the same null-entry rule and the same
			// embedded-or-reference choice as the Replaced link above.
			if(this.ImportReferenceHandling.ContainsKey(TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoRestricted))
			{
			    TC.EWSScanResultItemInfo refEntity = ent.EWSScanResultItemInfoRestricted;
			    if(refEntity!=null)
			    {
			        ImportInfo importInfo = this.ImportReferenceHandling[TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoRestricted];
			        bool noids = noid;
			        if(importInfo==null)
			        {
			            this.EWSScanResultItemInfoRestricted_Ref = new EWSScanResultItemInfo.ReferenceObject();
			            this.EWSScanResultItemInfoRestricted_Ref.Fill(refEntity);
			        }
			        else
			        {
			            this.EWSScanResultItemInfoRestricted = new EWSScanResultItemInfo();
                        this.EWSScanResultItemInfoRestricted.FillEmbedded(refEntity, noids, importInfo);
			        }
			    }
			}
			
			
			
			// The Deleted link follows the same pattern. Its result is independent of the other
			// three links, so the order of these blocks only matters for which one throws first.
			if(this.ImportReferenceHandling.ContainsKey(TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoDeleted))
			{
			    TC.EWSScanResultItemInfo refEntity = ent.EWSScanResultItemInfoDeleted;
			    if(refEntity!=null)
			    {
			        ImportInfo importInfo = this.ImportReferenceHandling[TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoDeleted];
			        bool noids = noid;
			        if(importInfo==null)
			        {
			            this.EWSScanResultItemInfoDeleted_Ref = new EWSScanResultItemInfo.ReferenceObject();
			            this.EWSScanResultItemInfoDeleted_Ref.Fill(refEntity);
			        }
			        else
			        {
			            this.EWSScanResultItemInfoDeleted = new EWSScanResultItemInfo();
                        this.EWSScanResultItemInfoDeleted.FillEmbedded(refEntity, noids, importInfo);
			        }
			    }
			}
			
			
			
			// The Error link is the last one handled. Like the others, it creates a new embedded
			// object or ReferenceObject on every fill rather than reusing an existing one.
			if(this.ImportReferenceHandling.ContainsKey(TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoError))
			{
			    TC.EWSScanResultItemInfo refEntity = ent.EWSScanResultItemInfoError;
			    if(refEntity!=null)
			    {
			        ImportInfo importInfo = this.ImportReferenceHandling[TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoError];
			        bool noids = noid;
			        if(importInfo==null)
			        {
			            this.EWSScanResultItemInfoError_Ref = new EWSScanResultItemInfo.ReferenceObject();
			            this.EWSScanResultItemInfoError_Ref.Fill(refEntity);
			        }
			        else
			        {
			            this.EWSScanResultItemInfoError = new EWSScanResultItemInfo();
                        this.EWSScanResultItemInfoError.FillEmbedded(refEntity, noids, importInfo);
			        }
			    }
			}
			
			
			
			
		}
		/// <summary>
		/// For each link, ImportReferenceHandling is checked first, and ExportReferenceHandling is
		/// consulted only when the import key is absent. Protect runs only on the embedded object
		/// and only when the chosen entry is non-null; _Ref fields are never passed to the
		/// protector. For example, an import key mapped to null means nothing is protected, even if
		/// the export side holds an ExportInfo for the same member.
		/// </summary>
		protected override void ProtectAutomatically(IDataProtector dataProtector)
		{
			
			
			
			
			
			
			
			if(this.ImportReferenceHandling.ContainsKey(TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoReplaced))
			{
			    // A null import entry is the case where FillAutomatically builds only the _Ref
			    // field, so there is no embedded object to protect.
			    if(this.ImportReferenceHandling[TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoReplaced]!=null)
			    {
			        // The null-conditional call covers a requested link whose entity value was
			        // null, which left the embedded field unset.
			        this.EWSScanResultItemInfoReplaced?.Protect(dataProtector);
			    }
			}
			else if(this.ExportReferenceHandling.ContainsKey(TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoReplaced))
			{
			    // The export branch is reached only when the import dictionary lacks this key. A
			    // link listed in both dictionaries is therefore governed by its import entry
			    // alone.
			    if(this.ExportReferenceHandling[TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoReplaced]!=null)
			    {
			        this.EWSScanResultItemInfoReplaced?.Protect(dataProtector);
			    }
			}
			
			if(this.ImportReferenceHandling.ContainsKey(TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoRestricted))
			{
			    if(this.ImportReferenceHandling[TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoRestricted]!=null)
			    {
			        this.EWSScanResultItemInfoRestricted?.Protect(dataProtector);
			    }
			}
			else if(this.ExportReferenceHandling.ContainsKey(TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoRestricted))
			{
			    if(this.ExportReferenceHandling[TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoRestricted]!=null)
			    {
			        this.EWSScanResultItemInfoRestricted?.Protect(dataProtector);
			    }
			}
			
			if(this.ImportReferenceHandling.ContainsKey(TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoDeleted))
			{
			    if(this.ImportReferenceHandling[TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoDeleted]!=null)
			    {
			        this.EWSScanResultItemInfoDeleted?.Protect(dataProtector);
			    }
			}
			else if(this.ExportReferenceHandling.ContainsKey(TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoDeleted))
			{
			    if(this.ExportReferenceHandling[TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoDeleted]!=null)
			    {
			        this.EWSScanResultItemInfoDeleted?.Protect(dataProtector);
			    }
			}
			
			if(this.ImportReferenceHandling.ContainsKey(TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoError))
			{
			    if(this.ImportReferenceHandling[TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoError]!=null)
			    {
			        this.EWSScanResultItemInfoError?.Protect(dataProtector);
			    }
			}
			else if(this.ExportReferenceHandling.ContainsKey(TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoError))
			{
			    if(this.ExportReferenceHandling[TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoError]!=null)
			    {
			        this.EWSScanResultItemInfoError?.Protect(dataProtector);
			    }
			}
			
			
			
			
		}
		/// <summary>
		/// UnprotectAutomatically applies exactly the same selection rules as ProtectAutomatically.
		/// As long as the two handling dictionaries are unchanged between the calls, it reaches the
		/// same embedded objects. Reference fields and scalars are not passed to the protector here
		/// either.
		/// </summary>
		protected override void UnprotectAutomatically(IDataProtector dataProtector)
		{
			
			
			
			
			
			
			
			if(this.ImportReferenceHandling.ContainsKey(TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoReplaced))
			{
			    if(this.ImportReferenceHandling[TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoReplaced]!=null)
			    {
			        this.EWSScanResultItemInfoReplaced?.Unprotect(dataProtector);
			    }
			}
			else if(this.ExportReferenceHandling.ContainsKey(TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoReplaced))
			{
			    if(this.ExportReferenceHandling[TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoReplaced]!=null)
			    {
			        this.EWSScanResultItemInfoReplaced?.Unprotect(dataProtector);
			    }
			}
			
			if(this.ImportReferenceHandling.ContainsKey(TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoRestricted))
			{
			    if(this.ImportReferenceHandling[TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoRestricted]!=null)
			    {
			        this.EWSScanResultItemInfoRestricted?.Unprotect(dataProtector);
			    }
			}
			else if(this.ExportReferenceHandling.ContainsKey(TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoRestricted))
			{
			    if(this.ExportReferenceHandling[TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoRestricted]!=null)
			    {
			        this.EWSScanResultItemInfoRestricted?.Unprotect(dataProtector);
			    }
			}
			
			if(this.ImportReferenceHandling.ContainsKey(TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoDeleted))
			{
			    if(this.ImportReferenceHandling[TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoDeleted]!=null)
			    {
			        this.EWSScanResultItemInfoDeleted?.Unprotect(dataProtector);
			    }
			}
			else if(this.ExportReferenceHandling.ContainsKey(TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoDeleted))
			{
			    if(this.ExportReferenceHandling[TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoDeleted]!=null)
			    {
			        this.EWSScanResultItemInfoDeleted?.Unprotect(dataProtector);
			    }
			}
			
			if(this.ImportReferenceHandling.ContainsKey(TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoError))
			{
			    if(this.ImportReferenceHandling[TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoError]!=null)
			    {
			        this.EWSScanResultItemInfoError?.Unprotect(dataProtector);
			    }
			}
			else if(this.ExportReferenceHandling.ContainsKey(TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoError))
			{
			    if(this.ExportReferenceHandling[TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoError]!=null)
			    {
			        this.EWSScanResultItemInfoError?.Unprotect(dataProtector);
			    }
			}
			
			
			
			
		}
		

	
		
		/// <summary>
		/// Gemini2Poco flags default to false and are read only by FillAutomatically. Being
		/// protected, they can be set only by this class or a subclass, for example in a
		/// constructor before filling.
		/// </summary>
		[JsonIgnore]
		protected bool Folder_Gemini2Poco_Ignore{get;set;}
		[JsonIgnore]
		protected bool Subject_Gemini2Poco_Ignore{get;set;}
		[JsonIgnore]
		protected bool Details_Gemini2Poco_Ignore{get;set;}
		[JsonIgnore]
		protected bool MessageClass_Gemini2Poco_Ignore{get;set;}
		[JsonIgnore]
		protected bool Name_Gemini2Poco_Ignore{get;set;}
		[JsonIgnore]
		protected bool Error_Gemini2Poco_Ignore{get;set;}
		[JsonIgnore]
		protected bool DateTimeReceived_Gemini2Poco_Ignore{get;set;}
		[JsonIgnore]
		protected bool DateTimeSent_Gemini2Poco_Ignore{get;set;}
		[JsonIgnore]
		protected bool DateTimeCreated_Gemini2Poco_Ignore{get;set;}
		[JsonIgnore]
		protected bool StoreID_Gemini2Poco_Ignore{get;set;}
		
		/// <summary>
		/// DeactivateAllGemini2Poco turns off all ten scalar copies in FillAutomatically. Links and
		/// base class fields are still filled. A subclass can then clear single flags to re-enable
		/// just the fields it wants.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			Folder_Gemini2Poco_Ignore = true;
			Subject_Gemini2Poco_Ignore = true;
			Details_Gemini2Poco_Ignore = true;
			MessageClass_Gemini2Poco_Ignore = true;
			Name_Gemini2Poco_Ignore = true;
			Error_Gemini2Poco_Ignore = true;
			DateTimeReceived_Gemini2Poco_Ignore = true;
			DateTimeSent_Gemini2Poco_Ignore = true;
			DateTimeCreated_Gemini2Poco_Ignore = true;
			StoreID_Gemini2Poco_Ignore = true;
		}
		
		
		/// <summary>
		/// Poco2Gemini flags default to false and are read only by ExportToGeminiObject. They work
		/// independently of the Gemini2Poco set, so a field can be read from the entity but never
		/// written back.
		/// </summary>
		[JsonIgnore]
		protected bool Folder_Poco2Gemini_Ignore{get;set;}
		[JsonIgnore]
		protected bool Subject_Poco2Gemini_Ignore{get;set;}
		[JsonIgnore]
		protected bool Details_Poco2Gemini_Ignore{get;set;}
		[JsonIgnore]
		protected bool MessageClass_Poco2Gemini_Ignore{get;set;}
		[JsonIgnore]
		protected bool Name_Poco2Gemini_Ignore{get;set;}
		[JsonIgnore]
		protected bool Error_Poco2Gemini_Ignore{get;set;}
		[JsonIgnore]
		protected bool DateTimeReceived_Poco2Gemini_Ignore{get;set;}
		[JsonIgnore]
		protected bool DateTimeSent_Poco2Gemini_Ignore{get;set;}
		[JsonIgnore]
		protected bool DateTimeCreated_Poco2Gemini_Ignore{get;set;}
		[JsonIgnore]
		protected bool StoreID_Poco2Gemini_Ignore{get;set;}


		/// <summary>
		/// DeactivateAllPoco2Gemini stops every scalar write in ExportToGeminiObject. It does not
		/// affect the base call there or the link handling in ExportReferencedObjects.
		/// </summary>
		protected void DeactivateAllPoco2Gemini()
		{
			Folder_Poco2Gemini_Ignore = true;
			Subject_Poco2Gemini_Ignore = true;
			Details_Poco2Gemini_Ignore = true;
			MessageClass_Poco2Gemini_Ignore = true;
			Name_Poco2Gemini_Ignore = true;
			Error_Poco2Gemini_Ignore = true;
			DateTimeReceived_Poco2Gemini_Ignore = true;
			DateTimeSent_Poco2Gemini_Ignore = true;
			DateTimeCreated_Poco2Gemini_Ignore = true;
			StoreID_Poco2Gemini_Ignore = true;
		}
		
		/// <summary>
		/// ExportToGeminiObject lets the base class export first, then writes each scalar that is
		/// not ignored and not null. A null field never clears a stored value. For example, with
		/// Folder set to "a" and Subject null, only Folder on the entity changes. Links are not
		/// written here; ExportReferencedObjects handles them.
		/// </summary>
		public override void ExportToGeminiObject(SellenorDBEntity entity)
		{
			// The cast throws if the entity passed in is not a TC.EWSScanResultItem, before
			// anything is written.
			TC.EWSScanResultItem ent = (TC.EWSScanResultItem)entity;
			base.ExportToGeminiObject(ent);
			if(!Folder_Poco2Gemini_Ignore && Folder!=null){ent.Folder = Folder;}
			if(!Subject_Poco2Gemini_Ignore && Subject!=null){ent.Subject = Subject;}
			if(!Details_Poco2Gemini_Ignore && Details!=null){ent.Details = Details;}
			if(!MessageClass_Poco2Gemini_Ignore && MessageClass!=null){ent.MessageClass = MessageClass;}
			if(!Name_Poco2Gemini_Ignore && Name!=null){ent.Name = Name;}
			if(!Error_Poco2Gemini_Ignore && Error!=null){ent.Error = Error;}
			// Only a date that has a value is converted back with ConvertSellenorDateTime.
			if(!DateTimeReceived_Poco2Gemini_Ignore && DateTimeReceived.HasValue){ent.DateTimeReceived = PocoEntity.ConvertSellenorDateTime(DateTimeReceived.Value);}
			if(!DateTimeSent_Poco2Gemini_Ignore && DateTimeSent.HasValue){ent.DateTimeSent = PocoEntity.ConvertSellenorDateTime(DateTimeSent.Value);}
			if(!DateTimeCreated_Poco2Gemini_Ignore && DateTimeCreated.HasValue){ent.DateTimeCreated = PocoEntity.ConvertSellenorDateTime(DateTimeCreated.Value);}
			// StoreID follows the same rule as the other strings: an empty string is still
			// written, and only null is skipped.
			if(!StoreID_Poco2Gemini_Ignore && StoreID!=null){ent.StoreID = StoreID;}
			
			
			
			
			
			
		}
		/// <summary>
		/// ExportReferencedObjects writes the four links through Services, using ctx, after the
		/// base class has exported its own references. A link whose member key is missing from
		/// ExportReferenceHandling is left untouched on the entity.
		/// </summary>
		public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
		{
			TC.EWSScanResultItem ent = (TC.EWSScanResultItem)entity;
			base.ExportReferencedObjects(ctx, ent);
			
			
			
			
			
			
			
			if(this.ExportReferenceHandling.ContainsKey(TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoReplaced))
			{
			    ExportInfo exportInfo = this.ExportReferenceHandling[TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoReplaced];
			    // With a non-null ExportInfo, only the embedded object is used. If it is null,
			    // nothing is written, and the _Ref field is not tried as a fallback.
			    if(exportInfo!=null)
			    {
			        if(this.EWSScanResultItemInfoReplaced!=null)
			        {
			            // The change is logged before SetSingleObject applies it. LogAsReference
			            // from the ExportInfo decides how the log records it, and IsCreating(ent)
			            // is evaluated at the moment of writing.
			            Services.SetChangeLogObject<EWSScanResultItem, EWSScanResultItemInfo>(this, TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoReplaced, this.EWSScanResultItemInfoReplaced, exportInfo.LogAsReference);
			            Services.SetSingleObject<EWSScanResultItemInfo, TC.EWSScanResultItemInfo>(ctx, this.EWSScanResultItemInfoReplaced, ent, TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoReplaced, this.IsCreating(ent), exportInfo);
			        }
			    }
			    else if(this.EWSScanResultItemInfoReplaced_Ref!=null)
			    {
			        // A null ExportInfo selects the reference path: the _Ref is logged, then set
			        // on the entity as a single reference. When _Ref is also null, the link is
			        // left as it is.
			        Services.SetChangeLogReference<EWSScanResultItem, EWSScanResultItemInfo.ReferenceObject>(this, TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoReplaced, this.EWSScanResultItemInfoReplaced_Ref);
                    Services.SetSingleReference<EWSScanResultItemInfo.ReferenceObject, TC.EWSScanResultItemInfo>(ctx, this.EWSScanResultItemInfoReplaced_Ref, ent, TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoReplaced);
			    }
			}
			
			
			
			// The Restricted link is exported under the same rules as Replaced: an ExportInfo
			// selects the embedded object, and a null entry selects the _Ref.
			if(this.ExportReferenceHandling.ContainsKey(TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoRestricted))
			{
			    ExportInfo exportInfo = this.ExportReferenceHandling[TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoRestricted];
			    if(exportInfo!=null)
			    {
			        if(this.EWSScanResultItemInfoRestricted!=null)
			        {
			            Services.SetChangeLogObject<EWSScanResultItem, EWSScanResultItemInfo>(this, TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoRestricted, this.EWSScanResultItemInfoRestricted, exportInfo.LogAsReference);
			            Services.SetSingleObject<EWSScanResultItemInfo, TC.EWSScanResultItemInfo>(ctx, this.EWSScanResultItemInfoRestricted, ent, TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoRestricted, this.IsCreating(ent), exportInfo);
			        }
			    }
			    else if(this.EWSScanResultItemInfoRestricted_Ref!=null)
			    {
			        Services.SetChangeLogReference<EWSScanResultItem, EWSScanResultItemInfo.ReferenceObject>(this, TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoRestricted, this.EWSScanResultItemInfoRestricted_Ref);
                    Services.SetSingleReference<EWSScanResultItemInfo.ReferenceObject, TC.EWSScanResultItemInfo>(ctx, this.EWSScanResultItemInfoRestricted_Ref, ent, TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoRestricted);
			    }
			}
			
			
			
			// The Deleted link follows the same two paths, each logging the change before setting
			// it on the entity.
			if(this.ExportReferenceHandling.ContainsKey(TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoDeleted))
			{
			    ExportInfo exportInfo = this.ExportReferenceHandling[TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoDeleted];
			    if(exportInfo!=null)
			    {
			        if(this.EWSScanResultItemInfoDeleted!=null)
			        {
			            Services.SetChangeLogObject<EWSScanResultItem, EWSScanResultItemInfo>(this, TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoDeleted, this.EWSScanResultItemInfoDeleted, exportInfo.LogAsReference);
			            Services.SetSingleObject<EWSScanResultItemInfo, TC.EWSScanResultItemInfo>(ctx, this.EWSScanResultItemInfoDeleted, ent, TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoDeleted, this.IsCreating(ent), exportInfo);
			        }
			    }
			    else if(this.EWSScanResultItemInfoDeleted_Ref!=null)
			    {
			        Services.SetChangeLogReference<EWSScanResultItem, EWSScanResultItemInfo.ReferenceObject>(this, TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoDeleted, this.EWSScanResultItemInfoDeleted_Ref);
                    Services.SetSingleReference<EWSScanResultItemInfo.ReferenceObject, TC.EWSScanResultItemInfo>(ctx, this.EWSScanResultItemInfoDeleted_Ref, ent, TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoDeleted);
			    }
			}
			
			
			
			// The Error link is exported last, by the same two-path rule as the links above.
			if(this.ExportReferenceHandling.ContainsKey(TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoError))
			{
			    ExportInfo exportInfo = this.ExportReferenceHandling[TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoError];
			    if(exportInfo!=null)
			    {
			        if(this.EWSScanResultItemInfoError!=null)
			        {
			            Services.SetChangeLogObject<EWSScanResultItem, EWSScanResultItemInfo>(this, TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoError, this.EWSScanResultItemInfoError, exportInfo.LogAsReference);
			            Services.SetSingleObject<EWSScanResultItemInfo, TC.EWSScanResultItemInfo>(ctx, this.EWSScanResultItemInfoError, ent, TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoError, this.IsCreating(ent), exportInfo);
			            return;
			        }
			    }
			    else if(this.EWSScanResultItemInfoError_Ref!=null)
			    {
			        Services.SetChangeLogReference<EWSScanResultItem, EWSScanResultItemInfo.ReferenceObject>(this, TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoError, this.EWSScanResultItemInfoError_Ref);
                    Services.SetSingleReference<EWSScanResultItemInfo.ReferenceObject, TC.EWSScanResultItemInfo>(ctx, this.EWSScanResultItemInfoError_Ref, ent, TC.EWSScanResultItem.MemberSchema.EWSScanResultItemInfoError);
			    }
			}
			
			
		}
		/// <summary>
		/// A new instance has all data fields null and all ignore flags false. Every scalar is
		/// therefore copied in both directions until a subclass sets a flag.
		/// </summary>
		public EWSScanResultItem(){}
		/// <summary>
		/// ReferenceObject declares no fields of its own, so filling one copies only what the base
		/// ReferenceObject takes from the entity.
		/// </summary>
		public class ReferenceObject:SellenorDBEntityTC.ReferenceObject
		{
			/// <summary>
			/// The cast makes filling from any entity other than a TC.EWSScanResultItem throw
			/// before the base fill runs.
			/// </summary>
			protected override void FillAutomatically(SellenorDBEntity e)
			{
				TC.EWSScanResultItem ent = (TC.EWSScanResultItem)e;
				base.FillAutomatically(ent);
			}
		}
	}
}

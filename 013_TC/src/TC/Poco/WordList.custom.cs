/*
 * Moves word-list data between the entity and this object in both directions. FillAutomatically
 * copies each scalar unless its Gemini2Poco flag is set. For each relation named in
 * ImportReferenceHandling, it stores either lightweight reference objects (the entry is null) or
 * embedded copies (the entry is non-null). ProtectAutomatically and UnprotectAutomatically walk
 * only the embedded copies, choosing with the same import-then-export lookup. ExportToGeminiObject
 * writes back every scalar that is non-null and not blocked by its Poco2Gemini flag.
 * ExportReferencedObjects writes each relation named in ExportReferenceHandling, recording a
 * change log entry before the entity is changed.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TC.Poco
{
	using OBDALIA.Poco;
	public partial class WordList
	{
		/// <summary>
		/// Null means "not provided": JSON omits it, and ExportToGeminiObject skips it. A null here
		/// therefore never clears the entity's value.
		/// </summary>
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Patterns;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public long? Weight;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string DisplayName;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public string Comment;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? UseICURegEx;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? IsTemplate;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public bool? AllowOverride;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<SpamCritBase> WordCrits;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<SpamCritBase.ReferenceObject> WordCrits_Ref;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<SpamCritBase> CharsetCrits;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<SpamCritBase.ReferenceObject> CharsetCrits_Ref;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<JobBase> Walljobs;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<JobBase.ReferenceObject> Walljobs_Ref;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<JobBase> WalljobsAllowed;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<JobBase.ReferenceObject> WalljobsAllowed_Ref;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<SpamCritBase> PassWordCrits;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public List<SpamCritBase.ReferenceObject> PassWordCrits_Ref;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public TenantOverride Override;
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public TenantOverride.ReferenceObject Override_Ref;

        /// <summary>
        /// The entity is cast before the base call, so a non-word-list entity fails at once with an
        /// InvalidCastException.
        /// </summary>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
		{
			TC.WordList entity = (TC.WordList)e;
			base.FillAutomatically(entity, noid);
			
			// Each scalar flag defaults to false. Only fields whose flag was set, such as
			// IsTemplate in the constructor, keep their previous value.
			if(!Patterns_Gemini2Poco_Ignore)
			{
				Patterns = entity.Patterns;
			}
			if(!Weight_Gemini2Poco_Ignore)
			{
				Weight = entity.Weight;
			}
			if(!DisplayName_Gemini2Poco_Ignore)
			{
				DisplayName = entity.DisplayName;
			}
			if(!Comment_Gemini2Poco_Ignore)
			{
				Comment = entity.Comment;
			}
			if(!UseICURegEx_Gemini2Poco_Ignore)
			{
				UseICURegEx = entity.UseICURegEx;
			}
			if(!IsTemplate_Gemini2Poco_Ignore)
			{
				IsTemplate = entity.IsTemplate;
			}
			if(!AllowOverride_Gemini2Poco_Ignore)
			{
				AllowOverride = entity.AllowOverride;
			}
			// A missing key leaves both WordCrits lists untouched. An empty relation leaves them
			// unassigned too, so a fresh object serializes neither. Example: the key maps to null
			// and the entity has three criteria, so WordCrits_Ref gets three reference objects and
			// WordCrits stays as it was.
			if(ImportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.WordCrits))
            {
                var multiRefs = entity.WordCrits;
                if(multiRefs.Count > 0)
                {
                    var referenceInfo = ImportReferenceHandling[TC.WordList.MemberSchema.WordCrits];
                    // A null handling entry means "reference only". Each element keeps just what
                    // ReferenceObject.Fill copies, not its full data.
                    if(referenceInfo == null)
                    {
                        this.WordCrits_Ref = new List<SpamCritBase.ReferenceObject>();
                        foreach(var multiRef in multiRefs)
                        {
                            var refObj = new SpamCritBase.ReferenceObject();
                            refObj.Fill(multiRef);
                            WordCrits_Ref.Add(refObj);
                        }
                    }
                    else
                    {
                        this.WordCrits = new List<SpamCritBase>();
                        foreach(var multiRef in multiRefs)
                        {
                            SpamCritBase info = new SpamCritBase();
                            // The same handling entry is passed down, so the embedded criterion
                            // can apply nested rules to its own relations.
                            info.FillEmbedded(multiRef, noid, referenceInfo);
                            this.WordCrits.Add(info);
                        }
                    }
                }
            }
			// Same pattern as WordCrits, on the charset criteria relation.
			if(ImportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.CharsetCrits))
            {
                var multiRefs = entity.CharsetCrits;
                if(multiRefs.Count > 0)
                {
                    var referenceInfo = ImportReferenceHandling[TC.WordList.MemberSchema.CharsetCrits];
                    if(referenceInfo == null)
                    {
                        this.CharsetCrits_Ref = new List<SpamCritBase.ReferenceObject>();
                        foreach(var multiRef in multiRefs)
                        {
                            var refObj = new SpamCritBase.ReferenceObject();
                            refObj.Fill(multiRef);
                            CharsetCrits_Ref.Add(refObj);
                        }
                    }
                    else
                    {
                        this.CharsetCrits = new List<SpamCritBase>();
                        foreach(var multiRef in multiRefs)
                        {
                            SpamCritBase info = new SpamCritBase();
                            info.FillEmbedded(multiRef, noid, referenceInfo);
                            this.CharsetCrits.Add(info);
                        }
                    }
                }
            }
			// The wall-job relations follow the same pattern, with JobBase elements instead of
			// criteria.
			if(ImportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.Walljobs))
            {
                var multiRefs = entity.Walljobs;
                if(multiRefs.Count > 0)
                {
                    var referenceInfo = ImportReferenceHandling[TC.WordList.MemberSchema.Walljobs];
                    if(referenceInfo == null)
                    {
                        this.Walljobs_Ref = new List<JobBase.ReferenceObject>();
                        foreach(var multiRef in multiRefs)
                        {
                            var refObj = new JobBase.ReferenceObject();
                            refObj.Fill(multiRef);
                            Walljobs_Ref.Add(refObj);
                        }
                    }
                    else
                    {
                        this.Walljobs = new List<JobBase>();
                        foreach(var multiRef in multiRefs)
                        {
                            JobBase info = new JobBase();
                            info.FillEmbedded(multiRef, noid, referenceInfo);
                            this.Walljobs.Add(info);
                        }
                    }
                }
            }
			if(ImportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.WalljobsAllowed))
            {
                var multiRefs = entity.WalljobsAllowed;
                if(multiRefs.Count > 0)
                {
                    var referenceInfo = ImportReferenceHandling[TC.WordList.MemberSchema.WalljobsAllowed];
                    if(referenceInfo == null)
                    {
                        this.WalljobsAllowed_Ref = new List<JobBase.ReferenceObject>();
                        foreach(var multiRef in multiRefs)
                        {
                            var refObj = new JobBase.ReferenceObject();
                            refObj.Fill(multiRef);
                            WalljobsAllowed_Ref.Add(refObj);
                        }
                    }
                    else
                    {
                        this.WalljobsAllowed = new List<JobBase>();
                        foreach(var multiRef in multiRefs)
                        {
                            JobBase info = new JobBase();
                            info.FillEmbedded(multiRef, noid, referenceInfo);
                            this.WalljobsAllowed.Add(info);
                        }
                    }
                }
            }
			// Same pattern, on the password criteria relation.
			if(ImportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.PassWordCrits))
            {
                var multiRefs = entity.PassWordCrits;
                if(multiRefs.Count > 0)
                {
                    var referenceInfo = ImportReferenceHandling[TC.WordList.MemberSchema.PassWordCrits];
                    if(referenceInfo == null)
                    {
                        this.PassWordCrits_Ref = new List<SpamCritBase.ReferenceObject>();
                        foreach(var multiRef in multiRefs)
                        {
                            var refObj = new SpamCritBase.ReferenceObject();
                            refObj.Fill(multiRef);
                            PassWordCrits_Ref.Add(refObj);
                        }
                    }
                    else
                    {
                        this.PassWordCrits = new List<SpamCritBase>();
                        foreach(var multiRef in multiRefs)
                        {
                            SpamCritBase info = new SpamCritBase();
                            info.FillEmbedded(multiRef, noid, referenceInfo);
                            this.PassWordCrits.Add(info);
                        }
                    }
                }
            }
			// Single relation: a null entity.Override leaves both Override and Override_Ref
			// untouched, just as an empty list does above.
			if(ImportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.Override))
            {
                if(entity.Override != null)
                {
                    var referenceInfo = ImportReferenceHandling[TC.WordList.MemberSchema.Override];
                    if(referenceInfo == null)
                    {
                        this.Override_Ref = new TenantOverride.ReferenceObject();
                        this.Override_Ref.Fill(entity.Override);
                    }
                    else
                    {
                        this.Override = new TenantOverride();
                        this.Override.FillEmbedded(entity.Override, noid, referenceInfo);
                    }
                }
            }
		}
		
		/// <summary>
		/// Protection covers only embedded objects, never _Ref lists. If the relation is in
		/// ImportReferenceHandling, that entry alone decides: null means skip, even if the export
		/// map has a containment entry. Only relations missing from the import map fall back to
		/// ExportReferenceHandling. Null elements are skipped, not treated as errors.
		/// </summary>
		protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
		{
			// A null list means the relation was never filled or deserialized, so there is nothing
			// to protect.
			if(WordCrits != null)
			{
				if(ImportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.WordCrits))
				{
					if(ImportReferenceHandling[TC.WordList.MemberSchema.WordCrits] != null)
					{
						foreach(var elem in WordCrits)
						{
							if(elem == null)
							{
								continue;
							}
							elem.Protect(dataProtector);
						}
					}
				}
				else if (ExportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.WordCrits) && ExportReferenceHandling[TC.WordList.MemberSchema.WordCrits] != null)
				{
					foreach(var elem in WordCrits)
					{
						if(elem == null)
						{
							continue;
						}
						elem.Protect(dataProtector);
					}
				}
			}
			if(CharsetCrits != null)
			{
				if(ImportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.CharsetCrits))
				{
					if(ImportReferenceHandling[TC.WordList.MemberSchema.CharsetCrits] != null)
					{
						foreach(var elem in CharsetCrits)
						{
							if(elem == null)
							{
								continue;
							}
							elem.Protect(dataProtector);
						}
					}
				}
				else if (ExportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.CharsetCrits) && ExportReferenceHandling[TC.WordList.MemberSchema.CharsetCrits] != null)
				{
					foreach(var elem in CharsetCrits)
					{
						if(elem == null)
						{
							continue;
						}
						elem.Protect(dataProtector);
					}
				}
			}
			if(Walljobs != null)
			{
				if(ImportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.Walljobs))
				{
					if(ImportReferenceHandling[TC.WordList.MemberSchema.Walljobs] != null)
					{
						foreach(var elem in Walljobs)
						{
							if(elem == null)
							{
								continue;
							}
							elem.Protect(dataProtector);
						}
					}
				}
				else if (ExportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.Walljobs) && ExportReferenceHandling[TC.WordList.MemberSchema.Walljobs] != null)
				{
					foreach(var elem in Walljobs)
					{
						if(elem == null)
						{
							continue;
						}
						elem.Protect(dataProtector);
					}
				}
			}
			if(WalljobsAllowed != null)
			{
				if(ImportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.WalljobsAllowed))
				{
					if(ImportReferenceHandling[TC.WordList.MemberSchema.WalljobsAllowed] != null)
					{
						foreach(var elem in WalljobsAllowed)
						{
							if(elem == null)
							{
								continue;
							}
							elem.Protect(dataProtector);
						}
					}
				}
				else if (ExportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.WalljobsAllowed) && ExportReferenceHandling[TC.WordList.MemberSchema.WalljobsAllowed] != null)
				{
					foreach(var elem in WalljobsAllowed)
					{
						if(elem == null)
						{
							continue;
						}
						elem.Protect(dataProtector);
					}
				}
			}
			if(PassWordCrits != null)
			{
				if(ImportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.PassWordCrits))
				{
					if(ImportReferenceHandling[TC.WordList.MemberSchema.PassWordCrits] != null)
					{
						foreach(var elem in PassWordCrits)
						{
							if(elem == null)
							{
								continue;
							}
							elem.Protect(dataProtector);
						}
					}
				}
				else if (ExportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.PassWordCrits) && ExportReferenceHandling[TC.WordList.MemberSchema.PassWordCrits] != null)
				{
					foreach(var elem in PassWordCrits)
					{
						if(elem == null)
						{
							continue;
						}
						elem.Protect(dataProtector);
					}
				}
			}
			// No null check wraps this block, so the ?. operator covers an override that was never
			// filled.
			if(ImportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.Override))
			{
				if(ImportReferenceHandling[TC.WordList.MemberSchema.Override] != null)
				{
					Override?.Protect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.Override) && ExportReferenceHandling[TC.WordList.MemberSchema.Override] != null)
			{
				Override?.Protect(dataProtector);
			}
		}
		
		/// <summary>
		/// Uses exactly the same branching as ProtectAutomatically, so the set of objects
		/// unprotected matches the set protected under the same handling maps. Changing one method
		/// without the other would leave some data in the wrong state.
		/// </summary>
		protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
		{
			if(WordCrits != null)
			{
				if(ImportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.WordCrits))
				{
					if(ImportReferenceHandling[TC.WordList.MemberSchema.WordCrits] != null)
					{
						foreach(var elem in WordCrits)
						{
							if(elem == null)
							{
								continue;
							}
							elem.Unprotect(dataProtector);
						}
					}
				}
				else if (ExportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.WordCrits) && ExportReferenceHandling[TC.WordList.MemberSchema.WordCrits] != null)
				{
					foreach(var elem in WordCrits)
					{
						if(elem == null)
						{
							continue;
						}
						elem.Unprotect(dataProtector);
					}
				}
			}
			if(CharsetCrits != null)
			{
				if(ImportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.CharsetCrits))
				{
					if(ImportReferenceHandling[TC.WordList.MemberSchema.CharsetCrits] != null)
					{
						foreach(var elem in CharsetCrits)
						{
							if(elem == null)
							{
								continue;
							}
							elem.Unprotect(dataProtector);
						}
					}
				}
				else if (ExportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.CharsetCrits) && ExportReferenceHandling[TC.WordList.MemberSchema.CharsetCrits] != null)
				{
					foreach(var elem in CharsetCrits)
					{
						if(elem == null)
						{
							continue;
						}
						elem.Unprotect(dataProtector);
					}
				}
			}
			if(Walljobs != null)
			{
				if(ImportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.Walljobs))
				{
					if(ImportReferenceHandling[TC.WordList.MemberSchema.Walljobs] != null)
					{
						foreach(var elem in Walljobs)
						{
							if(elem == null)
							{
								continue;
							}
							elem.Unprotect(dataProtector);
						}
					}
				}
				else if (ExportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.Walljobs) && ExportReferenceHandling[TC.WordList.MemberSchema.Walljobs] != null)
				{
					foreach(var elem in Walljobs)
					{
						if(elem == null)
						{
							continue;
						}
						elem.Unprotect(dataProtector);
					}
				}
			}
			if(WalljobsAllowed != null)
			{
				if(ImportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.WalljobsAllowed))
				{
					if(ImportReferenceHandling[TC.WordList.MemberSchema.WalljobsAllowed] != null)
					{
						foreach(var elem in WalljobsAllowed)
						{
							if(elem == null)
							{
								continue;
							}
							elem.Unprotect(dataProtector);
						}
					}
				}
				else if (ExportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.WalljobsAllowed) && ExportReferenceHandling[TC.WordList.MemberSchema.WalljobsAllowed] != null)
				{
					foreach(var elem in WalljobsAllowed)
					{
						if(elem == null)
						{
							continue;
						}
						elem.Unprotect(dataProtector);
					}
				}
			}
			if(PassWordCrits != null)
			{
				if(ImportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.PassWordCrits))
				{
					if(ImportReferenceHandling[TC.WordList.MemberSchema.PassWordCrits] != null)
					{
						foreach(var elem in PassWordCrits)
						{
							if(elem == null)
							{
								continue;
							}
							elem.Unprotect(dataProtector);
						}
					}
				}
				else if (ExportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.PassWordCrits) && ExportReferenceHandling[TC.WordList.MemberSchema.PassWordCrits] != null)
				{
					foreach(var elem in PassWordCrits)
					{
						if(elem == null)
						{
							continue;
						}
						elem.Unprotect(dataProtector);
					}
				}
			}
			if(ImportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.Override))
			{
				if(ImportReferenceHandling[TC.WordList.MemberSchema.Override] != null)
				{
					Override?.Unprotect(dataProtector);
				}
			}
			else if (ExportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.Override) && ExportReferenceHandling[TC.WordList.MemberSchema.Override] != null)
			{
				Override?.Unprotect(dataProtector);
			}
		}
		
		#region Deactivation of single fields
		/// <summary>
		/// These flags are JsonIgnore, so they never come from or go into JSON and must be set in
		/// code on each instance.
		/// </summary>
		[JsonIgnore]
		protected bool Patterns_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool Weight_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool Comment_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool UseICURegEx_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool IsTemplate_Gemini2Poco_Ignore { get; set; }
		[JsonIgnore]
		protected bool AllowOverride_Gemini2Poco_Ignore { get; set; }

		/// <summary>
		/// Blocks every scalar copy from entity to this object. Relation import is governed
		/// separately by ImportReferenceHandling.
		/// </summary>
		protected void DeactivateAllGemini2Poco()
		{
			Patterns_Gemini2Poco_Ignore = true;
			Weight_Gemini2Poco_Ignore = true;
			DisplayName_Gemini2Poco_Ignore = true;
			Comment_Gemini2Poco_Ignore = true;
			UseICURegEx_Gemini2Poco_Ignore = true;
			IsTemplate_Gemini2Poco_Ignore = true;
			AllowOverride_Gemini2Poco_Ignore = true;
		}
		[JsonIgnore]
		protected bool Patterns_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool Weight_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool Comment_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool UseICURegEx_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool IsTemplate_Poco2Gemini_Ignore { get; set; }
		[JsonIgnore]
		protected bool AllowOverride_Poco2Gemini_Ignore { get; set; }

		/// <summary>
		/// Blocks every scalar copy from this object to the entity. PrepareForOverride calls it, so
		/// that only the Override relation is exported.
		/// </summary>
		protected void DeactivateAllPoco2Gemini()
		{
			Patterns_Poco2Gemini_Ignore = true;
			Weight_Poco2Gemini_Ignore = true;
			DisplayName_Poco2Gemini_Ignore = true;
			Comment_Poco2Gemini_Ignore = true;
			UseICURegEx_Poco2Gemini_Ignore = true;
			IsTemplate_Poco2Gemini_Ignore = true;
			AllowOverride_Poco2Gemini_Ignore = true;
		}

		#endregion

		/// <summary>
		/// The base export runs first. Each scalar is written only when its flag allows it and it
		/// has a value. Example: Weight null leaves the entity's Weight as it was, while Weight 5
		/// sets it to 5. No scalar can be set back to null through this path.
		/// </summary>
		public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
		{
			TC.WordList e = (TC.WordList)entity;
			base.ExportToGeminiObject(e);

			if(!Patterns_Poco2Gemini_Ignore)
			{
				if (Patterns != null)
				{
                    e.Patterns = Patterns;
                }
			}
			if(!Weight_Poco2Gemini_Ignore)
			{
				if (Weight.HasValue)
				{
                    e.Weight = Weight.Value;
                }
			}
			if(!DisplayName_Poco2Gemini_Ignore)
			{
				if (DisplayName != null)
				{
                    e.DisplayName = DisplayName;
                }
			}
			if(!Comment_Poco2Gemini_Ignore)
			{
				if (Comment != null)
				{
                    e.Comment = Comment;
                }
			}
			if(!UseICURegEx_Poco2Gemini_Ignore)
			{
				if (UseICURegEx.HasValue)
				{
                    e.UseICURegEx = UseICURegEx.Value;
                }
			}
			if(!IsTemplate_Poco2Gemini_Ignore)
			{
				if (IsTemplate.HasValue)
				{
                    e.IsTemplate = IsTemplate.Value;
                }
			}
			if(!AllowOverride_Poco2Gemini_Ignore)
			{
				if (AllowOverride.HasValue)
				{
                    e.AllowOverride = AllowOverride.Value;
                }
			}
		}

		/// <summary>
		/// Relations missing from ExportReferenceHandling are not touched. A non-null entry exports
		/// the embedded objects, logging them per its LogAsReference setting. A null entry exports
		/// only the _Ref list. A null list in the chosen branch skips the relation entirely, so an
		/// empty list, unlike null, is still passed on.
		/// </summary>
		public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
		{
			TC.WordList e = (TC.WordList) entity;
			base.ExportReferencedObjects(ctx, e);

			if(ExportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.WordCrits))
			{
                var referenceInfo = ExportReferenceHandling[TC.WordList.MemberSchema.WordCrits];
                if(referenceInfo != null)
				{
                    if(WordCrits != null)
                    {
                        // The change log call comes before SetMultiObject, which reads
                        // IsCreating(e) for this entity.
                        Services.SetChangeLogObject<WordList, SpamCritBase>(this, TC.WordList.MemberSchema.WordCrits, this.WordCrits, referenceInfo.LogAsReference);
                        // The second type argument is per relation: SpamCCWords here,
                        // SpamDCCharset for charset criteria, SpamDCPassWords for password
                        // criteria and JobCWContent for both wall-job lists. Copying a block to
                        // another relation requires changing it.
                        Services.SetMultiObject<SpamCritBase, SpamCCWords>(ctx, this.WordCrits, e, TC.WordList.MemberSchema.WordCrits, IsCreating(e), referenceInfo);
                    }
                }
                else
				{
                    if(WordCrits_Ref != null)
                    {
                        Services.SetChangeLogReference<WordList, SpamCritBase.ReferenceObject>(this, TC.WordList.MemberSchema.WordCrits, this.WordCrits_Ref);
                        Services.SetMultiReference<SpamCritBase.ReferenceObject, SpamCCWords>(ctx, WordCrits_Ref, e, TC.WordList.MemberSchema.WordCrits);
                    }
                }
			}
			if(ExportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.CharsetCrits))
			{
                var referenceInfo = ExportReferenceHandling[TC.WordList.MemberSchema.CharsetCrits];
                if(referenceInfo != null)
				{
                    if(CharsetCrits != null)
                    {
                        Services.SetChangeLogObject<WordList, SpamCritBase>(this, TC.WordList.MemberSchema.CharsetCrits, this.CharsetCrits, referenceInfo.LogAsReference);
                        Services.SetMultiObject<SpamCritBase, SpamDCCharset>(ctx, this.CharsetCrits, e, TC.WordList.MemberSchema.CharsetCrits, IsCreating(e), referenceInfo);
                    }
                }
                else
				{
                    if(CharsetCrits_Ref != null)
                    {
                        Services.SetChangeLogReference<WordList, SpamCritBase.ReferenceObject>(this, TC.WordList.MemberSchema.CharsetCrits, this.CharsetCrits_Ref);
                        Services.SetMultiReference<SpamCritBase.ReferenceObject, SpamDCCharset>(ctx, CharsetCrits_Ref, e, TC.WordList.MemberSchema.CharsetCrits);
                    }
                }
			}
			// The two wall-job relations both use JobCWContent and differ only in the member they
			// target.
			if(ExportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.Walljobs))
			{
                var referenceInfo = ExportReferenceHandling[TC.WordList.MemberSchema.Walljobs];
                if(referenceInfo != null)
				{
                    if(Walljobs != null)
                    {
                        Services.SetChangeLogObject<WordList, JobBase>(this, TC.WordList.MemberSchema.Walljobs, this.Walljobs, referenceInfo.LogAsReference);
                        Services.SetMultiObject<JobBase, JobCWContent>(ctx, this.Walljobs, e, TC.WordList.MemberSchema.Walljobs, IsCreating(e), referenceInfo);
                    }
                }
                else
				{
                    if(Walljobs_Ref != null)
                    {
                        Services.SetChangeLogReference<WordList, JobBase.ReferenceObject>(this, TC.WordList.MemberSchema.Walljobs, this.Walljobs_Ref);
                        Services.SetMultiReference<JobBase.ReferenceObject, JobCWContent>(ctx, Walljobs_Ref, e, TC.WordList.MemberSchema.Walljobs);
                    }
                }
			}
			if(ExportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.WalljobsAllowed))
			{
                var referenceInfo = ExportReferenceHandling[TC.WordList.MemberSchema.WalljobsAllowed];
                if(referenceInfo != null)
				{
                    if(WalljobsAllowed != null)
                    {
                        Services.SetChangeLogObject<WordList, JobBase>(this, TC.WordList.MemberSchema.WalljobsAllowed, this.WalljobsAllowed, referenceInfo.LogAsReference);
                        Services.SetMultiObject<JobBase, JobCWContent>(ctx, this.WalljobsAllowed, e, TC.WordList.MemberSchema.WalljobsAllowed, IsCreating(e), referenceInfo);
                    }
                }
                else
				{
                    if(WalljobsAllowed_Ref != null)
                    {
                        Services.SetChangeLogReference<WordList, JobBase.ReferenceObject>(this, TC.WordList.MemberSchema.WalljobsAllowed, this.WalljobsAllowed_Ref);
                        Services.SetMultiReference<JobBase.ReferenceObject, JobCWContent>(ctx, WalljobsAllowed_Ref, e, TC.WordList.MemberSchema.WalljobsAllowed);
                    }
                }
			}
			if(ExportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.PassWordCrits))
			{
                var referenceInfo = ExportReferenceHandling[TC.WordList.MemberSchema.PassWordCrits];
                if(referenceInfo != null)
				{
                    if(PassWordCrits != null)
                    {
                        Services.SetChangeLogObject<WordList, SpamCritBase>(this, TC.WordList.MemberSchema.PassWordCrits, this.PassWordCrits, referenceInfo.LogAsReference);
                        Services.SetMultiObject<SpamCritBase, SpamDCPassWords>(ctx, this.PassWordCrits, e, TC.WordList.MemberSchema.PassWordCrits, IsCreating(e), referenceInfo);
                    }
                }
                else
				{
                    if(PassWordCrits_Ref != null)
                    {
                        Services.SetChangeLogReference<WordList, SpamCritBase.ReferenceObject>(this, TC.WordList.MemberSchema.PassWordCrits, this.PassWordCrits_Ref);
                        Services.SetMultiReference<SpamCritBase.ReferenceObject, SpamDCPassWords>(ctx, PassWordCrits_Ref, e, TC.WordList.MemberSchema.PassWordCrits);
                    }
                }
			}
			// After PrepareForOverride this is the only entry, with a containment handling, so the
			// embedded override goes through SetSingleObject as a TC.WordListOverride.
			if(ExportReferenceHandling.ContainsKey(TC.WordList.MemberSchema.Override))
			{
                var referenceInfo = ExportReferenceHandling[TC.WordList.MemberSchema.Override];
                if(referenceInfo != null)
				{
                    if(this.Override != null)
                    {
                        Services.SetChangeLogObject<WordList, TenantOverride>(this, TC.WordList.MemberSchema.Override, this.Override, referenceInfo.LogAsReference);
                        Services.SetSingleObject<TenantOverride, TC.WordListOverride>(ctx, this.Override, e, TC.WordList.MemberSchema.Override, IsCreating(e), referenceInfo);
                    }
                }
                else
				{
                    // In the reference branch, only a non-null Override_Ref changes the relation.
                    // A null Override_Ref leaves the current link in place.
                    if(Override_Ref != null)
                    {
                        Services.SetChangeLogReference<WordList, TenantOverride.ReferenceObject>(this, TC.WordList.MemberSchema.Override, this.Override_Ref);
                        Services.SetSingleReference<TenantOverride.ReferenceObject, TC.WordListOverride>(ctx, Override_Ref, e, TC.WordList.MemberSchema.Override);
                    }
                }
			}
		}

		#region Inner Classes

		/// <summary>
		/// Adds DisplayName to whatever the base reference fill copies, so serialized references to
		/// a word list carry a readable name.
		/// </summary>
		public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
		{
			protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
			{
				TC.WordList entity = (TC.WordList)e;
				base.FillAutomatically(entity);

                this.DisplayName = entity.DisplayName;
			}


        }		
		#endregion
	}
}

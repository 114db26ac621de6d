namespace TC.Poco
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    using global::MelvoRa.Gemini;
    using global::MelvoRa.Gemini.Poco;

    using global::TC;

    /// <summary>
    /// ConvPDFOptions
    /// </summary>
    public class ConvPDFOptions: SellenorDBEntityTC
    {
        /// <summary>
        /// ConvPDFOptions.CreatePdfA
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? CreatePdfA;

        /// <summary>
        /// ConvPDFOptions.Parameters
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TC.Poco.KeyValueMap> Parameters;

        /// <summary>
        /// foreign key: ConvPDFOptions.Parameters
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TC.Poco.KeyValueMap.ReferenceObject> Parameters_Ref;

        /// <summary>
        /// ConvPDFOptions.JobConv
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase JobConv;

        /// <summary>
        /// foreign key: ConvPDFOptions.JobConv
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase.ReferenceObject JobConv_Ref;

        /// <summary>
        /// ConvPDFOptions Constructor
        /// </summary>
        public ConvPDFOptions()
		    : base()
	    {
            // Registering Parameters with a non-null ImportInfo makes FillAutomatically copy the
            // full KeyValueMap objects into Parameters rather than building Parameters_Ref.
            // JobConv gets no entry here, so FillAutomatically skips it until a caller adds a
            // JobConv key.
            this.ImportReferenceHandling[TC.ConvPDFOptions.MemberSchema.Parameters] = new global::MelvoRa.Gemini.Poco.ImportInfo();
            // A non-null ExportInfo under this key makes ExportReferencedObjects write the
            // embedded Parameters list through SetMultiObject. With a null value it falls back to
            // Parameters_Ref instead.
            this.ExportReferenceHandling[TC.ConvPDFOptions.MemberSchema.Parameters] = global::MelvoRa.Gemini.Poco.ExportInfo.CreateContainment();
        }

        /// <summary>
        /// ConvPDFOptions.CanCreate
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            // Creation is never refused at this level, and msg is always null.
            msg = null;
            return true;
        }

        /// <summary>
        /// ConvPDFOptions.FillAutomatically
        /// </summary>
        protected override void FillAutomatically(global::MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            // The cast throws InvalidCastException when the entity is not a TC.ConvPDFOptions. The
            // base fill runs first so that inherited members are set before this class's own
            // members.
            TC.ConvPDFOptions entity = (TC.ConvPDFOptions)e;
            base.FillAutomatically(entity, noid);
            
            // When the ignore flag is set, CreatePdfA keeps whatever value this object already
            // holds instead of taking the entity's value.
            if (!this.CreatePdfA_Gemini2Poco_Ignore)
            {
                this.CreatePdfA = entity.CreatePdfA;
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.ConvPDFOptions.MemberSchema.Parameters))
            {
                global::MelvoRa.Gemini.SellenorDBCollection<TC.KeyValueMap> collObj = entity.Parameters;
                // An empty collection on the entity leaves both Parameters and Parameters_Ref as
                // they were, usually null, and null lists are left out of the JSON. Export then
                // skips a null list, so an empty stored collection is not overwritten on the way
                // back.
                if (collObj.Count > 0)
                {
                    var importInfo = this.ImportReferenceHandling[TC.ConvPDFOptions.MemberSchema.Parameters];
                    // A key with a null ImportInfo means reference only: each item becomes a
                    // ReferenceObject in Parameters_Ref and Parameters stays untouched. A non-null
                    // ImportInfo means the items are embedded.
                    if(importInfo is null)
                    {
                        this.Parameters_Ref = new List<TC.Poco.KeyValueMap.ReferenceObject>();
                        foreach(var t in collObj)
                        {
                            var obj = new TC.Poco.KeyValueMap.ReferenceObject();
                            obj.Fill(t);
                            this.Parameters_Ref.Add(obj);
                        }
                    }
                    else
                    {
                        // A new list replaces any Parameters list set earlier, so filling twice
                        // does not append duplicates.
                        this.Parameters = new List<TC.Poco.KeyValueMap>();
                        foreach(var t in collObj)
                        {
                            var obj = new TC.Poco.KeyValueMap();
                            // noid and importInfo are passed on, so the embedded item follows the
                            // same id and nested-reference rules as this object.
                            obj.FillEmbedded(t, noid, importInfo);
                            this.Parameters.Add(obj);
                        }
                    }
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(TC.ConvPDFOptions.MemberSchema.JobConv))
            {
                TC.JobConvertToPDF src = entity.JobConv;
                // When the entity has no JobConv, both JobConv and JobConv_Ref keep their earlier
                // values, which are null on a fresh object.
                if (src != null)
                {
                    var importInfo = this.ImportReferenceHandling[TC.ConvPDFOptions.MemberSchema.JobConv];
                    // As with Parameters, a null ImportInfo yields only a reference to the job,
                    // and a non-null one yields a full JobBase copy.
                    if (importInfo is null)
                    {
                        this.JobConv_Ref = new JobBase.ReferenceObject();
                        JobConv_Ref.Fill(src);
                    }
                    else
                    {
                        this.JobConv = new TC.Poco.JobBase();
                        this.JobConv.FillEmbedded(src, noid, importInfo);
                    }
                }
            }
        }


        /// <summary>
        /// ConvPDFOptions.ProtectAutomatically
        /// </summary>
        protected override void ProtectAutomatically(global::MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            // Only embedded objects are protected; reference objects are never passed to the
            // protector. When an Import key exists, it decides on its own, so a null Import value
            // skips protection even if the Export entry is non-null.
            if (this.Parameters != null)
            {
                if(this.ImportReferenceHandling.ContainsKey(TC.ConvPDFOptions.MemberSchema.Parameters))
                {
                    if(this.ImportReferenceHandling[TC.ConvPDFOptions.MemberSchema.Parameters] != null)
                    {
                        foreach(var val in this.Parameters)
                        {
                            // Null entries in the list are skipped, so a list with gaps does not
                            // fail while it is protected.
                            if(val is null)
                                continue;
                            val.Protect(dataProtector);
                        }
                    }
                }
                else if(this.ExportReferenceHandling.ContainsKey(TC.ConvPDFOptions.MemberSchema.Parameters))
                {
                    if(this.ExportReferenceHandling[TC.ConvPDFOptions.MemberSchema.Parameters] != null)
                    {
                        foreach(var val in this.Parameters)
                        {
                            if(val is null)
                                continue;
                            val.Protect(dataProtector);
                        }
                    }
                }
            }
            // Only the embedded JobConv is protected; JobConv_Ref is left alone. The Import entry
            // wins over the Export entry in the same way as for Parameters.
            if(this.ImportReferenceHandling.ContainsKey(TC.ConvPDFOptions.MemberSchema.JobConv))
            {
                if(this.ImportReferenceHandling[TC.ConvPDFOptions.MemberSchema.JobConv] != null)
                {
                    // The null-conditional call covers the case where the key is present but no
                    // job was filled.
                    this.JobConv?.Protect(dataProtector);
                }
            }
            else if(this.ExportReferenceHandling.ContainsKey(TC.ConvPDFOptions.MemberSchema.JobConv))
            {
                if(this.ExportReferenceHandling[TC.ConvPDFOptions.MemberSchema.JobConv] != null)
                {
                    this.JobConv?.Protect(dataProtector);
                }
            }
        }

        /// <summary>
        /// ConvPDFOptions.UnprotectAutomatically
        /// </summary>
        protected override void UnprotectAutomatically(
            global::MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            // This must pick the same objects as ProtectAutomatically under the same handling
            // entries. Otherwise protected values come back still protected, or get unprotected
            // twice.
            if (this.Parameters != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(
                    TC.ConvPDFOptions.MemberSchema.Parameters))
                {
                    if (this.ImportReferenceHandling[
                        TC.ConvPDFOptions.MemberSchema.Parameters] != null)
                    {
                        foreach (var val in this.Parameters)
                        {
                            if (val is null)
                                continue;
                            val.Unprotect(dataProtector);
                        }
                    }
                }
                else if (this.ExportReferenceHandling.ContainsKey(
                    TC.ConvPDFOptions.MemberSchema.Parameters))
                {
                    if (this.ExportReferenceHandling[
                        TC.ConvPDFOptions.MemberSchema.Parameters] != null)
                    {
                        foreach (var val in this.Parameters)
                        {
                            if (val is null)
                                continue;
                            val.Unprotect(dataProtector);
                        }
                    }
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(
                TC.ConvPDFOptions.MemberSchema.JobConv))
            {
                if (this.ImportReferenceHandling[
                    TC.ConvPDFOptions.MemberSchema.JobConv] != null)
                {
                    this.JobConv?.Unprotect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(
                TC.ConvPDFOptions.MemberSchema.JobConv))
            {
                if (this.ExportReferenceHandling[
                    TC.ConvPDFOptions.MemberSchema.JobConv] != null)
                {
                    this.JobConv?.Unprotect(dataProtector);
                }
            }
        }
        #region HandlingData

        #region HandlingData Gemini2Poco

        #region HandlingData Gemini2Poco Deactivation
        /// Do not transfer the value of the attribute during Gemini-SellenorDBEntity => POCO
        /// <summary>
        /// Automatically created during generation.
        /// </summary>        
        [JsonIgnore]
        protected bool CreatePdfA_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Deactivates all properties during transfer: Gemini-SellenorDBEntity => POCO
        /// Automatically created during generation.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            // This sets only the flags for scalar values. Parameters and JobConv are still
            // governed by ImportReferenceHandling, and nothing in this class clears the flag
            // again.
            this.CreatePdfA_Gemini2Poco_Ignore = true;
        }
        #endregion
        #region HandlingData Poco2Gemini Deactivation
        /// Do not transfer the value of the attribute during POCO inheritance => Gemini-SellenorDBEntity
        /// <summary>
        /// Automatically created during generation.
        /// </summary>        
        [JsonIgnore]
        protected bool CreatePdfA_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Deactivates all properties during transfer: POCO inheritance => Gemini-SellenorDBEntity
        /// Automatically created during generation.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            // These flags affect only ExportToGeminiObject. ExportReferencedObjects still writes
            // Parameters and JobConv whatever they are set to.
            this.CreatePdfA_Poco2Gemini_Ignore = true;
        }
        #endregion
        #region HandlingData Poco2Gemini
        /// <summary>
        /// Converts an object of type ConvPDFOptions into the corresponding object of Gemini-SellenorDBEntity (expands its attributes).
        /// </summary>
        public override void ExportToGeminiObject(global::MelvoRa.Gemini.SellenorDBEntity entity)
        {
            TC.ConvPDFOptions t = (TC.ConvPDFOptions)entity;
            base.ExportToGeminiObject(t);
            
            // A null value is skipped, so the stored CreatePdfA keeps its value. A null in the
            // POCO therefore means leave unchanged and cannot be used to clear the field.
            if (!this.CreatePdfA_Poco2Gemini_Ignore && this.CreatePdfA != null)
            {
                t.CreatePdfA = this.CreatePdfA.Value;
            }
        }
        #endregion
        #endregion

        #region HandlingData Gemini2Poco
        #region Reference_HandlingData

        /// <summary>
        /// Creates a central ReferenceObject for the entity ConvPDFOptions.
        /// </summary>        
        public class ReferenceObject: SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// ConvPDFOptions.FillAutomatically
            /// </summary>
            protected override void FillAutomatically(global::MelvoRa.Gemini.SellenorDBEntity e)
            {
                // The cast still enforces the entity type even though this class adds nothing
                // beyond the base fill.
                TC.ConvPDFOptions entity = (TC.ConvPDFOptions)e;
                base.FillAutomatically(entity);
                
            }
        };
        #endregion
        #region HandlingData References
        /// <summary>
        /// Converts the reference information of an object of the type ConvPDFOptions into the Gemini-SellenorDBEntity object (expands its references).
        /// </summary>
        public override void ExportReferencedObjects(global::MelvoRa.Gemini.SellenorDBContext ctx, global::MelvoRa.Gemini.SellenorDBEntity entity)
        {
            TC.ConvPDFOptions t = (TC.ConvPDFOptions)entity;
            base.ExportReferencedObjects(ctx, t);
            #region HandlingData MultiObject

            // Export mirrors the import rule. A non-null exportInfo writes the embedded Parameters
            // list and ignores Parameters_Ref even when Parameters is null. A null exportInfo
            // writes Parameters_Ref instead. With no key at all, neither list reaches the entity.
            if (this.ExportReferenceHandling.ContainsKey(TC.ConvPDFOptions.MemberSchema.Parameters))
            {
                var exportInfo = this.ExportReferenceHandling[TC.ConvPDFOptions.MemberSchema.Parameters];
                if (exportInfo != null)
                {
                    if(this.Parameters != null)
                    {
                        // The change log entry is written before the collection is set, and it
                        // uses LogAsReference from the same export info.
                        TC.Poco.Services.SetChangeLogObject(this, TC.ConvPDFOptions.MemberSchema.Parameters, this.Parameters, exportInfo.LogAsReference);
                        // IsCreating(t) tells the service whether t is being created, so it can
                        // treat new and existing entities differently.
                        TC.Poco.Services.SetMultiObject<TC.Poco.KeyValueMap, TC.KeyValueMap>(ctx, this.Parameters, t, TC.ConvPDFOptions.MemberSchema.Parameters, this.IsCreating(t), exportInfo);
                    }
                }
                else if(this.Parameters_Ref != null)
                {
                    TC.Poco.Services.SetChangeLogReference(this, TC.ConvPDFOptions.MemberSchema.Parameters, this.Parameters_Ref);
                    TC.Poco.Services.SetMultiReference<TC.Poco.KeyValueMap.ReferenceObject, TC.KeyValueMap>(ctx, this.Parameters_Ref, t, TC.ConvPDFOptions.MemberSchema.Parameters);
                }
            }
            #endregion
            #region HandlingData SingleObject

            if (this.ExportReferenceHandling.ContainsKey(TC.ConvPDFOptions.MemberSchema.JobConv))
            {
                // A non-null exportInfo writes the embedded JobConv as a TC.JobConvertToPDF, and a
                // null exportInfo writes JobConv_Ref. With no JobConv key, neither is written.
                var exportInfo = this.ExportReferenceHandling[TC.ConvPDFOptions.MemberSchema.JobConv];
                if (exportInfo != null)
                {
                    if(this.JobConv != null)
                    {
                        TC.Poco.Services.SetChangeLogObject(this, TC.ConvPDFOptions.MemberSchema.JobConv, this.JobConv, exportInfo.LogAsReference);
                        TC.Poco.Services.SetSingleObject<TC.Poco.JobBase, TC.JobConvertToPDF>(ctx, this.JobConv, t, TC.ConvPDFOptions.MemberSchema.JobConv, this.IsCreating(t), exportInfo);
                    }
                }
                else if(this.JobConv_Ref != null)
                {
                    TC.Poco.Services.SetChangeLogReference(this, TC.ConvPDFOptions.MemberSchema.JobConv, this.JobConv_Ref);
                    TC.Poco.Services.SetSingleReference<TC.Poco.JobBase.ReferenceObject, TC.JobConvertToPDF>(ctx, this.JobConv_Ref, t, TC.ConvPDFOptions.MemberSchema.JobConv);
                }
            }
            #endregion
        }
        #endregion
        #endregion
        #endregion
    }

    /// <summary>
    /// CreditCardOptions
    /// </summary>
    public class CreditCardOptions: SellenorDBEntityTC
    {
        /// <summary>
        /// CreditCardOptions.MaximumKBytes
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? MaximumKBytes;

        /// <summary>
        /// CreditCardOptions.UnknownIssuerPenalty
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? UnknownIssuerPenalty;

        /// <summary>
        /// CreditCardOptions.MissingIdealSeparatorPenalty
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? MissingIdealSeparatorPenalty;

        /// <summary>
        /// CreditCardOptions.ReportUnknown
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? ReportUnknown;

        /// <summary>
        /// CreditCardOptions.ReportWellKnown
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? ReportWellKnown;

        /// <summary>
        /// CreditCardOptions.DigitsToReveal
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? DigitsToReveal;

        /// <summary>
        /// CreditCardOptions.ProximitySize
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? ProximitySize;

        /// <summary>
        /// CreditCardOptions.MatchType
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? MatchType;

        /// <summary>
        /// CreditCardOptions.WhiteList
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<string> WhiteList;

        /// <summary>
        /// CreditCardOptions.ProximityPhrases
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<string> ProximityPhrases;

        /// <summary>
        /// CreditCardOptions.Job
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase Job;

        /// <summary>
        /// foreign key: CreditCardOptions.Job
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public JobBase.ReferenceObject Job_Ref;

        /// <summary>
        /// CreditCardOptions.CanCreate
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            // Creation is never refused at this level, and msg is always null.
            msg = null;
            return true;
        }

        /// <summary>
        /// CreditCardOptions.FillAutomatically
        /// </summary>
        protected override void FillAutomatically(global::MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            // The cast throws InvalidCastException when the entity is not a TC.CreditCardOptions.
            // The base fill runs first so that inherited members are set before the fields below.
            TC.CreditCardOptions entity = (TC.CreditCardOptions)e;
            base.FillAutomatically(entity, noid);
            
            // Each scalar copy can be skipped through its own flag. A skipped field keeps the
            // value this object already holds.
            if (!this.MaximumKBytes_Gemini2Poco_Ignore)
            {
                this.MaximumKBytes = entity.MaximumKBytes;
            }
            if (!this.UnknownIssuerPenalty_Gemini2Poco_Ignore)
            {
                this.UnknownIssuerPenalty = entity.UnknownIssuerPenalty;
            }
            if (!this.MissingIdealSeparatorPenalty_Gemini2Poco_Ignore)
            {
                this.MissingIdealSeparatorPenalty = entity.MissingIdealSeparatorPenalty;
            }
            if (!this.ReportUnknown_Gemini2Poco_Ignore)
            {
                this.ReportUnknown = entity.ReportUnknown;
            }
            if (!this.ReportWellKnown_Gemini2Poco_Ignore)
            {
                this.ReportWellKnown = entity.ReportWellKnown;
            }
            if (!this.DigitsToReveal_Gemini2Poco_Ignore)
            {
                this.DigitsToReveal = entity.DigitsToReveal;
            }
            if (!this.ProximitySize_Gemini2Poco_Ignore)
            {
                this.ProximitySize = entity.ProximitySize;
            }
            if (!this.MatchType_Gemini2Poco_Ignore)
            {
                this.MatchType = entity.MatchType;
            }
            if (!this.WhiteList_Gemini2Poco_Ignore)
            {
                // Unlike export, import assigns the converted list without a null check, so any
                // earlier WhiteList on this object is replaced by whatever the conversion returns.
                this.WhiteList = global::MelvoRa.Gemini.Poco.PocoEntity.ConvertSellenorWStringArray(entity.WhiteList);
            }
            if (!this.ProximityPhrases_Gemini2Poco_Ignore)
            {
                this.ProximityPhrases = global::MelvoRa.Gemini.Poco.PocoEntity.ConvertSellenorWStringArray(entity.ProximityPhrases);
            }
            // This class adds no reference-handling entries of its own, so Job and Job_Ref are
            // filled only when a Job key has been registered.
            if (this.ImportReferenceHandling.ContainsKey(TC.CreditCardOptions.MemberSchema.Job))
            {
                // The stored job is a TC.JobCWCreditCard, but it is held here as the general
                // JobBase POCO.
                TC.JobCWCreditCard src = entity.Job;
                if (src != null)
                {
                    var importInfo = this.ImportReferenceHandling[TC.CreditCardOptions.MemberSchema.Job];
                    // A null ImportInfo yields only a reference to the job, and a non-null one
                    // yields a full embedded JobBase.
                    if (importInfo is null)
                    {
                        this.Job_Ref = new JobBase.ReferenceObject();
                        Job_Ref.Fill(src);
                    }
                    else
                    {
                        this.Job = new TC.Poco.JobBase();
                        this.Job.FillEmbedded(src, noid, importInfo);
                    }
                }
            }
        }


        /// <summary>
        /// CreditCardOptions.ProtectAutomatically
        /// </summary>
        protected override void ProtectAutomatically(global::MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            // Only the embedded Job is protected, never Job_Ref. A present Import key decides on
            // its own, even when its value is null.
            if(this.ImportReferenceHandling.ContainsKey(TC.CreditCardOptions.MemberSchema.Job))
            {
                if(this.ImportReferenceHandling[TC.CreditCardOptions.MemberSchema.Job] != null)
                {
                    this.Job?.Protect(dataProtector);
                }
            }
            else if(this.ExportReferenceHandling.ContainsKey(TC.CreditCardOptions.MemberSchema.Job))
            {
                if(this.ExportReferenceHandling[TC.CreditCardOptions.MemberSchema.Job] != null)
                {
                    this.Job?.Protect(dataProtector);
                }
            }
        }

        /// <summary>
        /// CreditCardOptions.UnprotectAutomatically
        /// </summary>
        protected override void UnprotectAutomatically(
            global::MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            // This must select the same Job object as ProtectAutomatically so that protect and
            // unprotect stay paired.
            if (this.ImportReferenceHandling.ContainsKey(
                TC.CreditCardOptions.MemberSchema.Job))
            {
                if (this.ImportReferenceHandling[
                    TC.CreditCardOptions.MemberSchema.Job] != null)
                {
                    this.Job?.Unprotect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(
                TC.CreditCardOptions.MemberSchema.Job))
            {
                if (this.ExportReferenceHandling[
                    TC.CreditCardOptions.MemberSchema.Job] != null)
                {
                    this.Job?.Unprotect(dataProtector);
                }
            }
        }
        #region HandlingData

        #region HandlingData Gemini2Poco

        #region HandlingData Gemini2Poco Deactivation
        /// Do not transfer the value of the attribute during Gemini-SellenorDBEntity => POCO
        /// <summary>
        /// Automatically created during generation.
        /// </summary>        
        [JsonIgnore]
        protected bool MaximumKBytes_Gemini2Poco_Ignore { get; set; }
        /// Do not transfer the value of the attribute during Gemini-SellenorDBEntity => POCO
        /// <summary>
        /// Automatically created during generation.
        /// </summary>        
        [JsonIgnore]
        protected bool UnknownIssuerPenalty_Gemini2Poco_Ignore { get; set; }
        /// Do not transfer the value of the attribute during Gemini-SellenorDBEntity => POCO
        /// <summary>
        /// Automatically created during generation.
        /// </summary>        
        [JsonIgnore]
        protected bool MissingIdealSeparatorPenalty_Gemini2Poco_Ignore { get; set; }
        /// Do not transfer the value of the attribute during Gemini-SellenorDBEntity => POCO
        /// <summary>
        /// Automatically created during generation.
        /// </summary>        
        [JsonIgnore]
        protected bool ReportUnknown_Gemini2Poco_Ignore { get; set; }
        /// Do not transfer the value of the attribute during Gemini-SellenorDBEntity => POCO
        /// <summary>
        /// Automatically created during generation.
        /// </summary>        
        [JsonIgnore]
        protected bool ReportWellKnown_Gemini2Poco_Ignore { get; set; }
        /// Do not transfer the value of the attribute during Gemini-SellenorDBEntity => POCO
        /// <summary>
        /// Automatically created during generation.
        /// </summary>        
        [JsonIgnore]
        protected bool DigitsToReveal_Gemini2Poco_Ignore { get; set; }
        /// Do not transfer the value of the attribute during Gemini-SellenorDBEntity => POCO
        /// <summary>
        /// Automatically created during generation.
        /// </summary>        
        [JsonIgnore]
        protected bool ProximitySize_Gemini2Poco_Ignore { get; set; }
        /// Do not transfer the value of the attribute during Gemini-SellenorDBEntity => POCO
        /// <summary>
        /// Automatically created during generation.
        /// </summary>        
        [JsonIgnore]
        protected bool MatchType_Gemini2Poco_Ignore { get; set; }
        /// Do not transfer the value of the attribute during Gemini-SellenorDBEntity => POCO
        /// <summary>
        /// Automatically created during generation.
        /// </summary>        
        [JsonIgnore]
        protected bool WhiteList_Gemini2Poco_Ignore { get; set; }
        /// Do not transfer the value of the attribute during Gemini-SellenorDBEntity => POCO
        /// <summary>
        /// Automatically created during generation.
        /// </summary>        
        [JsonIgnore]
        protected bool ProximityPhrases_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Deactivates all properties during transfer: Gemini-SellenorDBEntity => POCO
        /// Automatically created during generation.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            // Once set, these flags stay set for the life of the instance, because nothing in this
            // class resets them. The Job reference is not covered by them.
            this.MaximumKBytes_Gemini2Poco_Ignore = true;
            this.UnknownIssuerPenalty_Gemini2Poco_Ignore = true;
            this.MissingIdealSeparatorPenalty_Gemini2Poco_Ignore = true;
            this.ReportUnknown_Gemini2Poco_Ignore = true;
            this.ReportWellKnown_Gemini2Poco_Ignore = true;
            this.DigitsToReveal_Gemini2Poco_Ignore = true;
            this.ProximitySize_Gemini2Poco_Ignore = true;
            this.MatchType_Gemini2Poco_Ignore = true;
            this.WhiteList_Gemini2Poco_Ignore = true;
            this.ProximityPhrases_Gemini2Poco_Ignore = true;
        }
        #endregion
        #region HandlingData Poco2Gemini Deactivation
        /// Do not transfer the value of the attribute during POCO inheritance => Gemini-SellenorDBEntity
        /// <summary>
        /// Automatically created during generation.
        /// </summary>        
        [JsonIgnore]
        protected bool MaximumKBytes_Poco2Gemini_Ignore { get; set; }
        /// Do not transfer the value of the attribute during POCO inheritance => Gemini-SellenorDBEntity
        /// <summary>
        /// Automatically created during generation.
        /// </summary>        
        [JsonIgnore]
        protected bool UnknownIssuerPenalty_Poco2Gemini_Ignore { get; set; }
        /// Do not transfer the value of the attribute during POCO inheritance => Gemini-SellenorDBEntity
        /// <summary>
        /// Automatically created during generation.
        /// </summary>        
        [JsonIgnore]
        protected bool MissingIdealSeparatorPenalty_Poco2Gemini_Ignore { get; set; }
        /// Do not transfer the value of the attribute during POCO inheritance => Gemini-SellenorDBEntity
        /// <summary>
        /// Automatically created during generation.
        /// </summary>        
        [JsonIgnore]
        protected bool ReportUnknown_Poco2Gemini_Ignore { get; set; }
        /// Do not transfer the value of the attribute during POCO inheritance => Gemini-SellenorDBEntity
        /// <summary>
        /// Automatically created during generation.
        /// </summary>        
        [JsonIgnore]
        protected bool ReportWellKnown_Poco2Gemini_Ignore { get; set; }
        /// Do not transfer the value of the attribute during POCO inheritance => Gemini-SellenorDBEntity
        /// <summary>
        /// Automatically created during generation.
        /// </summary>        
        [JsonIgnore]
        protected bool DigitsToReveal_Poco2Gemini_Ignore { get; set; }
        /// Do not transfer the value of the attribute during POCO inheritance => Gemini-SellenorDBEntity
        /// <summary>
        /// Automatically created during generation.
        /// </summary>        
        [JsonIgnore]
        protected bool ProximitySize_Poco2Gemini_Ignore { get; set; }
        /// Do not transfer the value of the attribute during POCO inheritance => Gemini-SellenorDBEntity
        /// <summary>
        /// Automatically created during generation.
        /// </summary>        
        [JsonIgnore]
        protected bool MatchType_Poco2Gemini_Ignore { get; set; }
        /// Do not transfer the value of the attribute during POCO inheritance => Gemini-SellenorDBEntity
        /// <summary>
        /// Automatically created during generation.
        /// </summary>        
        [JsonIgnore]
        protected bool WhiteList_Poco2Gemini_Ignore { get; set; }
        /// Do not transfer the value of the attribute during POCO inheritance => Gemini-SellenorDBEntity
        /// <summary>
        /// Automatically created during generation.
        /// </summary>        
        [JsonIgnore]
        protected bool ProximityPhrases_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Deactivates all properties during transfer: POCO inheritance => Gemini-SellenorDBEntity
        /// Automatically created during generation.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            // These flags affect only ExportToGeminiObject. The Job reference is still exported by
            // ExportReferencedObjects.
            this.MaximumKBytes_Poco2Gemini_Ignore = true;
            this.UnknownIssuerPenalty_Poco2Gemini_Ignore = true;
            this.MissingIdealSeparatorPenalty_Poco2Gemini_Ignore = true;
            this.ReportUnknown_Poco2Gemini_Ignore = true;
            this.ReportWellKnown_Poco2Gemini_Ignore = true;
            this.DigitsToReveal_Poco2Gemini_Ignore = true;
            this.ProximitySize_Poco2Gemini_Ignore = true;
            this.MatchType_Poco2Gemini_Ignore = true;
            this.WhiteList_Poco2Gemini_Ignore = true;
            this.ProximityPhrases_Poco2Gemini_Ignore = true;
        }
        #endregion
        #region HandlingData Poco2Gemini
        /// <summary>
        /// Converts an object of type CreditCardOptions into the corresponding object of Gemini-SellenorDBEntity (expands its attributes).
        /// </summary>
        public override void ExportToGeminiObject(global::MelvoRa.Gemini.SellenorDBEntity entity)
        {
            TC.CreditCardOptions t = (TC.CreditCardOptions)entity;
            base.ExportToGeminiObject(t);
            
            // Each scalar is written only when it is not null and not deactivated. For example,
            // DigitsToReveal = 0 is exported as 0, while DigitsToReveal = null leaves the stored
            // value as it is.
            if (!this.MaximumKBytes_Poco2Gemini_Ignore && this.MaximumKBytes != null)
            {
                t.MaximumKBytes = this.MaximumKBytes.Value;
            }
            if (!this.UnknownIssuerPenalty_Poco2Gemini_Ignore && this.UnknownIssuerPenalty != null)
            {
                t.UnknownIssuerPenalty = this.UnknownIssuerPenalty.Value;
            }
            if (!this.MissingIdealSeparatorPenalty_Poco2Gemini_Ignore && this.MissingIdealSeparatorPenalty != null)
            {
                t.MissingIdealSeparatorPenalty = this.MissingIdealSeparatorPenalty.Value;
            }
            if (!this.ReportUnknown_Poco2Gemini_Ignore && this.ReportUnknown != null)
            {
                t.ReportUnknown = this.ReportUnknown.Value;
            }
            if (!this.ReportWellKnown_Poco2Gemini_Ignore && this.ReportWellKnown != null)
            {
                t.ReportWellKnown = this.ReportWellKnown.Value;
            }
            if (!this.DigitsToReveal_Poco2Gemini_Ignore && this.DigitsToReveal != null)
            {
                t.DigitsToReveal = this.DigitsToReveal.Value;
            }
            if (!this.ProximitySize_Poco2Gemini_Ignore && this.ProximitySize != null)
            {
                t.ProximitySize = this.ProximitySize.Value;
            }
            if (!this.MatchType_Poco2Gemini_Ignore && this.MatchType != null)
            {
                t.MatchType = this.MatchType.Value;
            }
            // The null check lets a missing WhiteList keep the stored list, while an empty list is
            // still converted and written. So WhiteList = [] replaces the stored entries and
            // WhiteList = null does not.
            if (!this.WhiteList_Poco2Gemini_Ignore && this.WhiteList != null)
            {
                t.WhiteList = global::MelvoRa.Gemini.Poco.PocoEntity.ConvertSellenorWStringArray(this.WhiteList);
            }
            if (!this.ProximityPhrases_Poco2Gemini_Ignore && this.ProximityPhrases != null)
            {
                t.ProximityPhrases = global::MelvoRa.Gemini.Poco.PocoEntity.ConvertSellenorWStringArray(this.ProximityPhrases);
            }
        }
        #endregion
        #endregion

        #region HandlingData Gemini2Poco
        #region Reference_HandlingData

        /// <summary>
        /// Creates a central ReferenceObject for the entity CreditCardOptions.
        /// </summary>        
        public class ReferenceObject: SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// CreditCardOptions.FillAutomatically
            /// </summary>
            protected override void FillAutomatically(global::MelvoRa.Gemini.SellenorDBEntity e)
            {
                TC.CreditCardOptions entity = (TC.CreditCardOptions)e;
                base.FillAutomatically(entity);
                
            }
        };
        #endregion
        #region HandlingData References
        /// <summary>
        /// Converts the reference information of an object of the type CreditCardOptions into the Gemini-SellenorDBEntity object (expands its references).
        /// </summary>
        public override void ExportReferencedObjects(global::MelvoRa.Gemini.SellenorDBContext ctx, global::MelvoRa.Gemini.SellenorDBEntity entity)
        {
            TC.CreditCardOptions t = (TC.CreditCardOptions)entity;
            base.ExportReferencedObjects(ctx, t);
            #region HandlingData SingleObject

            // A non-null exportInfo writes the embedded Job as a TC.JobCWCreditCard, ignoring
            // Job_Ref. A null exportInfo writes Job_Ref, and with no key nothing is written.
            if (this.ExportReferenceHandling.ContainsKey(TC.CreditCardOptions.MemberSchema.Job))
            {
                var exportInfo = this.ExportReferenceHandling[TC.CreditCardOptions.MemberSchema.Job];
                if (exportInfo != null)
                {
                    if(this.Job != null)
                    {
                        // The change log entry is written before the job is set on the entity, and
                        // it uses LogAsReference from the same export info.
                        TC.Poco.Services.SetChangeLogObject(this, TC.CreditCardOptions.MemberSchema.Job, this.Job, exportInfo.LogAsReference);
                        TC.Poco.Services.SetSingleObject<TC.Poco.JobBase, TC.JobCWCreditCard>(ctx, this.Job, t, TC.CreditCardOptions.MemberSchema.Job, this.IsCreating(t), exportInfo);
                    }
                }
                else if(this.Job_Ref != null)
                {
                    TC.Poco.Services.SetChangeLogReference(this, TC.CreditCardOptions.MemberSchema.Job, this.Job_Ref);
                    TC.Poco.Services.SetSingleReference<TC.Poco.JobBase.ReferenceObject, TC.JobCWCreditCard>(ctx, this.Job_Ref, t, TC.CreditCardOptions.MemberSchema.Job);
                }
            }
            #endregion
        }
        #endregion
        #endregion
        #endregion
    }
}

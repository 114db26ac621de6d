using MelvoRa.Gemini.Poco;
using MelvoRa.Gemini;
using Newtonsoft.Json;

namespace TC.Poco
{
    /// <summary>
    /// A POCO for a return-code mapping that moves values between itself and the TC.ReturnCodeMap
    /// entity in both directions. Each scalar field has its own ignore flag per direction. The
    /// related ExternalProgram is either linked or embedded, depending on the reference handling
    /// tables.
    /// </summary>
    public class ReturnCodeMap : SellenorDBEntityTC
    {
        /// <summary>
        /// CanCreate requires these three members; CompOp is optional.
        /// </summary>
        private static readonly string[] MANDATORY_MEMBERS = new string[]
        { TC.ReturnCodeMap.MemberSchema.Meaning.ColumnName,
        
          TC.ReturnCodeMap.MemberSchema.ReturnCode.ColumnName,
        
          TC.ReturnCodeMap.MemberSchema.Description.ColumnName
        };

        /// <summary>
        /// With NullValueHandling.Ignore, null fields are omitted when serialized. Null values in
        /// incoming JSON leave the field unchanged.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Description;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? ReturnCode;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? CompOp;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? Meaning;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ExternalProgram ExternalProgram;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public ExternalProgram.ReferenceObject ExternalProgram_Ref;

        /// <summary>
        /// Creation is allowed only when every member in MANDATORY_MEMBERS passes the check. msg
        /// carries the result text for the caller.
        /// </summary>
        public override bool CanCreate(out string msg)
        {
            return CheckMandatoryMembers(MANDATORY_MEMBERS, out msg);
        }

        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // This throws InvalidCastException if the entity is not a TC.ReturnCodeMap.
            TC.ReturnCodeMap entity = (TC.ReturnCodeMap) e;
            // The base members are filled before the ones declared in this class.
            base.FillAutomatically(entity,noid);
             
            // Unlike the export direction, this copies nulls too. A null on the entity replaces
            // any value already held here.
            if (!Description_Gemini2Poco_Ignore)
            {
                this.Description = entity.Description;
            }
            if (!ReturnCode_Gemini2Poco_Ignore)
            {
                this.ReturnCode = entity.ReturnCode;
            }
            if (!CompOp_Gemini2Poco_Ignore)
            {
                this.CompOp = entity.CompOp;
            }
            if (!Meaning_Gemini2Poco_Ignore)
            {
                this.Meaning = entity.Meaning;
            }
            // The key's presence alone decides whether the related program is carried over. A null
            // value links it as a lightweight ExternalProgram_Ref, and a non-null value embeds a
            // full ExternalProgram filled with that handling. Without the key, neither field is
            // set.
            if (ImportReferenceHandling.ContainsKey(TC.ReturnCodeMap.MemberSchema.ExternalProgram))
            {
                TC.ExternalProgram ExternalProgram_Ref = entity.ExternalProgram;
                // If the entity has no related program, both ExternalProgram and
                // ExternalProgram_Ref stay null, and the JSON output leaves them out.
                if (ExternalProgram_Ref != null)
                {
                    var _modified_ExternalProgramImport = ImportReferenceHandling[TC.ReturnCodeMap.MemberSchema.ExternalProgram];
                    if (_modified_ExternalProgramImport == null)
                    {
                        this.ExternalProgram_Ref = new ExternalProgram.ReferenceObject();
                        this.ExternalProgram_Ref.Fill(ExternalProgram_Ref);
                    }
                    else
                    {
                        this.ExternalProgram = new ExternalProgram();
                        this.ExternalProgram.FillEmbedded(ExternalProgram_Ref, noid, _modified_ExternalProgramImport);
                    }
                }
            } 
        }

        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
                // Only the embedded ExternalProgram is protected; the reference object is never
                // passed to the protector. Import handling takes precedence. When the import key
                // exists, export handling is not consulted, even if the import value is null.
                if (ImportReferenceHandling.ContainsKey(TC.ReturnCodeMap.MemberSchema.ExternalProgram))
                {
                    if (ImportReferenceHandling[TC.ReturnCodeMap.MemberSchema.ExternalProgram] != null)
                    {
                       ExternalProgram?.Protect(dataProtector);
                    }
                }
                else
                {
                    if (ExportReferenceHandling.ContainsKey(TC.ReturnCodeMap.MemberSchema.ExternalProgram))
                    {
                        if (ExportReferenceHandling[TC.ReturnCodeMap.MemberSchema.ExternalProgram] != null)
                        {
                           ExternalProgram?.Protect(dataProtector);
                        }
                    }
                }
        }

        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
                // This must follow the same branch order as ProtectAutomatically, so that the same
                // embedded object is unprotected that was protected.
                if (ImportReferenceHandling.ContainsKey(TC.ReturnCodeMap.MemberSchema.ExternalProgram))
                {
                    if (ImportReferenceHandling[TC.ReturnCodeMap.MemberSchema.ExternalProgram] != null)
                    {
                       ExternalProgram?.Unprotect(dataProtector);
                    }
                }
                else
                {
                    if (ExportReferenceHandling.ContainsKey(TC.ReturnCodeMap.MemberSchema.ExternalProgram))
                    {
                        if (ExportReferenceHandling[TC.ReturnCodeMap.MemberSchema.ExternalProgram] != null)
                        {
                           ExternalProgram?.Unprotect(dataProtector);
                        }
                    }
                }
        }
        #region Gemini 2 Poco



                        /// <summary>
        /// Denotes if <c>Description</c> will be excluded (<c>true</c>) from or included (<c>false</c>) in the 
        /// exporting of the respective object. Default is <c>false</c>.
        /// Remarks: Description
        /// </summary>
        [JsonIgnore]
        protected bool Description_Gemini2Poco_Ignore
        { 
            get;
            set; 
        }
        /// <summary>
        /// Denotes if <c>ReturnCode</c> will be excluded (<c>true</c>) from or included (<c>false</c>) in the 
        /// exporting of the respective object. Default is <c>false</c>.
        /// Remarks: ReturnCode
        /// </summary>
        [JsonIgnore]
        protected bool ReturnCode_Gemini2Poco_Ignore
        { 
            get;
            set; 
        }
        /// <summary>
        /// Denotes if <c>CompOp</c> will be excluded (<c>true</c>) from or included (<c>false</c>) in the 
        /// exporting of the respective object. Default is <c>false</c>.
        /// Remarks: CompOp
        /// </summary>
        [JsonIgnore]
        protected bool CompOp_Gemini2Poco_Ignore
        { 
            get;
            set; 
        }
        /// <summary>
        /// Denotes if <c>Meaning</c> will be excluded (<c>true</c>) from or included (<c>false</c>) in the 
        /// exporting of the respective object. Default is <c>false</c>.
        /// Remarks: Meaning
        /// </summary>
        [JsonIgnore]
        protected bool Meaning_Gemini2Poco_Ignore
        { 
            get;
            set; 
        }
        #region Convenience Methods

        /// <summary>
        /// Denotes all attributes of the class ReturnCodeMap for exclusion from Gemini2Poco operations.
        /// <br></br><em>Remarks:</em> 
        /// For convenience, this method sets the property values of all properties that start with "<c>...Gemini2Poco_Ignore</c>" to 
        /// <c>true</c> otherwise using reflection.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            Description_Gemini2Poco_Ignore = true;
            ReturnCode_Gemini2Poco_Ignore = true;
            CompOp_Gemini2Poco_Ignore = true;
            Meaning_Gemini2Poco_Ignore = true;
        }

        #endregion // Convenience Methods

        #endregion // Gemini 2 Poco

        #region Poco 2 Gemini

        /// <summary>
        /// Denotes if <c>Description</c> will be excluded (<c>true</c>) from or included (<c>false</c>) in the 
        /// importing of the respective object. Default is <c>false</c>.
        /// Remarks: Description
        /// </summary>
        [JsonIgnore]
        protected bool Description_Poco2Gemini_Ignore
        { 
            get;
            set; 
        }
        /// <summary>
        /// Denotes if <c>ReturnCode</c> will be excluded (<c>true</c>) from or included (<c>false</c>) in the 
        /// importing of the respective object. Default is <c>false</c>.
        /// Remarks: ReturnCode
        /// </summary>
        [JsonIgnore]
        protected bool ReturnCode_Poco2Gemini_Ignore
        { 
            get;
            set; 
        }
        /// <summary>
        /// Denotes if <c>CompOp</c> will be excluded (<c>true</c>) from or included (<c>false</c>) in the 
        /// importing of the respective object. Default is <c>false</c>.
        /// Remarks: CompOp
        /// </summary>
        [JsonIgnore]
        protected bool CompOp_Poco2Gemini_Ignore
        { 
            get;
            set; 
        }
        /// <summary>
        /// Denotes if <c>Meaning</c> will be excluded (<c>true</c>) from or included (<c>false</c>) in the 
        /// importing of the respective object. Default is <c>false</c>.
        /// Remarks: Meaning
        /// </summary>
        [JsonIgnore]
        protected bool Meaning_Poco2Gemini_Ignore
        { 
            get;
            set; 
        }

        #region Convenience Methods

        /// <summary>
        /// Denotes all attributes of the class ReturnCodeMap for exclusion from Poco2Gemini operations.
        /// <br></br><em>Remarks:</em> 
        /// For convenience, this method sets the property values of all properties that start with "<c>...Poco2Gemini_Ignore</c>" to 
        /// <c>true</c> otherwise using reflection.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            Description_Poco2Gemini_Ignore = true;
            ReturnCode_Poco2Gemini_Ignore = true;
            CompOp_Poco2Gemini_Ignore = true;
            Meaning_Poco2Gemini_Ignore = true;
        }
        #endregion // Convenience Methods

        #endregion // Poco 2 Gemini

        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            // This throws InvalidCastException if the entity is not a TC.ReturnCodeMap.
            TC.ReturnCodeMap e = (TC.ReturnCodeMap) entity;
            base.ExportToGeminiObject(e);
        
            // Null POCO values never overwrite the entity, so this export cannot clear a field.
            // Fields that are skipped or null keep the entity's previous value.
            if (!Description_Poco2Gemini_Ignore)
            {
                if (this.Description !=null)
                {
                    e.Description = this.Description;
                }
            }
            if (!ReturnCode_Poco2Gemini_Ignore)
            {
                if (this.ReturnCode !=null)
                {
                    e.ReturnCode = ((long) this.ReturnCode.Value);
                }
            }
            if (!CompOp_Poco2Gemini_Ignore)
            {
                if (this.CompOp !=null)
                {
                    e.CompOp = ((long) this.CompOp.Value);
                }
            }
            if (!Meaning_Poco2Gemini_Ignore)
            {
                if (this.Meaning !=null)
                {
                    e.Meaning = ((long) this.Meaning.Value);
                }
            }
        }

        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.ReturnCodeMap _modified_Entity = (TC.ReturnCodeMap) entity;
            base.ExportReferencedObjects(ctx, _modified_Entity);
             
            // A non-null handling value writes the embedded ExternalProgram into the entity, and a
            // null value writes only the reference. Without the key, the entity's link is left
            // unchanged.
            if (ExportReferenceHandling.ContainsKey(TC.ReturnCodeMap.MemberSchema.ExternalProgram))
            {
                var _modified_ExternalProgramExport =
                    ExportReferenceHandling[TC.ReturnCodeMap.MemberSchema.ExternalProgram];
                if (_modified_ExternalProgramExport != null)
                {
                    if (this.ExternalProgram != null)
                    {
                        // The change-log entry is recorded before the value is set on the entity,
                        // in both branches.
                        Services.SetChangeLogObject<ReturnCodeMap, ExternalProgram>(this, TC.ReturnCodeMap.MemberSchema.ExternalProgram, this.ExternalProgram,_modified_ExternalProgramExport.LogAsReference);
                        Services.SetSingleObject<ExternalProgram, TC.ExternalProgram>(ctx, this.ExternalProgram, _modified_Entity, TC.ReturnCodeMap.MemberSchema.ExternalProgram, IsCreating(_modified_Entity), _modified_ExternalProgramExport);
                    }
                }
                else
                {
                    if (this.ExternalProgram_Ref != null)
                    {
                        Services.SetChangeLogReference<ReturnCodeMap,ExternalProgram.ReferenceObject>(this, TC.ReturnCodeMap.MemberSchema.ExternalProgram,this.ExternalProgram_Ref);
                        Services.SetSingleReference<ExternalProgram.ReferenceObject, TC.ExternalProgram>(ctx,this.ExternalProgram_Ref, _modified_Entity, TC.ReturnCodeMap.MemberSchema.ExternalProgram);
                    }
                }

            }
        }
        #region Constructor

        public ReturnCodeMap()
        {
        }

        #endregion // Constructor

        #region Reference

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Benennungsstile", Justification = "<Ausstehend>")]
        public class ReferenceObject:SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// The reference form adds no members of its own; everything it carries comes from the
            /// base fill.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                TC.ReturnCodeMap entity = (TC.ReturnCodeMap) e;
                base.FillAutomatically(entity);
             
            }
        }

        #endregion // Reference
    }
} //Namespace

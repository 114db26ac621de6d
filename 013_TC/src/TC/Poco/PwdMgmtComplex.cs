using System.Linq;
using Newtonsoft.Json;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using TC;

namespace TC.Poco
{
    using OBDALIA.Poco;
    /// <summary>
    /// This POCO is a password generation rule object of the password management configuration.
    /// </summary>
    public class PwdMgmtComplex : SellenorDBEntityTC
    {
        #region Data members

        /// <summary>
        /// Length of the password
        /// Gemini member information:
        /// Property number in gemini entity class: 524
        /// GUI Name: PasswordLength
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public long? PasswordLength;
        /// <summary>
        /// Use UpperCase Characters
        /// Gemini member information:
        /// Property number in gemini entity class: 526
        /// GUI Name: UseUpperCase
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public bool? UseUpperCase;
        /// <summary>
        /// Use LowerCase Characters
        /// Gemini member information:
        /// Property number in gemini entity class: 528
        /// GUI Name: UseLowerCase
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public bool? UseLowerCase;
        /// <summary>
        /// Use Numbers
        /// Gemini member information:
        /// Property number in gemini entity class: 530
        /// GUI Name: UseNumbers
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public bool? UseNumbers;
        /// <summary>
        /// Use Special Characters
        /// Gemini member information:
        /// Property number in gemini entity class: 532
        /// GUI Name: UseSpecialChars
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public bool? UseSpecialChars;
        /// <summary>
        /// Disallowed Characters
        /// Gemini member information:
        /// Property number in gemini entity class: 534
        /// Unlimited text
        /// GUI Name: Disallowed Characters
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string DisallowedChars;
        /// <summary>
        /// PasswordManagementConfig
        /// Gemini member information:
        /// Entity class number in Gemini entity class  536
        /// Property number in gemini entity class: 537
        /// GUI Name: PasswordManagementConfig
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public PwdMgmt PasswordManagementConfig;
        /// <summary>
        /// See PasswordManagementConfig
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public PwdMgmt.ReferenceObject PasswordManagementConfig_Ref ;
        #endregion

        /// <summary>
        /// Converts a model class object to a POCO.
        /// </summary>
        /// <param name="p">Model class object</param>
        /// <param name="noid">If true the id property will not be copied</param>
        public PwdMgmtComplex(TC.PwdMgmtComplex p, bool noid) : this()
        {

            Fill(p, noid);
        }

        /// <summary>
        /// Don't call this - this is a constructor for deserialization purposes only.
        /// </summary>
        public PwdMgmtComplex()
        {
        }

        /// <summary>
        /// Decides if the object can be created (saved the first time)
        /// Automatically generated code.
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public override bool CanCreate(out string msg)
        {
            // Creating is never refused for this type, and msg is always null.
            msg = null;
            return true;
        }

        /// <summary>
        /// This Method should only be called by Fill() !
        /// Add Member to <see cref="ExclusiveMembers"/> or <see cref="SharedMembers"/> if they are no TC default members.
        /// </summary>
        /// <param name="e">Database entity object</param>
        /// <param name="noid">If true the id property will not be copied</param>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // The cast throws InvalidCastException when e is not a TC.PwdMgmtComplex, so Fill must
            // get the matching entity type.
            TC.PwdMgmtComplex c = (TC.PwdMgmtComplex)e;
            // The base members are filled first. The members below then copy only what their own
            // ignore flags allow.
            base.FillAutomatically(c, noid);

            // Each plain member takes the entity value as it is, replacing what the POCO held. A
            // set Gemini2Poco_Ignore flag keeps the POCO's current value instead.
            if (!PasswordLength_Gemini2Poco_Ignore)
            {
                PasswordLength = c.PasswordLength;
            }

            if (!UseUpperCase_Gemini2Poco_Ignore)
            {
                UseUpperCase = c.UseUpperCase;
            }

            if (!UseLowerCase_Gemini2Poco_Ignore)
            {
                UseLowerCase = c.UseLowerCase;
            }

            if (!UseNumbers_Gemini2Poco_Ignore)
            {
                UseNumbers = c.UseNumbers;
            }

            if (!UseSpecialChars_Gemini2Poco_Ignore)
            {
                UseSpecialChars = c.UseSpecialChars;
            }

            if (!DisallowedChars_Gemini2Poco_Ignore)
            {
                DisallowedChars = c.DisallowedChars;
            }

            // The linked config is read only when its key is in ImportReferenceHandling. Neither
            // constructor of this class adds that key, so without it the link is skipped on
            // import.
            if (ImportReferenceHandling.ContainsKey(TC.PwdMgmtComplex.MemberSchema.PasswordManagementConfig))
            {
                TC.PwdMgmt p = c.PasswordManagementConfig;
                // A null link on the entity leaves PasswordManagementConfig and
                // PasswordManagementConfig_Ref as they were.
                if (p != null) {
                    ImportInfo info = ImportReferenceHandling[TC.PwdMgmtComplex.MemberSchema.PasswordManagementConfig];
                    // A null ImportInfo means "reference only": just the members of
                    // PwdMgmt.ReferenceObject are read. A non-null ImportInfo copies the whole
                    // linked object, so the embedded field and the _Ref field are never both
                    // filled in one pass.
                    if (info == null) {
                        PasswordManagementConfig_Ref = new PwdMgmt.ReferenceObject();
                        PasswordManagementConfig_Ref.Fill(p);
                    } else {
                        PasswordManagementConfig = new PwdMgmt();
                        PasswordManagementConfig.FillEmbedded(p, noid, info);
                    }
                }
            }
        }

        /// <summary>
        /// Protects password properties etc. after filling the POCO automatically.
        /// If you are doing this manually implement ProtectMemberManually().
        /// Do not use names PasswordEncrypted or cleartext password for special member handling!
        /// Use this to encrypt password or other sensitive data.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {

            // Only an embedded config is protected; a reference object is not touched. The export
            // table is consulted only when the import table lacks the key, so an import key with a
            // null value stops here and the export setting is ignored.
            if (ImportReferenceHandling.ContainsKey(TC.PwdMgmtComplex.MemberSchema.PasswordManagementConfig))
            {
                if (ImportReferenceHandling[TC.PwdMgmtComplex.MemberSchema.PasswordManagementConfig] != null) {
                    PasswordManagementConfig?.Protect(dataProtector);
               }
            }

            else if (ExportReferenceHandling.ContainsKey(TC.PwdMgmtComplex.MemberSchema.PasswordManagementConfig))
            {
                if (ExportReferenceHandling[TC.PwdMgmtComplex.MemberSchema.PasswordManagementConfig] != null) {
                    PasswordManagementConfig?.Protect(dataProtector);
                }
            }
        }

        /// <summary>
        /// Unprotects password properties etc. after filling the POCO automatically.
        /// If you are doing this manually override UnprotectMemberManually().
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {

            // This mirrors ProtectAutomatically exactly, so an object protected through the import
            // or export setting can be unprotected through the same setting.
            if (ImportReferenceHandling.ContainsKey(TC.PwdMgmtComplex.MemberSchema.PasswordManagementConfig))
            {
                if (ImportReferenceHandling[TC.PwdMgmtComplex.MemberSchema.PasswordManagementConfig] != null) {
                    PasswordManagementConfig?.Unprotect(dataProtector);
               }
            }

            else if (ExportReferenceHandling.ContainsKey(TC.PwdMgmtComplex.MemberSchema.PasswordManagementConfig))
            {
                if (ExportReferenceHandling[TC.PwdMgmtComplex.MemberSchema.PasswordManagementConfig] != null) {
                    PasswordManagementConfig?.Unprotect(dataProtector);
                }
            }
        }

        #region ignore logic

        /// <summary>
        /// Ignore Member PasswordLength from filling property or method <see cref="ToGeminiObject()"/>.
        /// </summary>
        [JsonIgnore]
        protected bool PasswordLength_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Ignore Member UseUpperCase from filling property or method <see cref="ToGeminiObject()"/>.
        /// </summary>
        [JsonIgnore]
        protected bool UseUpperCase_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Ignore Member UseLowerCase from filling property or method <see cref="ToGeminiObject()"/>.
        /// </summary>
        [JsonIgnore]
        protected bool UseLowerCase_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Ignore Member UseNumbers from filling property or method <see cref="ToGeminiObject()"/>.
        /// </summary>
        [JsonIgnore]
        protected bool UseNumbers_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Ignore Member UseSpecialChars from filling property or method <see cref="ToGeminiObject()"/>.
        /// </summary>
        [JsonIgnore]
        protected bool UseSpecialChars_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Ignore Member DisallowedChars from filling property or method <see cref="ToGeminiObject()"/>.
        /// </summary>
        [JsonIgnore]
        protected bool DisallowedChars_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Deactivates Gemini2Poco for all members by ignoring them. E.g. for copy method
        /// </summary>
        protected void DeactivateAllGemini2Poco () {
            // Only the plain members are switched off. The linked config is not governed by these
            // flags but by ImportReferenceHandling.
            PasswordLength_Gemini2Poco_Ignore = true;
            UseUpperCase_Gemini2Poco_Ignore = true;
            UseLowerCase_Gemini2Poco_Ignore = true;
            UseNumbers_Gemini2Poco_Ignore = true;
            UseSpecialChars_Gemini2Poco_Ignore = true;
            DisallowedChars_Gemini2Poco_Ignore = true;

        }

        /// <summary>
        /// Ignore Member PasswordLength from Poco2Gemini copy method.
        /// </summary>
        [JsonIgnore]
        protected bool PasswordLength_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Ignore Member UseUpperCase from Poco2Gemini copy method.
        /// </summary>
        [JsonIgnore]
        protected bool UseUpperCase_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Ignore Member UseLowerCase from Poco2Gemini copy method.
        /// </summary>
        [JsonIgnore]
        protected bool UseLowerCase_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Ignore Member UseNumbers from Poco2Gemini copy method.
        /// </summary>
        [JsonIgnore]
        protected bool UseNumbers_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Ignore Member UseSpecialChars from Poco2Gemini copy method.
        /// </summary>
        [JsonIgnore]
        protected bool UseSpecialChars_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Ignore Member DisallowedChars from Poco2Gemini copy method.
        /// </summary>
        [JsonIgnore]
        protected bool DisallowedChars_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Deactivates Poco2Gemini for all members by ignoring them. E.g. for copy method
        /// </summary>
        protected void DeactivateAllPoco2Gemini () {
            PasswordLength_Poco2Gemini_Ignore = true;
            UseUpperCase_Poco2Gemini_Ignore = true;
            UseLowerCase_Poco2Gemini_Ignore = true;
            UseNumbers_Poco2Gemini_Ignore = true;
            UseSpecialChars_Poco2Gemini_Ignore = true;
            DisallowedChars_Poco2Gemini_Ignore = true;

        }
        #endregion

        #region Poco2Gemini

        /// <summary>
        /// Members are overwritten - members null or nulled are not overwritten (direction Poco2Gemini).
        /// </summary>
        /// <param name="entity"></param>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            // A null member means "leave the entity value alone", so a POCO cannot clear a field
            // by sending null. The casts below cannot fail because each one follows a null check.
            TC.PwdMgmtComplex c = (TC.PwdMgmtComplex)entity;
            base.ExportToGeminiObject(c);
            if (!PasswordLength_Poco2Gemini_Ignore && PasswordLength != null)
            {
                c.PasswordLength = (long)PasswordLength;
            }

            if (!UseUpperCase_Poco2Gemini_Ignore && UseUpperCase != null)
            {
                c.UseUpperCase = (bool)UseUpperCase;
            }

            if (!UseLowerCase_Poco2Gemini_Ignore && UseLowerCase != null)
            {
                c.UseLowerCase = (bool)UseLowerCase;
            }

            if (!UseNumbers_Poco2Gemini_Ignore && UseNumbers != null)
            {
                c.UseNumbers = (bool)UseNumbers;
            }

            if (!UseSpecialChars_Poco2Gemini_Ignore && UseSpecialChars != null)
            {
                c.UseSpecialChars = (bool)UseSpecialChars;
            }

            // An empty string is not null, so "" is written and clears the stored disallowed
            // characters, while null keeps them.
            if (!DisallowedChars_Poco2Gemini_Ignore && DisallowedChars != null)
            {
                c.DisallowedChars = DisallowedChars;
            }
        }
        #endregion

        /// <summary>
        /// Assigns referenced objects to the model class object
        /// </summary>
        public override void ExportReferencedObjects (SellenorDBContext ctx, SellenorDBEntity entity) {
            TC.PwdMgmtComplex c = (TC.PwdMgmtComplex)entity;
            base.ExportReferencedObjects(ctx, c);

            // Without the key, the entity's link is left unchanged. With an ExportInfo, the
            // embedded PasswordManagementConfig is written and _Ref is ignored. With a null value,
            // only _Ref is used and the embedded object is ignored.
            if (ExportReferenceHandling.ContainsKey(TC.PwdMgmtComplex.MemberSchema.PasswordManagementConfig))
            {
                ExportInfo info = ExportReferenceHandling[TC.PwdMgmtComplex.MemberSchema.PasswordManagementConfig];

                if (info != null) {
                    // A null object in the chosen mode writes nothing; the link is not cleared.
                    if (PasswordManagementConfig != null) {
                        // The change log entry is recorded from the POCO side before the entity
                        // link is set.
                        Services.SetChangeLogObject(this, TC.PwdMgmtComplex.MemberSchema.PasswordManagementConfig, PasswordManagementConfig, info.LogAsReference);
                        Services.SetSingleObject <PwdMgmt, TC.PwdMgmt> (ctx, PasswordManagementConfig, c, TC.PwdMgmtComplex.MemberSchema.PasswordManagementConfig, IsCreating(c), info);
                    }
                } else {
                    if (PasswordManagementConfig_Ref != null) {
                        Services.SetChangeLogReference(this, TC.PwdMgmtComplex.MemberSchema.PasswordManagementConfig, PasswordManagementConfig_Ref);
                        Services.SetSingleReference <PwdMgmt.ReferenceObject, TC.PwdMgmt> (ctx, PasswordManagementConfig_Ref, c, TC.PwdMgmtComplex.MemberSchema.PasswordManagementConfig);
                    }
                }
            }
}

        /// <summary>
        /// Reference representation of POCO with some members only.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {

            /// <summary>
            /// Assigns ReferenceObject values with TC first level entity values.
            /// Automatically generated code.
            /// </summary>
            /// <param name="e">Database entity object</param>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                // No members are added beyond the base reference members.
                TC.PwdMgmtComplex c = (TC.PwdMgmtComplex)e;
                base.FillAutomatically(c);

            }
        }
    }
}

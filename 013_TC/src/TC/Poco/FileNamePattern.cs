using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using TC;

namespace TC.Poco
{
    /// <summary>
    /// POCO class for database entity FileNamePattern
    /// </summary>
    public class FileNamePattern : SellenorDBEntityTC
    {
        /// <summary>
        /// POCO class for member NamePattern
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string NamePattern;
        /// <summary>
        /// POCO class for member PatternType
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? PatternType;
        /// <summary>
        /// POCO class for reference FingerPrint
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FingerPrint FingerPrint;

        /// <summary>
        /// POCO class for reference reference object for FingerPrint
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FingerPrint.ReferenceObject FingerPrint_Ref;

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public FileNamePattern()
        {
            // A null entry means the FingerPrint is handled only as a reference, through
            // FingerPrint_Ref. Fill, export, protect and unprotect all treat a present key with a
            // null value this way. Setting a non-null ImportInfo switches import to a full
            // embedded copy.
            ImportReferenceHandling[TC.FileNamePattern.MemberSchema.FingerPrint] = null;
            // Same rule for export: null links the stored FingerPrint by its reference object, and
            // a non-null ExportInfo writes the embedded FingerPrint.
            ExportReferenceHandling[TC.FileNamePattern.MemberSchema.FingerPrint] = null;
        }

        /// <summary>
        /// Can-create method of the class
        /// </summary>
        /// <param name="msg">Feedback message</param>
        /// <returns>if successful</returns>
        public override bool CanCreate(out String msg)
        {
            return CheckPlausibility(out msg);
        }

        /// <summary>
        /// Method to check the plausibility
        /// </summary>
        /// <param name="msg">Feedback message</param>
        /// <returns>if successful</returns>
        private bool CheckPlausibility(out String msg)
        {
            // Missing mandatory members are reported before the pattern type and name are
            // examined.
            if (!CheckMandatoryMembers(MANDATORY_MEMBERS, out msg)) return false;
            if (!PatternType.HasValue)
            {
                msg = "Pattern type was not specified!";
                return false;
            }
            // Only types 0 and 1 are accepted, and both get the same name check. Any other value,
            // including a negative one, is rejected with its number in the message.
            switch (PatternType.Value)
            {
                case 0:
                case 1:
                    return CheckNamePattern(out msg);
                default:
                    msg = String.Format("Unknown pattern type '{0}' was specified!", PatternType.Value);
                    return false;
            }
        }

        /// <summary>
        /// Method to check the plausibility of the NamePattern.
        /// </summary>
        /// <param name="msg">Feedback message</param>
        /// <returns>true if successful</returns>
        private bool CheckNamePattern(out String msg)
        {
            // Only a zero-length pattern is rejected, so a whitespace-only pattern passes.
            if (NamePattern.Length == 0)
            {
                msg = "NamePattern is empty!";
                return false;
            }
            // The out parameter must be assigned on every path, so success reports an empty
            // message.
            msg = String.Empty;
            return true;
        }

        /// <summary>
        /// Method to fill the POCO object from the database object.
        /// </summary>
        /// <param name="e">Database object which shall be converted into the POCO object</param>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            TC.FileNamePattern o = (TC.FileNamePattern)e;
            base.FillAutomatically(o, noid);
            // A set ignore flag keeps this member's current value instead of copying it from the
            // stored record.
            if (!this.NamePattern_Gemini2Poco_Ignore)
            {
                this.NamePattern = (o.NamePattern);
            }
            if (!this.PatternType_Gemini2Poco_Ignore)
            {
                this.PatternType = (o.PatternType);
            }
            // The key is always present unless removed after construction. A stored record without
            // a FingerPrint leaves both FingerPrint and FingerPrint_Ref as they were.
            if (this.ImportReferenceHandling.ContainsKey(TC.FileNamePattern.MemberSchema.FingerPrint))
            {
                TC.FingerPrint oFingerPrint = o.FingerPrint;
                if (oFingerPrint != null)
                {
                    ImportInfo importInfoFingerPrint = this.ImportReferenceHandling[TC.FileNamePattern.MemberSchema.FingerPrint];
                    // Null handling fills only the lightweight reference object. Otherwise the
                    // full FingerPrint is copied, passing noid and the ImportInfo on.
                    if (importInfoFingerPrint == null)
                    {
                        this.FingerPrint_Ref = new FingerPrint.ReferenceObject();
                        this.FingerPrint_Ref.Fill(oFingerPrint);
                    }
                    else
                    {
                        this.FingerPrint = new FingerPrint();
                        this.FingerPrint.FillEmbedded(oFingerPrint, noid, importInfoFingerPrint);
                    }
                }
            }
        }

        /// <summary>
        /// Method to protect the POCO object
        /// </summary>
        /// <param name="dataProtector">Data protector</param>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            // Import handling takes precedence, and export handling is consulted only when the
            // import key is absent. With the null entries from the constructor, nothing is
            // protected. Only an embedded FingerPrint is ever protected, never FingerPrint_Ref.
            if (this.ImportReferenceHandling.ContainsKey(TC.FileNamePattern.MemberSchema.FingerPrint))
            {
                if (this.ImportReferenceHandling[TC.FileNamePattern.MemberSchema.FingerPrint] != null)
                {
                    this.FingerPrint?.Protect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.FileNamePattern.MemberSchema.FingerPrint))
            {
                if (this.ExportReferenceHandling[TC.FileNamePattern.MemberSchema.FingerPrint] != null)
                {
                    this.FingerPrint?.Protect(dataProtector);
                }
            }
        }

        /// <summary>
        /// Method to unprotect the POCO object
        /// </summary>
        /// <param name="dataProtector">Data protector</param>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            // Mirrors ProtectAutomatically with the same key precedence, so unprotecting touches
            // exactly the members that protecting did.
            if (this.ImportReferenceHandling.ContainsKey(TC.FileNamePattern.MemberSchema.FingerPrint))
            {
                if (this.ImportReferenceHandling[TC.FileNamePattern.MemberSchema.FingerPrint] != null)
                {
                    this.FingerPrint?.Unprotect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.FileNamePattern.MemberSchema.FingerPrint))
            {
                if (this.ExportReferenceHandling[TC.FileNamePattern.MemberSchema.FingerPrint] != null)
                {
                    this.FingerPrint?.Unprotect(dataProtector);
                }
            }
        }

        #region Gemini2Poco_Ignore
        /// <summary>
        /// Constant array of mandatory members
        /// </summary>
        private static readonly String[] MANDATORY_MEMBERS = { "PatternType", "NamePattern" };

        /// <summary> Ctor/Getter/Setter for Gemini2Poco_Ignore/NamePattern </summary>
        [JsonIgnore]
        protected bool NamePattern_Gemini2Poco_Ignore { get; set; }
        /// <summary> Ctor/Getter/Setter for Gemini2Poco_Ignore/PatternType </summary>
        [JsonIgnore]
        protected bool PatternType_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Method to deactivate all Gemini2Poco members
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            // Both members must be listed here, so that a new member also needs a flag and a line.
            this.NamePattern_Gemini2Poco_Ignore = true;
            this.PatternType_Gemini2Poco_Ignore = true;
        }

        #endregion

        #region Poco2Gemini_Ignore
        /// <summary> Ctor/Getter/Setter for Poco2Gemini_Ignore/NamePattern </summary>
        [JsonIgnore]
        protected bool NamePattern_Poco2Gemini_Ignore { get; set; }
        /// <summary> Ctor/Getter/Setter for Poco2Gemini_Ignore/PatternType </summary>
        [JsonIgnore]
        protected bool PatternType_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Method to deactivate all Poco2Gemini members
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            // After this, ExportToGeminiObject writes neither NamePattern nor PatternType.
            this.NamePattern_Poco2Gemini_Ignore = true;
            this.PatternType_Poco2Gemini_Ignore = true;
        }

        #endregion

        /// <summary>
        /// Method to export the POCO members into the database object.
        /// </summary>
        /// <param name="entity">Database object into which the POCO shall be exported</param>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            TC.FileNamePattern o = (TC.FileNamePattern)entity;
            base.ExportToGeminiObject(o);
            // A null NamePattern or an unset PatternType leaves the stored value untouched, so
            // export cannot clear either field.
            if (!this.NamePattern_Poco2Gemini_Ignore && this.NamePattern != null)
            {
                o.NamePattern = this.NamePattern;
            }
            if (!this.PatternType_Poco2Gemini_Ignore && this.PatternType.HasValue)
            {
                o.PatternType = this.PatternType.Value;
            }
        }

        /// <summary>
        /// Method to export the referenced POCO objects into the database objects.
        /// </summary>
        /// <param name="ctx">Database context</param>
        /// <param name="entity">Database object which is container for the data</param>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.FileNamePattern o = (TC.FileNamePattern)entity;
            base.ExportReferencedObjects(ctx, o);
            // Mirrors the import rule: a null ExportInfo links via FingerPrint_Ref, and a non-null
            // one writes the embedded FingerPrint. If the chosen field is null, the stored link is
            // left unchanged.
            if (this.ExportReferenceHandling.ContainsKey(TC.FileNamePattern.MemberSchema.FingerPrint))
            {
                ExportInfo exportInfoFingerPrint = this.ExportReferenceHandling[TC.FileNamePattern.MemberSchema.FingerPrint];
                if (exportInfoFingerPrint == null)
                {
                    if (this.FingerPrint_Ref != null)
                    {
                        Services.SetChangeLogReference<FileNamePattern, FingerPrint.ReferenceObject>(this, TC.FileNamePattern.MemberSchema.FingerPrint, this.FingerPrint_Ref);
                        Services.SetSingleReference<FingerPrint.ReferenceObject, TC.FingerPrint>(ctx, this.FingerPrint_Ref, o, TC.FileNamePattern.MemberSchema.FingerPrint);
                    }
                }
                else
                {
                    if (this.FingerPrint != null)
                    {
                        Services.SetChangeLogObject<FileNamePattern, FingerPrint>(this, TC.FileNamePattern.MemberSchema.FingerPrint, this.FingerPrint, exportInfoFingerPrint.LogAsReference);
                        Services.SetSingleObject<FingerPrint, TC.FingerPrint>(ctx, this.FingerPrint, o, TC.FileNamePattern.MemberSchema.FingerPrint, this.IsCreating(o), exportInfoFingerPrint);
                    }
                }
            }
        }

        /// <summary>
        /// POCO class for reference objects of FileNamePattern
        /// </summary>
        public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// Method to fill the TC.FileNamePattern reference object from the database object.
            /// </summary>
            /// <param name="e">Database object which shall be converted into the reference object </param>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                // The reference object carries only the base members, not the pattern fields.
                TC.FileNamePattern o = (TC.FileNamePattern)e;
                base.FillAutomatically(o);
            }
        }
    }
}

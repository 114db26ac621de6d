/*
 * Maps a TC.FileData entity to and from this JSON-serialisable object. DisplayName, FilePath and
 * FileSize are copied in FillAutomatically and written back in ExportToGeminiObject, each guarded
 * by its own ignore flag. The single Mail member becomes an embedded MailDataConWF or a reference
 * object depending on ImportReferenceHandling, and is written back according to
 * ExportReferenceHandling. Protect and unprotect passes reach Mail only in its embedded form.
 */
#pragma warning disable RCS1090 // Call 'ConfigureAwait(false)'.
#pragma warning disable CA1507 // Use nameof to express symbol names
#pragma warning disable IDE0055 // Disable formatting
#pragma warning disable RCS1037 // Trailing white-space.
#pragma warning disable ms1000009
using Gemini = MelvoRa.Gemini;
using Newtonsoft.Json;
namespace TC.Poco {
    /// <summary>
    /// Mail holds an embedded copy and Mail_Ref holds a reference object; FillAutomatically sets at
    /// most one of the two.
    /// </summary>
    public class FileData : SellenorDBEntityTC {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string FilePath;
        /// <summary>
        /// Nullable, so an absent size is left out of the JSON and skipped on export, while zero is
        /// a real value.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? FileSize;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public MailDataConWF Mail;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public MailDataConWF.ReferenceObject Mail_Ref;
        /// <summary>
        /// Base fields come first, then each scalar unless its Gemini-to-Poco ignore flag is set,
        /// then Mail.
        /// </summary>
        protected override void FillAutomatically(Gemini.SellenorDBEntity e, bool noid) {
            var eTC = (TC.FileData)e;
            base.FillAutomatically(eTC, noid);
            if (!DisplayName_Gemini2Poco_Ignore)
                this.DisplayName = eTC.DisplayName;
            if (!FilePath_Gemini2Poco_Ignore)
                this.FilePath = eTC.FilePath;
            if (!FileSize_Gemini2Poco_Ignore)
                this.FileSize = (long?)eTC.FileSize;
            // A missing key skips Mail, and a null Mail on the entity leaves both fields as they
            // were. Otherwise a null entry produces a Mail_Ref reference object, and a non-null
            // entry produces an embedded Mail filled with that entry and noid.
            if (ImportReferenceHandling.ContainsKey(TC.FileData.MemberSchema.Mail)) {
                var entityFromEW = eTC.Mail;
                if (entityFromEW != null) {
                    var refInfo = ImportReferenceHandling[TC.FileData.MemberSchema.Mail];
                    if (refInfo == null) {
                        Mail_Ref = new MailDataConWF.ReferenceObject();
                        Mail_Ref.Fill(entityFromEW);
                    } else {
                        Mail = new MailDataConWF();
                        Mail.FillEmbedded(entityFromEW, noid, refInfo);
                    }
                }
            }
        }
        /// <summary>
        /// Protects only the embedded Mail. The Import lookup takes precedence whenever it holds
        /// the key, so an Import entry of null means no protection even if the Export entry is
        /// non-null.
        /// </summary>
        protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector) {
            if (ImportReferenceHandling.ContainsKey(TC.FileData.MemberSchema.Mail)) {
                if (ImportReferenceHandling[TC.FileData.MemberSchema.Mail] != null) {
                    Mail?.Protect(dataProtector);
                }
            } else {
                if (ExportReferenceHandling.ContainsKey(TC.FileData.MemberSchema.Mail)) {
                    if (ExportReferenceHandling[TC.FileData.MemberSchema.Mail] != null) {
                        Mail?.Protect(dataProtector);
                    }
                }
            }
        }
        /// <summary>
        /// Mirrors ProtectAutomatically's conditions with Unprotect, so the two must change
        /// together.
        /// </summary>
        protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector) {
            if (ImportReferenceHandling.ContainsKey(TC.FileData.MemberSchema.Mail)) {
                if (ImportReferenceHandling[TC.FileData.MemberSchema.Mail] != null) {
                    Mail?.Unprotect(dataProtector);
                }
            } else {
                if (ExportReferenceHandling.ContainsKey(TC.FileData.MemberSchema.Mail)) {
                    if (ExportReferenceHandling[TC.FileData.MemberSchema.Mail] != null) {
                        Mail?.Unprotect(dataProtector);
                    }
                }
            }
        }
        [JsonIgnore]
         protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
         protected bool FilePath_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
         protected bool FileSize_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Sets all three Gemini-to-Poco flags declared here, so FillAutomatically then copies none
        /// of the scalars.
        /// </summary>
        protected void DeactivateAllGemini2Poco() {
            DisplayName_Gemini2Poco_Ignore = true;
            FilePath_Gemini2Poco_Ignore = true;
            FileSize_Gemini2Poco_Ignore = true;
        }
        [JsonIgnore]
         protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
         protected bool FilePath_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
         protected bool FileSize_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Sets all three Poco-to-Gemini flags declared here, so ExportToGeminiObject then writes
        /// none of the scalars.
        /// </summary>
        protected void DeactivateAllPoco2Gemini() {
            DisplayName_Poco2Gemini_Ignore = true;
            FilePath_Poco2Gemini_Ignore = true;
            FileSize_Poco2Gemini_Ignore = true;
        }
        /// <summary>
        /// A null field leaves the entity's value unchanged, so this path cannot clear a value.
        /// </summary>
        public override void ExportToGeminiObject(Gemini.SellenorDBEntity entity) {
            var entityTC = (TC.FileData)entity;
            base.ExportToGeminiObject(entity);
            if (!DisplayName_Poco2Gemini_Ignore && (DisplayName != null))
                entityTC.DisplayName = DisplayName;
            if (!FilePath_Poco2Gemini_Ignore && (FilePath != null))
                entityTC.FilePath = FilePath;
            // For example, FileSize = 0 is written to the entity, while a null FileSize writes
            // nothing.
            if (!FileSize_Poco2Gemini_Ignore && FileSize.HasValue)
                entityTC.FileSize = FileSize.Value;
        }
        /// <summary>
        /// A non-null export entry writes the embedded Mail, passing the entry and
        /// IsCreating(entityTC); a null entry writes Mail_Ref as a reference. In both cases the
        /// change-log call comes first, and a null field for the chosen form writes nothing.
        /// </summary>
        public override void ExportReferencedObjects(Gemini.SellenorDBContext ctx, Gemini.SellenorDBEntity entity) {
            var entityTC = (TC.FileData)entity;
            base.ExportReferencedObjects(ctx, entityTC);
            if (ExportReferenceHandling.ContainsKey(TC.FileData.MemberSchema.Mail)) {
                var refInfo = ExportReferenceHandling[TC.FileData.MemberSchema.Mail];
                if (refInfo != null) {
                    if (Mail != null) {
                        Services.SetChangeLogObject<FileData, MailDataConWF>(this, TC.FileData.MemberSchema.Mail, Mail, refInfo.LogAsReference);
                        Services.SetSingleObject<MailDataConWF, TC.MailDataConWF>(ctx, Mail, entityTC, TC.FileData.MemberSchema.Mail, IsCreating(entityTC), refInfo);
                    }
                } else {
                    if (Mail_Ref != null) {
                        Services.SetChangeLogReference<FileData, MailDataConWF.ReferenceObject>(this, TC.FileData.MemberSchema.Mail, Mail_Ref);
                        Services.SetSingleReference<MailDataConWF.ReferenceObject, TC.MailDataConWF>(ctx, Mail_Ref, entityTC, TC.FileData.MemberSchema.Mail);
                    }
                }
            }
        }
        /// <summary>
        /// Reference form with the base reference fields plus DisplayName; new makes
        /// FileData.ReferenceObject name this type.
        /// </summary>
        public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject {
            protected override void FillAutomatically(Gemini.SellenorDBEntity e) {
                var eTC = (TC.FileData)e;
                base.FillAutomatically(eTC);
                DisplayName = eTC.DisplayName;
            }
        }
    }
}

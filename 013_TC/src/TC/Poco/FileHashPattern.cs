/*
 * Maps a file hash pattern (hash text, hash type, comment and an optional fingerprint) between its
 * database entity and a JSON poco, and checks a pattern before creation. FillAutomatically copies
 * each field unless its Gemini2Poco flag is set, and brings the fingerprint either as a reference
 * or embedded, depending on its import entry. ExportToGeminiObject and ExportReferencedObjects
 * mirror this using the Poco2Gemini flags and the export entry. Protect and Unprotect act on the
 * fingerprint only when it travels embedded. CanCreate accepts only MD5 or SHA256 with the
 * matching hex length.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using static TC.Root;
using System.Linq;
using static MelvoRa.Gemini.Poco.Services;
using static TC.Root.FileHashType;

namespace TC.Poco
{
    public class FileHashPattern : SellenorDBEntityTC
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CompareHash;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? HashType;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Comment;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FingerPrint FingerPrint;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FingerPrint.ReferenceObject FingerPrint_Ref;


        public FileHashPattern()
        {
            // Null entries keep the fingerprint in both directions, but as FingerPrint_Ref rather
            // than as an embedded FingerPrint.
            ImportReferenceHandling[TC.FileHashPattern.MemberSchema.FingerPrint] = null;

            ExportReferenceHandling[TC.FileHashPattern.MemberSchema.FingerPrint] = null;
        }


        /// <summary>
        /// Hex lengths of the digests: MD5 has 16 bytes and SHA-256 has 32, at two hex characters
        /// per byte.
        /// </summary>
        private static int MD5_HASH_SIZE_AS_HEX = 32;
        private static int SHA256_HASH_SIZE_AS_HEX = 64;
        /// <summary>
        /// Member names handed to CheckMandatoryMembers, which runs before the type and hash
        /// checks.
        /// </summary>
        private readonly static string[] MANDATORY_MEMBERS = { "HashType", "CompareHash" };

        public override bool CanCreate(out string msg)
        {
            return CheckPlausibility(out msg);
        }

        /// <summary>
        /// Stops at the first failed check and returns its message in msg; on success the message
        /// comes from CheckCompareHash.
        /// </summary>
        private bool CheckPlausibility(out string msg)
        {
            if (!CheckMandatoryMembers(MANDATORY_MEMBERS, out msg))
                return false;

            if (!HashType.HasValue)
            {
                msg = "Hash type was not specified!";
                return false;
            }

            switch (HashType.Value)
            {
                case (long)FileHashType.MD5:
                    return CheckCompareHash(FileHashType.MD5, MD5_HASH_SIZE_AS_HEX, out msg);
                case (long)FileHashType.SHA256:
                    return CheckCompareHash(FileHashType.SHA256, SHA256_HASH_SIZE_AS_HEX, out msg);
                // Any other number is rejected and repeated in the message.
                default:
                    msg = $"Unknown hash type '{HashType.Value}' was specified!";
                    return false;
            }
        }

        private string HEX_CHARS = "0123456789abcdefABCDEF";

        /// <summary>
        /// Length is checked before content, so a string of the wrong length is reported as a size
        /// error even if it also holds non-hex characters. For MD5, 32 characters drawn from 0-9,
        /// a-f and A-F pass in either letter case. A string of 31 characters, or one containing a
        /// 'g', fails.
        /// </summary>
        private bool CheckCompareHash(FileHashType type, int reqSize, out string msg)
        {
            if (CompareHash.Length != reqSize)
            {
                msg = $"CompareHash '{CompareHash}' of type '{type}' has invalid size " +
                    $"(must be {reqSize} hex characters)!";
                return false;
            }

            if (CompareHash.Any(c => !HEX_CHARS.Contains(c)))
            {
                msg = $"CompareHash '{CompareHash}' contains non-hex characters!";
                return false;
            }

            msg = string.Empty;
            return true;
        }

        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // The cast needs a TC.FileHashPattern entity. The ignore flags start false, so every
            // field is copied until DeactivateAllGemini2Poco runs.
            var fhp = (TC.FileHashPattern)e;
            base.FillAutomatically(fhp, noid);

            if (!CompareHash_Gemini2Poco_Ignore) CompareHash = fhp.CompareHash;

            if (!HashType_Gemini2Poco_Ignore) HashType = fhp.HashType;

            if (!Comment_Gemini2Poco_Ignore) Comment = fhp.Comment;

            // With no import entry the fingerprint is left out. A null entry fills only
            // FingerPrint_Ref, and a non-null entry fills an embedded FingerPrint using that info.
            // A null fingerprint on the entity leaves both unset.
            if (ImportReferenceHandling.ContainsKey(TC.FileHashPattern.MemberSchema.FingerPrint))
            {
                var fingerPrint = fhp.FingerPrint;
                if (fingerPrint != null)
                {
                    var importInfo = ImportReferenceHandling[TC.FileHashPattern.MemberSchema.FingerPrint];

                    if (importInfo == null)
                    {
                        FingerPrint_Ref = new FingerPrint.ReferenceObject();
                        FingerPrint_Ref.Fill(fingerPrint);
                    }
                    else
                    {
                        FingerPrint = new FingerPrint();
                        FingerPrint.FillEmbedded(fingerPrint, noid, importInfo);
                    }
                }
            }
        }

        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            // The import map decides whenever it holds the key, even with a null value; the export
            // map is checked only otherwise. Only an embedded FingerPrint is protected, never the
            // reference.
            if (ImportReferenceHandling.ContainsKey(TC.FileHashPattern.MemberSchema.FingerPrint))
            {
                if (ImportReferenceHandling[TC.FileHashPattern.MemberSchema.FingerPrint] != null)
                {
                    FingerPrint?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.FileHashPattern.MemberSchema.FingerPrint))
            {
                if (ExportReferenceHandling[TC.FileHashPattern.MemberSchema.FingerPrint] != null)
                {
                    FingerPrint?.Protect(dataProtector);
                }
            }
        }

        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            // Uses the same map checks as ProtectAutomatically, so each fingerprint one protects
            // the other unprotects.
            if (ImportReferenceHandling.ContainsKey(TC.FileHashPattern.MemberSchema.FingerPrint))
            {
                if (ImportReferenceHandling[TC.FileHashPattern.MemberSchema.FingerPrint] != null)
                {
                    FingerPrint?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.FileHashPattern.MemberSchema.FingerPrint))
            {
                if (ExportReferenceHandling[TC.FileHashPattern.MemberSchema.FingerPrint] != null)
                {
                    FingerPrint?.Unprotect(dataProtector);
                }
            }
        }

        [JsonIgnore]
        protected bool CompareHash_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool HashType_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool Comment_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Turns off copying of the three plain fields on import; the fingerprint is controlled by
        /// ImportReferenceHandling instead.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            CompareHash_Gemini2Poco_Ignore = true;
            HashType_Gemini2Poco_Ignore = true;
            Comment_Gemini2Poco_Ignore = true;
        }

        [JsonIgnore]
        protected bool CompareHash_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool HashType_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool Comment_Poco2Gemini_Ignore { get; set; }


        protected void DeactivateAllPoco2Gemini()
        {
            CompareHash_Poco2Gemini_Ignore = true;
            HashType_Poco2Gemini_Ignore = true;
            Comment_Poco2Gemini_Ignore = true;
        }

        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            var t = (TC.FileHashPattern)entity;
            base.ExportToGeminiObject(t);

            // Null values and set ignore flags leave the entity field as it was, so export cannot
            // clear CompareHash or Comment to null.
            if (!CompareHash_Poco2Gemini_Ignore && CompareHash != null) t.CompareHash = CompareHash;

            if (!HashType_Poco2Gemini_Ignore && HashType.HasValue) t.HashType = HashType.Value;

            if (!Comment_Poco2Gemini_Ignore && Comment != null) t.Comment = Comment;
        }

        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            var fhp = (TC.FileHashPattern)entity;
            base.ExportReferencedObjects(ctx, fhp);

            // With no export entry nothing is written. A non-null entry writes the embedded
            // FingerPrint, and a null entry links FingerPrint_Ref. In both branches the change log
            // entry is recorded before the entity is set.
            if (ExportReferenceHandling.ContainsKey(TC.FileHashPattern.MemberSchema.FingerPrint))
            {
                var exportInfo = ExportReferenceHandling[TC.FileHashPattern.MemberSchema.FingerPrint];
                if (exportInfo != null)
                {

                    // A missing fingerprint leaves the entity's current one in place.
                    if (FingerPrint == null) return;
                    SetChangeLogObject<TC.Poco.FileHashPattern, TC.Poco.FingerPrint>(this,
                        TC.FileHashPattern.MemberSchema.FingerPrint, FingerPrint, exportInfo.LogAsReference);

                    SetSingleObject<TC.Poco.FingerPrint, TC.FingerPrint>(ctx, FingerPrint, fhp,
                        TC.FileHashPattern.MemberSchema.FingerPrint, IsCreating(fhp), exportInfo);
                }
                else
                {
                    // A missing reference likewise leaves the entity's current fingerprint link
                    // untouched.
                    if (FingerPrint_Ref == null) return;
                    SetChangeLogReference<TC.Poco.FileHashPattern, TC.Poco.FingerPrint.ReferenceObject>(this,
                        TC.FileHashPattern.MemberSchema.FingerPrint, FingerPrint_Ref);
                    SetSingleReference<TC.Poco.FingerPrint.ReferenceObject, TC.FingerPrint>(ctx, FingerPrint_Ref,
                        fhp, TC.FileHashPattern.MemberSchema.FingerPrint);
                }
            }
        }

        public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                // Only the cast is added to the base fill, so filling from any other entity type
                // throws InvalidCastException.
                var fhp = (TC.FileHashPattern)e;
                base.FillAutomatically(fhp);
            }
        }
    }
}

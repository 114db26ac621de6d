/*
 * Maps the AllowedBytesPattern database entity to a JSON-serializable object and back, holding the
 * byte Data and an optional FingerPrint relation. FillAutomatically copies values from the entity
 * into these fields, ExportToGeminiObject copies the scalar Data back, and ExportReferencedObjects
 * then writes the FingerPrint relation either as a contained object or as a plain reference. The
 * FingerPrint entries in ImportReferenceHandling and ExportReferenceHandling choose which form is
 * used, and the same entries decide whether ProtectAutomatically and UnprotectAutomatically act on
 * the embedded FingerPrint. The _Ignore flags let a caller block Data in either direction.
 */
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace TC.Poco
{
    public class AllowedBytesPattern : SellenorDBEntityTC
    {
        /// <summary>
        /// A null Data is left out of the JSON output rather than written as null; the FingerPrint
        /// fields below follow the same rule.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public byte[] Data;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FingerPrint FingerPrint;

        /// <summary>
        /// Holds the FingerPrint in reference form only; it is filled instead of FingerPrint when
        /// the import entry for FingerPrint exists but is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FingerPrint.ReferenceObject FingerPrint_Ref;

        // Non persistent members
        [JsonIgnore]
        protected bool Data_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Sets only the Data flag, so FillAutomatically still fills the FingerPrint relation
        /// afterwards if an import entry for it exists.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            Data_Gemini2Poco_Ignore = true;
        }

        [JsonIgnore]
        protected bool Data_Poco2Gemini_Ignore { get; set; }

        protected void DeactivateAllPoco2Gemini()
        {
            Data_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// Column names handed to CheckMandatoryMembers by CanCreate; Data is the only entry here.
        /// </summary>
        private static readonly string[] MANDATORY_MEMBERS = new string[]
        {
            TC.AllowedBytesPattern.MemberSchema.Data.ColumnName,
        };

        override public bool CanCreate(out string msg)
        {
            return CheckMandatoryMembers(MANDATORY_MEMBERS, out msg);
        }

        // Not to be called directly
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            TC.AllowedBytesPattern data = (TC.AllowedBytesPattern)e;

            base.FillAutomatically(e, noid);

            // With the flag set, Data keeps its current value instead of taking the entity's.
            if (!Data_Gemini2Poco_Ignore)
                Data = data.Data;

            // Foreign key object FingerPrint
            if (ImportReferenceHandling.ContainsKey(TC.AllowedBytesPattern.MemberSchema.FingerPrint))
            {
                TC.FingerPrint fingerprintGobject = data.FingerPrint;
                if (fingerprintGobject != null)
                {
                    // A present key with a null ImportInfo means reference-only import, so only
                    // FingerPrint_Ref is filled; a non-null ImportInfo builds a full embedded
                    // FingerPrint and passes the info on for its nested members. When the entity
                    // has no fingerprint, neither field is set.
                    ImportInfo importInfo = ImportReferenceHandling[TC.AllowedBytesPattern.MemberSchema.FingerPrint];

                    // Suppress embedded objects as they are only readonly anyway
                    if (importInfo == null)
                    {
                        FingerPrint_Ref = new FingerPrint.ReferenceObject();
                        FingerPrint_Ref.Fill(fingerprintGobject);
                    }
                    else
                    {
                        FingerPrint = new FingerPrint();
                        FingerPrint.FillEmbedded(fingerprintGobject, noid, importInfo);
                    }
                }
            }
        }

        // Called at the end of SellenorDBEntityTC.GetFromContext
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            // Foreign key object FingerPrint
            if (ImportReferenceHandling.ContainsKey(TC.AllowedBytesPattern.MemberSchema.FingerPrint))
            {
                // Only an embedded FingerPrint, selected by a non-null entry, is protected;
                // FingerPrint_Ref is never touched. Once the import key exists, the export
                // dictionary is not consulted, even if the import entry is null.
                if (ImportReferenceHandling[TC.AllowedBytesPattern.MemberSchema.FingerPrint] != null)
                    FingerPrint?.Protect(dataProtector);
            }
            else
                if (ExportReferenceHandling.ContainsKey(TC.AllowedBytesPattern.MemberSchema.FingerPrint))
                {
                    if (ExportReferenceHandling[TC.AllowedBytesPattern.MemberSchema.FingerPrint] != null)
                        FingerPrint?.Protect(dataProtector);
                }
        }

        // Called at the start of SellenorDBEntityTC.UpdateInContext and SellenorDBEntityTC.InsertIntoContext
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            // Foreign key object FingerPrint
            if (ImportReferenceHandling.ContainsKey(TC.AllowedBytesPattern.MemberSchema.FingerPrint))
            {
                // Uses exactly the same selection rules as ProtectAutomatically, so the same
                // embedded FingerPrint that is protected on read is the one unprotected before
                // insert or update.
                if (ImportReferenceHandling[TC.AllowedBytesPattern.MemberSchema.FingerPrint] != null)
                    FingerPrint?.Unprotect(dataProtector);
            }
            else
                if (ExportReferenceHandling.ContainsKey(TC.AllowedBytesPattern.MemberSchema.FingerPrint))
                {
                    if (ExportReferenceHandling[TC.AllowedBytesPattern.MemberSchema.FingerPrint] != null)
                        FingerPrint?.Unprotect(dataProtector);
                }
        }

        // Not to be called directly
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            TC.AllowedBytesPattern obj = (TC.AllowedBytesPattern)entity;

            base.ExportToGeminiObject(obj);

            // A null Data is not copied, so the entity keeps its existing value instead of being
            // cleared.
            if (!Data_Poco2Gemini_Ignore && Data != null)
                obj.Data = Data;
        }

        // Called by ExportToGeminiObject indirectly to avoid infinite recursions upon
        // two way relations.
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.AllowedBytesPattern data = (TC.AllowedBytesPattern)entity;

            base.ExportReferencedObjects(ctx, data);

            // Foreign key object FingerPrint
            if (ExportReferenceHandling.ContainsKey(TC.AllowedBytesPattern.MemberSchema.FingerPrint))
            {
                ExportInfo exportInfo = ExportReferenceHandling[TC.AllowedBytesPattern.MemberSchema.FingerPrint];
                // A non-null ExportInfo writes the embedded FingerPrint as a contained object,
                // logging it with the entry's LogAsReference flag and passing IsCreating(data)
                // along. A null ExportInfo only links the fingerprint named by FingerPrint_Ref.
                if (exportInfo != null)
                {
                    // Real creation
                    if (FingerPrint != null)
                    {
                        Services.SetChangeLogObject(this, TC.AllowedBytesPattern.MemberSchema.FingerPrint,
                                FingerPrint, exportInfo.LogAsReference);

                        Services.SetSingleObject<FingerPrint, TC.FingerPrint>(ctx, FingerPrint, data, TC.AllowedBytesPattern.MemberSchema.FingerPrint,
                                IsCreating(data), exportInfo);
                    }
                    // else: container doesn't exist: ignore
                }
                else
                {
                    if (FingerPrint_Ref != null)
                    {
                        Services.SetChangeLogReference(this, TC.AllowedBytesPattern.MemberSchema.FingerPrint, FingerPrint_Ref);
                        Services.SetSingleReference<FingerPrint.ReferenceObject, TC.FingerPrint>(ctx, FingerPrint_Ref, data, TC.AllowedBytesPattern.MemberSchema.FingerPrint);
                    }
                    // else: reference doesn't exist: ignore
                }
            }
        }

        // Class to represent the referenced part of this class
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// Adds nothing beyond the base fill; the cast throws InvalidCastException for any
            /// entity that is not a TC.AllowedBytesPattern.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                TC.AllowedBytesPattern data = (TC.AllowedBytesPattern)e;

                base.FillAutomatically(data);
            }
        }
    }
}

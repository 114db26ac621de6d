/*
 * Maps the bridge configuration database entity to a JSON-serializable object and back, holding
 * eleven nullable settings (ten bool and one long) plus a MailExportData object and a Location.
 * FillAutomatically reads the entity into the fields, ExportToGeminiObject writes the non-null
 * settings back, and ExportReferencedObjects then writes MailExportData and Location as contained
 * objects or as references. Which form is used, and whether ProtectAutomatically and
 * UnprotectAutomatically act on a related object, depends on that member's entry in
 * ImportReferenceHandling and ExportReferenceHandling. The constructor here seeds entries only for
 * MailExportData. Per-member _Ignore flags block single settings in either direction.
 */
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace TC.Poco
{
    using OBDALIA.Poco;
    public class BridgeConfiguration : SellenorDBEntityTC
    {
        /// <summary>
        /// A null value is left out of the JSON, and in ExportToGeminiObject a null means the
        /// entity's value stays unchanged, not that it becomes false.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? WriteTnefXml;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? SkipAllJobs;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? WriteAttachments;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? JournalOnly;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? DeleteFiles;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? WriteBody;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? WriteBodyExcerpt;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? WriteBodyMajor;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? WriteMail;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? BEWriteInfoXml;

        /// <summary>
        /// The only numeric setting; unlike the bools it is stored as long and written back with a
        /// long cast.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? WriteTnefMail;

        /// <summary>
        /// Filled as an embedded MailExport when its import entry is non-null, which the
        /// constructor sets up by default; MailExportData_Ref is filled instead only if a caller
        /// sets that entry to null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public MailExport MailExportData;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public MailExport.ReferenceObject MailExportData_Ref;

        /// <summary>
        /// Declared as LocationBase, but filled from and exported to the entity's
        /// FileSystemLocation member.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocationBase Location;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public LocationBase.ReferenceObject Location_Ref;

        public BridgeConfiguration()
        {
            // The following statements exist because the Reference*Handling dictionares
            // only can get entries as soon as they are called in a generated class.
            ImportReferenceHandling[TC.BridgeConfiguration.MemberSchema.MailExportData] = new ImportInfo();
            // With these defaults MailExportData is read as a full embedded object and written as
            // a contained object. Setting either entry to null switches that direction to
            // reference handling, and removing it skips the member. Location gets no entry here,
            // so FillAutomatically and ExportReferencedObjects skip it unless one is added.
            ExportReferenceHandling[TC.BridgeConfiguration.MemberSchema.MailExportData] = ExportInfo.CreateContainment();
        }

        // Non persistent members
        [JsonIgnore]
        protected bool WriteTnefXml_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Each Gemini2Poco flag is excluded from JSON and starts false, so every setting is read
        /// from the entity unless it is blocked.
        /// </summary>
        [JsonIgnore]
        protected bool SkipAllJobs_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool WriteAttachments_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool JournalOnly_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool DeleteFiles_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool WriteBody_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool WriteBodyExcerpt_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool WriteBodyMajor_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool WriteMail_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool BEWriteInfoXml_Gemini2Poco_Ignore { get; set; }

        [JsonIgnore]
        protected bool WriteTnefMail_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Covers the eleven scalar settings only; MailExportData and Location are controlled
        /// through the reference-handling dictionaries instead.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            WriteTnefXml_Gemini2Poco_Ignore = true;
            SkipAllJobs_Gemini2Poco_Ignore = true;
            WriteAttachments_Gemini2Poco_Ignore = true;
            JournalOnly_Gemini2Poco_Ignore = true;
            DeleteFiles_Gemini2Poco_Ignore = true;
            WriteBody_Gemini2Poco_Ignore = true;
            WriteBodyExcerpt_Gemini2Poco_Ignore = true;
            WriteBodyMajor_Gemini2Poco_Ignore = true;
            WriteMail_Gemini2Poco_Ignore = true;
            BEWriteInfoXml_Gemini2Poco_Ignore = true;
            WriteTnefMail_Gemini2Poco_Ignore = true;
        }

        /// <summary>
        /// The Poco2Gemini flags gate only ExportToGeminiObject and are separate from the
        /// Gemini2Poco flags, so reading and writing of one setting can be blocked independently.
        /// </summary>
        [JsonIgnore]
        protected bool WriteTnefXml_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool SkipAllJobs_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool WriteAttachments_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool JournalOnly_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool DeleteFiles_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool WriteBody_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool WriteBodyExcerpt_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool WriteBodyMajor_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool WriteMail_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool BEWriteInfoXml_Poco2Gemini_Ignore { get; set; }

        [JsonIgnore]
        protected bool WriteTnefMail_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// After this call ExportToGeminiObject copies none of the settings, while
        /// ExportReferencedObjects still writes the related objects wherever export entries exist.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            WriteTnefXml_Poco2Gemini_Ignore = true;
            SkipAllJobs_Poco2Gemini_Ignore = true;
            WriteAttachments_Poco2Gemini_Ignore = true;
            JournalOnly_Poco2Gemini_Ignore = true;
            DeleteFiles_Poco2Gemini_Ignore = true;
            WriteBody_Poco2Gemini_Ignore = true;
            WriteBodyExcerpt_Poco2Gemini_Ignore = true;
            WriteBodyMajor_Poco2Gemini_Ignore = true;
            WriteMail_Poco2Gemini_Ignore = true;
            BEWriteInfoXml_Poco2Gemini_Ignore = true;
            WriteTnefMail_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// Every member is optional, so creation is always allowed and no message is returned.
        /// </summary>
        override public bool CanCreate(out string msg)
        {
            msg = null;

            return true;
        }

        // Not to be called directly
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            TC.BridgeConfiguration data = (TC.BridgeConfiguration)e;

            base.FillAutomatically(e, noid);

            // Deliberately suppress embedded options

            if (!WriteTnefXml_Gemini2Poco_Ignore)
                WriteTnefXml = data.WriteTnefXml;

            // Like the line above, each setting takes the entity's value, null included, unless
            // its Gemini2Poco flag is set, in which case the field keeps its current value.
            if (!SkipAllJobs_Gemini2Poco_Ignore)
                SkipAllJobs = data.SkipAllJobs;

            if (!WriteAttachments_Gemini2Poco_Ignore)
                WriteAttachments = data.WriteAttachments;

            if (!JournalOnly_Gemini2Poco_Ignore)
                JournalOnly = data.JournalOnly;

            if (!DeleteFiles_Gemini2Poco_Ignore)
                DeleteFiles = data.DeleteFiles;

            if (!WriteBody_Gemini2Poco_Ignore)
                WriteBody = data.WriteBody;

            if (!WriteBodyExcerpt_Gemini2Poco_Ignore)
                WriteBodyExcerpt = data.WriteBodyExcerpt;

            if (!WriteBodyMajor_Gemini2Poco_Ignore)
                WriteBodyMajor = data.WriteBodyMajor;

            if (!WriteMail_Gemini2Poco_Ignore)
                WriteMail = data.WriteMail;

            if (!BEWriteInfoXml_Gemini2Poco_Ignore)
                BEWriteInfoXml = data.BEWriteInfoXml;

            if (!WriteTnefMail_Gemini2Poco_Ignore)
                WriteTnefMail = data.WriteTnefMail;

            // Referenced object MailExportData
            if (ImportReferenceHandling.ContainsKey(TC.BridgeConfiguration.MemberSchema.MailExportData))
            {
                TC.MailExport mailexportdataGobject = data.MailExportData;
                if (mailexportdataGobject != null)
                {
                    // With the constructor's default, importInfo is non-null here, so a new
                    // MailExport is filled embedded and MailExportData_Ref stays null. Nothing is
                    // set when the entity has no MailExport.
                    ImportInfo importInfo = ImportReferenceHandling[TC.BridgeConfiguration.MemberSchema.MailExportData];

                    if (importInfo == null)
                    {
                        MailExportData_Ref = new MailExport.ReferenceObject();
                        MailExportData_Ref.Fill(mailexportdataGobject);
                    }
                    else
                    {
                        MailExportData = new MailExport();
                        MailExportData.FillEmbedded(mailexportdataGobject, noid, importInfo);
                    }
                }
            }

            // Foreign key object Location
            if (ImportReferenceHandling.ContainsKey(TC.BridgeConfiguration.MemberSchema.Location))
            {
                // The entity exposes the location as FileSystemLocation; it is stored here in the
                // more general LocationBase field or its reference object.
                FileSystemLocation locationGobject = data.Location;
                if (locationGobject != null)
                {
                    ImportInfo importInfo = ImportReferenceHandling[TC.BridgeConfiguration.MemberSchema.Location];

                    // Suppress embedded objects as they are only readonly anyway
                    if (importInfo == null)
                    {
                        Location_Ref = new LocationBase.ReferenceObject();
                        Location_Ref.Fill(locationGobject);
                    }
                    else
                    {
                        Location = new LocationBase();
                        Location.FillEmbedded(locationGobject, noid, importInfo);
                    }
                }
            }
        }

        // Called at the end of SellenorDBEntityTC.GetFromContext
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            // referenced object MailExportData
            if (ImportReferenceHandling.ContainsKey(TC.BridgeConfiguration.MemberSchema.MailExportData))
            {
                // Reference exists
                if (ImportReferenceHandling[TC.BridgeConfiguration.MemberSchema.MailExportData] != null)
                    MailExportData?.Protect(dataProtector);
            }
            else
                if (ExportReferenceHandling.ContainsKey(TC.BridgeConfiguration.MemberSchema.MailExportData))
                {
                    // Export as containment
                    if (ExportReferenceHandling[TC.BridgeConfiguration.MemberSchema.MailExportData] != null)
                        MailExportData?.Protect(dataProtector);
                }

            // Foreign key object Location
            if (ImportReferenceHandling.ContainsKey(TC.BridgeConfiguration.MemberSchema.Location))
            {
                // Same rule as for MailExportData: only an embedded Location is protected, and
                // once the import key exists the export entry is not consulted.
                if (ImportReferenceHandling[TC.BridgeConfiguration.MemberSchema.Location] != null)
                    Location?.Protect(dataProtector);
            }
            else
                if (ExportReferenceHandling.ContainsKey(TC.BridgeConfiguration.MemberSchema.Location))
                {
                    if (ExportReferenceHandling[TC.BridgeConfiguration.MemberSchema.Location] != null)
                        Location?.Protect(dataProtector);
                }
        }

        // Called at the start of SellenorDBEntityTC.UpdateInContext and SellenorDBEntityTC.InsertIntoContext
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            // referenced object MailExportData
            if (ImportReferenceHandling.ContainsKey(TC.BridgeConfiguration.MemberSchema.MailExportData))
            {
                // Reference exists
                if (ImportReferenceHandling[TC.BridgeConfiguration.MemberSchema.MailExportData] != null)
                    MailExportData?.Unprotect(dataProtector);
            }
            else
                if (ExportReferenceHandling.ContainsKey(TC.BridgeConfiguration.MemberSchema.MailExportData))
                {
                    // Export as containment
                    if (ExportReferenceHandling[TC.BridgeConfiguration.MemberSchema.MailExportData] != null)
                        MailExportData?.Unprotect(dataProtector);
                }

            // Foreign key object Location
            if (ImportReferenceHandling.ContainsKey(TC.BridgeConfiguration.MemberSchema.Location))
            {
                // Mirrors the selection rules of ProtectAutomatically for both members, so with
                // the constructor's entries an embedded MailExportData is unprotected before
                // insert or update.
                if (ImportReferenceHandling[TC.BridgeConfiguration.MemberSchema.Location] != null)
                    Location?.Unprotect(dataProtector);
            }
            else
                if (ExportReferenceHandling.ContainsKey(TC.BridgeConfiguration.MemberSchema.Location))
                {
                    if (ExportReferenceHandling[TC.BridgeConfiguration.MemberSchema.Location] != null)
                        Location?.Unprotect(dataProtector);
                }
        }

        // Not to be called directly
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            // The base export runs first on the same entity, then the type's own settings are
            // copied onto it.
            TC.BridgeConfiguration obj = (TC.BridgeConfiguration)entity;

            base.ExportToGeminiObject(obj);

            // A setting is written only when it is set and not blocked, so the cast cannot meet a
            // null. A null setting leaves the entity's current value in place; for example, an
            // object with only SkipAllJobs set changes just that one column.
            if (!WriteTnefXml_Poco2Gemini_Ignore && WriteTnefXml != null)
                obj.WriteTnefXml = (bool)WriteTnefXml;

            if (!SkipAllJobs_Poco2Gemini_Ignore && SkipAllJobs != null)
                obj.SkipAllJobs = (bool)SkipAllJobs;

            if (!WriteAttachments_Poco2Gemini_Ignore && WriteAttachments != null)
                obj.WriteAttachments = (bool)WriteAttachments;

            if (!JournalOnly_Poco2Gemini_Ignore && JournalOnly != null)
                obj.JournalOnly = (bool)JournalOnly;

            if (!DeleteFiles_Poco2Gemini_Ignore && DeleteFiles != null)
                obj.DeleteFiles = (bool)DeleteFiles;

            if (!WriteBody_Poco2Gemini_Ignore && WriteBody != null)
                obj.WriteBody = (bool)WriteBody;

            if (!WriteBodyExcerpt_Poco2Gemini_Ignore && WriteBodyExcerpt != null)
                obj.WriteBodyExcerpt = (bool)WriteBodyExcerpt;

            if (!WriteBodyMajor_Poco2Gemini_Ignore && WriteBodyMajor != null)
                obj.WriteBodyMajor = (bool)WriteBodyMajor;

            if (!WriteMail_Poco2Gemini_Ignore && WriteMail != null)
                obj.WriteMail = (bool)WriteMail;

            if (!BEWriteInfoXml_Poco2Gemini_Ignore && BEWriteInfoXml != null)
                obj.BEWriteInfoXml = (bool)BEWriteInfoXml;

            // Same null rule as the bools, with a long cast for the numeric setting.
            if (!WriteTnefMail_Poco2Gemini_Ignore && WriteTnefMail != null)
                obj.WriteTnefMail = (long)WriteTnefMail;
        }

        // Called by ExportToGeminiObject indirectly to avoid infinite recursions upon
        // two way relations.
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.BridgeConfiguration data = (TC.BridgeConfiguration)entity;

            base.ExportReferencedObjects(ctx, data);

            // Referenced object MailExportData
            if (ExportReferenceHandling.ContainsKey(TC.BridgeConfiguration.MemberSchema.MailExportData))
            {
                // Under the constructor's containment entry, a non-null MailExportData is written
                // as a contained object and logged with the entry's LogAsReference flag. If
                // MailExportData is null nothing is written here, even when MailExportData_Ref is
                // set, because the reference branch is taken only for a null entry.
                ExportInfo exportInfo = ExportReferenceHandling[TC.BridgeConfiguration.MemberSchema.MailExportData];
                if (exportInfo != null)
                {
                    // Real creation
                    if (MailExportData != null)
                    {
                        Services.SetChangeLogObject(this, TC.BridgeConfiguration.MemberSchema.MailExportData,
                                MailExportData, exportInfo.LogAsReference);

                        Services.SetSingleObject<MailExport, TC.MailExport>(ctx, MailExportData, data, TC.BridgeConfiguration.MemberSchema.MailExportData,
                                IsCreating(data), exportInfo);
                    }
                    // else: container doesn't exist: ignore
                }
                else
                {
                    // Reference branch: only a link to an existing MailExport is set from
                    // MailExportData_Ref, and the change log records a reference; a null
                    // MailExportData_Ref leaves the relation untouched.
                    if (MailExportData_Ref != null)
                    {
                        Services.SetChangeLogReference(this, TC.BridgeConfiguration.MemberSchema.MailExportData, MailExportData_Ref);
                        Services.SetSingleReference<MailExport.ReferenceObject, TC.MailExport>(ctx, MailExportData_Ref, data, TC.BridgeConfiguration.MemberSchema.MailExportData);
                    }
                    // else: reference doesn't exist: ignore
                }
            }

            // Foreign key object Location
            if (ExportReferenceHandling.ContainsKey(TC.BridgeConfiguration.MemberSchema.Location))
            {
                // Location follows the same branching, with FileSystemLocation as the entity type
                // handed to SetSingleObject and SetSingleReference; without an export entry for
                // Location, neither Location nor Location_Ref is written.
                ExportInfo exportInfo = ExportReferenceHandling[TC.BridgeConfiguration.MemberSchema.Location];
                if (exportInfo != null)
                {
                    // Real creation
                    if (Location != null)
                    {
                        Services.SetChangeLogObject(this, TC.BridgeConfiguration.MemberSchema.Location,
                                Location, exportInfo.LogAsReference);

                        Services.SetSingleObject<LocationBase, FileSystemLocation>(ctx, Location, data, TC.BridgeConfiguration.MemberSchema.Location,
                                IsCreating(data), exportInfo);
                    }
                    // else: container doesn't exist: ignore
                }
                else
                {
                    if (Location_Ref != null)
                    {
                        Services.SetChangeLogReference(this, TC.BridgeConfiguration.MemberSchema.Location, Location_Ref);
                        Services.SetSingleReference<LocationBase.ReferenceObject, FileSystemLocation>(ctx, Location_Ref, data, TC.BridgeConfiguration.MemberSchema.Location);
                    }
                    // else: reference doesn't exist: ignore
                }
            }
        }

        // Class to represent the referenced part of this class
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// Only the base fill runs; the cast throws InvalidCastException for any entity other
            /// than TC.BridgeConfiguration.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                TC.BridgeConfiguration data = (TC.BridgeConfiguration)e;

                base.FillAutomatically(data);
            }
        }
    }
}

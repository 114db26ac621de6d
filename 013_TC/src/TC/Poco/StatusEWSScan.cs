/*
 * Maps a scan-status record between a Gemini database entity and a JSON-serializable POCO, in both
 * directions. FillAutomatically copies entity values into the POCO fields, and
 * ExportToGeminiObject copies them back. Per-field ignore flags can switch off either direction
 * for any scalar field. The Server link is handled only through the ImportReferenceHandling and
 * ExportReferenceHandling maps: a null map value means a reference (Server_Ref), and a non-null
 * value means an embedded copy (Server). Protect and Unprotect reach only that embedded copy.
 */
namespace TC.Poco
{
    using System;
    using TC;
    using Gemini = MelvoRa.Gemini;
    using SellenorPoco = MelvoRa.Gemini.Poco;
    using Newtonsoft.Json;
    
    /// <summary>
    /// POCO for a scan status; the base class supplies the reference-handling maps, Services and
    /// IsCreating used below.
    /// </summary>
    public class StatusEWSScan : SellenorDBEntityTC
    {
        /// <summary>
        /// Every data field is nullable and omitted from the JSON when null, so a partial object
        /// serializes only the values it holds.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public DateTime? LastScanStart;

        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public DateTime? LastScanEnd;

        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public long? DBCount;

        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public long? AffectedCount;

        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public bool? LastScanInterrupted;

        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public string? Status;

        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public DateTime? NextScan;

        /// <summary>
        /// Only one of Server and Server_Ref is filled by FillAutomatically: Server when the import
        /// info is non-null, Server_Ref when it is null.
        /// </summary>
        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public StatusServer? Server;

        [JsonProperty(NullValueHandling=NullValueHandling.Ignore)]
        public StatusServer.ReferenceObject? Server_Ref;

        /// <summary>
        /// Copies the entity into this POCO: base fields first, then each scalar field whose
        /// Gemini2Poco flag is clear, then the Server link if the import map names it.
        /// </summary>
        protected override void FillAutomatically(Gemini.SellenorDBEntity e, bool noid)
        {
            // The cast throws InvalidCastException if a different entity type is passed in.
            TC.StatusEWSScan entity=(TC.StatusEWSScan)e;
            base.FillAutomatically(entity, noid);
            // Date fields go through ConvertSellenorDateTime; the numeric, boolean and string
            // fields are assigned directly.
            if (!LastScanStart_Gemini2Poco_Ignore)
                LastScanStart = SellenorPoco.PocoEntity.ConvertSellenorDateTime(entity.LastScanStart);
            if (!LastScanEnd_Gemini2Poco_Ignore)
                LastScanEnd = SellenorPoco.PocoEntity.ConvertSellenorDateTime(entity.LastScanEnd);
            if (!DBCount_Gemini2Poco_Ignore)
                DBCount = entity.DBCount;
            if (!AffectedCount_Gemini2Poco_Ignore)
                AffectedCount = entity.AffectedCount;
            if (!LastScanInterrupted_Gemini2Poco_Ignore)
                LastScanInterrupted = entity.LastScanInterrupted;
            if (!Status_Gemini2Poco_Ignore)
                Status = entity.Status;
            if (!NextScan_Gemini2Poco_Ignore)
                NextScan = SellenorPoco.PocoEntity.ConvertSellenorDateTime(entity.NextScan);
            // Without a Server key in ImportReferenceHandling, neither Server nor Server_Ref is
            // touched, so earlier values stay in place.
            if (ImportReferenceHandling.ContainsKey(TC.StatusEWSScan.MemberSchema.Server))
            {
                TC.StatusServer? target=entity.Server;
                if (target is not null)
                {
                    // The map value picks the form. For example, a key mapped to null with a
                    // non-null entity.Server fills Server_Ref and leaves Server as it was.
                    SellenorPoco.ImportInfo? info = ImportReferenceHandling[TC.StatusEWSScan.MemberSchema.Server];
                    if (info is null)
                    {
                        Server_Ref = new();
                        Server_Ref.Fill(target);
                    }
                    else
                    {
                        Server = new();
                        Server.FillEmbedded(target, noid, info);
                    }
                }
            }
        }

        /// <summary>
        /// Only the embedded Server is protected, and only when its handling info is non-null;
        /// Server_Ref is never passed to the protector.
        /// </summary>
        protected override void ProtectAutomatically(SellenorPoco.IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(TC.StatusEWSScan.MemberSchema.Server))
            {
                if (ImportReferenceHandling[TC.StatusEWSScan.MemberSchema.Server] != null)
                    Server?.Protect(dataProtector);
            }
            else
            {
                // The export map is consulted only when the import map has no Server key at all;
                // an import key with a null value ends the check.
                if (ExportReferenceHandling.ContainsKey(TC.StatusEWSScan.MemberSchema.Server))
                {
                    if (ExportReferenceHandling[TC.StatusEWSScan.MemberSchema.Server] != null)
                        Server?.Protect(dataProtector);
                }
            }
        }

        /// <summary>
        /// Mirrors ProtectAutomatically with the same key and null checks, so the same Server
        /// object is unprotected.
        /// </summary>
        protected override void UnprotectAutomatically(SellenorPoco.IDataProtector dataProtector)
        {
            if (ImportReferenceHandling.ContainsKey(TC.StatusEWSScan.MemberSchema.Server))
            {
                if (ImportReferenceHandling[TC.StatusEWSScan.MemberSchema.Server] != null)
                    Server?.Unprotect(dataProtector);
            }
            else
            {
                if (ExportReferenceHandling.ContainsKey(TC.StatusEWSScan.MemberSchema.Server))
                {
                    if (ExportReferenceHandling[TC.StatusEWSScan.MemberSchema.Server] != null)
                        Server?.Unprotect(dataProtector);
                }
            }
        }

        #region ConversionFlags GEMINI => POCO
        /// <summary>
        /// These flags are excluded from JSON and all start false, so every scalar field is copied
        /// until a flag is set.
        /// </summary>
        [JsonIgnore]
        protected bool LastScanStart_Gemini2Poco_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool LastScanEnd_Gemini2Poco_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool DBCount_Gemini2Poco_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool AffectedCount_Gemini2Poco_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool LastScanInterrupted_Gemini2Poco_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool Status_Gemini2Poco_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool NextScan_Gemini2Poco_Ignore { get; set; } = false;

        /// <summary>
        /// Sets every import flag at once; a derived class can then clear single flags to copy only
        /// chosen fields. The Server link has no flag here.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            LastScanStart_Gemini2Poco_Ignore = true;
            LastScanEnd_Gemini2Poco_Ignore = true;
            DBCount_Gemini2Poco_Ignore = true;
            AffectedCount_Gemini2Poco_Ignore = true;
            LastScanInterrupted_Gemini2Poco_Ignore = true;
            Status_Gemini2Poco_Ignore = true;
            NextScan_Gemini2Poco_Ignore = true;
        }
        #endregion

        #region ConversionFlags POCO => GEMINI
        /// <summary>
        /// Export-side flags, checked by ExportToGeminiObject in the same field order.
        /// </summary>
        [JsonIgnore]
        protected bool LastScanStart_Poco2Gemini_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool LastScanEnd_Poco2Gemini_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool DBCount_Poco2Gemini_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool AffectedCount_Poco2Gemini_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool LastScanInterrupted_Poco2Gemini_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool Status_Poco2Gemini_Ignore { get; set; } = false;

        [JsonIgnore]
        protected bool NextScan_Poco2Gemini_Ignore { get; set; } = false;

        /// <summary>
        /// Turns off every scalar export; Server export still depends on ExportReferenceHandling
        /// alone.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            LastScanStart_Poco2Gemini_Ignore = true;
            LastScanEnd_Poco2Gemini_Ignore = true;
            DBCount_Poco2Gemini_Ignore = true;
            AffectedCount_Poco2Gemini_Ignore = true;
            LastScanInterrupted_Poco2Gemini_Ignore = true;
            Status_Poco2Gemini_Ignore = true;
            NextScan_Poco2Gemini_Ignore = true;
        }
        #endregion

        /// <summary>
        /// Writes POCO values onto the entity after the base fields. A field is written only when
        /// its flag is clear and its value is non-null.
        /// </summary>
        public override void ExportToGeminiObject(Gemini.SellenorDBEntity entity)
        {
            TC.StatusEWSScan obj=(TC.StatusEWSScan)entity;
            base.ExportToGeminiObject(obj);
            if (!LastScanStart_Poco2Gemini_Ignore)
            {
                // A null POCO value leaves the entity's current value unchanged, so export cannot
                // clear a field.
                if (LastScanStart is not null)
                    obj.LastScanStart = SellenorPoco.PocoEntity.ConvertSellenorDateTime(LastScanStart.Value);
            }
            if (!LastScanEnd_Poco2Gemini_Ignore)
            {
                if (LastScanEnd is not null)
                    obj.LastScanEnd = SellenorPoco.PocoEntity.ConvertSellenorDateTime(LastScanEnd.Value);
            }
            if (!DBCount_Poco2Gemini_Ignore)
            {
                if (DBCount is not null)
                    obj.DBCount = DBCount.Value;
            }
            if (!AffectedCount_Poco2Gemini_Ignore)
            {
                if (AffectedCount is not null)
                    obj.AffectedCount = AffectedCount.Value;
            }
            if (!LastScanInterrupted_Poco2Gemini_Ignore)
            {
                if (LastScanInterrupted is not null)
                    obj.LastScanInterrupted = LastScanInterrupted.Value;
            }
            if (!Status_Poco2Gemini_Ignore)
            {
                if (Status is not null)
                    obj.Status = Status;
            }
            if (!NextScan_Poco2Gemini_Ignore)
            {
                if (NextScan is not null)
                    obj.NextScan = SellenorPoco.PocoEntity.ConvertSellenorDateTime(NextScan.Value);
            }
        }

        /// <summary>
        /// Applies the Server link to the entity, and only when ExportReferenceHandling has a
        /// Server key.
        /// </summary>
        public override void ExportReferencedObjects(Gemini.SellenorDBContext ctx, Gemini.SellenorDBEntity entity)
        {
            TC.StatusEWSScan obj=(TC.StatusEWSScan)entity;
            base.ExportReferencedObjects(ctx, obj);
            // A non-null ExportInfo exports the embedded Server object. A null one exports only
            // Server_Ref, so Server is ignored in that case.
            if (ExportReferenceHandling.ContainsKey(TC.StatusEWSScan.MemberSchema.Server))
            {
                SellenorPoco.ExportInfo? exportInfo=ExportReferenceHandling[TC.StatusEWSScan.MemberSchema.Server];
                if (exportInfo is not null)
                {
                    if (Server is not null)
                    {
                        // The change-log entry is recorded before the object is applied.
                        // IsCreating(obj) and exportInfo are passed on to SetSingleObject.
                        Services.SetChangeLogObject(this, TC.StatusEWSScan.MemberSchema.Server, Server, exportInfo.LogAsReference);
                        Services.SetSingleObject<StatusServer, TC.StatusServer>(ctx, Server, obj, TC.StatusEWSScan.MemberSchema.Server, IsCreating(obj), exportInfo);
                    }
                }
                else
                {
                    // If the chosen field is null, nothing is written or logged for Server.
                    if (Server_Ref is not null)
                    {
                        Services.SetChangeLogReference(this, TC.StatusEWSScan.MemberSchema.Server, Server_Ref);
                        Services.SetSingleReference<StatusServer.ReferenceObject, TC.StatusServer>(ctx, Server_Ref, obj, TC.StatusEWSScan.MemberSchema.Server);
                    }
                }
            }
        }

        /// <summary>
        /// Reference form of a scan status. It adds nothing to SellenorDBEntityTC.ReferenceObject beyond
        /// the type check made by the cast.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(Gemini.SellenorDBEntity e)
            {
                TC.StatusEWSScan entity=(TC.StatusEWSScan)e;
                base.FillAutomatically(entity);
            }
        }
    }
}

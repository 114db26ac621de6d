/*
 * Converts between the stored scan-result entity `TC.EWSScanResult` and a JSON-serializable form
 * of it, in both directions. `FillAutomatically` copies the scalar fields out of the entity,
 * converting times and duration. For the related members `Configuration`, `Engines` and `Servers`,
 * it builds either lightweight reference objects or embedded full copies, depending on the entries
 * in `ImportReferenceHandling`. `ExportToGeminiObject` writes non-null scalars back onto an
 * entity, and `ExportReferencedObjects` writes the related members back through `Services`, driven
 * by `ExportReferenceHandling`. `ProtectAutomatically` and `UnprotectAutomatically` pass a data
 * protector down to embedded related objects, and per-field ignore flags can switch off each
 * scalar in either direction.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MemberSchema = TC.EWSScanResult.MemberSchema;

namespace TC.Poco
{
    using OBDALIA.Poco;
    /// <summary>
    /// Every public field is nullable and is dropped from JSON when null, so null means "not set"
    /// here; on export a null field leaves the entity's value untouched rather than clearing it.
    /// </summary>
    public class EWSScanResult : SellenorDBEntityTC
    {
        /// <summary>
        /// Anzahl in der Datenbank vorhandener Datenbanken .
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)] public Int64? DatabaseCount = null;
        /// <summary>
        /// In der Datenbank vorhandene verbleibende Anzahl von Datenbanken für die Prüfung .
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)] public Int64? DatabaseRemainingCount = null;
        /// <summary>
        /// Name des Jobs, der das Objekt erzeugt hat.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)] public String JobName = null;
        /// <summary>
        /// Gesetzter Scanner-Tag, den eine als Scanner aktivierte Instanz im Vorfeld der Scanprozesse erhalten hat.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)] public String ScannerTag = null;
        /// <summary>
        /// Liste der im Scanner-Tag enthaltenen Server. (Serverhash)
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)] public String ScannerHash = null;
        /// <summary>
        /// Anzahl betroffener Datenbanken zum Zeitpunkt der Ausführung.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)] public Int64? AffectedCount = null;
        /// <summary>
        /// Anzhal der aufgetretenen Fehler während der Ausführung.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)] public Int64? ErrorCount = null;
        /// <summary>
        /// Zeitstempel für den Start des Job-Prozesses - NULL ist hier nicht definiert und z. B. vor dem ersten Lauf nicht angegeben.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)] public DateTime? ScanStartTime = null;
        /// <summary>
        /// Zeitstempel für das Ende eines Job-Prozesses - NULL ist hier nicht definiert und z. B. vor dem ersten Lauf nicht angegeben.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)] public DateTime? ScanEndTime = null;
        /// <summary>
        /// Dauer eines Prozesses in normalisierten Milisekunden - NULL ist hier nicht definiert und z. B. vor dem ersten Lauf nicht angegeben.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)] public String ScanDuration = null;
        /// <summary>
        /// Liefert JA zurück, falls der Job über den CanceToken beendet wurde.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)] public Boolean? ScanStopForced = null;
        /// <summary>
        /// Liefert JA zurück, falls der Job über individuelle Auswahl von Engines/Servers und Jobs manuell angestoßen wurde.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)] public Boolean? IsManualScan = null;
        /// <summary>
        /// Referenz auf Job-ID zur Definition im Job-Feld.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)] public Int64? JobID = null;
        
        /// <summary>
        /// Configuration and Configuration_Ref form a pair: FillAutomatically fills at most one of
        /// them, the embedded copy when the import info for the member is non-null and the
        /// reference when it is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)] public EWSScanConfiguration Configuration = null;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)] public EWSScanConfiguration.ReferenceObject Configuration_Ref = null;
        /// <summary>
        /// Same pairing as Configuration, but for a collection: Engines holds embedded copies and
        /// Engines_Ref holds references, and an empty source collection leaves both null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)] public List<StatusEngine> Engines = null;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)] public List<StatusEngine.ReferenceObject> Engines_Ref = null;
        /// <summary>
        /// Same pairing for the server entries: Servers holds embedded copies, Servers_Ref holds
        /// references, and only one of the two is filled by an import.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)] public List<EWSScanResultServer> Servers = null;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)] public List<EWSScanResultServer.ReferenceObject> Servers_Ref = null;
        
        /// <summary>
        /// Fills this object from a stored entity; noid and the per-member ImportInfo are handed on
        /// unchanged to every embedded child, so nested objects are filled under the same settings.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, Boolean noid)
        {
            // The cast requires the entity to be a TC.EWSScanResult; any other entity type throws
            // an InvalidCastException before anything is copied.
            TC.EWSScanResult tEntity = (TC.EWSScanResult)e;
            
            base.FillAutomatically(tEntity, noid);

            // Each scalar is copied unless its Gemini2Poco ignore flag is set; the flags start
            // false, so by default all thirteen are copied, and a skipped field keeps whatever
            // value this object already had.
            if (!DatabaseCount_Gemini2Poco_Ignore) this.DatabaseCount = tEntity.DatabaseCount;
            if (!DatabaseRemainingCount_Gemini2Poco_Ignore) this.DatabaseRemainingCount = tEntity.DatabaseRemainingCount;
            if (!JobName_Gemini2Poco_Ignore) this.JobName = tEntity.JobName;
            if (!ScannerTag_Gemini2Poco_Ignore) this.ScannerTag = tEntity.ScannerTag;
            if (!ScannerHash_Gemini2Poco_Ignore) this.ScannerHash = tEntity.ScannerHash;
            if (!AffectedCount_Gemini2Poco_Ignore) this.AffectedCount = tEntity.AffectedCount;
            if (!ErrorCount_Gemini2Poco_Ignore) this.ErrorCount = tEntity.ErrorCount;
            // Both timestamps and the duration pass through PocoEntity converters instead of a
            // plain copy; the duration becomes a string here, which ExportToGeminiObject turns
            // back.
            if (!ScanStartTime_Gemini2Poco_Ignore) this.ScanStartTime = PocoEntity.ConvertSellenorDateTime(tEntity.ScanStartTime);
            if (!ScanEndTime_Gemini2Poco_Ignore) this.ScanEndTime = PocoEntity.ConvertSellenorDateTime(tEntity.ScanEndTime);
            if (!ScanDuration_Gemini2Poco_Ignore) this.ScanDuration = PocoEntity.ConvertSellenorDuration(tEntity.ScanDuration);
            if (!ScanStopForced_Gemini2Poco_Ignore) this.ScanStopForced = tEntity.ScanStopForced;
            if (!IsManualScan_Gemini2Poco_Ignore) this.IsManualScan = tEntity.IsManualScan;
            if (!JobID_Gemini2Poco_Ignore) this.JobID = tEntity.JobID;

            // The key decides whether the member is imported at all: if it is absent, neither
            // Configuration nor Configuration_Ref is set; if it is present, its value chooses
            // reference (null) or embedded copy (non-null).
            if (this.ImportReferenceHandling.ContainsKey(MemberSchema.Configuration))
            {
                TC.EWSScanConfiguration tMemberObject = tEntity.Configuration;
                // A missing configuration on the entity leaves both fields null, so the JSON
                // output has no configuration entry at all.
                if (tMemberObject != null)
                {
                    ImportInfo tIInfo = this.ImportReferenceHandling[MemberSchema.Configuration];
                    if (tIInfo == null)
                    {
                        this.Configuration_Ref = new EWSScanConfiguration.ReferenceObject();
                        this.Configuration_Ref.Fill(tMemberObject);
                    }
                    else
                    {
                        this.Configuration = new EWSScanConfiguration();
                        this.Configuration.FillEmbedded(tMemberObject, noid, tIInfo);
                    }
                }
            }
            if (this.ImportReferenceHandling.ContainsKey(MemberSchema.Engines))
            {
                SellenorDBCollection<TC.StatusEngine> tMemberObject = tEntity.Engines;
                // Only a non-empty collection produces a list; with zero engines both Engines and
                // Engines_Ref stay null instead of becoming empty lists, and JSON omits them.
                if (tMemberObject.Count > 0)
                {
                    ImportInfo tIInfo = this.ImportReferenceHandling[MemberSchema.Engines];
                    // Null import info means reference mode: for example, two engines on the
                    // entity give an Engines_Ref list with two entries, and Engines stays null.
                    if (tIInfo == null)
                    {
                        this.Engines_Ref = new List<StatusEngine.ReferenceObject>();
                        foreach (TC.StatusEngine tRef in tMemberObject)
                        {
                            StatusEngine.ReferenceObject tRefObj = new StatusEngine.ReferenceObject();
                            tRefObj.Fill(tRef);
                            this.Engines_Ref.Add(tRefObj);
                        }
                    }
                    else
                    {
                        // Embedded mode builds one full StatusEngine per source element, in
                        // enumeration order, each filled with the same noid and ImportInfo as this
                        // object.
                        this.Engines = new List<StatusEngine>();
                        foreach (TC.StatusEngine tRef in tMemberObject)
                        {
                            StatusEngine tRefObj = new StatusEngine();
                            tRefObj.FillEmbedded(tRef, noid, tIInfo);
                            this.Engines.Add(tRefObj);
                        }
                    }
                }
            }
            // Servers follow the same three-way rule as Engines: no key means skip, a null info
            // means references, and a non-null info means embedded copies, with an empty
            // collection yielding nothing.
            if (this.ImportReferenceHandling.ContainsKey(MemberSchema.Servers))
            {
                SellenorDBCollection<TC.EWSScanResultServer> tMemberObject = tEntity.Servers;
                if (tMemberObject.Count > 0)
                {
                    ImportInfo tIInfo = this.ImportReferenceHandling[MemberSchema.Servers];
                    if (tIInfo == null)
                    {
                        this.Servers_Ref = new List<EWSScanResultServer.ReferenceObject>();
                        foreach (TC.EWSScanResultServer tRef in tMemberObject)
                        {
                            EWSScanResultServer.ReferenceObject tRefObj = new EWSScanResultServer.ReferenceObject();
                            tRefObj.Fill(tRef);
                            this.Servers_Ref.Add(tRefObj);
                        }
                    }
                    else
                    {
                        this.Servers = new List<EWSScanResultServer>();
                        foreach (TC.EWSScanResultServer tRef in tMemberObject)
                        {
                            EWSScanResultServer tRefObj = new EWSScanResultServer();
                            tRefObj.FillEmbedded(tRef, noid, tIInfo);
                            this.Servers.Add(tRefObj);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the data protector to embedded children only; references are never touched, and
        /// a member counts as embedded when its handling entry has non-null info.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            // The import map is checked first and wins: if Configuration is a key there with null
            // info, the export map is not consulted even when it holds non-null info for the same
            // member.
            if (this.ImportReferenceHandling.ContainsKey(MemberSchema.Configuration))
            {
                if (this.ImportReferenceHandling[MemberSchema.Configuration] != null)
                {
                    EWSScanConfiguration tMemberObject = this.Configuration;
                    if (tMemberObject != null)
                    {
                        tMemberObject.Protect(dataProtector);
                    }
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(MemberSchema.Configuration))
            {
                if (this.ExportReferenceHandling[MemberSchema.Configuration] != null)
                {
                    EWSScanConfiguration tMemberObject = this.Configuration;
                    if (tMemberObject != null)
                    {
                        tMemberObject.Protect(dataProtector);
                    }
                }
            }
            // A null Engines list skips the whole block, and null elements inside the list are
            // skipped one by one instead of being passed to Protect.
            if (this.Engines != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(MemberSchema.Engines))
                {
                    if (this.ImportReferenceHandling[MemberSchema.Engines] != null)
                    {
                        foreach (StatusEngine tMemberObject in this.Engines)
                        {
                            if (tMemberObject != null)
                            {
                                tMemberObject.Protect(dataProtector);
                            }
                        }
                    }
                }
                else if (this.ExportReferenceHandling.ContainsKey(MemberSchema.Engines))
                {
                    if (this.ExportReferenceHandling[MemberSchema.Engines] != null)
                    {
                        foreach (StatusEngine tMemberObject in this.Engines)
                        {
                            if (tMemberObject != null)
                            {
                                tMemberObject.Protect(dataProtector);
                            }
                        }
                    }
                }
            }
            // Servers use the same import-before-export precedence and the same null guards as
            // Engines.
            if (this.Servers != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(MemberSchema.Servers))
                {
                    if (this.ImportReferenceHandling[MemberSchema.Servers] != null)
                    {
                        foreach (EWSScanResultServer tMemberObject in this.Servers)
                        {
                            if (tMemberObject != null)
                            {
                                tMemberObject.Protect(dataProtector);
                            }
                        }
                    }
                }
                else if (this.ExportReferenceHandling.ContainsKey(MemberSchema.Servers))
                {
                    if (this.ExportReferenceHandling[MemberSchema.Servers] != null)
                    {
                        foreach (EWSScanResultServer tMemberObject in this.Servers)
                        {
                            if (tMemberObject != null)
                            {
                                tMemberObject.Protect(dataProtector);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors ProtectAutomatically exactly, with the same map precedence and the same null
        /// guards, so the children protected by one call are the children unprotected by the other.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (this.ImportReferenceHandling.ContainsKey(MemberSchema.Configuration))
            {
                if (this.ImportReferenceHandling[MemberSchema.Configuration] != null)
                {
                    EWSScanConfiguration tMemberObject = this.Configuration;
                    if (tMemberObject != null)
                    {
                        tMemberObject.Unprotect(dataProtector);
                    }
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(MemberSchema.Configuration))
            {
                if (this.ExportReferenceHandling[MemberSchema.Configuration] != null)
                {
                    EWSScanConfiguration tMemberObject = this.Configuration;
                    if (tMemberObject != null)
                    {
                        tMemberObject.Unprotect(dataProtector);
                    }
                }
            }
            // Engines are unprotected under the same conditions under which ProtectAutomatically
            // protected them.
            if (this.Engines != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(MemberSchema.Engines))
                {
                    if (this.ImportReferenceHandling[MemberSchema.Engines] != null)
                    {
                        foreach (StatusEngine tMemberObject in this.Engines)
                        {
                            if (tMemberObject != null)
                            {
                                tMemberObject.Unprotect(dataProtector);
                            }
                        }
                    }
                }
                else if (this.ExportReferenceHandling.ContainsKey(MemberSchema.Engines))
                {
                    if (this.ExportReferenceHandling[MemberSchema.Engines] != null)
                    {
                        foreach (StatusEngine tMemberObject in this.Engines)
                        {
                            if (tMemberObject != null)
                            {
                                tMemberObject.Unprotect(dataProtector);
                            }
                        }
                    }
                }
            }
            // Servers are unprotected under the same conditions as in ProtectAutomatically.
            if (this.Servers != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(MemberSchema.Servers))
                {
                    if (this.ImportReferenceHandling[MemberSchema.Servers] != null)
                    {
                        foreach (EWSScanResultServer tMemberObject in this.Servers)
                        {
                            if (tMemberObject != null)
                            {
                                tMemberObject.Unprotect(dataProtector);
                            }
                        }
                    }
                }
                else if (this.ExportReferenceHandling.ContainsKey(MemberSchema.Servers))
                {
                    if (this.ExportReferenceHandling[MemberSchema.Servers] != null)
                    {
                        foreach (EWSScanResultServer tMemberObject in this.Servers)
                        {
                            if (tMemberObject != null)
                            {
                                tMemberObject.Unprotect(dataProtector);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Per-field switches for the entity-to-object direction, read only by FillAutomatically;
        /// they are excluded from JSON and can only be set from this class or a subclass.
        /// </summary>
        [JsonIgnore] protected Boolean DatabaseCount_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore] protected Boolean DatabaseRemainingCount_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore] protected Boolean JobName_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore] protected Boolean ScannerTag_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore] protected Boolean ScannerHash_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore] protected Boolean AffectedCount_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore] protected Boolean ErrorCount_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore] protected Boolean ScanStartTime_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore] protected Boolean ScanEndTime_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore] protected Boolean ScanDuration_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore] protected Boolean ScanStopForced_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore] protected Boolean IsManualScan_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore] protected Boolean JobID_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Sets all thirteen Gemini2Poco flags, after which FillAutomatically copies no scalar of
        /// this class; base-class fields and the three related members are not governed by these
        /// flags and are still filled.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            DatabaseCount_Gemini2Poco_Ignore = true;
            DatabaseRemainingCount_Gemini2Poco_Ignore = true;
            JobName_Gemini2Poco_Ignore = true;
            ScannerTag_Gemini2Poco_Ignore = true;
            ScannerHash_Gemini2Poco_Ignore = true;
            AffectedCount_Gemini2Poco_Ignore = true;
            ErrorCount_Gemini2Poco_Ignore = true;
            ScanStartTime_Gemini2Poco_Ignore = true;
            ScanEndTime_Gemini2Poco_Ignore = true;
            ScanDuration_Gemini2Poco_Ignore = true;
            ScanStopForced_Gemini2Poco_Ignore = true;
            IsManualScan_Gemini2Poco_Ignore = true;
            JobID_Gemini2Poco_Ignore = true;
        }
        
        /// <summary>
        /// Per-field switches for the object-to-entity direction, read only by ExportToGeminiObject
        /// and likewise kept out of JSON.
        /// </summary>
        [JsonIgnore] protected Boolean DatabaseCount_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore] protected Boolean DatabaseRemainingCount_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore] protected Boolean JobName_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore] protected Boolean ScannerTag_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore] protected Boolean ScannerHash_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore] protected Boolean AffectedCount_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore] protected Boolean ErrorCount_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore] protected Boolean ScanStartTime_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore] protected Boolean ScanEndTime_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore] protected Boolean ScanDuration_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore] protected Boolean ScanStopForced_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore] protected Boolean IsManualScan_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore] protected Boolean JobID_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Sets all thirteen Poco2Gemini flags, so ExportToGeminiObject writes none of this class's
        /// scalars; the related members in ExportReferencedObjects are not affected.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            DatabaseCount_Poco2Gemini_Ignore = true;
            DatabaseRemainingCount_Poco2Gemini_Ignore = true;
            JobName_Poco2Gemini_Ignore = true;
            ScannerTag_Poco2Gemini_Ignore = true;
            ScannerHash_Poco2Gemini_Ignore = true;
            AffectedCount_Poco2Gemini_Ignore = true;
            ErrorCount_Poco2Gemini_Ignore = true;
            ScanStartTime_Poco2Gemini_Ignore = true;
            ScanEndTime_Poco2Gemini_Ignore = true;
            ScanDuration_Poco2Gemini_Ignore = true;
            ScanStopForced_Poco2Gemini_Ignore = true;
            IsManualScan_Poco2Gemini_Ignore = true;
            JobID_Poco2Gemini_Ignore = true;
        }
        
        /// <summary>
        /// Writes the scalars back onto an existing entity as a partial update: a field is written
        /// only if its flag is off and it has a value, so a null never overwrites stored data.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            // The same cast rule as in FillAutomatically applies: an entity of another type throws
            // before the base export runs.
            TC.EWSScanResult tEntity = (TC.EWSScanResult)entity;

            base.ExportToGeminiObject(tEntity);

            // Worked case: DatabaseCount = 5 sets the entity to 5, while DatabaseCount = null
            // leaves the entity's current count as it was.
            if (!DatabaseCount_Poco2Gemini_Ignore) if (this.DatabaseCount.HasValue) { tEntity.DatabaseCount = this.DatabaseCount.Value; }
            if (!DatabaseRemainingCount_Poco2Gemini_Ignore) if (this.DatabaseRemainingCount.HasValue) { tEntity.DatabaseRemainingCount = this.DatabaseRemainingCount.Value; }
            // String fields test for null only, so an empty string is written through and replaces
            // the stored value.
            if (!JobName_Poco2Gemini_Ignore) if (this.JobName != null) tEntity.JobName = this.JobName;
            if (!ScannerTag_Poco2Gemini_Ignore) if (this.ScannerTag != null) tEntity.ScannerTag = this.ScannerTag;
            if (!ScannerHash_Poco2Gemini_Ignore) if (this.ScannerHash != null) tEntity.ScannerHash = this.ScannerHash;
            if (!AffectedCount_Poco2Gemini_Ignore) if (this.AffectedCount.HasValue) { tEntity.AffectedCount = this.AffectedCount.Value; }
            if (!ErrorCount_Poco2Gemini_Ignore) if (this.ErrorCount.HasValue) { tEntity.ErrorCount = this.ErrorCount.Value; }
            // Times go through ConvertSellenorDateTime in both directions, so a round trip uses the
            // same conversion pair.
            if (!ScanStartTime_Poco2Gemini_Ignore) if (this.ScanStartTime.HasValue) tEntity.ScanStartTime = PocoEntity.ConvertSellenorDateTime(this.ScanStartTime.Value);
            if (!ScanEndTime_Poco2Gemini_Ignore) if (this.ScanEndTime.HasValue) tEntity.ScanEndTime = PocoEntity.ConvertSellenorDateTime(this.ScanEndTime.Value);
            // ScanDuration is a string in this form and is turned back into the entity's duration
            // type here. FillAutomatically produces that string through ConvertSellenorDuration.
            if (!ScanDuration_Poco2Gemini_Ignore) if (this.ScanDuration != null) tEntity.ScanDuration = base.ConvertSellenorDuration(this.ScanDuration);
            // A value of false counts as present and is written; only null is skipped, so a flag
            // can be turned off through this path.
            if (!ScanStopForced_Poco2Gemini_Ignore) if (this.ScanStopForced.HasValue) { tEntity.ScanStopForced = this.ScanStopForced.Value; }
            if (!IsManualScan_Poco2Gemini_Ignore) if (this.IsManualScan.HasValue) { tEntity.IsManualScan = this.IsManualScan.Value; }
            if (!JobID_Poco2Gemini_Ignore) if (this.JobID.HasValue) { tEntity.JobID = this.JobID.Value; }
        }

        /// <summary>
        /// Writes the related members into the database context; each one is processed only if it
        /// is a key in ExportReferenceHandling, and its info chooses between the embedded-object
        /// path and the reference path.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.EWSScanResult tEntity = (TC.EWSScanResult)entity;
            
            base.ExportReferencedObjects(ctx, tEntity);

            if (this.ExportReferenceHandling.ContainsKey(MemberSchema.Configuration))
            {
                ExportInfo tIEInfo = this.ExportReferenceHandling[MemberSchema.Configuration];
                if (tIEInfo != null)
                {
                    if (this.Configuration != null)
                    {
                        // The change-log entry is recorded before the configuration is written;
                        // LogAsReference from the export info decides how the embedded object is
                        // logged.
                        Services.SetChangeLogObject<EWSScanResult, EWSScanConfiguration>(this, MemberSchema.Configuration, this.Configuration, tIEInfo.LogAsReference);
                        // IsCreating(tEntity) is passed along so that Services can treat a
                        // configuration attached to a new entity differently from one attached to
                        // an existing entity.
                        Services.SetSingleObject<EWSScanConfiguration, TC.EWSScanConfiguration>(ctx, this.Configuration, 
                            tEntity, MemberSchema.Configuration, this.IsCreating(tEntity), tIEInfo);
                    }
                }
                else
                {
                    // In reference mode only Configuration_Ref is read; if just the embedded
                    // Configuration was filled, nothing is exported for this member.
                    if (this.Configuration_Ref != null)
                    {
                        Services.SetChangeLogReference<EWSScanResult, EWSScanConfiguration.ReferenceObject>(this, 
                            MemberSchema.Configuration, this.Configuration_Ref);
                        Services.SetSingleReference<EWSScanConfiguration.ReferenceObject, TC.EWSScanConfiguration>(
                            ctx, this.Configuration_Ref, tEntity, MemberSchema.Configuration);
                    }
                }
            }
            if (this.ExportReferenceHandling.ContainsKey(MemberSchema.Engines))
            {
                ExportInfo tIEInfo = this.ExportReferenceHandling[MemberSchema.Engines];
                if (tIEInfo != null)
                {
                    if (this.Engines != null)
                    {
                        Services.SetChangeLogObject<EWSScanResult, StatusEngine>(this, MemberSchema.Engines, this.Engines, tIEInfo.LogAsReference);
                        // The whole Engines list is handed to SetMultiObject in one call, after a
                        // single change-log entry for the list.
                        Services.SetMultiObject<StatusEngine, TC.StatusEngine>(ctx, this.Engines,
                            tEntity, MemberSchema.Engines, this.IsCreating(tEntity), tIEInfo);
                    }
                }
                else
                {
                    // As with Configuration, a null info exports only Engines_Ref and ignores any
                    // embedded Engines list.
                    if (this.Engines_Ref != null)
                    {
                        Services.SetChangeLogReference<EWSScanResult, StatusEngine.ReferenceObject> (this, MemberSchema.Engines, this.Engines_Ref);
                        Services.SetMultiReference<StatusEngine.ReferenceObject, TC.StatusEngine>
                            (ctx, this.Engines_Ref, tEntity, MemberSchema.Engines);
                    }
                }
            }
            // Servers follow the same pattern as Engines: a change log first, then SetMultiObject
            // for embedded copies or SetMultiReference for references.
            if (this.ExportReferenceHandling.ContainsKey(MemberSchema.Servers))
            {
                ExportInfo tIEInfo = this.ExportReferenceHandling[MemberSchema.Servers];
                if (tIEInfo != null)
                {
                    if (this.Servers != null)
                    {
                        Services.SetChangeLogObject<EWSScanResult, EWSScanResultServer>(this, MemberSchema.Servers, this.Servers, tIEInfo.LogAsReference);
                        Services.SetMultiObject<EWSScanResultServer, TC.EWSScanResultServer>(ctx, this.Servers,
                            tEntity, MemberSchema.Servers, this.IsCreating(tEntity), tIEInfo);
                    }
                }
                else
                {
                    if (this.Servers_Ref != null)
                    {
                        Services.SetChangeLogReference<EWSScanResult, EWSScanResultServer.ReferenceObject> (this, MemberSchema.Servers, this.Servers_Ref);
                        Services.SetMultiReference<EWSScanResultServer.ReferenceObject, TC.EWSScanResultServer>
                            (ctx, this.Servers_Ref, tEntity, MemberSchema.Servers);
                    }
                }
            }
        }

        /// <summary>
        /// The lightweight reference form used in the *_Ref fields of parent objects.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// Adds nothing beyond the base fill, so a reference to a scan result carries only the
            /// fields the base reference type copies.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                TC.EWSScanResult tEntity = (TC.EWSScanResult)e;
                
                base.FillAutomatically(tEntity);

            }
        }
    }
}

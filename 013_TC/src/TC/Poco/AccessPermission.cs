/*
 * Maps a TC.AccessPermission entity to and from a JSON-serializable poco, carrying RemoteAccess
 * and, for the AccessPersonal and AccessAdministrator subtypes, the Admission relation. On fill,
 * ImportReferenceHandling decides the form of Admission: with non-null info it is embedded as a
 * full AdmissionEntry, and with null info it is kept as a reference object. On export,
 * ExportReferenceHandling decides whether the embedded object or the reference is written back
 * through Services. Protect and Unprotect touch only an embedded Admission. The deactivator flags
 * are read during fill and export, so they must be set before those calls to take effect.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace TC.Poco
{
    using OBDALIA.Poco;
    public class AccessPermission : SellenorDBEntityTC
    {
        /// <summary>
        /// Holds the embedded entry, filled only when the import handling info for the relation is
        /// non-null; left out of JSON while null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AdmissionEntry Admission;

        /// <summary>
        /// Holds the reference form, filled instead of Admission when the relation's key is present
        /// but its handling info is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public AdmissionEntry.ReferenceObject Admission_Ref;

        /// <summary>
        /// Nullable so that an absent value leaves the entity's RemoteAccess untouched on export.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? RemoteAccess;        

        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // The cast throws when the entity is not a TC.AccessPermission, so only that class and
            // its subtypes can be filled.
            var o = (TC.AccessPermission)e;
            base.FillAutomatically(o, noid);

            if (o is AccessPersonal acp)
            {
                // If the key is missing from ImportReferenceHandling, both Admission fields keep
                // their current values.
                if (ImportReferenceHandling.ContainsKey(AccessPersonal.MemberSchema.Admission))
                {
                    var srcAdd = acp.Admission;
                    if (srcAdd != null)
                    {
                        var info = ImportReferenceHandling[AccessPersonal.MemberSchema.Admission];
                        // Example: the key is present with null info, so only Admission_Ref is
                        // filled and Admission stays null; with info, the full entry is filled
                        // using noid and info.
                        if (null == info) { Admission_Ref = new AdmissionEntry.ReferenceObject(); Admission_Ref.Fill(srcAdd); }
                        else { Admission = new AdmissionEntry(); Admission.FillEmbedded(srcAdd, noid, info); }
                    }
                }
            }
            if (o is AccessAdministrator aca)
            {
                if (ImportReferenceHandling.ContainsKey(AccessAdministrator.MemberSchema.Admission))
                {
                    var srcAdd = aca.Admission;
                    if (srcAdd != null)
                    {
                        var info = ImportReferenceHandling[AccessAdministrator.MemberSchema.Admission];
                        if (null == info) { Admission_Ref = new AdmissionEntry.ReferenceObject(); Admission_Ref.Fill(srcAdd); }
                        else { Admission = new AdmissionEntry(); Admission.FillEmbedded(srcAdd, noid, info); }
                    }
                }
            }

            // Runs after the subtype branches and is skipped once DeactivateAllGemini2Poco has set
            // the flag.
            if (!RemoteAccess_Gemini2Poco_Ignore) RemoteAccess = o.RemoteAccess;            
        }

        /// <summary>
        /// An entry in ImportReferenceHandling takes precedence. If its info is null, nothing is
        /// protected, even when ExportReferenceHandling has info for the same key. Only when the
        /// import key is absent does a non-null export entry trigger protection. A null Admission
        /// is skipped in every case.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            //Zuerst überprüfen, ob die explizite Behandlung angegeben ist
            if (ImportReferenceHandling.ContainsKey(AccessPersonal.MemberSchema.Admission))
            {
                if (null != ImportReferenceHandling[AccessPersonal.MemberSchema.Admission]) Admission?.Protect(dataProtector); //Nur protect, wenn nicht null
            }
            //ExportReferenceHandling durchsuchen, ob es einen Eintrag gibt, der dann als default genommen wird
            else if (ExportReferenceHandling.ContainsKey(AccessPersonal.MemberSchema.Admission) && null != ExportReferenceHandling[AccessPersonal.MemberSchema.Admission])
            {
                Admission?.Protect(dataProtector);
            }
            //Zuerst überprüfen, ob die explizite Behandlung angegeben ist
            if (ImportReferenceHandling.ContainsKey(AccessAdministrator.MemberSchema.Admission))
            {
                if (null != ImportReferenceHandling[AccessAdministrator.MemberSchema.Admission]) Admission?.Protect(dataProtector); //Nur protect, wenn nicht null
            }
            //ExportReferenceHandling durchsuchen, ob es einen Eintrag gibt, der dann als default genommen wird
            else if (ExportReferenceHandling.ContainsKey(AccessAdministrator.MemberSchema.Admission) && null != ExportReferenceHandling[AccessAdministrator.MemberSchema.Admission])
            {
                Admission?.Protect(dataProtector);
            }
        }
        /// <summary>
        /// Mirrors ProtectAutomatically step for step, so a value protected under one handling
        /// setup is unprotected under the same rules.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if(ImportReferenceHandling.ContainsKey(AccessPersonal.MemberSchema.Admission))
            {
                if (null != ImportReferenceHandling[AccessPersonal.MemberSchema.Admission]) Admission?.Unprotect(dataProtector);
            }
            else if(ExportReferenceHandling.ContainsKey(AccessPersonal.MemberSchema.Admission) && null != ExportReferenceHandling[AccessPersonal.MemberSchema.Admission])
            {
                Admission?.Unprotect(dataProtector);
            }
            if (ImportReferenceHandling.ContainsKey(AccessAdministrator.MemberSchema.Admission))
            {
                if (null != ImportReferenceHandling[AccessAdministrator.MemberSchema.Admission]) Admission?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(AccessAdministrator.MemberSchema.Admission) && null != ExportReferenceHandling[AccessAdministrator.MemberSchema.Admission])
            {
                Admission?.Unprotect(dataProtector);
            }
        }

        #region Deactivators
        // Gemini<->Poco:
        [JsonIgnore]
        protected bool RemoteAccess_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Subclasses call this to stop every entity-to-poco copy; RemoteAccess is currently the
        /// only member it covers.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            RemoteAccess_Gemini2Poco_Ignore = true;
        }
        // Poco<->Gemini:
        [JsonIgnore]
        protected bool RemoteAccess_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Counterpart for the poco-to-entity direction, checked in ExportToGeminiObject.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            RemoteAccess_Poco2Gemini_Ignore = true;
        }
        #endregion

        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            var o = (TC.AccessPermission)entity;
            base.ExportToGeminiObject(o);
            
            // Example: if RemoteAccess is null, the entity keeps its stored value; if it is 3, the
            // entity receives 3 unless export is deactivated.
            if (!RemoteAccess_Poco2Gemini_Ignore && RemoteAccess.HasValue) o.RemoteAccess = RemoteAccess.Value; 
        }

        /// <summary>
        /// Writes Admission back to the entity for each matching subtype. If the export info is
        /// non-null, the embedded object is logged and set, and IsCreating tells the helper whether
        /// the target is new. If the info is null, Admission_Ref is logged and set as a reference.
        /// If the key is absent, or the needed field is null, nothing is written.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            var o = (TC.AccessPermission)entity;
            base.ExportReferencedObjects(ctx, o);

            if (o is AccessPersonal acp)
            {
                if (ExportReferenceHandling.ContainsKey(AccessPersonal.MemberSchema.Admission))
                {
                    var info = ExportReferenceHandling[AccessPersonal.MemberSchema.Admission];
                    if (null != info)
                    {//referenz exportieren
                        if (null != Admission)
                        {
                            // Records the change on this poco first; info.LogAsReference controls
                            // whether the parent's change log is exported.
                            Services.SetChangeLogObject(this, AccessPersonal.MemberSchema.Admission, Admission, info.LogAsReference);
                            Services.SetSingleObject<AdmissionEntry, TC.AdmissionEntry>(ctx, Admission, acp, AccessPersonal.MemberSchema.Admission, IsCreating(acp), info);
                        }
                    }
                    else if (null != Admission_Ref)
                    {//in dependency collector eintragen
                        Services.SetChangeLogReference(this, AccessPersonal.MemberSchema.Admission, Admission_Ref);
                        // Passes only the reference, so the referenced entry is linked rather than
                        // created or updated.
                        Services.SetSingleReference<AdmissionEntry.ReferenceObject, TC.AdmissionEntry>(ctx, Admission_Ref, acp, AccessPersonal.MemberSchema.Admission);
                    }
                }
            }

            if (o is AccessAdministrator aca)
            {
                if (ExportReferenceHandling.ContainsKey(AccessAdministrator.MemberSchema.Admission))
                {
                    var info = ExportReferenceHandling[AccessAdministrator.MemberSchema.Admission];
                    if (null != info)
                    {//referenz exportieren
                        if (null != Admission)
                        {
                            Services.SetChangeLogObject(this, AccessAdministrator.MemberSchema.Admission, Admission, info.LogAsReference);
                            Services.SetSingleObject<AdmissionEntry, TC.AdmissionEntry>(ctx, Admission, aca, AccessAdministrator.MemberSchema.Admission, IsCreating(aca), info);
                            return;
                        }
                    }
                    else if (null != Admission_Ref)
                    {//in dependency collector eintragen
                        Services.SetChangeLogReference(this, AccessAdministrator.MemberSchema.Admission, Admission_Ref);
                        Services.SetSingleReference<AdmissionEntry.ReferenceObject, TC.AdmissionEntry>(ctx, Admission_Ref, aca, AccessAdministrator.MemberSchema.Admission);
                    }
                }
            }
        }

        //NOTE: Manuell auf die Klasse angepasst
        public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// Adds no members of its own; the cast only ensures the source is a
            /// TC.AccessPermission before the base reference data is copied.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e)
            {

                var o = (TC.AccessPermission)e;
                base.FillAutomatically(o);
            }
        }

    }
}

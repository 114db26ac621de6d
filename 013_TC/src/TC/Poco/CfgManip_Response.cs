/*
 * Converts a TC.CfgManip_Response database entity to and from a JSON-serializable object holding a
 * Report text, a Successful flag and two entity lists, SuccessfulEntities and FailedEntities. Each
 * scalar is copied in FillAutomatically and out in ExportToGeminiObject unless its per-direction
 * ignore flag is set, and a null value is never written out. Each list travels either as embedded
 * objects or as reference objects, chosen on import by ImportReferenceHandling and on export by
 * ExportReferenceHandling. Only embedded lists are passed through the data protector, and null
 * fields are left out of the JSON.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TC.Poco
{
    /// <summary>
    /// SuccessfulEntities with SuccessfulEntities_Ref, and FailedEntities with FailedEntities_Ref,
    /// are paired: import fills one list of each pair and export reads one, each chosen by that
    /// member's handling entry.
    /// </summary>
    public class CfgManip_Response : SellenorDBEntityTC
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public String Report;
        /// <summary>
        /// Nullable so that an unset value can be told apart from false; null is left out of the
        /// JSON and is not copied back to the entity.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Nullable<Boolean> Successful;
        /// <summary>
        /// Embedded form, filled and exported when the member's handling entry is non-null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<SerializedEntity> SuccessfulEntities;
        /// <summary>
        /// Reference form, used when the member's handling entry exists but is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<SerializedEntity.ReferenceObject> SuccessfulEntities_Ref;
        /// <summary>
        /// FailedEntities follows the same rule as SuccessfulEntities, decided separately by its
        /// own schema key.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<SerializedEntity> FailedEntities;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<SerializedEntity.ReferenceObject> FailedEntities_Ref;

        /// <summary>
        /// Copies base fields, then the two scalars, then the two lists. The ignore flags default
        /// to false, so Report and Successful are copied unless DeactivateAllGemini2Poco or a
        /// subclass has set them. Lists are only touched when their schema key is in
        /// ImportReferenceHandling and the source list is not empty.
        /// </summary>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, Boolean noid) //@TCPOCO
        {
            var g = (TC.CfgManip_Response)e;
            base.FillAutomatically(g, noid);

            // Member: Report
            if (!Report_Gemini2Poco_Ignore)
                Report = g.Report;
            // Member: Successful
            if (!Successful_Gemini2Poco_Ignore)
                Successful = g.Successful;
            // Member: SuccessfulEntities
            if (ImportReferenceHandling.ContainsKey(TC.CfgManip_Response.MemberSchema.SuccessfulEntities))
            {
                var values1 = g.SuccessfulEntities;
                if (values1.Count > 0)
                {
                    // Null selects reference objects; a non-null value is also handed to
                    // FillEmbedded for each nested item.
                    var ship1 = ImportReferenceHandling[TC.CfgManip_Response.MemberSchema.SuccessfulEntities];
                    if (ship1 == null)
                    {
                        // Example: two failed-free successes with a null handling value give a
                        // SuccessfulEntities_Ref of two reference objects, while
                        // SuccessfulEntities keeps its previous value.
                        SuccessfulEntities_Ref = new System.Collections.Generic.List<SerializedEntity.ReferenceObject>();
                        foreach (var item1 in values1)
                        {
                            var ref1 = new SerializedEntity.ReferenceObject();
                            ref1.Fill(item1);
                            SuccessfulEntities_Ref.Add(ref1);
                        }
                    }
                    else
                    {
                        SuccessfulEntities = new System.Collections.Generic.List<SerializedEntity>();
                        foreach (var item2 in values1)
                        {
                            var p1 = new SerializedEntity();
                            // noid is passed through so nested items use the same id setting as
                            // this object.
                            p1.FillEmbedded(item2, noid, ship1);
                            SuccessfulEntities.Add(p1);
                        }
                    }
                }
            }
            // Member: FailedEntities
            if (ImportReferenceHandling.ContainsKey(TC.CfgManip_Response.MemberSchema.FailedEntities))
            {
                var values2 = g.FailedEntities;
                if (values2.Count > 0)
                {
                    // Decided independently of SuccessfulEntities, so the two lists can be in
                    // different forms.
                    var ship2 = ImportReferenceHandling[TC.CfgManip_Response.MemberSchema.FailedEntities];
                    if (ship2 == null)
                    {
                        FailedEntities_Ref = new System.Collections.Generic.List<SerializedEntity.ReferenceObject>();
                        foreach (var item1 in values2)
                        {
                            var ref1 = new SerializedEntity.ReferenceObject();
                            ref1.Fill(item1);
                            FailedEntities_Ref.Add(ref1);
                        }
                    }
                    else
                    {
                        FailedEntities = new System.Collections.Generic.List<SerializedEntity>();
                        foreach (var item2 in values2)
                        {
                            var p2 = new SerializedEntity();
                            p2.FillEmbedded(item2, noid, ship2);
                            FailedEntities.Add(p2);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Protects only embedded lists and skips null items. A present import key decides alone,
        /// so an import key with a null value disables protection even when the export entry is
        /// non-null; the export entry counts only when the import key is absent. Report and
        /// Successful are not protected.
        /// </summary>
        protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            if (SuccessfulEntities != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.CfgManip_Response.MemberSchema.SuccessfulEntities))
                {
                    if (ImportReferenceHandling[TC.CfgManip_Response.MemberSchema.SuccessfulEntities] != null) foreach (var e in SuccessfulEntities) e?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(TC.CfgManip_Response.MemberSchema.SuccessfulEntities) && ExportReferenceHandling[TC.CfgManip_Response.MemberSchema.SuccessfulEntities] != null) foreach (var e in SuccessfulEntities) e?.Protect(dataProtector);
            }
            if (FailedEntities != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.CfgManip_Response.MemberSchema.FailedEntities))
                {
                    if (ImportReferenceHandling[TC.CfgManip_Response.MemberSchema.FailedEntities] != null) foreach (var e in FailedEntities) e?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(TC.CfgManip_Response.MemberSchema.FailedEntities) && ExportReferenceHandling[TC.CfgManip_Response.MemberSchema.FailedEntities] != null) foreach (var e in FailedEntities) e?.Protect(dataProtector);
            }
        }
        /// <summary>
        /// Follows exactly the selection rules of ProtectAutomatically, so the same handling
        /// dictionaries must be in force for the same items to be unprotected.
        /// </summary>
        protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            if (SuccessfulEntities != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.CfgManip_Response.MemberSchema.SuccessfulEntities))
                {
                    if (ImportReferenceHandling[TC.CfgManip_Response.MemberSchema.SuccessfulEntities] != null) foreach (var e in SuccessfulEntities) e?.Unprotect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(TC.CfgManip_Response.MemberSchema.SuccessfulEntities) && ExportReferenceHandling[TC.CfgManip_Response.MemberSchema.SuccessfulEntities] != null) foreach (var e in SuccessfulEntities) e?.Unprotect(dataProtector);
            }
            if (FailedEntities != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.CfgManip_Response.MemberSchema.FailedEntities))
                {
                    if (ImportReferenceHandling[TC.CfgManip_Response.MemberSchema.FailedEntities] != null) foreach (var e in FailedEntities) e?.Unprotect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(TC.CfgManip_Response.MemberSchema.FailedEntities) && ExportReferenceHandling[TC.CfgManip_Response.MemberSchema.FailedEntities] != null) foreach (var e in FailedEntities) e?.Unprotect(dataProtector);
            }
        }
        /// <summary>
        /// Set to true to stop FillAutomatically from overwriting Report; excluded from JSON so it
        /// never travels with the data.
        /// </summary>
        [JsonIgnore]
        protected Boolean Report_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected Boolean Successful_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// After this call FillAutomatically leaves Report and Successful as they are; the list
        /// members are not affected, since they depend only on ImportReferenceHandling.
        /// </summary>
        protected void DeactivateAllGemini2Poco() //@TCPOCO
        {
            Report_Gemini2Poco_Ignore = true;
            Successful_Gemini2Poco_Ignore = true;
        }
        /// <summary>
        /// Set to true to stop ExportToGeminiObject from writing Report to the entity.
        /// </summary>
        [JsonIgnore]
        protected Boolean Report_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected Boolean Successful_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// After this call ExportToGeminiObject writes only base fields; the lists are still
        /// written by ExportReferencedObjects.
        /// </summary>
        protected void DeactivateAllPoco2Gemini() //@TCPOCO
        {
            Report_Poco2Gemini_Ignore = true;
            Successful_Poco2Gemini_Ignore = true;
        }
        /// <summary>
        /// A scalar is written only when its flag is off and its value is not null, so null means
        /// leave the entity's value unchanged.
        /// </summary>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity) //@TCPOCO
        {
            var e = (TC.CfgManip_Response)entity;
            base.ExportToGeminiObject(e);
            if (!Report_Poco2Gemini_Ignore && Report != null)
            {
                e.Report = Report;
            }
            // Example: Successful = false is written as false, while Successful = null leaves
            // e.Successful at whatever it held.
            if (!Successful_Poco2Gemini_Ignore && Successful != null)
            {
                e.Successful = Successful.Value;
            }
        }

        /// <summary>
        /// For each list with an export handling entry, a non-null entry writes the embedded list
        /// and a null entry writes the _Ref list, each logged to the change log before the write.
        /// If the selected list is null nothing happens for that member, even when the other list
        /// is filled.
        /// </summary>
        public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
        {
            var e = (TC.CfgManip_Response)entity;
            base.ExportReferencedObjects(ctx, e);
            // Member: SuccessfulEntities
            if (ExportReferenceHandling.ContainsKey(TC.CfgManip_Response.MemberSchema.SuccessfulEntities))
            {
                var export1 = ExportReferenceHandling[TC.CfgManip_Response.MemberSchema.SuccessfulEntities];
                if (export1 != null)
                {
                    if (SuccessfulEntities != null)
                    {
                        Services.SetChangeLogObject<CfgManip_Response, SerializedEntity>(this, TC.CfgManip_Response.MemberSchema.SuccessfulEntities, SuccessfulEntities, export1.LogAsReference);
                        // Successful items become SerSuccessfulEntity records; IsCreating(e) and
                        // export1 are passed on to the write.
                        Services.SetMultiObject<SerializedEntity, SerSuccessfulEntity>(ctx, SuccessfulEntities, e, TC.CfgManip_Response.MemberSchema.SuccessfulEntities, IsCreating(e), export1);
                    }
                }
                else
                {
                    if (SuccessfulEntities_Ref != null)
                    {
                        Services.SetChangeLogReference<CfgManip_Response, SerializedEntity.ReferenceObject>(this, TC.CfgManip_Response.MemberSchema.SuccessfulEntities, SuccessfulEntities_Ref);
                        Services.SetMultiReference<SerializedEntity.ReferenceObject, SerSuccessfulEntity>(ctx, SuccessfulEntities_Ref, e, TC.CfgManip_Response.MemberSchema.SuccessfulEntities);
                    }
                }
            }
            // Member: FailedEntities
            if (ExportReferenceHandling.ContainsKey(TC.CfgManip_Response.MemberSchema.FailedEntities))
            {
                var export2 = ExportReferenceHandling[TC.CfgManip_Response.MemberSchema.FailedEntities];
                if (export2 != null)
                {
                    if (FailedEntities != null)
                    {
                        Services.SetChangeLogObject<CfgManip_Response, SerializedEntity>(this, TC.CfgManip_Response.MemberSchema.FailedEntities, FailedEntities, export2.LogAsReference);
                        // Failed items become SerFailedEntity records, a different entity type
                        // from the successful ones although both use SerializedEntity on the poco
                        // side.
                        Services.SetMultiObject<SerializedEntity, SerFailedEntity>(ctx, FailedEntities, e, TC.CfgManip_Response.MemberSchema.FailedEntities, IsCreating(e), export2);
                    }
                }
                else
                {
                    if (FailedEntities_Ref != null)
                    {
                        Services.SetChangeLogReference<CfgManip_Response, SerializedEntity.ReferenceObject>(this, TC.CfgManip_Response.MemberSchema.FailedEntities, FailedEntities_Ref);
                        Services.SetMultiReference<SerializedEntity.ReferenceObject, SerFailedEntity>(ctx, FailedEntities_Ref, e, TC.CfgManip_Response.MemberSchema.FailedEntities);
                    }
                }
            }
        }
        /// <summary>
        /// Reference form of this type; it adds no members, so it fills only what the base
        /// reference fills.
        /// </summary>
        public class ReferenceObject :SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
            {
                var g = (TC.CfgManip_Response)e;
                base.FillAutomatically(g);
            }
        }
    }
}

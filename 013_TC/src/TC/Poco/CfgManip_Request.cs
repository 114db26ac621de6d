/*
 * Converts a TC.CfgManip_Request database entity to and from a JSON-serializable object. Its two
 * collection members, Entities and Relations, can each travel either as full embedded objects or
 * as lightweight reference objects. FillAutomatically reads the entity and uses
 * ImportReferenceHandling to pick the form for each member. ExportReferencedObjects later uses
 * ExportReferenceHandling to write whichever form is present back through Services, logging the
 * change first. ProtectAutomatically and UnprotectAutomatically hand the data protector only to
 * embedded items, and null lists are left out of the JSON.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TC.Poco
{
    /// <summary>
    /// Entities with Entities_Ref, and Relations with Relations_Ref, are paired: FillAutomatically
    /// fills only one list of each pair, chosen by that member's import handling value.
    /// </summary>
    public class CfgManip_Request : SellenorDBEntityTC
    {
        /// <summary>
        /// Full embedded copies of the entity's Entities collection; FillAutomatically fills this
        /// list when the import handling entry for Entities is non-null, and export reads it when
        /// the export entry is non-null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<SerializedEntity> Entities;
        /// <summary>
        /// Reference-only form of Entities, used in place of the embedded list when the handling
        /// entry exists but is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<SerializedEntity.ReferenceObject> Entities_Ref;
        /// <summary>
        /// Relations follows the same embedded-or-reference rule as Entities, decided separately by
        /// its own schema key.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<SerRequestRelation> Relations;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.List<SerRequestRelation.ReferenceObject> Relations_Ref;

        /// <summary>
        /// Copies the base fields first, then each collection member. A member whose schema key is
        /// missing from ImportReferenceHandling is skipped entirely, and an empty source list also
        /// leaves both target fields as they were (null unless set earlier).
        /// </summary>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, Boolean noid) //@TCPOCO
        {
            var g = (TC.CfgManip_Request)e;
            base.FillAutomatically(g, noid);

            // Member: Entities
            if (ImportReferenceHandling.ContainsKey(TC.CfgManip_Request.MemberSchema.Entities))
            {
                var values1 = g.Entities;
                if (values1.Count > 0)
                {
                    // The handling value is both switch and parameter: null means store references
                    // only, while a non-null value is passed into FillEmbedded for every nested
                    // item.
                    var ship1 = ImportReferenceHandling[TC.CfgManip_Request.MemberSchema.Entities];
                    if (ship1 == null)
                    {
                        // Example: an entity with three Entities and a null handling value yields
                        // an Entities_Ref of three reference objects and leaves Entities
                        // untouched.
                        Entities_Ref = new System.Collections.Generic.List<SerializedEntity.ReferenceObject>();
                        foreach (var item1 in values1)
                        {
                            var ref1 = new SerializedEntity.ReferenceObject();
                            ref1.Fill(item1);
                            Entities_Ref.Add(ref1);
                        }
                    }
                    else
                    {
                        Entities = new System.Collections.Generic.List<SerializedEntity>();
                        foreach (var item2 in values1)
                        {
                            var p1 = new SerializedEntity();
                            // noid is passed through unchanged, so nested items are filled with
                            // the same id setting as this object.
                            p1.FillEmbedded(item2, noid, ship1);
                            Entities.Add(p1);
                        }
                    }
                }
            }
            // Member: Relations
            if (ImportReferenceHandling.ContainsKey(TC.CfgManip_Request.MemberSchema.Relations))
            {
                var values2 = g.Relations;
                if (values2.Count > 0)
                {
                    // Chosen independently of the Entities entry, so one member can be embedded
                    // while the other is carried as references.
                    var ship2 = ImportReferenceHandling[TC.CfgManip_Request.MemberSchema.Relations];
                    if (ship2 == null)
                    {
                        Relations_Ref = new System.Collections.Generic.List<SerRequestRelation.ReferenceObject>();
                        foreach (var item1 in values2)
                        {
                            var ref1 = new SerRequestRelation.ReferenceObject();
                            ref1.Fill(item1);
                            Relations_Ref.Add(ref1);
                        }
                    }
                    else
                    {
                        Relations = new System.Collections.Generic.List<SerRequestRelation>();
                        foreach (var item2 in values2)
                        {
                            var p2 = new SerRequestRelation();
                            p2.FillEmbedded(item2, noid, ship2);
                            Relations.Add(p2);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Only the embedded lists are protected; reference lists are never passed to the
        /// protector. When the import key exists it alone decides, so a key with a null value means
        /// no protection even if the export entry is non-null. Only when the import key is absent
        /// does a non-null export entry enable it. Null items are skipped.
        /// </summary>
        protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            if (Entities != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.CfgManip_Request.MemberSchema.Entities))
                {
                    if (ImportReferenceHandling[TC.CfgManip_Request.MemberSchema.Entities] != null) foreach (var e in Entities) e?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(TC.CfgManip_Request.MemberSchema.Entities) && ExportReferenceHandling[TC.CfgManip_Request.MemberSchema.Entities] != null) foreach (var e in Entities) e?.Protect(dataProtector);
            }
            if (Relations != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.CfgManip_Request.MemberSchema.Relations))
                {
                    if (ImportReferenceHandling[TC.CfgManip_Request.MemberSchema.Relations] != null) foreach (var e in Relations) e?.Protect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(TC.CfgManip_Request.MemberSchema.Relations) && ExportReferenceHandling[TC.CfgManip_Request.MemberSchema.Relations] != null) foreach (var e in Relations) e?.Protect(dataProtector);
            }
        }
        /// <summary>
        /// Uses exactly the selection rules of ProtectAutomatically, so the handling dictionaries
        /// must match those in force at protection for the same items to be unprotected.
        /// </summary>
        protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            if (Entities != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.CfgManip_Request.MemberSchema.Entities))
                {
                    if (ImportReferenceHandling[TC.CfgManip_Request.MemberSchema.Entities] != null) foreach (var e in Entities) e?.Unprotect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(TC.CfgManip_Request.MemberSchema.Entities) && ExportReferenceHandling[TC.CfgManip_Request.MemberSchema.Entities] != null) foreach (var e in Entities) e?.Unprotect(dataProtector);
            }
            if (Relations != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.CfgManip_Request.MemberSchema.Relations))
                {
                    if (ImportReferenceHandling[TC.CfgManip_Request.MemberSchema.Relations] != null) foreach (var e in Relations) e?.Unprotect(dataProtector);
                }
                else if (ExportReferenceHandling.ContainsKey(TC.CfgManip_Request.MemberSchema.Relations) && ExportReferenceHandling[TC.CfgManip_Request.MemberSchema.Relations] != null) foreach (var e in Relations) e?.Unprotect(dataProtector);
            }
        }
        /// <summary>
        /// This type has no scalar members, so there are no per-member ignore flags to set here.
        /// </summary>
        protected void DeactivateAllGemini2Poco() //@TCPOCO
        {
        }
        protected void DeactivateAllPoco2Gemini() //@TCPOCO
        {
        }
        /// <summary>
        /// Writes only the base fields; the collections need the database context and are written
        /// by ExportReferencedObjects.
        /// </summary>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity) //@TCPOCO
        {
            var e = (TC.CfgManip_Request)entity;
            base.ExportToGeminiObject(e);
        }

        /// <summary>
        /// For each collection member that has an export handling entry, writes either its embedded
        /// list or its reference list. A non-null entry selects the embedded list and a null entry
        /// the _Ref list. If the selected list is null nothing is written for that member, even
        /// when the other list is filled.
        /// </summary>
        public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
        {
            var e = (TC.CfgManip_Request)entity;
            base.ExportReferencedObjects(ctx, e);
            // Member: Entities
            if (ExportReferenceHandling.ContainsKey(TC.CfgManip_Request.MemberSchema.Entities))
            {
                var export1 = ExportReferenceHandling[TC.CfgManip_Request.MemberSchema.Entities];
                if (export1 != null)
                {
                    if (Entities != null)
                    {
                        // The change log entry is recorded before the write;
                        // export1.LogAsReference goes to the log call, while export1 itself and
                        // IsCreating(e) go to the write.
                        Services.SetChangeLogObject<CfgManip_Request, SerializedEntity>(this, TC.CfgManip_Request.MemberSchema.Entities, Entities, export1.LogAsReference);
                        // SerRequestEntity is the type used on the entity side, different from the
                        // poco item type SerializedEntity.
                        Services.SetMultiObject<SerializedEntity, SerRequestEntity>(ctx, Entities, e, TC.CfgManip_Request.MemberSchema.Entities, IsCreating(e), export1);
                    }
                }
                else
                {
                    if (Entities_Ref != null)
                    {
                        Services.SetChangeLogReference<CfgManip_Request, SerializedEntity.ReferenceObject>(this, TC.CfgManip_Request.MemberSchema.Entities, Entities_Ref);
                        Services.SetMultiReference<SerializedEntity.ReferenceObject, SerRequestEntity>(ctx, Entities_Ref, e, TC.CfgManip_Request.MemberSchema.Entities);
                    }
                }
            }
            // Member: Relations
            if (ExportReferenceHandling.ContainsKey(TC.CfgManip_Request.MemberSchema.Relations))
            {
                var export2 = ExportReferenceHandling[TC.CfgManip_Request.MemberSchema.Relations];
                if (export2 != null)
                {
                    if (Relations != null)
                    {
                        Services.SetChangeLogObject<CfgManip_Request, SerRequestRelation>(this, TC.CfgManip_Request.MemberSchema.Relations, Relations, export2.LogAsReference);
                        // Relations use TC.SerRequestRelation on the entity side and
                        // SerRequestRelation on the poco side.
                        Services.SetMultiObject<SerRequestRelation, TC.SerRequestRelation>(ctx, Relations, e, TC.CfgManip_Request.MemberSchema.Relations, IsCreating(e), export2);
                    }
                }
                else
                {
                    if (Relations_Ref != null)
                    {
                        Services.SetChangeLogReference<CfgManip_Request, SerRequestRelation.ReferenceObject>(this, TC.CfgManip_Request.MemberSchema.Relations, Relations_Ref);
                        Services.SetMultiReference<SerRequestRelation.ReferenceObject, TC.SerRequestRelation>(ctx, Relations_Ref, e, TC.CfgManip_Request.MemberSchema.Relations);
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
                var g = (TC.CfgManip_Request)e;
                base.FillAutomatically(g);
            }
        }
    }
}

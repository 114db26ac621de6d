/*
 * Maps a TC.EWSScanResultServer database entity to and from this JSON-serialisable object.
 * FillAutomatically copies DisplayName and, following the ImportReferenceHandling entries, turns
 * the Databases collection and the single EWSScanResult into either embedded objects or reference
 * objects. ExportToGeminiObject writes DisplayName back, and ExportReferencedObjects writes the
 * related members through Services following ExportReferenceHandling. Protect and unprotect passes
 * reach only the embedded objects. The per-member ignore flags and the two reference-handling
 * lookups are the shared state that steers these passes, and a member whose key is absent from the
 * lookup being read is skipped.
 */
#pragma warning disable RCS1090 // Call 'ConfigureAwait(false)'.
#pragma warning disable CA1507 // Use nameof to express symbol names
#pragma warning disable IDE0055 // Disable formatting
#pragma warning disable RCS1037 // Trailing white-space.
#pragma warning disable ms1000009
using System.Collections.Generic;
using Gemini = MelvoRa.Gemini;
using Newtonsoft.Json;
namespace TC.Poco {
    /// <summary>
    /// Each related member has a pair of fields: the plain one holds embedded copies and the _Ref
    /// one holds reference objects. FillAutomatically fills at most one field of each pair.
    /// </summary>
    public class EWSScanResultServer : SellenorDBEntityTC {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<EWSScanResultDatabase> Databases;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<EWSScanResultDatabase.ReferenceObject> Databases_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public EWSScanResult EWSScanResult;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public EWSScanResult.ReferenceObject EWSScanResult_Ref;
        /// <summary>
        /// Fills the base fields first, then DisplayName unless its ignore flag is set, then the
        /// related members; noid is only forwarded, to the base and to each embedded child's
        /// FillEmbedded.
        /// </summary>
        protected override void FillAutomatically(Gemini.SellenorDBEntity e, bool noid) {
            // An entity of another type fails at run time with InvalidCastException.
            var eTC = (TC.EWSScanResultServer)e;
            base.FillAutomatically(eTC, noid);
            if (!DisplayName_Gemini2Poco_Ignore)
                this.DisplayName = eTC.DisplayName;
            // A missing key skips Databases entirely. When the key is present, its value picks the
            // form: null produces reference objects and non-null produces embedded copies filled
            // with that value.
            if (ImportReferenceHandling.ContainsKey(TC.EWSScanResultServer.MemberSchema.Databases)) {
                var collectionDatabases = eTC.Databases;
                // An empty collection leaves both Databases and Databases_Ref untouched, so on a
                // fresh object both stay null and, with NullValueHandling.Ignore, neither appears
                // in the JSON.
                if (collectionDatabases.Count > 0) {
                    var refInfo = ImportReferenceHandling[TC.EWSScanResultServer.MemberSchema.Databases];
                    // For example, an entity with two databases and a null entry gives
                    // Databases_Ref two items in the entity's order and leaves Databases
                    // untouched.
                    if (refInfo == null) {
                        this.Databases_Ref = new List<EWSScanResultDatabase.ReferenceObject>();
                        foreach (var item in collectionDatabases) {
                            var refItem = new EWSScanResultDatabase.ReferenceObject();
                            refItem.Fill(item);
                            this.Databases_Ref.Add(refItem);
                        }
                    } else {
                        this.Databases = new List<EWSScanResultDatabase>();
                        foreach (var item in collectionDatabases) {
                            var refItem = new EWSScanResultDatabase();
                            // Each child gets the same refInfo and noid this object received for
                            // the member.
                            refItem.FillEmbedded(item, noid, refInfo);
                            this.Databases.Add(refItem);
                        }
                    }
                }
            }
            // Same null versus non-null choice as for Databases, but for a single object; a null
            // EWSScanResult on the entity leaves both fields as they were.
            if (ImportReferenceHandling.ContainsKey(TC.EWSScanResultServer.MemberSchema.EWSScanResult)) {
                var entityFromEW = eTC.EWSScanResult;
                if (entityFromEW != null) {
                    var refInfo = ImportReferenceHandling[TC.EWSScanResultServer.MemberSchema.EWSScanResult];
                    if (refInfo == null) {
                        EWSScanResult_Ref = new EWSScanResult.ReferenceObject();
                        EWSScanResult_Ref.Fill(entityFromEW);
                    } else {
                        this.EWSScanResult = new EWSScanResult();
                        this.EWSScanResult.FillEmbedded(entityFromEW, noid, refInfo);
                    }
                }
            }
        }
        /// <summary>
        /// Only embedded children are protected; reference objects are never passed to the
        /// protector. The Import lookup wins whenever it holds the member's key, and the Export
        /// lookup is read only when that key is absent. So an Import entry of null suppresses
        /// protection even if Export holds a non-null entry for the same member.
        /// </summary>
        protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector) {
            if (Databases != null) {
                if (ImportReferenceHandling.ContainsKey(TC.EWSScanResultServer.MemberSchema.Databases)) {
                    if (ImportReferenceHandling[TC.EWSScanResultServer.MemberSchema.Databases] != null) {
                        foreach (var item in Databases) {
                            // Null items inside the list are skipped rather than dereferenced.
                            if (item == null) continue;
                            item.Protect(dataProtector);
                        }
                    }
                } else {
                    if (ExportReferenceHandling.ContainsKey(TC.EWSScanResultServer.MemberSchema.Databases)) {
                        if (ExportReferenceHandling[TC.EWSScanResultServer.MemberSchema.Databases] != null) {
                            foreach (var item in Databases) {
                                if (item == null) continue;
                                item.Protect(dataProtector);
                            }
                        }
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(TC.EWSScanResultServer.MemberSchema.EWSScanResult)) {
                if (ImportReferenceHandling[TC.EWSScanResultServer.MemberSchema.EWSScanResult] != null) {
                    this.EWSScanResult?.Protect(dataProtector);
                }
            } else {
                if (ExportReferenceHandling.ContainsKey(TC.EWSScanResultServer.MemberSchema.EWSScanResult)) {
                    if (ExportReferenceHandling[TC.EWSScanResultServer.MemberSchema.EWSScanResult] != null) {
                        this.EWSScanResult?.Protect(dataProtector);
                    }
                }
            }
        }
        /// <summary>
        /// Uses the same conditions and lookup precedence as ProtectAutomatically, but calls
        /// Unprotect. Keep both methods' conditions identical so that whatever one pass protects,
        /// the other pass unprotects.
        /// </summary>
        protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector) {
            if (Databases != null) {
                if (ImportReferenceHandling.ContainsKey(TC.EWSScanResultServer.MemberSchema.Databases)) {
                    if (ImportReferenceHandling[TC.EWSScanResultServer.MemberSchema.Databases] != null) {
                        foreach (var item in Databases) {
                            if (item == null) continue;
                            item.Unprotect(dataProtector);
                        }
                    }
                } else {
                    if (ExportReferenceHandling.ContainsKey(TC.EWSScanResultServer.MemberSchema.Databases)) {
                        if (ExportReferenceHandling[TC.EWSScanResultServer.MemberSchema.Databases] != null) {
                            foreach (var item in Databases) {
                                if (item == null) continue;
                                item.Unprotect(dataProtector);
                            }
                        }
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(TC.EWSScanResultServer.MemberSchema.EWSScanResult)) {
                if (ImportReferenceHandling[TC.EWSScanResultServer.MemberSchema.EWSScanResult] != null) {
                    this.EWSScanResult?.Unprotect(dataProtector);
                }
            } else {
                if (ExportReferenceHandling.ContainsKey(TC.EWSScanResultServer.MemberSchema.EWSScanResult)) {
                    if (ExportReferenceHandling[TC.EWSScanResultServer.MemberSchema.EWSScanResult] != null) {
                        this.EWSScanResult?.Unprotect(dataProtector);
                    }
                }
            }
        }
        /// <summary>
        /// When true, FillAutomatically leaves DisplayName as it is instead of copying it from the
        /// entity.
        /// </summary>
        [JsonIgnore]
         protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Sets every Gemini-to-Poco ignore flag this class declares, which here is only
        /// DisplayName's.
        /// </summary>
        protected void DeactivateAllGemini2Poco() {
            DisplayName_Gemini2Poco_Ignore = true;
        }
        /// <summary>
        /// When true, ExportToGeminiObject does not write DisplayName to the entity.
        /// </summary>
        [JsonIgnore]
         protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
        protected void DeactivateAllPoco2Gemini() {
            DisplayName_Poco2Gemini_Ignore = true;
        }
        /// <summary>
        /// A null DisplayName counts as not supplied and leaves the entity's value unchanged, so
        /// this path cannot clear the entity's DisplayName.
        /// </summary>
        public override void ExportToGeminiObject(Gemini.SellenorDBEntity entity) {
            var entityTC = (TC.EWSScanResultServer)entity;
            base.ExportToGeminiObject(entity);
            if (!DisplayName_Poco2Gemini_Ignore && (DisplayName != null))
                entityTC.DisplayName = DisplayName;
        }
        /// <summary>
        /// A non-null export entry sends the embedded objects through SetChangeLogObject and then
        /// SetMultiObject or SetSingleObject, together with the entry and IsCreating(entityTC). A
        /// null entry sends the _Ref objects through SetChangeLogReference and then
        /// SetMultiReference or SetSingleReference. In both cases each member's change-log call
        /// comes before the call that sets the member.
        /// </summary>
        public override void ExportReferencedObjects(Gemini.SellenorDBContext ctx, Gemini.SellenorDBEntity entity) {
            var entityTC = (TC.EWSScanResultServer)entity;
            base.ExportReferencedObjects(ctx, entityTC);
            if (ExportReferenceHandling.ContainsKey(TC.EWSScanResultServer.MemberSchema.Databases)) {
                var refInfo = ExportReferenceHandling[TC.EWSScanResultServer.MemberSchema.Databases];
                if (refInfo != null) {
                    // Only the field matching the export entry is read. For example, if import
                    // filled Databases_Ref but the export entry is non-null, Databases is null
                    // here and nothing is written for the member.
                    if (Databases != null) {
                        Services.SetChangeLogObject<EWSScanResultServer, EWSScanResultDatabase>(this, TC.EWSScanResultServer.MemberSchema.Databases, Databases, refInfo.LogAsReference);
                        Services.SetMultiObject<EWSScanResultDatabase, TC.EWSScanResultDatabase>(ctx, Databases, entityTC, TC.EWSScanResultServer.MemberSchema.Databases, IsCreating(entityTC), refInfo);
                    }
                } else {
                    if (Databases_Ref != null) {
                        Services.SetChangeLogReference<EWSScanResultServer, EWSScanResultDatabase.ReferenceObject>(this, TC.EWSScanResultServer.MemberSchema.Databases, Databases_Ref);
                        Services.SetMultiReference<EWSScanResultDatabase.ReferenceObject, TC.EWSScanResultDatabase>(ctx, Databases_Ref, entityTC, TC.EWSScanResultServer.MemberSchema.Databases);
                    }
                }
            }
            if (ExportReferenceHandling.ContainsKey(TC.EWSScanResultServer.MemberSchema.EWSScanResult)) {
                var refInfo = ExportReferenceHandling[TC.EWSScanResultServer.MemberSchema.EWSScanResult];
                if (refInfo != null) {
                    if (this.EWSScanResult != null) {
                        Services.SetChangeLogObject<EWSScanResultServer, EWSScanResult>(this, TC.EWSScanResultServer.MemberSchema.EWSScanResult, this.EWSScanResult, refInfo.LogAsReference);
                        Services.SetSingleObject<EWSScanResult, TC.EWSScanResult>(ctx, this.EWSScanResult, entityTC, TC.EWSScanResultServer.MemberSchema.EWSScanResult, IsCreating(entityTC), refInfo);
                    }
                } else {
                    if (EWSScanResult_Ref != null) {
                        Services.SetChangeLogReference<EWSScanResultServer, EWSScanResult.ReferenceObject>(this, TC.EWSScanResultServer.MemberSchema.EWSScanResult, EWSScanResult_Ref);
                        Services.SetSingleReference<EWSScanResult.ReferenceObject, TC.EWSScanResult>(ctx, EWSScanResult_Ref, entityTC, TC.EWSScanResultServer.MemberSchema.EWSScanResult);
                    }
                }
            }
        }
        /// <summary>
        /// Reference form carrying the base reference fields plus DisplayName. It is declared with
        /// new, so EWSScanResultServer.ReferenceObject names this type rather than the base one.
        /// </summary>
        public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject {
            protected override void FillAutomatically(Gemini.SellenorDBEntity e) {
                var eTC = (TC.EWSScanResultServer)e;
                base.FillAutomatically(eTC);
                DisplayName = eTC.DisplayName;
            }
        }
    }
}

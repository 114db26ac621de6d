/*
 * Converts an EWSScanResultItemInfo entity from the TC namespace to and from a JSON-serializable
 * object, and back again. The object carries one count and seven related members: four item lists
 * and three single database objects. FillAutomatically copies from the entity. For each related
 * member listed in ImportReferenceHandling, it stores either lightweight ReferenceObject entries
 * (when the member's handler is null) or fully embedded copies (when the handler is non-null).
 * ProtectAutomatically and UnprotectAutomatically pass an IDataProtector to the embedded copies
 * only. ExportToGeminiObject and ExportReferencedObjects then write the count and the related
 * members back to an entity through Services.
 */
using MelvoRa.Cymerel;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TC.Poco
{
    using OBDALIA.Poco;
    /// <summary>
    /// Plain Old CLR Object class for (virtual database) table 'EWSScanResultItemInfo'
    /// </summary>
    public class EWSScanResultItemInfo : SellenorDBEntityTC
    {
        /// <summary>
        /// Nullable so that an unset count is left out of the JSON (NullValueHandling.Ignore) and
        /// is skipped by ExportToGeminiObject, not written to the entity as zero.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? NotRestrictedCount;
        /// <summary>
        /// Each related member is a pair: this full-object list and the matching _Ref list of
        /// ReferenceObject entries. FillAutomatically fills at most one of the two, depending on
        /// whether the import handler for the member is null. The other stays as it was, and is
        /// left out of the JSON while it is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<EWSScanResultItem> Replaced;
        /// <summary>
        /// Filled instead of Replaced when the import handler for Replaced is null.
        /// ProtectAutomatically and UnprotectAutomatically never pass the _Ref lists to the data
        /// protector, so reference entries stay as filled.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<EWSScanResultItem.ReferenceObject> Replaced_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<EWSScanResultItem> Restricted;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<EWSScanResultItem.ReferenceObject> Restricted_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<EWSScanResultItem> Deleted;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<EWSScanResultItem.ReferenceObject> Deleted_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<EWSScanResultItem> Errors;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<EWSScanResultItem.ReferenceObject> Errors_Ref;
        /// <summary>
        /// Single-object counterpart of the list pairs. For each of the three database members,
        /// FillAutomatically sets either the embedded copy or the _Ref field, never both in one
        /// call.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public EWSScanResultDatabase EWSScanResultDatabaseItemInfo;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public EWSScanResultDatabase.ReferenceObject EWSScanResultDatabaseItemInfo_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public EWSScanResultDatabase EWSScanResultDatabaseAttaInfo;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public EWSScanResultDatabase.ReferenceObject EWSScanResultDatabaseAttaInfo_Ref;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public EWSScanResultDatabase EWSScanResultDatabaseBodyInfo;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public EWSScanResultDatabase.ReferenceObject EWSScanResultDatabaseBodyInfo_Ref;



        //
        // Message handling methods
        //

        /// <summary>
        /// Fills the automatic.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="noid">if set to <c>true</c> [noid].</param>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // The cast throws InvalidCastException if the entity is not a
            // TC.EWSScanResultItemInfo, so callers must pass the entity type that matches this
            // class.
            var src = ((TC.EWSScanResultItemInfo)e);
        
            // Inherited members are filled first, then the members declared here.
            base.FillAutomatically(src, noid);

            // The flag is set by DeactivateAllGemini2Poco. Once it is set, NotRestrictedCount
            // keeps whatever value it already had, not the entity's.
            if (!(NotRestrictedCount_Gemini2Poco_Ignore))
            {
                NotRestrictedCount = src.NotRestrictedCount;
            }
            // A member that has no key in ImportReferenceHandling is skipped entirely, so both
            // Replaced and Replaced_Ref keep their current values.
            if ((ImportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.Replaced)))
            {
                var list = src.Replaced;
                // An empty source list leaves both Replaced and Replaced_Ref untouched, rather
                // than assigning an empty list to either one.
                if ((list.Count != 0))
                {
                    // The handler value chooses the shape of the copy. Null means store references
                    // only; non-null means embed full copies and hand the handler down, so each
                    // item's own members follow it.
                    var imp = ImportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.Replaced];
                    if ((imp == null))
                    {
                        // Example: three source items and a null handler give a new Replaced_Ref
                        // of three ReferenceObject entries, in source order, while Replaced is not
                        // assigned. Each call replaces any earlier list rather than appending to
                        // it.
                        Replaced_Ref = new List<EWSScanResultItem.ReferenceObject>();
                        foreach (TC.EWSScanResultItem item in list)
                        {
                            var refobj = new EWSScanResultItem.ReferenceObject();
                            refobj.Fill(item);
                            Replaced_Ref.Add(refobj);
                        }
                    }
                    else
                    {
                        Replaced = new List<EWSScanResultItem>();
                        foreach (TC.EWSScanResultItem item in list)
                        {
                            var obj = new EWSScanResultItem();
                            // Each embedded copy receives the same noid flag as this call and the
                            // handler for this member, which FillEmbedded uses for the item's
                            // nested members.
                            obj.FillEmbedded(item, noid, imp);
                            Replaced.Add(obj);
                        }
                    }
                }
            }
            // Same steps as for Replaced, applied to the Restricted list and its own handler
            // entry.
            if ((ImportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.Restricted)))
            {
                var list = src.Restricted;
                if ((list.Count != 0))
                {
                    var imp = ImportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.Restricted];
                    if ((imp == null))
                    {
                        Restricted_Ref = new List<EWSScanResultItem.ReferenceObject>();
                        foreach (TC.EWSScanResultItem item in list)
                        {
                            var refobj = new EWSScanResultItem.ReferenceObject();
                            refobj.Fill(item);
                            Restricted_Ref.Add(refobj);
                        }
                    }
                    else
                    {
                        Restricted = new List<EWSScanResultItem>();
                        foreach (TC.EWSScanResultItem item in list)
                        {
                            var obj = new EWSScanResultItem();
                            obj.FillEmbedded(item, noid, imp);
                            Restricted.Add(obj);
                        }
                    }
                }
            }
            // Same steps as for Replaced, applied to the Deleted list and its own handler entry.
            if ((ImportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.Deleted)))
            {
                var list = src.Deleted;
                if ((list.Count != 0))
                {
                    var imp = ImportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.Deleted];
                    if ((imp == null))
                    {
                        Deleted_Ref = new List<EWSScanResultItem.ReferenceObject>();
                        foreach (TC.EWSScanResultItem item in list)
                        {
                            var refobj = new EWSScanResultItem.ReferenceObject();
                            refobj.Fill(item);
                            Deleted_Ref.Add(refobj);
                        }
                    }
                    else
                    {
                        Deleted = new List<EWSScanResultItem>();
                        foreach (TC.EWSScanResultItem item in list)
                        {
                            var obj = new EWSScanResultItem();
                            obj.FillEmbedded(item, noid, imp);
                            Deleted.Add(obj);
                        }
                    }
                }
            }
            // Same steps as for Replaced, applied to the Errors list and its own handler entry.
            if ((ImportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.Errors)))
            {
                var list = src.Errors;
                if ((list.Count != 0))
                {
                    var imp = ImportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.Errors];
                    if ((imp == null))
                    {
                        Errors_Ref = new List<EWSScanResultItem.ReferenceObject>();
                        foreach (TC.EWSScanResultItem item in list)
                        {
                            var refobj = new EWSScanResultItem.ReferenceObject();
                            refobj.Fill(item);
                            Errors_Ref.Add(refobj);
                        }
                    }
                    else
                    {
                        Errors = new List<EWSScanResultItem>();
                        foreach (TC.EWSScanResultItem item in list)
                        {
                            var obj = new EWSScanResultItem();
                            obj.FillEmbedded(item, noid, imp);
                            Errors.Add(obj);
                        }
                    }
                }
            }
            // Single-object members follow the list pattern, except that the guard is a null check
            // on the source object instead of an item count.
            if ((ImportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseItemInfo)))
            {
                var obj = src.EWSScanResultDatabaseItemInfo;
                if ((obj != null))
                {
                    var imp = ImportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseItemInfo];
                    // With a null handler, only a ReferenceObject filled from the source is kept.
                    // Otherwise a full embedded copy is built and filled using the handler and
                    // noid.
                    if ((imp == null))
                    {
                        EWSScanResultDatabaseItemInfo_Ref = new EWSScanResultDatabase.ReferenceObject();
                        EWSScanResultDatabaseItemInfo_Ref.Fill(obj);
                    }
                    else
                    {
                        EWSScanResultDatabaseItemInfo = new EWSScanResultDatabase();
                        EWSScanResultDatabaseItemInfo.FillEmbedded(obj, noid, imp);
                    }
                }
            }
            // Same steps as for EWSScanResultDatabaseItemInfo, for the attachment database member.
            if ((ImportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseAttaInfo)))
            {
                var obj = src.EWSScanResultDatabaseAttaInfo;
                if ((obj != null))
                {
                    var imp = ImportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseAttaInfo];
                    if ((imp == null))
                    {
                        EWSScanResultDatabaseAttaInfo_Ref = new EWSScanResultDatabase.ReferenceObject();
                        EWSScanResultDatabaseAttaInfo_Ref.Fill(obj);
                    }
                    else
                    {
                        EWSScanResultDatabaseAttaInfo = new EWSScanResultDatabase();
                        EWSScanResultDatabaseAttaInfo.FillEmbedded(obj, noid, imp);
                    }
                }
            }
            // Same steps as for EWSScanResultDatabaseItemInfo, for the body database member.
            if ((ImportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseBodyInfo)))
            {
                var obj = src.EWSScanResultDatabaseBodyInfo;
                if ((obj != null))
                {
                    var imp = ImportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseBodyInfo];
                    if ((imp == null))
                    {
                        EWSScanResultDatabaseBodyInfo_Ref = new EWSScanResultDatabase.ReferenceObject();
                        EWSScanResultDatabaseBodyInfo_Ref.Fill(obj);
                    }
                    else
                    {
                        EWSScanResultDatabaseBodyInfo = new EWSScanResultDatabase();
                        EWSScanResultDatabaseBodyInfo.FillEmbedded(obj, noid, imp);
                    }
                }
            }
        }


        /// <summary>
        /// Protects the automatic.
        /// </summary>
        /// <param name="dataProtector">The data protector.</param>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            // Only the embedded full-object fields go through the protector, never the _Ref
            // fields. A null Replaced list is skipped before any handler lookup.
            if ((Replaced != null))
            {
                // The import entry takes precedence when its key is present. If the key exists but
                // its handler is null, the export entry is not consulted at all, because the
                // export check sits in the else-if branch.
                if ((ImportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.Replaced)))
                {
                    if (ImportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.Replaced] != null)
                    {
                        // Null items in the list are skipped and not passed to Protect. The
                        // remaining items are protected in list order, each through its own
                        // Protect method.
                        foreach (var refobj in Replaced)
                        {
                            if ((refobj == null))
                            {
                                continue;
                            }
                            refobj.Protect(dataProtector);
                        }
                    }
                }
                else if ((ExportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.Replaced)))
                {
                    // Reached only when Replaced has no import key. The list is then protected
                    // only if the export handler for Replaced is non-null; a missing key or a null
                    // handler leaves it as is.
                    if ((ExportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.Replaced] != null))
                    {
                        foreach (var refobj in Replaced)
                        {
                            if ((refobj == null))
                            {
                                continue;
                            }
                            refobj.Protect(dataProtector);
                        }
                    }
                }
            }
            // Same import-before-export rule as Replaced, applied to Restricted.
            if ((Restricted != null))
            {
                if ((ImportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.Restricted)))
                {
                    if (ImportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.Restricted] != null)
                    {
                        foreach (var refobj in Restricted)
                        {
                            if ((refobj == null))
                            {
                                continue;
                            }
                            refobj.Protect(dataProtector);
                        }
                    }
                }
                else if ((ExportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.Restricted)))
                {
                    if ((ExportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.Restricted] != null))
                    {
                        foreach (var refobj in Restricted)
                        {
                            if ((refobj == null))
                            {
                                continue;
                            }
                            refobj.Protect(dataProtector);
                        }
                    }
                }
            }
            // Same import-before-export rule as Replaced, applied to Deleted.
            if ((Deleted != null))
            {
                if ((ImportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.Deleted)))
                {
                    if (ImportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.Deleted] != null)
                    {
                        foreach (var refobj in Deleted)
                        {
                            if ((refobj == null))
                            {
                                continue;
                            }
                            refobj.Protect(dataProtector);
                        }
                    }
                }
                else if ((ExportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.Deleted)))
                {
                    if ((ExportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.Deleted] != null))
                    {
                        foreach (var refobj in Deleted)
                        {
                            if ((refobj == null))
                            {
                                continue;
                            }
                            refobj.Protect(dataProtector);
                        }
                    }
                }
            }
            // Same import-before-export rule as Replaced, applied to Errors.
            if ((Errors != null))
            {
                if ((ImportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.Errors)))
                {
                    if (ImportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.Errors] != null)
                    {
                        foreach (var refobj in Errors)
                        {
                            if ((refobj == null))
                            {
                                continue;
                            }
                            refobj.Protect(dataProtector);
                        }
                    }
                }
                else if ((ExportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.Errors)))
                {
                    if ((ExportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.Errors] != null))
                    {
                        foreach (var refobj in Errors)
                        {
                            if ((refobj == null))
                            {
                                continue;
                            }
                            refobj.Protect(dataProtector);
                        }
                    }
                }
            }
            // Unlike the lists, the single members are checked against the handler dictionaries
            // first, and the field is tested for null only afterwards. A null field falls into the
            // empty branch and is skipped.
            if ((ImportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseItemInfo)))
            {
                if (ImportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseItemInfo] != null)
                {
                    var refobj = this.EWSScanResultDatabaseItemInfo;
                    if ((refobj == null))
                    {
                    }
                    else
                    {
                        refobj.Protect(dataProtector);
                    }
                }
            }
            else if ((ExportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseItemInfo)))
            {
                if ((ExportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseItemInfo] != null))
                {
                    var refobj = this.EWSScanResultDatabaseItemInfo;
                    if ((refobj == null))
                    {
                    }
                    else
                    {
                        refobj.Protect(dataProtector);
                    }
                }
            }
            // Same rule as the item database member, applied to the attachment database member.
            if ((ImportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseAttaInfo)))
            {
                if (ImportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseAttaInfo] != null)
                {
                    var refobj = this.EWSScanResultDatabaseAttaInfo;
                    if ((refobj == null))
                    {
                    }
                    else
                    {
                        refobj.Protect(dataProtector);
                    }
                }
            }
            else if ((ExportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseAttaInfo)))
            {
                if ((ExportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseAttaInfo] != null))
                {
                    var refobj = this.EWSScanResultDatabaseAttaInfo;
                    if ((refobj == null))
                    {
                    }
                    else
                    {
                        refobj.Protect(dataProtector);
                    }
                }
            }
            // Same rule as the item database member, applied to the body database member.
            if ((ImportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseBodyInfo)))
            {
                if (ImportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseBodyInfo] != null)
                {
                    var refobj = this.EWSScanResultDatabaseBodyInfo;
                    if ((refobj == null))
                    {
                        // This is the last member handled, so returning here has the same effect
                        // as skipping it.
                        return;
                    }
                    refobj.Protect(dataProtector);
                }
            }
            else if ((ExportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseBodyInfo)))
            {
                if ((ExportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseBodyInfo] != null))
                {
                    var refobj = this.EWSScanResultDatabaseBodyInfo;
                    if ((refobj == null))
                    {
                        return;
                    }
                    refobj.Protect(dataProtector);
                }
            }
        }

        /// <summary>
        /// Unprotects the automatic.
        /// </summary>
        /// <param name="dataProtector">The data protector.</param>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            // Mirrors ProtectAutomatically member by member, calling Unprotect with the same
            // import-before-export choice. A member is unprotected along the same path it was
            // protected only if the handler dictionaries do not change between the two calls.
            if ((Replaced != null))
            {
                if ((ImportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.Replaced)))
                {
                    if (ImportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.Replaced] != null)
                    {
                        foreach (var refobj in Replaced)
                        {
                            if ((refobj == null))
                            {
                                continue;
                            }
                            refobj.Unprotect(dataProtector);
                        }
                    }
                }
                else if ((ExportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.Replaced)))
                {
                    if ((ExportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.Replaced] != null))
                    {
                        foreach (var refobj in Replaced)
                        {
                            if ((refobj == null))
                            {
                                continue;
                            }
                            refobj.Unprotect(dataProtector);
                        }
                    }
                }
            }
            if ((Restricted != null))
            {
                if ((ImportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.Restricted)))
                {
                    if (ImportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.Restricted] != null)
                    {
                        foreach (var refobj in Restricted)
                        {
                            if ((refobj == null))
                            {
                                continue;
                            }
                            refobj.Unprotect(dataProtector);
                        }
                    }
                }
                else if ((ExportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.Restricted)))
                {
                    if ((ExportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.Restricted] != null))
                    {
                        foreach (var refobj in Restricted)
                        {
                            if ((refobj == null))
                            {
                                continue;
                            }
                            refobj.Unprotect(dataProtector);
                        }
                    }
                }
            }
            if ((Deleted != null))
            {
                if ((ImportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.Deleted)))
                {
                    if (ImportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.Deleted] != null)
                    {
                        foreach (var refobj in Deleted)
                        {
                            if ((refobj == null))
                            {
                                continue;
                            }
                            refobj.Unprotect(dataProtector);
                        }
                    }
                }
                else if ((ExportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.Deleted)))
                {
                    if ((ExportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.Deleted] != null))
                    {
                        foreach (var refobj in Deleted)
                        {
                            if ((refobj == null))
                            {
                                continue;
                            }
                            refobj.Unprotect(dataProtector);
                        }
                    }
                }
            }
            if ((Errors != null))
            {
                if ((ImportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.Errors)))
                {
                    if (ImportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.Errors] != null)
                    {
                        foreach (var refobj in Errors)
                        {
                            if ((refobj == null))
                            {
                                continue;
                            }
                            refobj.Unprotect(dataProtector);
                        }
                    }
                }
                else if ((ExportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.Errors)))
                {
                    if ((ExportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.Errors] != null))
                    {
                        foreach (var refobj in Errors)
                        {
                            if ((refobj == null))
                            {
                                continue;
                            }
                            refobj.Unprotect(dataProtector);
                        }
                    }
                }
            }
            // Single members are unprotected under the same handler checks as in
            // ProtectAutomatically, and a null field is skipped.
            if ((ImportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseItemInfo)))
            {
                if (ImportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseItemInfo] != null)
                {
                    var refobj = this.EWSScanResultDatabaseItemInfo;
                    if ((refobj == null))
                    {
                    }
                    else
                    {
                        refobj.Unprotect(dataProtector);
                    }
                }
            }
            else if ((ExportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseItemInfo)))
            {
                if ((ExportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseItemInfo] != null))
                {
                    var refobj = this.EWSScanResultDatabaseItemInfo;
                    if ((refobj == null))
                    {
                    }
                    else
                    {
                        refobj.Unprotect(dataProtector);
                    }
                }
            }
            if ((ImportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseAttaInfo)))
            {
                if (ImportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseAttaInfo] != null)
                {
                    var refobj = this.EWSScanResultDatabaseAttaInfo;
                    if ((refobj == null))
                    {
                    }
                    else
                    {
                        refobj.Unprotect(dataProtector);
                    }
                }
            }
            else if ((ExportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseAttaInfo)))
            {
                if ((ExportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseAttaInfo] != null))
                {
                    var refobj = this.EWSScanResultDatabaseAttaInfo;
                    if ((refobj == null))
                    {
                    }
                    else
                    {
                        refobj.Unprotect(dataProtector);
                    }
                }
            }
            if ((ImportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseBodyInfo)))
            {
                if (ImportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseBodyInfo] != null)
                {
                    var refobj = this.EWSScanResultDatabaseBodyInfo;
                    if ((refobj == null))
                    {
                        // This is the last member handled, so returning here has the same effect
                        // as skipping it.
                        return;
                    }
                    refobj.Unprotect(dataProtector);
                }
            }
            else if ((ExportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseBodyInfo)))
            {
                if ((ExportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseBodyInfo] != null))
                {
                    var refobj = this.EWSScanResultDatabaseBodyInfo;
                    if ((refobj == null))
                    {
                        return;
                    }
                    refobj.Unprotect(dataProtector);
                }
            }
        }

        //
        // Data transfer activation methods
        //

        [JsonIgnore]
        protected bool NotRestrictedCount_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// NotRestrictedCount is the only member here with an entity-to-object flag, so this one
        /// assignment turns off every scalar copy that FillAutomatically makes in this class.
        /// Related members are governed by ImportReferenceHandling instead. Nothing in this class
        /// sets the flag back to false.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            NotRestrictedCount_Gemini2Poco_Ignore = true;
        }

        /// <summary>
        /// Set by DeactivateAllPoco2Gemini. While it is true, ExportToGeminiObject leaves the
        /// entity's NotRestrictedCount unchanged.
        /// </summary>
        [JsonIgnore]
        protected bool NotRestrictedCount_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Turns off the only scalar export in this class. Related members are still written by
        /// ExportReferencedObjects according to ExportReferenceHandling.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            NotRestrictedCount_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// Exports the object values to an instance of Gemini object class EWSScanResultItemInfo.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            // The cast throws InvalidCastException for an entity of any other type.
            var dest = ((TC.EWSScanResultItemInfo)entity);

            // Inherited members are written to the entity before this class's own count.
            base.ExportToGeminiObject(dest);

            if (!(NotRestrictedCount_Poco2Gemini_Ignore))
            {
                // A null count is not written, so the entity keeps its previous value. For
                // example, NotRestrictedCount = 7 sets the entity's count to 7, while null leaves
                // it holding whatever it held before.
                if ((NotRestrictedCount.HasValue))
                {
                    dest.NotRestrictedCount = NotRestrictedCount.Value;
                }
            }
        }

        /// <summary>
        /// Exports the referenced SellenorDBEntity objects to an instance of Gemini object class EWSScanResultItemInfo.
        /// </summary>
        /// <param name="ctx">The context.</param>
        /// <param name="entity">The entity.</param>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            // The cast throws InvalidCastException for an entity of any other type. Related
            // members of the base class are exported before the ones declared here.
            var dest = ((TC.EWSScanResultItemInfo)entity);

            base.ExportReferencedObjects(ctx, dest);

            // Members with no key in ExportReferenceHandling are not written to the entity at all,
            // whatever this object holds for them.
            if ((ExportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.Replaced)))
            {
                var exp = ExportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.Replaced];
                // A non-null handler exports full objects. If Replaced is null in that case,
                // nothing is written and Replaced_Ref is not consulted, because the else-if pairs
                // with this handler check, not with the Replaced check.
                if ((exp != null))
                {
                    if ((Replaced != null))
                    {
                        // The change log entry is recorded before the objects are set on the
                        // entity. The handler's LogAsReference value is passed through to the
                        // logging call.
                        Services.SetChangeLogObject(this, TC.EWSScanResultItemInfo.MemberSchema.Replaced, Replaced, exp.LogAsReference);
                        // Passes the context, the list, the target entity, the member schema key,
                        // whether dest is being created (IsCreating) and the handler, and leaves
                        // it to Services to set the list on the entity.
                        Services.SetMultiObject<EWSScanResultItem, TC.EWSScanResultItem>(ctx, Replaced, dest, TC.EWSScanResultItemInfo.MemberSchema.Replaced, IsCreating(dest), exp);
                    }
                }
                else if ((Replaced_Ref != null))
                {
                    // With a null handler, only the reference entries are logged and set on the
                    // entity. If Replaced_Ref is also null, the member is left alone.
                    Services.SetChangeLogReference(this, TC.EWSScanResultItemInfo.MemberSchema.Replaced, Replaced_Ref);
                    Services.SetMultiReference<EWSScanResultItem.ReferenceObject, TC.EWSScanResultItem>(ctx, Replaced_Ref, dest, TC.EWSScanResultItemInfo.MemberSchema.Replaced);
                }
            }
            // Same export rule as Replaced, applied to Restricted and Restricted_Ref.
            if ((ExportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.Restricted)))
            {
                var exp = ExportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.Restricted];
                if ((exp != null))
                {
                    if ((Restricted != null))
                    {
                        Services.SetChangeLogObject(this, TC.EWSScanResultItemInfo.MemberSchema.Restricted, Restricted, exp.LogAsReference);
                        Services.SetMultiObject<EWSScanResultItem, TC.EWSScanResultItem>(ctx, Restricted, dest, TC.EWSScanResultItemInfo.MemberSchema.Restricted, IsCreating(dest), exp);
                    }
                }
                else if ((Restricted_Ref != null))
                {
                    Services.SetChangeLogReference(this, TC.EWSScanResultItemInfo.MemberSchema.Restricted, Restricted_Ref);
                    Services.SetMultiReference<EWSScanResultItem.ReferenceObject, TC.EWSScanResultItem>(ctx, Restricted_Ref, dest, TC.EWSScanResultItemInfo.MemberSchema.Restricted);
                }
            }
            // Same export rule as Replaced, applied to Deleted and Deleted_Ref.
            if ((ExportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.Deleted)))
            {
                var exp = ExportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.Deleted];
                if ((exp != null))
                {
                    if ((Deleted != null))
                    {
                        Services.SetChangeLogObject(this, TC.EWSScanResultItemInfo.MemberSchema.Deleted, Deleted, exp.LogAsReference);
                        Services.SetMultiObject<EWSScanResultItem, TC.EWSScanResultItem>(ctx, Deleted, dest, TC.EWSScanResultItemInfo.MemberSchema.Deleted, IsCreating(dest), exp);
                    }
                }
                else if ((Deleted_Ref != null))
                {
                    Services.SetChangeLogReference(this, TC.EWSScanResultItemInfo.MemberSchema.Deleted, Deleted_Ref);
                    Services.SetMultiReference<EWSScanResultItem.ReferenceObject, TC.EWSScanResultItem>(ctx, Deleted_Ref, dest, TC.EWSScanResultItemInfo.MemberSchema.Deleted);
                }
            }
            // Same export rule as Replaced, applied to Errors and Errors_Ref.
            if ((ExportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.Errors)))
            {
                var exp = ExportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.Errors];
                if ((exp != null))
                {
                    if ((Errors != null))
                    {
                        Services.SetChangeLogObject(this, TC.EWSScanResultItemInfo.MemberSchema.Errors, Errors, exp.LogAsReference);
                        Services.SetMultiObject<EWSScanResultItem, TC.EWSScanResultItem>(ctx, Errors, dest, TC.EWSScanResultItemInfo.MemberSchema.Errors, IsCreating(dest), exp);
                    }
                }
                else if ((Errors_Ref != null))
                {
                    Services.SetChangeLogReference(this, TC.EWSScanResultItemInfo.MemberSchema.Errors, Errors_Ref);
                    Services.SetMultiReference<EWSScanResultItem.ReferenceObject, TC.EWSScanResultItem>(ctx, Errors_Ref, dest, TC.EWSScanResultItemInfo.MemberSchema.Errors);
                }
            }
            // Single database members follow the list rule but use SetSingleObject and
            // SetSingleReference instead of the multi-value calls.
            if ((ExportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseItemInfo)))
            {
                var exp = ExportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseItemInfo];
                if ((exp != null))
                {
                    if ((EWSScanResultDatabaseItemInfo != null))
                    {
                        Services.SetChangeLogObject(this, TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseItemInfo, EWSScanResultDatabaseItemInfo, exp.LogAsReference);
                        Services.SetSingleObject<EWSScanResultDatabase, TC.EWSScanResultDatabase>(ctx, EWSScanResultDatabaseItemInfo, dest, TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseItemInfo, IsCreating(dest), exp);
                    }
                }
                else if ((EWSScanResultDatabaseItemInfo_Ref != null))
                {
                    Services.SetChangeLogReference(this, TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseItemInfo, EWSScanResultDatabaseItemInfo_Ref);
                    Services.SetSingleReference<EWSScanResultDatabase.ReferenceObject, TC.EWSScanResultDatabase>(ctx, EWSScanResultDatabaseItemInfo_Ref, dest, TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseItemInfo);
                }
            }
            // Same single-member rule, applied to the attachment database member and its _Ref
            // field.
            if ((ExportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseAttaInfo)))
            {
                var exp = ExportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseAttaInfo];
                if ((exp != null))
                {
                    if ((EWSScanResultDatabaseAttaInfo != null))
                    {
                        Services.SetChangeLogObject(this, TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseAttaInfo, EWSScanResultDatabaseAttaInfo, exp.LogAsReference);
                        Services.SetSingleObject<EWSScanResultDatabase, TC.EWSScanResultDatabase>(ctx, EWSScanResultDatabaseAttaInfo, dest, TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseAttaInfo, IsCreating(dest), exp);
                    }
                }
                else if ((EWSScanResultDatabaseAttaInfo_Ref != null))
                {
                    Services.SetChangeLogReference(this, TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseAttaInfo, EWSScanResultDatabaseAttaInfo_Ref);
                    Services.SetSingleReference<EWSScanResultDatabase.ReferenceObject, TC.EWSScanResultDatabase>(ctx, EWSScanResultDatabaseAttaInfo_Ref, dest, TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseAttaInfo);
                }
            }
            // Same single-member rule, applied to the body database member and its _Ref field.
            if ((ExportReferenceHandling.ContainsKey(TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseBodyInfo)))
            {
                var exp = ExportReferenceHandling[TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseBodyInfo];
                if ((exp != null))
                {
                    if ((EWSScanResultDatabaseBodyInfo != null))
                    {
                        Services.SetChangeLogObject(this, TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseBodyInfo, EWSScanResultDatabaseBodyInfo, exp.LogAsReference);
                        Services.SetSingleObject<EWSScanResultDatabase, TC.EWSScanResultDatabase>(ctx, EWSScanResultDatabaseBodyInfo, dest, TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseBodyInfo, IsCreating(dest), exp);
                        // This is the last member, so returning here ends the method exactly as
                        // falling through would.
                        return;
                    }
                }
                else if ((EWSScanResultDatabaseBodyInfo_Ref != null))
                {
                    Services.SetChangeLogReference(this, TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseBodyInfo, EWSScanResultDatabaseBodyInfo_Ref);
                    Services.SetSingleReference<EWSScanResultDatabase.ReferenceObject, TC.EWSScanResultDatabase>(ctx, EWSScanResultDatabaseBodyInfo_Ref, dest, TC.EWSScanResultItemInfo.MemberSchema.EWSScanResultDatabaseBodyInfo);
                }
            }
        }

        /// <summary>
        /// Reference form of this class. It declares no members of its own, and its fill only
        /// narrows the entity type before deferring to the inherited reference fill.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// Fills the automatic.
            /// </summary>
            /// <param name="e">The e.</param>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                // The cast throws InvalidCastException when the entity is not a
                // TC.EWSScanResultItemInfo, even though the base fill takes any SellenorDBEntity.
                var src = ((TC.EWSScanResultItemInfo)e);
            
                // All reference data comes from the inherited fill. No member of this class is
                // copied into the reference.
                base.FillAutomatically(src);
            }
        }
    }
}

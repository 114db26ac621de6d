/*
 * Maps a mail record between its Gemini entity form (TC.MailDataConWF, reached through the Shared
 * alias) and this JSON-serializable POCO. FillAutomatically copies scalar fields inward unless a
 * per-field Gemini2Poco switch is set, and ExportToGeminiObject copies non-null fields back unless
 * a Poco2Gemini switch is set. The Attachments member is driven by the ImportReferenceHandling and
 * ExportReferenceHandling entries for its member key. A present key with a null value selects the
 * reference list Attachments_Ref, and a non-null value selects the embedded list Attachments.
 * Protect and Unprotect pass the data protector only into embedded attachments.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;
using MelvoRa.Gemini;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MelvoRa.Gemini.Poco;
using TC.Poco;
using Shared = TC;

namespace TC.Poco
{
    //#MarkerStartCodeSection - DerclarationsOfClass    
    public class MailDataConWF: SellenorDBEntityTC
    {
        /// <summary>
        /// With NullValueHandling.Ignore, Newtonsoft.Json leaves this field out of the output when
        /// it is null. Every data field below uses the same setting, so an unfilled field produces
        /// no key in the JSON.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Sender;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Recipients;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? PostedDate;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Subject;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Body;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string CustomFields;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<FileData> Attachments;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<FileData.ReferenceObject> Attachments_Ref;
        ///MarkerMergePocoClassLocalElements
        /// <summary>
        /// This function fills all aspects of POCO entity from an aspect of a Gemini Object.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // The cast throws InvalidCastException if e is not a TC.MailDataConWF.
            // base.FillAutomatically runs first, so inherited members are set before this class's
            // fields.
            Shared.MailDataConWF a = (Shared.MailDataConWF)e; base.FillAutomatically(a, noid);
            // Each switch defaults to false, so every scalar field is copied unless a subclass
            // sets its switch, for example after calling DeactivateAllGemini2Poco.
            if (!this.Sender_Gemini2Poco_Ignore)
            {
                Sender = a.Sender;
            }
            if (!this.Recipients_Gemini2Poco_Ignore)
            {
                Recipients = a.Recipients;
            }
            if (!this.PostedDate_Gemini2Poco_Ignore)
            {
                // The date goes through ConvertSellenorDateTime rather than a direct assignment,
                // and export uses the same helper in the other direction.
                PostedDate = PocoEntity.ConvertSellenorDateTime(a.PostedDate);
            }
            if (!this.Subject_Gemini2Poco_Ignore)
            {
                Subject = a.Subject;
            }
            if (!this.Body_Gemini2Poco_Ignore)
            {
                Body = a.Body;
            }
            if (!this.CustomFields_Gemini2Poco_Ignore)
            {
                CustomFields = a.CustomFields;
            }            
            // If ImportReferenceHandling has no Attachments key, neither attachment list is
            // touched and both keep whatever value they had.
            if (ImportReferenceHandling.ContainsKey(Shared.MailDataConWF.MemberSchema.Attachments))
            {
                var _subobj = ImportReferenceHandling[Shared.MailDataConWF.MemberSchema.Attachments];
                // An empty source list assigns nothing. On a fresh object, Attachments and
                // Attachments_Ref therefore stay null rather than becoming empty lists.
                if (a.Attachments.Count > 0)
                {
                    // Example: three source attachments with a null handling value yield three
                    // ReferenceObject entries in Attachments_Ref, while Attachments is left
                    // unchanged.
                    if (_subobj == null)
                    {
                        this.Attachments_Ref = new List<FileData.ReferenceObject>();
                        foreach (var _mobj in a.Attachments)
                        {
                            var pocoObj = new FileData.ReferenceObject();
                            pocoObj.Fill(_mobj);
                            this.Attachments_Ref.Add((FileData.ReferenceObject)pocoObj);
                        }                            
                    }
                    else
                    {
                        this.Attachments = new List<FileData>();
                        foreach (var _mobj in a.Attachments) 
                        {
                            var pocoObj = new FileData();
                            // FillEmbedded receives the noid flag and the handling value, so each
                            // nested FileData is filled according to that value rather than as a
                            // bare reference.
                            pocoObj.FillEmbedded(_mobj, noid, _subobj);
                            this.Attachments.Add((FileData)pocoObj);
                        }                         
                    }
                }
            }
            
        }

        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            // Only the embedded list is protected here; entries in Attachments_Ref are never
            // passed to the protector.
            if (Attachments != null)
            {
                // The import map is checked first. When it holds the key, the export map is not
                // consulted, and a null import value means nothing is protected.
                if (ImportReferenceHandling.ContainsKey(Shared.MailDataConWF.MemberSchema.Attachments))
                {
                    if (ImportReferenceHandling[Shared.MailDataConWF.MemberSchema.Attachments] != null)
                    {
                        foreach (var i in Attachments)
                        {
                            // Null elements are skipped, so one missing attachment does not stop
                            // the rest of the loop.
                            if (i == null)
                                continue;
                            i.Protect( dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(Shared.MailDataConWF.MemberSchema.Attachments))
                {
                    if (ExportReferenceHandling[Shared.MailDataConWF.MemberSchema.Attachments] != null)
                    {
                        foreach (var i in Attachments)
                        {
                            if (i == null)
                                continue;
                            i.Protect( dataProtector);
                        }
                    }
                }
            }
        }

        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (Attachments != null)
            {
                // Mirrors ProtectAutomatically, with the same key lookup order and null checks,
                // calling Unprotect on each non-null embedded attachment.
                if (ImportReferenceHandling.ContainsKey(Shared.MailDataConWF.MemberSchema.Attachments))
                {
                    if (ImportReferenceHandling[Shared.MailDataConWF.MemberSchema.Attachments] != null)
                    {
                        foreach (var i in Attachments)
                        {
                            if (i == null)
                                continue;
                            i.Unprotect( dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(Shared.MailDataConWF.MemberSchema.Attachments))
                {
                    if (ExportReferenceHandling[Shared.MailDataConWF.MemberSchema.Attachments] != null)
                    {
                        foreach (var i in Attachments)
                        {
                            if (i == null)
                                continue;
                            i.Unprotect( dataProtector);
                        }
                    }
                }
            }
        }

        //#MarkerEndCodeSection - DerclarationsOfClass

        //#MarkerStartCodeSection - DeclarationsOfImportSwitches
        
        [JsonIgnore()]
        protected bool Sender_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Like every import switch, this one carries JsonIgnore, so it is never written to or read
        /// from JSON and only steers FillAutomatically within the process.
        /// </summary>
        [JsonIgnore()]
        protected bool Recipients_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore()]
        protected bool PostedDate_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore()]
        protected bool Subject_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore()]
        protected bool Body_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore()]
        protected bool CustomFields_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Sets every import switch at once. A subclass can call this and then clear single
        /// switches to import only chosen fields. Attachments has no switch and stays governed by
        /// ImportReferenceHandling.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            this.Sender_Gemini2Poco_Ignore = true;
            this.Recipients_Gemini2Poco_Ignore = true;
            this.PostedDate_Gemini2Poco_Ignore = true;
            this.Subject_Gemini2Poco_Ignore = true;
            this.Body_Gemini2Poco_Ignore = true;
            this.CustomFields_Gemini2Poco_Ignore = true;
        }

        //#MarkerEndCodeSection - DeclarationsOfImportSwitches

        //#MarkerStartCodeSection - DeclarationsOfExportSwitches

        [JsonIgnore()]
        protected bool Sender_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore()]
        protected bool Recipients_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore()]
        protected bool PostedDate_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore()]
        protected bool Subject_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore()]
        protected bool Body_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore()]
        protected bool CustomFields_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Export counterpart of DeactivateAllGemini2Poco. After it runs, ExportToGeminiObject
        /// writes no scalar field, and attachments are still handled separately in
        /// ExportReferencedObjects.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            this.Sender_Poco2Gemini_Ignore = true;
            this.Recipients_Poco2Gemini_Ignore = true;
            this.PostedDate_Poco2Gemini_Ignore = true;
            this.Subject_Poco2Gemini_Ignore = true;
            this.Body_Poco2Gemini_Ignore = true;
            this.CustomFields_Poco2Gemini_Ignore = true;
        }

        //#MarkerEndCodeSection - DeclarationsOfExportSwitches
        /// <summary>
        /// This function fills the Gemini Object with the data of this POCO entity.
        /// If needed this function can be overridden to customize the export of the Gemini object.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            // The base export runs before this class's fields, and the cast throws if entity is
            // not a TC.MailDataConWF.
            Shared.MailDataConWF a = (Shared.MailDataConWF)entity; base.ExportToGeminiObject(a);
            if (!this.Sender_Poco2Gemini_Ignore)
            {
                // A null POCO field leaves the Gemini value as it was, so export cannot clear a
                // field by sending null; only non-null values overwrite.
                if (this.Sender != null)
                {
                    a.Sender = Sender;
                }
            }
            if (!this.Recipients_Poco2Gemini_Ignore)
            {
                if (this.Recipients != null)
                {
                    a.Recipients = Recipients;
                }
            }
            if (!this.PostedDate_Poco2Gemini_Ignore)
            {
                if (this.PostedDate != null)
                {
                    // The cast to DateTime cannot fail here because of the null check above. The
                    // value is converted back with the same helper used on import.
                    a.PostedDate = PocoEntity.ConvertSellenorDateTime((System.DateTime)PostedDate);
                }
            }
            if (!this.Subject_Poco2Gemini_Ignore)
            {
                if (this.Subject != null)
                {
                    a.Subject = Subject;
                }
            }
            if (!this.Body_Poco2Gemini_Ignore)
            {
                if (this.Body != null)
                {
                    a.Body = Body;
                }
            }
            if (!this.CustomFields_Poco2Gemini_Ignore)
            {
                if (this.CustomFields != null)
                {
                    a.CustomFields = CustomFields;
                }
            }
            
        }

        public override void ExportReferencedObjects( SellenorDBContext ctx, SellenorDBEntity entity)
        {
            // Attachments are exported here rather than in ExportToGeminiObject, because this
            // method receives the context ctx, which both the object path and the reference path
            // pass on.
            Shared.MailDataConWF a = (Shared.MailDataConWF)entity; base.ExportReferencedObjects(ctx, a);
            if (ExportReferenceHandling.ContainsKey(Shared.MailDataConWF.MemberSchema.Attachments))
            {
                // Same rule as on import: a non-null handling value exports the embedded
                // Attachments list, and a null value exports Attachments_Ref. A missing key
                // exports neither.
                var _subobj = ExportReferenceHandling[Shared.MailDataConWF.MemberSchema.Attachments];                
                if (_subobj != null)
                {
                    if (this.Attachments != null)
                    {
                        // The change log call runs before SetMultiObject and receives the handling
                        // value's LogAsReference flag. SetMultiObject is also given IsCreating(a)
                        // and the handling value itself.
                        Services.SetChangeLogObject<MailDataConWF, FileData>(this, Shared.MailDataConWF.MemberSchema.Attachments, this.Attachments, _subobj.LogAsReference);
                        Services.SetMultiObject<FileData, Shared.FileData>(ctx, this.Attachments, a, Shared.MailDataConWF.MemberSchema.Attachments, IsCreating(a), _subobj);
                    }
                }
                else
                {
                    // A null Attachments_Ref skips this export entirely, so an import that found
                    // no attachments also leads to no reference export for this member.
                    if (this.Attachments_Ref != null)
                    {
                        Services.SetChangeLogReference<MailDataConWF, FileData.ReferenceObject>(this, Shared.MailDataConWF.MemberSchema.Attachments, this.Attachments_Ref);
                        Services.SetMultiReference< FileData.ReferenceObject, Shared.FileData>(ctx, this.Attachments_Ref, a, Shared.MailDataConWF.MemberSchema.Attachments);
                    }
                }
            }
        }


        ///MarkerMergePocoClassLocalOperations
        //#MarkerStartCodeSection - DefinitionsOfClassReferenceObject
        ///<Summary>
        /// The ReferenceObject is generated for cases where the GEMINI classes are accessed through references.
        ///</Summary>
        public new class ReferenceObject: SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// Hides the base ReferenceObject with new. Its FillAutomatically only casts and
            /// delegates to the base, so the reference form carries no mail fields of its own, and
            /// the cast throws if e is not a TC.MailDataConWF.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                Shared.MailDataConWF a = (Shared.MailDataConWF)e;
                base.FillAutomatically(a);
                ///MarkerMergePocoRefObjLocalElements
            }
            ///MarkerMergePocoRefObjLocalOperations
        }
        //#MarkerEndCodeSection - DefinitionsOfClassReferenceObject
    }
}

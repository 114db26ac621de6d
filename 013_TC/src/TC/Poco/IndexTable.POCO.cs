/*
 * Converts a stored index-table entity into a JSON-serializable object and writes it back,
 * carrying a document class string, an archive job and a list of key/value maps. FillAutomatically
 * reads the stored entity, and ExportToGeminiObject plus ExportReferencedObjects write this
 * object's values back. Each of the two related members is carried in one of two forms. If the
 * import or export handling map holds a non-null info for the member, the full embedded object is
 * used; if the info is null, only a reference object is used. Protect and Unprotect pass the data
 * protector on to embedded objects only, never to reference objects.
 */
namespace TC.Poco
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Serialization skips every null field, so a member that was never filled does not appear in
    /// the JSON at all.
    /// </summary>
    public class IndexTable : SellenorDBEntityTC
    {
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string DocumentClass;  //string

        /// <summary>
        /// Holds the full archive job; FillAutomatically sets at most one of this and
        /// ArchiveJob_Ref, depending on the import info for the member.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public JobBase ArchiveJob;

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public JobBase.ReferenceObject ArchiveJob_Ref;
        /// <summary>
        /// Holds the full key/value maps; FillAutomatically fills at most one of this and
        /// KeyValues_Ref, and leaves both null when the source list is empty.
        /// </summary>
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<KeyValueMap> KeyValues;

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public List<KeyValueMap.ReferenceObject> KeyValues_Ref;


        /// <summary>
        /// Throws InvalidCastException if e is not a TC.IndexTable. The base fill runs first, so
        /// the base class's fields are set before this class's members.
        /// </summary>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            var x = (TC.IndexTable)e;

            base.FillAutomatically(x, noid);

            if (!DocumentClass_Gemini2Poco_Ignore)
            {
                this.DocumentClass = x.DocumentClass;  //string
            }

            // A related member is imported only when the import handling map holds its key; with
            // no key, both the object and reference fields stay null.
            if (ImportReferenceHandling.ContainsKey(TC.IndexTable.MemberSchema.ArchiveJob))
            {
                var xArchiveJob = x.ArchiveJob;
                if (null != xArchiveJob)
                {
                    var importInfo = this.ImportReferenceHandling[TC.IndexTable.MemberSchema.ArchiveJob];
                    // A null import info means "reference only". The reference object is filled
                    // from the source without passing noid or any nested import settings.
                    if (null == importInfo)
                    {
                        this.ArchiveJob_Ref = new TC.Poco.JobBase.ReferenceObject();
                        this.ArchiveJob_Ref.Fill(xArchiveJob);
                    }
                    else
                    {
                        this.ArchiveJob = new TC.Poco.JobBase();
                        // Embedded import passes noid and importInfo down, so the archive job
                        // applies the same rules to its own members.
                        this.ArchiveJob.FillEmbedded(xArchiveJob, noid, importInfo);
                    }
                }
            }
            if (ImportReferenceHandling.ContainsKey(TC.IndexTable.MemberSchema.KeyValues))
            {
                var xKeyValues = x.KeyValues;
                // With an empty source list nothing is allocated, so an empty list and a missing
                // member produce the same JSON.
                if (xKeyValues.Count > 0)
                {
                    // All items share one import info, so the whole list is imported either as
                    // references or as embedded objects, never as a mix.
                    var importInfo = this.ImportReferenceHandling[TC.IndexTable.MemberSchema.KeyValues];
                    if (null == importInfo)
                    {
                        this.KeyValues_Ref = new List<TC.Poco.KeyValueMap.ReferenceObject>();
                        foreach (var tmp in xKeyValues)
                        {
                            var o = new TC.Poco.KeyValueMap.ReferenceObject();
                            o.Fill(tmp);
                            this.KeyValues_Ref.Add(o);
                        }
                    }
                    else
                    {
                        this.KeyValues = new List<TC.Poco.KeyValueMap>();
                        foreach (var tmp in xKeyValues)
                        {
                            var o = new TC.Poco.KeyValueMap();
                            o.FillEmbedded(tmp, noid, importInfo);
                            this.KeyValues.Add(o);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The import handling map is checked first; the export map is used only when the member
        /// has no import entry. In both cases a null info means the member holds only references,
        /// so nothing is protected.
        /// </summary>
        protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            if (this.ImportReferenceHandling.ContainsKey(TC.IndexTable.MemberSchema.ArchiveJob))
            {
                if (null != this.ImportReferenceHandling[TC.IndexTable.MemberSchema.ArchiveJob])
                {
                    this.ArchiveJob?.Protect(dataProtector);

                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.IndexTable.MemberSchema.ArchiveJob))
            {
                if (null != this.ExportReferenceHandling[TC.IndexTable.MemberSchema.ArchiveJob])
                {
                    this.ArchiveJob?.Protect(dataProtector);

                }   
            }
            // Null items inside the list are skipped by the null-conditional call rather than
            // causing a failure.
            if (null != this.KeyValues)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.IndexTable.MemberSchema.KeyValues))
                {
                    if (null != this.ImportReferenceHandling[TC.IndexTable.MemberSchema.KeyValues])
                    {
                        foreach (var x in this.KeyValues)
                        {
                            x?.Protect(dataProtector);

                        }

                    }
                }
                else if (this.ExportReferenceHandling.ContainsKey(TC.IndexTable.MemberSchema.KeyValues))
                {
                    if (null != this.ExportReferenceHandling[TC.IndexTable.MemberSchema.KeyValues])
                    {
                        foreach (var x in this.KeyValues)
                        {
                            x?.Protect(dataProtector);

                        }   

                    }
                }
            }
        }

        /// <summary>
        /// Follows the same order of checks as ProtectAutomatically, so that Unprotect reaches
        /// exactly the objects that Protect reached.
        /// </summary>
        protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            if (this.ImportReferenceHandling.ContainsKey(TC.IndexTable.MemberSchema.ArchiveJob))
            {
                if (null != this.ImportReferenceHandling[TC.IndexTable.MemberSchema.ArchiveJob])
                {
                    this.ArchiveJob?.Unprotect(dataProtector);

                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.IndexTable.MemberSchema.ArchiveJob))
            {
                if (null != this.ExportReferenceHandling[TC.IndexTable.MemberSchema.ArchiveJob])
                {
                    this.ArchiveJob?.Unprotect(dataProtector);

                }   
            }
            if (null != this.KeyValues)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.IndexTable.MemberSchema.KeyValues))
                {
                    if (null != this.ImportReferenceHandling[TC.IndexTable.MemberSchema.KeyValues])
                    {
                        foreach (var x in this.KeyValues)
                        {
                            x?.Unprotect(dataProtector);

                        }

                    }
                }
                else if (this.ExportReferenceHandling.ContainsKey(TC.IndexTable.MemberSchema.KeyValues))
                {
                    if (null != this.ExportReferenceHandling[TC.IndexTable.MemberSchema.KeyValues])
                    {
                        foreach (var x in this.KeyValues)
                        {
                            x?.Unprotect(dataProtector);

                        }   

                    }
                }
            }
        }

        /// <summary>
        /// Set by DeactivateAllGemini2Poco; when true, FillAutomatically leaves DocumentClass
        /// unchanged. No code in this class sets it back to false.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        protected bool DocumentClass_Gemini2Poco_Ignore { get; set; }
        protected void DeactivateAllGemini2Poco()
        {
            this.DocumentClass_Gemini2Poco_Ignore = true;
        }

        [Newtonsoft.Json.JsonIgnore]
        protected bool DocumentClass_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// When the flag is set, ExportToGeminiObject no longer writes DocumentClass to the entity.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            this.DocumentClass_Poco2Gemini_Ignore = true;
        }

        /// <summary>
        /// Throws InvalidCastException if entity is not a TC.IndexTable. Only the scalar field is
        /// written here; related members are written in ExportReferencedObjects.
        /// </summary>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {
            var x = (TC.IndexTable)entity;
            base.ExportToGeminiObject(x);

            if (!this.DocumentClass_Poco2Gemini_Ignore)
            {
                // A null DocumentClass leaves the entity's current value unchanged, so this path
                // cannot clear the stored value.
                if (null != this.DocumentClass)
                {
                    x.DocumentClass = this.DocumentClass;  //String
                }
            }
        }

            /// <summary>
            /// Writes related members through the context. A member is touched only if the export
            /// handling map holds its key, and the base class's references are written first.
            /// </summary>
            public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
        {
            var x = (TC.IndexTable)entity;
            base.ExportReferencedObjects(ctx, x);

            if (this.ExportReferenceHandling.ContainsKey(TC.IndexTable.MemberSchema.ArchiveJob))
            {
                var exportInfo = this.ExportReferenceHandling[TC.IndexTable.MemberSchema.ArchiveJob];
                if (null != exportInfo)
                {
                    if (null != this.ArchiveJob)
                    {
                        // The change log entry is recorded before the object is set.
                        // LogAsReference is passed on to decide how the change log records the
                        // object.
                        Services.SetChangeLogObject(this, TC.IndexTable.MemberSchema.ArchiveJob, this.ArchiveJob, exportInfo.LogAsReference);
                        // IsCreating(x) is passed along with exportInfo, so Services can treat a
                        // new entity differently from an existing one.
                        TC.Poco.Services.SetSingleObject<JobBase, JobArchive>(ctx, this.ArchiveJob, x, TC.IndexTable.MemberSchema.ArchiveJob, this.IsCreating(x), exportInfo);
                    }
                }
                else if (null != this.ArchiveJob_Ref)
                {
                    Services.SetChangeLogReference(this, TC.IndexTable.MemberSchema.ArchiveJob, this.ArchiveJob_Ref);
                    TC.Poco.Services.SetSingleReference<JobBase.ReferenceObject, JobArchive>(ctx, this.ArchiveJob_Ref, x, TC.IndexTable.MemberSchema.ArchiveJob);
                }
            }
            if (this.ExportReferenceHandling.ContainsKey(TC.IndexTable.MemberSchema.KeyValues))
            {
                var exportInfo = this.ExportReferenceHandling[TC.IndexTable.MemberSchema.KeyValues];
                if (null != exportInfo)
                {
                    if (null != this.KeyValues)
                    {
                        // The whole list is logged and written in one call, not item by item.
                        Services.SetChangeLogObject(this, TC.IndexTable.MemberSchema.KeyValues, this.KeyValues, exportInfo.LogAsReference);
                        TC.Poco.Services.SetMultiObject<KeyValueMap, TC.KeyValueMap>(ctx, this.KeyValues, x, TC.IndexTable.MemberSchema.KeyValues, this.IsCreating(x), exportInfo);
                    }
                }
                else if (null != this.KeyValues_Ref)
                {
                    Services.SetChangeLogReference(this, TC.IndexTable.MemberSchema.KeyValues, this.KeyValues_Ref);
                    TC.Poco.Services.SetMultiReference<KeyValueMap.ReferenceObject, TC.KeyValueMap>(ctx, this.KeyValues_Ref, x, TC.IndexTable.MemberSchema.KeyValues);
                }
            }
        }

        /// <summary>
        /// A reference object carries only what the base reference fill copies; the cast rejects
        /// any entity that is not a TC.IndexTable.
        /// </summary>
        public class ReferenceObject : TC.Poco.SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
            {
                var x = (TC.IndexTable)e;
                base.FillAutomatically(x);

            }
        }
    } // end of 'IndexTable' class

} // end of 'TC.Poco' namespace

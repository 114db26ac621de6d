/*
 * Maps a DBSchema.RPBEJob entity to a JSON object with a Name and a list of RPSJob children. The
 * children are held either as full objects in Job or as reference objects in Job_Ref. Filling
 * consults ImportReferenceHandling, while writing back consults ExportReferenceHandling. In both,
 * an entry with info means full objects, a null entry means references, and no entry leaves the
 * children out. Name is governed by the two sets of ignore flags, and embedded children are
 * protected and unprotected one by one.
 */
using System.Collections.Generic;
using MelvoRa.Gemini;
using DBSchema;
using Newtonsoft.Json;
using MelvoRa.Gemini.Poco;

namespace DBSchema.Poco
{
    public partial class RPBEJob : SellenorDBEntity
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Name;

        /// <summary>
        /// Job and Job_Ref are two forms of the same member, and a fill sets no more than one of
        /// them.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<RPSJob> Job;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<RPSJob.ReferenceObject> Job_Ref;

        /// <summary>
        /// Fills Name and then the children; e must be a DBSchema.RPBEJob, otherwise the cast
        /// throws InvalidCastException.
        /// </summary>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            DBSchema.RPBEJob theObj = (DBSchema.RPBEJob)e;

            base.FillAutomatically(theObj, noid);

            if (!this.Name_Gemini2Poco_Ignore)
            {
                Name = theObj.Name;
            }

            // No Job entry in ImportReferenceHandling means the entity's children are not read and
            // both lists keep their values.
            if ( ImportReferenceHandling.ContainsKey(DBSchema.RPBEJob.MemberSchema.Job))
            {
                SellenorDBCollection<DBSchema.RPSJob> coll = theObj.Job;

                // An entity with no jobs leaves both lists unassigned, so the JSON of a fresh
                // object has no Job property.
                if ( coll.Count > 0)
                {
                    ImportInfo importInfo = ImportReferenceHandling[ DBSchema.RPBEJob.MemberSchema.Job];
                    
                    // For example, four stored jobs and a null ImportInfo produce a Job_Ref of
                    // four reference objects while Job stays unassigned.
                    if ( importInfo == null)
                    {
                        Job_Ref = new List<RPSJob.ReferenceObject>();
                        foreach (DBSchema.RPSJob item in coll)
                        {
                            RPSJob.ReferenceObject Jobitem = new RPSJob.ReferenceObject();
                            Jobitem.Fill(item);
                            Job_Ref.Add(Jobitem);
                        }
                    }
                    else
                    {
                        Job = new List<RPSJob>();
                        foreach (DBSchema.RPSJob item in coll)
                        {
                            RPSJob Jobitem = new RPSJob();
                            // Each full child gets the same noid flag and ImportInfo, which it
                            // uses for its own fill.
                            Jobitem.FillEmbedded(item, noid, importInfo);
                            Job.Add(Jobitem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Protects each embedded child in Job when that list is non-null; Job_Ref is not
        /// protected.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            if (this.Job != null)
            {
                // Import handling is checked first, and an import entry, null or not, means the
                // export table is never checked.
                if ( ImportReferenceHandling.ContainsKey(DBSchema.RPBEJob.MemberSchema.Job))
                {
                    if ( ImportReferenceHandling[ DBSchema.RPBEJob.MemberSchema.Job] != null) // export of full object
                    {
                        foreach (RPSJob file in this.Job)
                        {
                            // Null children are skipped.
                            if (file == null)
                                continue;

                            file.Protect(dataProtector);
                                                    }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(DBSchema.RPBEJob.MemberSchema.Job))
                {
                    if ( ExportReferenceHandling[ DBSchema.RPBEJob.MemberSchema.Job] != null) // export of full object
                    {
                        foreach (RPSJob file in this.Job)
                        {
                            if (file == null)
                                continue;

                            file.Protect(dataProtector);
                                                    }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same branches as ProtectAutomatically but calls Unprotect on each non-null
        /// embedded child.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (this.Job != null)
            {
                if ( ImportReferenceHandling.ContainsKey(DBSchema.RPBEJob.MemberSchema.Job))
                {
                    if ( ImportReferenceHandling[ DBSchema.RPBEJob.MemberSchema.Job] != null) // export of full object
                    {
                        foreach (RPSJob file in this.Job)
                        {
                            if (file == null)
                                continue;

                            file.Unprotect(dataProtector);
                                                    }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(DBSchema.RPBEJob.MemberSchema.Job))
                {
                    if ( ExportReferenceHandling[ DBSchema.RPBEJob.MemberSchema.Job] != null) // export of full object
                    {
                        foreach (RPSJob file in this.Job)
                        {
                            if (file == null)
                                continue;

                            file.Unprotect(dataProtector);
                                                    }
                    }
                }
            }
        }

        #region Gemini2Poco

        [JsonIgnore]
        protected bool Name_Gemini2Poco_Ignore
        {
            get;
            set;
        }
        /// <summary>
        /// Switches off the fill of Name only; Job children still follow ImportReferenceHandling.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {

            this.Name_Gemini2Poco_Ignore = true;

        }
        #endregion Gemini2Poco

        #region Poco2Gemini

        [JsonIgnore]
        protected bool Name_Poco2Gemini_Ignore
        {
            get;
            set;
        }
        protected void DeactivateAllPoco2Gemini()
        {

            this.Name_Poco2Gemini_Ignore = true;

        }
        #endregion Poco2Gemini

        /// <summary>
        /// Only Name is written here, when it is non-null and not ignored; ExportReferencedObjects
        /// writes the children.
        /// </summary>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {
            DBSchema.RPBEJob theObj = (DBSchema.RPBEJob)entity;

            base.ExportToGeminiObject(theObj);

            if (!Name_Poco2Gemini_Ignore && Name != null)
            {
                theObj.Name = Name;
            }

        }
        #region Copy References
        /// <summary>
        /// After the base export, ExportReferenceHandling decides whether the full Job list or
        /// Job_Ref is written; without an entry nothing is written.
        /// </summary>
        public override void ExportReferencedObjects( SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity )
        {
            DBSchema.RPBEJob theObj = (DBSchema.RPBEJob)entity;

            base.ExportReferencedObjects( ctx, theObj );

            if ( ExportReferenceHandling.ContainsKey(DBSchema.RPBEJob.MemberSchema.Job))
            {
                ExportInfo exportInfo = ExportReferenceHandling[DBSchema.RPBEJob.MemberSchema.Job];

                if ( exportInfo != null) // export of full object
                {
                    if ( Job != null)
                    {
                        // The full list is given to SetChangeLogObject with the entry's
                        // LogAsReference flag, then to SetMultiObject with the context, the entity
                        // and IsCreating for the entity.
                        Services.SetChangeLogObject<RPBEJob, RPSJob>(this, DBSchema.RPBEJob.MemberSchema.Job,
                                Job, exportInfo.LogAsReference );

                        Services.SetMultiObject<RPSJob, DBSchema.RPSJob>(ctx, this.Job, theObj, DBSchema.RPBEJob.MemberSchema.Job,
                                        IsCreating(theObj), exportInfo);
                    }
                }
                else
                {
                    // A null entry means only Job_Ref is used, and a null Job_Ref skips both
                    // calls.
                    if ( Job_Ref != null)
                    {
                        Services.SetChangeLogReference<RPBEJob, RPSJob.ReferenceObject>(this, DBSchema.RPBEJob.MemberSchema.Job, Job_Ref);

                        Services.SetMultiReference<RPSJob.ReferenceObject, DBSchema.RPSJob>(ctx, this.Job_Ref, theObj, DBSchema.RPBEJob.MemberSchema.Job);
                    }
                }
            }
        }
        #endregion
    }

    public partial class RPBEJob
    {
        /// <summary>
        /// Reference form of an RPBEJob. Its fill casts to DBSchema.RPBEJob, so another entity type
        /// throws, and leaves all copying to the base ReferenceObject.
        /// </summary>
        public class ReferenceObject : SellenorDBEntity.ReferenceObject
        {
            protected override void FillAutomatically( MelvoRa.Gemini.SellenorDBEntity e )
            {
                DBSchema.RPBEJob theObj = (DBSchema.RPBEJob)e;

                base.FillAutomatically( theObj );
            }
        }
    }
}

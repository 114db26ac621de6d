/*
 * Maps a DBSchema.RPBEAction entity to a JSON object holding a Name and a list of RPSAction
 * children. The children are carried either as full embedded objects in Actions or as reference
 * objects in Actions_Ref. A handling table decides the form per member: ImportReferenceHandling
 * when filling from the entity and ExportReferenceHandling when writing back. An entry with info
 * means full objects, an entry with null means references, and no entry means the children are
 * skipped. Name follows the ignore flags while the children do not, and protect and unprotect pass
 * through to each embedded child.
 */
using System.Collections.Generic;
using MelvoRa.Gemini;
using DBSchema;
using Newtonsoft.Json;
using MelvoRa.Gemini.Poco;

namespace DBSchema.Poco
{
    public partial class RPBEAction : SellenorDBEntity
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Name;

        /// <summary>
        /// Actions and Actions_Ref are alternatives for the same member: one fill assigns at most
        /// one of them, and both stay null when the JSON lacks them.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<RPSAction> Actions;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<RPSAction.ReferenceObject> Actions_Ref;

        /// <summary>
        /// Fills Name first and then the children. e must be a DBSchema.RPBEAction, or the cast
        /// throws.
        /// </summary>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            DBSchema.RPBEAction theObj = (DBSchema.RPBEAction)e;

            base.FillAutomatically(theObj, noid);

            if (!this.Name_Gemini2Poco_Ignore)
            {
                Name = theObj.Name;
            }

            // Without an Actions entry in ImportReferenceHandling the children are not read, and
            // neither list is touched.
            if ( ImportReferenceHandling.ContainsKey(DBSchema.RPBEAction.MemberSchema.Actions))
            {
                SellenorDBCollection<DBSchema.RPSAction> coll = theObj.Actions;

                // An empty collection also leaves both lists unassigned, so a fresh object
                // produces no Actions property rather than an empty array.
                if ( coll.Count > 0)
                {
                    // The entry's value, not just its presence, picks the form. For example, three
                    // stored actions with a null ImportInfo give three reference objects in
                    // Actions_Ref and leave Actions alone.
                    ImportInfo importInfo = ImportReferenceHandling[ DBSchema.RPBEAction.MemberSchema.Actions];
                    
                    if ( importInfo == null)
                    {
                        Actions_Ref = new List<RPSAction.ReferenceObject>();
                        foreach (DBSchema.RPSAction item in coll)
                        {
                            RPSAction.ReferenceObject Actionsitem = new RPSAction.ReferenceObject();
                            Actionsitem.Fill(item);
                            Actions_Ref.Add(Actionsitem);
                        }
                    }
                    else
                    {
                        Actions = new List<RPSAction>();
                        foreach (DBSchema.RPSAction item in coll)
                        {
                            RPSAction Actionsitem = new RPSAction();
                            // Each child is filled with the same noid flag and with the ImportInfo
                            // from this member's entry, which it can pass further down.
                            Actionsitem.FillEmbedded(item, noid, importInfo);
                            Actions.Add(Actionsitem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Protects embedded children only. Actions_Ref is not passed to the protector, and nothing
        /// happens while Actions is null.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            if (this.Actions != null)
            {
                // Import handling takes precedence: once it has an Actions entry,
                // ExportReferenceHandling is not consulted, even when that entry is null and
                // nothing gets protected.
                if ( ImportReferenceHandling.ContainsKey(DBSchema.RPBEAction.MemberSchema.Actions))
                {
                    if ( ImportReferenceHandling[ DBSchema.RPBEAction.MemberSchema.Actions] != null) // export of full object
                    {
                        foreach (RPSAction file in this.Actions)
                        {
                            // Null slots in the list are skipped rather than dereferenced.
                            if (file == null)
                                continue;

                            file.Protect(dataProtector);
                                                    }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(DBSchema.RPBEAction.MemberSchema.Actions))
                {
                    if ( ExportReferenceHandling[ DBSchema.RPBEAction.MemberSchema.Actions] != null) // export of full object
                    {
                        foreach (RPSAction file in this.Actions)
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
        /// Mirrors ProtectAutomatically, with the same import-before-export precedence and the same
        /// skipping of null children, but calls Unprotect.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (this.Actions != null)
            {
                if ( ImportReferenceHandling.ContainsKey(DBSchema.RPBEAction.MemberSchema.Actions))
                {
                    if ( ImportReferenceHandling[ DBSchema.RPBEAction.MemberSchema.Actions] != null) // export of full object
                    {
                        foreach (RPSAction file in this.Actions)
                        {
                            if (file == null)
                                continue;

                            file.Unprotect(dataProtector);
                                                    }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(DBSchema.RPBEAction.MemberSchema.Actions))
                {
                    if ( ExportReferenceHandling[ DBSchema.RPBEAction.MemberSchema.Actions] != null) // export of full object
                    {
                        foreach (RPSAction file in this.Actions)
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
        /// Affects only Name; how the Actions children are filled is still decided by
        /// ImportReferenceHandling.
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
        /// Writes Name back only when it is non-null and not ignored. The children are written by
        /// ExportReferencedObjects instead.
        /// </summary>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {
            DBSchema.RPBEAction theObj = (DBSchema.RPBEAction)entity;

            base.ExportToGeminiObject(theObj);

            if (!Name_Poco2Gemini_Ignore && Name != null)
            {
                theObj.Name = Name;
            }

        }
        #region Copy References
        /// <summary>
        /// Runs after the base export and uses ExportReferenceHandling to choose between the full
        /// list and the reference list; without an Actions entry it writes no children.
        /// </summary>
        public override void ExportReferencedObjects( SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity )
        {
            DBSchema.RPBEAction theObj = (DBSchema.RPBEAction)entity;

            base.ExportReferencedObjects( ctx, theObj );

            if ( ExportReferenceHandling.ContainsKey(DBSchema.RPBEAction.MemberSchema.Actions))
            {
                ExportInfo exportInfo = ExportReferenceHandling[DBSchema.RPBEAction.MemberSchema.Actions];

                if ( exportInfo != null) // export of full object
                {
                    if ( Actions != null)
                    {
                        // Hands the full list to SetChangeLogObject together with the entry's
                        // LogAsReference setting, then to SetMultiObject with the context, the
                        // entity and the result of IsCreating for that entity.
                        Services.SetChangeLogObject<RPBEAction, RPSAction>(this, DBSchema.RPBEAction.MemberSchema.Actions,
                                Actions, exportInfo.LogAsReference );

                        Services.SetMultiObject<RPSAction, DBSchema.RPSAction>(ctx, this.Actions, theObj, DBSchema.RPBEAction.MemberSchema.Actions,
                                        IsCreating(theObj), exportInfo);
                    }
                }
                else
                {
                    // With a null entry only Actions_Ref is used: a populated Actions list is
                    // ignored here, and a null Actions_Ref leads to no call.
                    if ( Actions_Ref != null)
                    {
                        Services.SetChangeLogReference<RPBEAction, RPSAction.ReferenceObject>(this, DBSchema.RPBEAction.MemberSchema.Actions, Actions_Ref);

                        Services.SetMultiReference<RPSAction.ReferenceObject, DBSchema.RPSAction>(ctx, this.Actions_Ref, theObj, DBSchema.RPBEAction.MemberSchema.Actions);
                    }
                }
            }
        }
        #endregion
    }

    public partial class RPBEAction
    {
        /// <summary>
        /// Reference form of an RPBEAction. Its fill casts to DBSchema.RPBEAction, so another
        /// entity type throws, and leaves all copying to the base ReferenceObject.
        /// </summary>
        public class ReferenceObject : SellenorDBEntity.ReferenceObject
        {
            protected override void FillAutomatically( MelvoRa.Gemini.SellenorDBEntity e )
            {
                DBSchema.RPBEAction theObj = (DBSchema.RPBEAction)e;

                base.FillAutomatically( theObj );
            }
        }
    }
}

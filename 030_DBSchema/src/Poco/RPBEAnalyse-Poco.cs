/*
 * Maps a DBSchema.RPBEAnalyse entity to a JSON object made of a Name and a list of RPSAnalyse
 * children. The children travel either as full objects in Analyse or as reference objects in
 * Analyse_Ref. On fill, ImportReferenceHandling chooses the form; on export,
 * ExportReferenceHandling does. An entry with info selects full objects, an entry with null
 * selects references, and a missing entry skips the children. The Name field obeys the
 * per-instance ignore flags, and protect and unprotect are forwarded to every embedded child that
 * is present.
 */
using System.Collections.Generic;
using MelvoRa.Gemini;
using DBSchema;
using Newtonsoft.Json;
using MelvoRa.Gemini.Poco;

namespace DBSchema.Poco
{
    public partial class RPBEAnalyse : SellenorDBEntity
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Name;

        /// <summary>
        /// Only one of Analyse and Analyse_Ref is assigned by a single fill; with Newtonsoft.Json
        /// ignoring nulls, the one left null does not appear in the JSON.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<RPSAnalyse> Analyse;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<RPSAnalyse.ReferenceObject> Analyse_Ref;

        /// <summary>
        /// Fills Name and then the child list; passing anything other than a DBSchema.RPBEAnalyse
        /// makes the cast throw.
        /// </summary>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
            DBSchema.RPBEAnalyse theObj = (DBSchema.RPBEAnalyse)e;

            base.FillAutomatically(theObj, noid);

            if (!this.Name_Gemini2Poco_Ignore)
            {
                Name = theObj.Name;
            }

            // The child collection is read only when ImportReferenceHandling has an Analyse entry.
            if ( ImportReferenceHandling.ContainsKey(DBSchema.RPBEAnalyse.MemberSchema.Analyse))
            {
                SellenorDBCollection<DBSchema.RPSAnalyse> coll = theObj.Analyse;

                // With zero stored children neither list is created, so no empty Analyse array is
                // produced.
                if ( coll.Count > 0)
                {
                    ImportInfo importInfo = ImportReferenceHandling[ DBSchema.RPBEAnalyse.MemberSchema.Analyse];
                    
                    // A null ImportInfo selects reference objects. For example, two stored
                    // analyses give an Analyse_Ref of two entries, each filled from its entity.
                    if ( importInfo == null)
                    {
                        Analyse_Ref = new List<RPSAnalyse.ReferenceObject>();
                        foreach (DBSchema.RPSAnalyse item in coll)
                        {
                            RPSAnalyse.ReferenceObject Analyseitem = new RPSAnalyse.ReferenceObject();
                            Analyseitem.Fill(item);
                            Analyse_Ref.Add(Analyseitem);
                        }
                    }
                    else
                    {
                        Analyse = new List<RPSAnalyse>();
                        foreach (DBSchema.RPSAnalyse item in coll)
                        {
                            RPSAnalyse Analyseitem = new RPSAnalyse();
                            // Full children receive this fill's noid flag and the member's
                            // ImportInfo, so nested handling is governed by that info.
                            Analyseitem.FillEmbedded(item, noid, importInfo);
                            Analyse.Add(Analyseitem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only the full Analyse list is protected; reference objects are left as they are.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            if (this.Analyse != null)
            {
                // The import table is checked before the export table, and an import entry, even a
                // null one, stops the export table from being checked.
                if ( ImportReferenceHandling.ContainsKey(DBSchema.RPBEAnalyse.MemberSchema.Analyse))
                {
                    if ( ImportReferenceHandling[ DBSchema.RPBEAnalyse.MemberSchema.Analyse] != null) // export of full object
                    {
                        foreach (RPSAnalyse file in this.Analyse)
                        {
                            // A null entry in the list is passed over, and the loop continues with
                            // the next child.
                            if (file == null)
                                continue;

                            file.Protect(dataProtector);
                                                    }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(DBSchema.RPBEAnalyse.MemberSchema.Analyse))
                {
                    if ( ExportReferenceHandling[ DBSchema.RPBEAnalyse.MemberSchema.Analyse] != null) // export of full object
                    {
                        foreach (RPSAnalyse file in this.Analyse)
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
        /// Same decision path as ProtectAutomatically, but each non-null embedded child is
        /// unprotected.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (this.Analyse != null)
            {
                if ( ImportReferenceHandling.ContainsKey(DBSchema.RPBEAnalyse.MemberSchema.Analyse))
                {
                    if ( ImportReferenceHandling[ DBSchema.RPBEAnalyse.MemberSchema.Analyse] != null) // export of full object
                    {
                        foreach (RPSAnalyse file in this.Analyse)
                        {
                            if (file == null)
                                continue;

                            file.Unprotect(dataProtector);
                                                    }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(DBSchema.RPBEAnalyse.MemberSchema.Analyse))
                {
                    if ( ExportReferenceHandling[ DBSchema.RPBEAnalyse.MemberSchema.Analyse] != null) // export of full object
                    {
                        foreach (RPSAnalyse file in this.Analyse)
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
        /// Only Name is switched off by this call; the Analyse children are still filled according
        /// to ImportReferenceHandling.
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
        /// Name is written only when it is non-null and its Poco2Gemini flag is clear. Children are
        /// handled in ExportReferencedObjects.
        /// </summary>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {
            DBSchema.RPBEAnalyse theObj = (DBSchema.RPBEAnalyse)entity;

            base.ExportToGeminiObject(theObj);

            if (!Name_Poco2Gemini_Ignore && Name != null)
            {
                theObj.Name = Name;
            }

        }
        #region Copy References
        /// <summary>
        /// After the base export, writes the children back according to ExportReferenceHandling; a
        /// missing Analyse entry means no child is written.
        /// </summary>
        public override void ExportReferencedObjects( SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity )
        {
            DBSchema.RPBEAnalyse theObj = (DBSchema.RPBEAnalyse)entity;

            base.ExportReferencedObjects( ctx, theObj );

            if ( ExportReferenceHandling.ContainsKey(DBSchema.RPBEAnalyse.MemberSchema.Analyse))
            {
                ExportInfo exportInfo = ExportReferenceHandling[DBSchema.RPBEAnalyse.MemberSchema.Analyse];

                if ( exportInfo != null) // export of full object
                {
                    if ( Analyse != null)
                    {
                        // For full objects the list goes first to SetChangeLogObject with the
                        // entry's LogAsReference value, then to SetMultiObject along with the
                        // context, the entity and IsCreating for the entity.
                        Services.SetChangeLogObject<RPBEAnalyse, RPSAnalyse>(this, DBSchema.RPBEAnalyse.MemberSchema.Analyse,
                                Analyse, exportInfo.LogAsReference );

                        Services.SetMultiObject<RPSAnalyse, DBSchema.RPSAnalyse>(ctx, this.Analyse, theObj, DBSchema.RPBEAnalyse.MemberSchema.Analyse,
                                        IsCreating(theObj), exportInfo);
                    }
                }
                else
                {
                    // A null entry uses only Analyse_Ref; when that list is null, neither the
                    // change-log call nor the reference call is made.
                    if ( Analyse_Ref != null)
                    {
                        Services.SetChangeLogReference<RPBEAnalyse, RPSAnalyse.ReferenceObject>(this, DBSchema.RPBEAnalyse.MemberSchema.Analyse, Analyse_Ref);

                        Services.SetMultiReference<RPSAnalyse.ReferenceObject, DBSchema.RPSAnalyse>(ctx, this.Analyse_Ref, theObj, DBSchema.RPBEAnalyse.MemberSchema.Analyse);
                    }
                }
            }
        }
        #endregion
    }

    public partial class RPBEAnalyse
    {
        /// <summary>
        /// Reference form of an RPBEAnalyse. Its fill casts to DBSchema.RPBEAnalyse, throwing for
        /// other types, and leaves all copying to the base ReferenceObject.
        /// </summary>
        public class ReferenceObject : SellenorDBEntity.ReferenceObject
        {
            protected override void FillAutomatically( MelvoRa.Gemini.SellenorDBEntity e )
            {
                DBSchema.RPBEAnalyse theObj = (DBSchema.RPBEAnalyse)e;

                base.FillAutomatically( theObj );
            }
        }
    }
}

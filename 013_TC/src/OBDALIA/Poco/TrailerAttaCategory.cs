/*
 * Converts a TC.TrailerAttaCategory entity into a JSON-serializable object and back.
 * FillAutomatically reads DisplayName, Comment and the Attachments collection from the entity,
 * ExportToGeminiObject writes the two strings back, and ExportReferencedObjects writes the
 * attachments through the Services helpers. The ImportReferenceHandling and
 * ExportReferenceHandling entries set in the constructor decide how attachments travel. A null
 * entry carries each attachment as a small TrailerAtta.ReferenceObject in Attachments_Ref, and a
 * non-null ImportInfo or ExportInfo carries a full embedded TrailerAtta in Attachments. Per-field
 * ignore flags switch single fields off in either direction, and the protect hooks pass a data
 * protector down to embedded attachments only.
 */
using TC;
namespace OBDALIA.Poco
{
    using TC.Poco;
    using Services = TC.Poco.Services;
    using MelvoRa.Gemini;
    using MelvoRa.Gemini.Poco;
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class TrailerAttaCategory : SellenorDBEntityTC
    {
        #region Property Mapping

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Comment;
        /// <summary>
        /// Holds full embedded attachments. FillAutomatically fills it only when the Attachments
        /// import entry is a non-null ImportInfo, and the null-value setting keeps it out of the
        /// JSON otherwise.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TrailerAtta> Attachments; /* nested export */
        /// <summary>
        /// Holds attachment references. It is filled when the Attachments import entry is null, and
        /// it is read by ExportReferencedObjects when the export entry is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TrailerAtta.ReferenceObject> Attachments_Ref; /* nested import reference object*/

        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Both maps get an Attachments key whose value is null, which selects reference mode in
        /// both directions. The key's presence matters on its own, because the fill and export code
        /// test ContainsKey before reading the value, so removing the key drops attachments
        /// entirely.
        /// </summary>
        public TrailerAttaCategory() : base()
        {
            this.ImportReferenceHandling[TC.TrailerAttaCategory.MemberSchema.Attachments] = null; /* import nested */
            this.ExportReferenceHandling[TC.TrailerAttaCategory.MemberSchema.Attachments] = null; /* export nested */
        }


        #endregion

        #region AUTOFILL METHODS

        /// <summary>
        /// Runs the base fill with the same noid flag, then copies each scalar field unless its
        /// Gemini2Poco ignore flag is set. It then builds either Attachments_Ref or Attachments
        /// from the entity's collection, never both in one call.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            TC.TrailerAttaCategory c = (TC.TrailerAttaCategory)e;
            base.FillAutomatically(c, noid);
            if (!this.DisplayName_Gemini2Poco_Ignore)
            {
                this.DisplayName = c.DisplayName;
            }

            if (!this.Comment_Gemini2Poco_Ignore)
            {
                this.Comment = c.Comment;
            }


            if (this.ImportReferenceHandling.ContainsKey(TC.TrailerAttaCategory.MemberSchema.Attachments))
            {
                SellenorDBCollection<TC.TrailerAtta> list = c.Attachments;
                // An empty collection leaves both lists null, so the JSON carries no attachment
                // member at all rather than an empty array.
                if (list.Count > 0)
                {
                    ImportInfo nestedImportInfo = this.ImportReferenceHandling[TC.TrailerAttaCategory.MemberSchema.Attachments];
                    // Under the constructor's default this value is null, so a plain instance
                    // produces references. A non-null ImportInfo switches to embedded objects and
                    // is handed down to each one.
                    if (nestedImportInfo == null)
                    {
                        // Nested Reference
                        this.Attachments_Ref = new List<TrailerAtta.ReferenceObject>();
                        foreach (TC.TrailerAtta nestedEntity in list)
                        {
                            TrailerAtta.ReferenceObject nestedPoco = new TrailerAtta.ReferenceObject();
                            nestedPoco.Fill(nestedEntity);
                            this.Attachments_Ref.Add(nestedPoco);
                        };
                    }
                    else
                    {
                        // Nested Embedded
                        this.Attachments = new List<TrailerAtta>();
                        foreach (TC.TrailerAtta nestedEntity in list)
                        {
                            TrailerAtta nestedPoco = new TrailerAtta();
                            // Each nested poco is filled with the same noid flag and the nested
                            // ImportInfo, so the caller's settings reach the attachment's own
                            // members.
                            nestedPoco.FillEmbedded(nestedEntity, noid, nestedImportInfo);
                            this.Attachments.Add(nestedPoco);
                        };
                    };
                };
            }

        }

        #region PROTECTORS

        /// <summary>
        /// Runs the protector over the embedded Attachments list only, and Attachments_Ref is never
        /// touched. When an import key exists, its value decides: a null value skips the loop even
        /// if Attachments holds items. The export entry is consulted only when there is no import
        /// key at all.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            if (this.Attachments != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.TrailerAttaCategory.MemberSchema.Attachments))
                {
                    // With the constructor defaults this value is null, so nothing is protected
                    // until a non-null ImportInfo is stored for Attachments.
                    if (this.ImportReferenceHandling[TC.TrailerAttaCategory.MemberSchema.Attachments] != null)
                    {
                        foreach (TrailerAtta poco in this.Attachments)
                        {
                            // Null entries in the list are skipped rather than dereferenced.
                            if (poco == null)
                            {
                            }
                            else
                            {
                                poco.Protect(dataProtector);
                            };
                        };
                    }
                }
                else if (this.ExportReferenceHandling.ContainsKey(TC.TrailerAttaCategory.MemberSchema.Attachments) &&
                         this.ExportReferenceHandling[TC.TrailerAttaCategory.MemberSchema.Attachments] != null)
                {
                    foreach (TrailerAtta poco in this.Attachments)
                    {
                        if (poco == null)
                        {
                        }
                        else
                        {
                            poco.Protect(dataProtector);
                        };
                    };
                };
            };

        }

        #endregion

        #region UNPROTECTORS

        /// <summary>
        /// Uses the same branch tests as ProtectAutomatically, so unprotect reaches the same
        /// attachments only when the maps hold the same entries they held during protect.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (this.Attachments != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.TrailerAttaCategory.MemberSchema.Attachments))
                {
                    if (this.ImportReferenceHandling[TC.TrailerAttaCategory.MemberSchema.Attachments] != null)
                    {
                        foreach (TrailerAtta poco in this.Attachments)
                        {
                            if (poco == null)
                            {
                            }
                            else
                            {
                                poco.Unprotect(dataProtector);
                            };
                        };
                    }
                }
                else if (this.ExportReferenceHandling.ContainsKey(TC.TrailerAttaCategory.MemberSchema.Attachments) &&
                         this.ExportReferenceHandling[TC.TrailerAttaCategory.MemberSchema.Attachments] != null)
                {
                    foreach (TrailerAtta poco in this.Attachments)
                    {
                        if (poco == null)
                        {
                        }
                        else
                        {
                            poco.Unprotect(dataProtector);
                        };
                    };
                };
            };

        }
        #endregion

        #endregion

        #region EXPORT METHODS

        #region IGNORE GEMINI 2 POCO

        /// <summary>
        /// Defines the ignoring status from Gemini 2 Poco conversion of properties
        /// </summary>
        [JsonIgnore]
        protected bool DisplayName_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Defines the ignoring status from Gemini 2 Poco conversion of properties
        /// </summary>
        [JsonIgnore]
        protected bool Comment_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Deactivates all Gemini 2 Poco properties, which means all
        /// properties are ignored!
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            // Afterwards FillAutomatically copies neither DisplayName nor Comment; attachments are
            // not governed by these flags.
            this.DisplayName_Gemini2Poco_Ignore = true;
            this.Comment_Gemini2Poco_Ignore = true;
        }
        #endregion

        #region IGNORE POCO 2 GEMINI

        /// <summary>
        /// Defines the ignoring status from Poco 2 Gemini conversion of properties
        /// </summary>
        [JsonIgnore]
        protected bool DisplayName_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Defines the ignoring status from Poco 2 Gemini conversion of properties
        /// </summary>
        [JsonIgnore]
        protected bool Comment_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Deactivates all Poco 2 Gemini properties, which means all
        /// properties are ignored!
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            // Afterwards ExportToGeminiObject writes neither DisplayName nor Comment onto the
            // entity.
            this.DisplayName_Poco2Gemini_Ignore = true;
            this.Comment_Poco2Gemini_Ignore = true;
        }
        #endregion


        #region Gemini Export
        /// <summary>
        /// Writes DisplayName and Comment onto the entity after the base export. A field is written
        /// only when its Poco2Gemini flag is clear and its value is non-null. So JSON without
        /// Comment leaves the entity's Comment as it was, while an empty string overwrites it.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            TC.TrailerAttaCategory nonGenericEntity = (TC.TrailerAttaCategory)entity;
            base.ExportToGeminiObject(nonGenericEntity);
            if (!this.DisplayName_Poco2Gemini_Ignore  && this.DisplayName != null)
            {
                nonGenericEntity.DisplayName = this.DisplayName;
            };
            if (!this.Comment_Poco2Gemini_Ignore  && this.Comment != null)
            {
                nonGenericEntity.Comment = this.Comment;
            };
        }

        /// <summary>
        /// Writes attachments into the entity through the context after the base export. With a
        /// null export entry, the references in Attachments_Ref are change-logged and set as the
        /// collection. With a non-null ExportInfo, the embedded objects are change-logged using its
        /// LogAsReference flag, then saved along with whether the entity is being created.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.TrailerAttaCategory nonGenericEntity = (TC.TrailerAttaCategory)entity;
            base.ExportReferencedObjects(ctx, nonGenericEntity);
            {
                if (this.ExportReferenceHandling.ContainsKey(TC.TrailerAttaCategory.MemberSchema.Attachments))
                {
                    ExportInfo exportInfo = this.ExportReferenceHandling[TC.TrailerAttaCategory.MemberSchema.Attachments];
                    if (exportInfo == null)
                    {
                        // A null Attachments_Ref, as when the JSON had no such member, means this
                        // method makes no call for the collection.
                        if (this.Attachments_Ref != null)
                        {
                            //Log reference changes
                            Services.SetChangeLogReference<TrailerAttaCategory, TrailerAtta.ReferenceObject>(
                                this,
                                TC.TrailerAttaCategory.MemberSchema.Attachments,
                                this.Attachments_Ref);
                            Services.SetMultiReference<TrailerAtta.ReferenceObject, TC.TrailerAtta>(ctx, this.Attachments_Ref, nonGenericEntity, TC.TrailerAttaCategory.MemberSchema.Attachments);
                        };
                    }
                    else
                    {
                        // Likewise, a null Attachments list skips both the change log and the
                        // save.
                        if (this.Attachments != null)
                        {
                            //Log embedded changes
                            Services.SetChangeLogObject<TrailerAttaCategory, TrailerAtta>(
                                this,
                                TC.TrailerAttaCategory.MemberSchema.Attachments,
                                this.Attachments,
                                exportInfo.LogAsReference);

                            //Save embedded
                            Services.SetMultiObject<TrailerAtta, TC.TrailerAtta>(
                                ctx,
                                this.Attachments,
                                nonGenericEntity, TC.TrailerAttaCategory.MemberSchema.Attachments,
                                base.IsCreating(nonGenericEntity), exportInfo);
                        };
                    };
                };

            }
        }
        #endregion

        #endregion
        #region REFERENCE POCO

        /// <summary>
        /// The TrailerAttaCategory reference object implementation for quick reference, which will fill 
        /// the properties, that described through the MemberSchema.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// Copies only DisplayName beyond what the base reference object fills.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                TC.TrailerAttaCategory c = (TC.TrailerAttaCategory)e;
                base.FillAutomatically(c);
                this.DisplayName = c.DisplayName;
            }
            #region CONSTRUCTORS
            public ReferenceObject() : base() { }
            #endregion
        }

        #endregion
    }
}

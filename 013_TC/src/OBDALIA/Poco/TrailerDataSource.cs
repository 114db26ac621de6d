/*
 * Converts a TC.TrailerDataSource entity into a JSON-serializable object and back, covering four
 * scalar fields, one nested DBConnection in Database and a TrailerDocument collection in
 * Documents. FillAutomatically reads from the entity, ExportToGeminiObject writes the scalars
 * back, and ExportReferencedObjects writes the nested members through the Services helpers. For
 * each nested member, the ImportReferenceHandling and ExportReferenceHandling entries choose the
 * mode. No key skips the member, a null value uses ReferenceObject forms in the _Ref fields, and a
 * non-null info uses full embedded objects. The protect hooks act on the embedded Database and
 * Documents fields only.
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

    public class TrailerDataSource : SellenorDBEntityTC
    {
        #region Property Mapping

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DisplayName;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string UniqueId;
        /// <summary>
        /// Converted with PocoEntity.ConvertSellenorWStringArray in both directions, from the
        /// entity on fill and back to the entity on export.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<string> AllowedNames;
        /// <summary>
        /// Nullable so that JSON without this member can be told apart from false; export writes it
        /// only when it has a value.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? ReadOnly;
        /// <summary>
        /// Filled when the Database import entry is a non-null ImportInfo, which the constructor
        /// sets by default.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DBConnection Database; /* nested export */
        /// <summary>
        /// Filled instead of Database when the Database import entry is null, and read on export
        /// when the export entry is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DBConnection.ReferenceObject Database_Ref; /* nested import reference object*/
        /// <summary>
        /// Filled only if a non-null ImportInfo is stored for Documents; the constructor stores
        /// null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TrailerDocument> Documents; /* nested export */
        /// <summary>
        /// Filled under the constructor's default for Documents, which imports documents as
        /// references.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TrailerDocument.ReferenceObject> Documents_Ref; /* nested import reference object*/

        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Database is imported embedded with a default ImportInfo and exported embedded with
        /// LogAsReference set. Documents is imported as references. No export key is added for
        /// Documents, so ExportReferencedObjects ignores both Documents and Documents_Ref until one
        /// is stored.
        /// </summary>
        public TrailerDataSource() : base()
        {
            this.ImportReferenceHandling[TC.TrailerDataSource.MemberSchema.Database] = new ImportInfo(); /* import nested embedded default */
            this.ImportReferenceHandling[TC.TrailerDataSource.MemberSchema.Documents] = null; /* import nested */
            this.ExportReferenceHandling[TC.TrailerDataSource.MemberSchema.Database] = new ExportInfo { LogAsReference = true }; /* export nested embedded */
        }


        #endregion

        #region AUTOFILL METHODS

        /// <summary>
        /// Runs the base fill, copies the four scalar fields unless their ignore flags are set, and
        /// then fills Database or Database_Ref and Documents or Documents_Ref according to the
        /// import entries. Each nested member is checked on its own, so one can be embedded while
        /// the other is referenced.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            TC.TrailerDataSource c = (TC.TrailerDataSource)e;
            base.FillAutomatically(c, noid);
            if (!this.DisplayName_Gemini2Poco_Ignore)
            {
                this.DisplayName = c.DisplayName;
            }

            if (!this.UniqueId_Gemini2Poco_Ignore)
            {
                this.UniqueId = c.UniqueId;
            }

            if (!this.AllowedNames_Gemini2Poco_Ignore)
            {
                // The entity's string array is turned into a List<string> for the JSON side.
                this.AllowedNames = PocoEntity.ConvertSellenorWStringArray(c.AllowedNames);
            }

            if (!this.ReadOnly_Gemini2Poco_Ignore)
            {
                this.ReadOnly = c.ReadOnly;
            }

            // Without an import key for Database, neither Database nor Database_Ref is set.
            if (this.ImportReferenceHandling.ContainsKey(TC.TrailerDataSource.MemberSchema.Database))
            {
                TC.DBConnection nestedEntity = c.Database;
                // A null Database on the entity leaves both Database and Database_Ref null.
                if (nestedEntity != null)
                {
                    ImportInfo nestedImportInfo = this.ImportReferenceHandling[TC.TrailerDataSource.MemberSchema.Database];
                    // A null value gives a reference object; the constructor default is a non-null
                    // ImportInfo, so a plain instance embeds the full DBConnection.
                    if (nestedImportInfo == null)
                    {
                        // Nested Reference
                        this.Database_Ref = new DBConnection.ReferenceObject();
                        this.Database_Ref.Fill(nestedEntity);
                    }
                    else
                    {
                        // Nested Embedded
                        this.Database = new DBConnection();
                        // The nested poco receives the same noid flag and the ImportInfo stored
                        // for Database.
                        this.Database.FillEmbedded(nestedEntity, noid, nestedImportInfo);
                    };
                };
            }


            if (this.ImportReferenceHandling.ContainsKey(TC.TrailerDataSource.MemberSchema.Documents))
            {
                SellenorDBCollection<TC.TrailerDocument> list = c.Documents;
                // An empty document collection leaves both Documents and Documents_Ref null, so
                // the JSON omits the member.
                if (list.Count > 0)
                {
                    ImportInfo nestedImportInfo = this.ImportReferenceHandling[TC.TrailerDataSource.MemberSchema.Documents];
                    // The constructor stores null here, so by default each document becomes a
                    // TrailerDocument.ReferenceObject.
                    if (nestedImportInfo == null)
                    {
                        // Nested Reference
                        this.Documents_Ref = new List<TrailerDocument.ReferenceObject>();
                        foreach (TC.TrailerDocument nestedEntity in list)
                        {
                            TrailerDocument.ReferenceObject nestedPoco = new TrailerDocument.ReferenceObject();
                            nestedPoco.Fill(nestedEntity);
                            this.Documents_Ref.Add(nestedPoco);
                        };
                    }
                    else
                    {
                        // Nested Embedded
                        this.Documents = new List<TrailerDocument>();
                        foreach (TC.TrailerDocument nestedEntity in list)
                        {
                            TrailerDocument nestedPoco = new TrailerDocument();
                            nestedPoco.FillEmbedded(nestedEntity, noid, nestedImportInfo);
                            this.Documents.Add(nestedPoco);
                        };
                    };
                };
            }

        }

        #region PROTECTORS

        /// <summary>
        /// Database and Documents are handled separately with the same pattern. When an import key
        /// exists, a non-null value protects the embedded object. Only when there is no import key
        /// does a non-null export entry do so. Under the defaults, a non-null embedded Database is
        /// protected through the import branch.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            if (this.ImportReferenceHandling.ContainsKey(TC.TrailerDataSource.MemberSchema.Database))
            {
                if (this.ImportReferenceHandling[TC.TrailerDataSource.MemberSchema.Database] != null)
                {
                    // A null Database, as when the entity had none, is skipped.
                    if (this.Database == null)
                    {
                    }
                    else
                    {
                        this.Database.Protect(dataProtector);
                    };
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.TrailerDataSource.MemberSchema.Database) &&
                     this.ExportReferenceHandling[TC.TrailerDataSource.MemberSchema.Database] != null)
            {
                if (this.Database == null)
                {
                }
                else
                {
                    this.Database.Protect(dataProtector);
                };
            };




            // Under the defaults, the Documents import value is null, so the loop is skipped. The
            // export branch is not reached either, because the import key exists.
            if (this.Documents != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.TrailerDataSource.MemberSchema.Documents))
                {
                    if (this.ImportReferenceHandling[TC.TrailerDataSource.MemberSchema.Documents] != null)
                    {
                        foreach (TrailerDocument poco in this.Documents)
                        {
                            // Null entries in the Documents list are skipped.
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
                else if (this.ExportReferenceHandling.ContainsKey(TC.TrailerDataSource.MemberSchema.Documents) &&
                         this.ExportReferenceHandling[TC.TrailerDataSource.MemberSchema.Documents] != null)
                {
                    foreach (TrailerDocument poco in this.Documents)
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
        /// Uses the same branch tests as ProtectAutomatically, so it unprotects the same objects
        /// only while the maps hold the same entries as during protect.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (this.ImportReferenceHandling.ContainsKey(TC.TrailerDataSource.MemberSchema.Database))
            {
                if (this.ImportReferenceHandling[TC.TrailerDataSource.MemberSchema.Database] != null)
                {
                    if (this.Database == null)
                    {
                    }
                    else
                    {
                        this.Database.Unprotect(dataProtector);
                    };
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.TrailerDataSource.MemberSchema.Database) &&
                     this.ExportReferenceHandling[TC.TrailerDataSource.MemberSchema.Database] != null)
            {
                if (this.Database == null)
                {
                }
                else
                {
                    this.Database.Unprotect(dataProtector);
                };
            };




            if (this.Documents != null)
            {
                if (this.ImportReferenceHandling.ContainsKey(TC.TrailerDataSource.MemberSchema.Documents))
                {
                    if (this.ImportReferenceHandling[TC.TrailerDataSource.MemberSchema.Documents] != null)
                    {
                        foreach (TrailerDocument poco in this.Documents)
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
                else if (this.ExportReferenceHandling.ContainsKey(TC.TrailerDataSource.MemberSchema.Documents) &&
                         this.ExportReferenceHandling[TC.TrailerDataSource.MemberSchema.Documents] != null)
                {
                    foreach (TrailerDocument poco in this.Documents)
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
        protected bool UniqueId_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Defines the ignoring status from Gemini 2 Poco conversion of properties
        /// </summary>
        [JsonIgnore]
        protected bool AllowedNames_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Defines the ignoring status from Gemini 2 Poco conversion of properties
        /// </summary>
        [JsonIgnore]
        protected bool ReadOnly_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Deactivates all Gemini 2 Poco properties, which means all
        /// properties are ignored!
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            // Afterwards FillAutomatically copies none of the four scalar fields; the nested
            // members are still governed by the import entries.
            this.DisplayName_Gemini2Poco_Ignore = true;
            this.UniqueId_Gemini2Poco_Ignore = true;
            this.AllowedNames_Gemini2Poco_Ignore = true;
            this.ReadOnly_Gemini2Poco_Ignore = true;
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
        protected bool UniqueId_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Defines the ignoring status from Poco 2 Gemini conversion of properties
        /// </summary>
        [JsonIgnore]
        protected bool AllowedNames_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Defines the ignoring status from Poco 2 Gemini conversion of properties
        /// </summary>
        [JsonIgnore]
        protected bool ReadOnly_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Deactivates all Poco 2 Gemini properties, which means all
        /// properties are ignored!
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            // Afterwards ExportToGeminiObject writes none of the four scalar fields onto the
            // entity.
            this.DisplayName_Poco2Gemini_Ignore = true;
            this.UniqueId_Poco2Gemini_Ignore = true;
            this.AllowedNames_Poco2Gemini_Ignore = true;
            this.ReadOnly_Poco2Gemini_Ignore = true;
        }
        #endregion


        #region Gemini Export
        /// <summary>
        /// Writes the scalar fields onto the entity after the base export. Each field is written
        /// only when its Poco2Gemini flag is clear and its value is non-null, so members missing
        /// from the JSON leave the entity's values as they were.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            TC.TrailerDataSource nonGenericEntity = (TC.TrailerDataSource)entity;
            base.ExportToGeminiObject(nonGenericEntity);
            if (!this.DisplayName_Poco2Gemini_Ignore  && this.DisplayName != null)
            {
                nonGenericEntity.DisplayName = this.DisplayName;
            };
            if (!this.UniqueId_Poco2Gemini_Ignore  && this.UniqueId != null)
            {
                nonGenericEntity.UniqueId = this.UniqueId;
            };
            if (!this.AllowedNames_Poco2Gemini_Ignore  && this.AllowedNames != null)
            {
                // Converts the list back to the entity's string array type; an empty list is
                // non-null and is written.
                nonGenericEntity.AllowedNames = PocoEntity.ConvertSellenorWStringArray(this.AllowedNames);
            };
            if (!this.ReadOnly_Poco2Gemini_Ignore  && this.ReadOnly != null)
            {
                // The cast is reached only after the null check, so a JSON value of false is
                // written while an absent value is not.
                nonGenericEntity.ReadOnly = (bool)this.ReadOnly;
            };
        }

        /// <summary>
        /// Writes Database and then Documents into the entity through the context after the base
        /// export. For each member, a null export entry sets references from the _Ref field, and a
        /// non-null ExportInfo change-logs and saves the embedded object. A null source field skips
        /// that member.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            TC.TrailerDataSource nonGenericEntity = (TC.TrailerDataSource)entity;
            base.ExportReferencedObjects(ctx, nonGenericEntity);
            {

                if (this.ExportReferenceHandling.ContainsKey(TC.TrailerDataSource.MemberSchema.Database))
                {
                    ExportInfo exportInfo = this.ExportReferenceHandling[TC.TrailerDataSource.MemberSchema.Database];
                    // The constructor stores an ExportInfo here, so by default the embedded branch
                    // runs, and the change log records it as a reference because LogAsReference is
                    // true.
                    if (exportInfo == null)
                    {
                        if (this.Database_Ref != null)
                        {
                            //Log reference changes
                            Services.SetChangeLogReference<TrailerDataSource, DBConnection.ReferenceObject>(
                                this,
                                TC.TrailerDataSource.MemberSchema.Database,
                                this.Database_Ref);
                            // Sets the single Database reference on the entity from Database_Ref.
                            Services.SetSingleReference<DBConnection.ReferenceObject, TC.DBConnection>(ctx, this.Database_Ref, nonGenericEntity, TC.TrailerDataSource.MemberSchema.Database);
                        };
                    }
                    else
                    {
                        // Saving also passes whether the entity is being created and the
                        // ExportInfo for Database.
                        if (this.Database != null)
                        {
                            //Log embedded changes
                            Services.SetChangeLogObject<TrailerDataSource, DBConnection>(
                                this,
                                TC.TrailerDataSource.MemberSchema.Database,
                                this.Database,
                                exportInfo.LogAsReference);

                            //Save embedded
                            Services.SetSingleObject<DBConnection, TC.DBConnection>(
                                ctx,
                                this.Database,
                                nonGenericEntity, TC.TrailerDataSource.MemberSchema.Database,
                                base.IsCreating(nonGenericEntity), exportInfo);
                        };
                    };
                }


                // The constructor adds no export key for Documents, so by default this block is
                // skipped and documents sent in the JSON are not written.
                if (this.ExportReferenceHandling.ContainsKey(TC.TrailerDataSource.MemberSchema.Documents))
                {
                    ExportInfo exportInfo = this.ExportReferenceHandling[TC.TrailerDataSource.MemberSchema.Documents];
                    if (exportInfo == null)
                    {
                        if (this.Documents_Ref != null)
                        {
                            //Log reference changes
                            Services.SetChangeLogReference<TrailerDataSource, TrailerDocument.ReferenceObject>(
                                this,
                                TC.TrailerDataSource.MemberSchema.Documents,
                                this.Documents_Ref);
                            // Sets the whole document reference collection on the entity from
                            // Documents_Ref.
                            Services.SetMultiReference<TrailerDocument.ReferenceObject, TC.TrailerDocument>(ctx, this.Documents_Ref, nonGenericEntity, TC.TrailerDataSource.MemberSchema.Documents);
                        };
                    }
                    else
                    {
                        if (this.Documents != null)
                        {
                            //Log embedded changes
                            Services.SetChangeLogObject<TrailerDataSource, TrailerDocument>(
                                this,
                                TC.TrailerDataSource.MemberSchema.Documents,
                                this.Documents,
                                exportInfo.LogAsReference);

                            //Save embedded
                            Services.SetMultiObject<TrailerDocument, TC.TrailerDocument>(
                                ctx,
                                this.Documents,
                                nonGenericEntity, TC.TrailerDataSource.MemberSchema.Documents,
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
        /// The TrailerDataSource reference object implementation for quick reference, which will fill 
        /// the properties, that described through the MemberSchema.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            /// Copies only DisplayName beyond what the base reference object fills.
            /// </summary>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                TC.TrailerDataSource c = (TC.TrailerDataSource)e;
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

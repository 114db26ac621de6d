/*
 * Maps a status configuration between the TC.StatusConfiguration entity and a nullable JSON
 * object. Its plain fields move through flag-guarded copies like those in StatisticReport. The
 * Server member is different: the keyed reference handling tables decide whether it is absent,
 * held as a full StatusServer in Server, or held as a StatusServer.ReferenceObject in Server_Ref.
 * FillAutomatically makes that choice from ImportReferenceHandling. ExportReferencedObjects makes
 * it from ExportReferenceHandling, and Protect and Unprotect reach into Server only when it is
 * embedded.
 */
using TC;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;


namespace OBDALIA.Poco
{
    using TC.Poco;
    /// <summary>
    /// Data object for TC.StatusConfiguration. Plain fields follow the same null and
    /// ignore-flag rules as in StatisticReport. The Server member arrives either as a full embedded
    /// StatusServer or as a StatusServer.ReferenceObject, chosen by the reference handling tables.
    /// </summary>
    public class StatusConfiguration : SellenorDBEntityTC
    {

        #region Properties

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String Filename;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String Typename;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Nullable<System.DateTime> FileDate;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String Version;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Nullable<System.Boolean> Status;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String AdditionalInfo;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String MinBEVersion;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String ConfigID;

        /// <summary>
        /// The list is converted in both directions by ConvertSellenorWStringArray. A null list is
        /// left out of the JSON and, on export, leaves the entity's history unchanged.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<System.String> UpdateHistory;

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Nullable<System.Boolean> UsesParamIni;


        /// <summary>
        /// Filled only when the import handling for Server is non-null. On export it is used only
        /// when the export handling is non-null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public StatusServer Server;


        /// <summary>
        /// The light alternative to Server. It is filled on import, and sent on export, only when
        /// the matching handling entry exists but is null.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public StatusServer.ReferenceObject Server_Ref;


        /// <summary>
        /// Import direction for plain fields, then Server. The Server member has no ignore flag; it
        /// is controlled only by ImportReferenceHandling.
        /// </summary>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            // The cast throws InvalidCastException for any entity that is not a
            // TC.StatusConfiguration.
            var sellenorEntity = (TC.StatusConfiguration)e;
            base.FillAutomatically(sellenorEntity, noid);

            if (!this.Filename_Gemini2Poco_Ignore)
            {
                this.Filename = sellenorEntity.Filename; 
            }

            if (!this.Typename_Gemini2Poco_Ignore)
            {
                this.Typename = sellenorEntity.Typename; 
            }

            if (!this.FileDate_Gemini2Poco_Ignore)
            {
                // FileDate passes through ConvertSellenorDateTime on import and on export, so both
                // directions follow the same date conversion.
                this.FileDate = (DateTime?)PocoEntity.ConvertSellenorDateTime(sellenorEntity.FileDate);
            }

            if (!this.Version_Gemini2Poco_Ignore)
            {
                this.Version = sellenorEntity.Version; 
            }

            if (!this.Status_Gemini2Poco_Ignore)
            {
                this.Status = (bool?)sellenorEntity.Status;
            }

            if (!this.AdditionalInfo_Gemini2Poco_Ignore)
            {
                this.AdditionalInfo = sellenorEntity.AdditionalInfo; 
            }

            if (!this.MinBEVersion_Gemini2Poco_Ignore)
            {
                this.MinBEVersion = sellenorEntity.MinBEVersion; 
            }

            if (!this.ConfigID_Gemini2Poco_Ignore)
            {
                this.ConfigID = sellenorEntity.ConfigID; 
            }

            if (!this.UpdateHistory_Gemini2Poco_Ignore)
            {
                // Converts the entity's string array into a List, so the JSON side works with an
                // ordinary list.
                this.UpdateHistory = PocoEntity.ConvertSellenorWStringArray(sellenorEntity.UpdateHistory);
            }

            if (!this.UsesParamIni_Gemini2Poco_Ignore)
            {
                this.UsesParamIni = (bool?)sellenorEntity.UsesParamIni;
            }


            // With no entry for Server in the table, neither Server nor Server_Ref is touched, and
            // both keep whatever they held before.
            if (this.ImportReferenceHandling.ContainsKey(TC.StatusConfiguration.MemberSchema.Server))
            {
                var Server = sellenorEntity.Server;
                // A null Server on the entity also leaves both fields unchanged, so an earlier
                // value is not cleared.
                if (Server != null)
                {
                    var importHandling = this.ImportReferenceHandling[TC.StatusConfiguration.MemberSchema.Server];
                    // An entry present but null means that only a reference is wanted: only the
                    // reference fields of the server are filled, not its full data.
                    if (importHandling == null)
                    {
                        this.Server_Ref = new StatusServer.ReferenceObject();
                        this.Server_Ref.Fill(Server);
                    }
                    else
                    {
                        // A non-null entry means the server is embedded. Its handling object is
                        // passed down, so nested members of the server follow the same kind of
                        // table. The noid value is forwarded unchanged.
                        this.Server = new StatusServer();
                        this.Server.FillEmbedded(Server, noid, importHandling);
                    }
                }
            }
        }

        /// <summary>
        /// Only an embedded Server is protected; a reference object is not passed to the protector.
        /// The import table is checked first, and the export table is consulted only when the
        /// import table has no Server entry.
        /// </summary>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
            if (this.ImportReferenceHandling.ContainsKey(TC.StatusConfiguration.MemberSchema.Server))
            {
                if (this.ImportReferenceHandling[TC.StatusConfiguration.MemberSchema.Server] != null)
                {
                    // The null-conditional call skips protection when no server was filled, even
                    // though the handling asks for one.
                    this.Server?.Protect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.StatusConfiguration.MemberSchema.Server))
            {
                if (this.ExportReferenceHandling[TC.StatusConfiguration.MemberSchema.Server] != null)
                {
                    this.Server?.Protect(dataProtector);
                }
            }
        }

        /// <summary>
        /// Mirrors ProtectAutomatically with the same table precedence, so a Server protected under
        /// a given handling is unprotected under the same conditions.
        /// </summary>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
            if (this.ImportReferenceHandling.ContainsKey(TC.StatusConfiguration.MemberSchema.Server))
            {
                if (this.ImportReferenceHandling[TC.StatusConfiguration.MemberSchema.Server] != null)
                {
                    this.Server?.Unprotect(dataProtector);
                }
            }
            else if (this.ExportReferenceHandling.ContainsKey(TC.StatusConfiguration.MemberSchema.Server))
            {
                if (this.ExportReferenceHandling[TC.StatusConfiguration.MemberSchema.Server] != null)
                {
                    this.Server?.Unprotect(dataProtector);
                }
            }
        }


        #region Custom2Poco_Ignore

        #region Gemini2Poco


        /// <summary>
        /// Gemini2Poco flags for the plain fields; true blocks the copy from the entity. They are
        /// excluded from JSON.
        /// </summary>
        [JsonIgnore]
        protected bool Filename_Gemini2Poco_Ignore { get; set; }


        [JsonIgnore]
        protected bool Typename_Gemini2Poco_Ignore { get; set; }


        [JsonIgnore]
        protected bool FileDate_Gemini2Poco_Ignore { get; set; }


        [JsonIgnore]
        protected bool Version_Gemini2Poco_Ignore { get; set; }


        [JsonIgnore]
        protected bool Status_Gemini2Poco_Ignore { get; set; }


        [JsonIgnore]
        protected bool AdditionalInfo_Gemini2Poco_Ignore { get; set; }


        [JsonIgnore]
        protected bool MinBEVersion_Gemini2Poco_Ignore { get; set; }


        [JsonIgnore]
        protected bool ConfigID_Gemini2Poco_Ignore { get; set; }


        [JsonIgnore]
        protected bool UpdateHistory_Gemini2Poco_Ignore { get; set; }


        [JsonIgnore]
        protected bool UsesParamIni_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Blocks import of every plain field. It does not affect Server, which depends only on the
        /// reference handling table.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            this.Filename_Gemini2Poco_Ignore = true;
            this.Typename_Gemini2Poco_Ignore = true;
            this.FileDate_Gemini2Poco_Ignore = true;
            this.Version_Gemini2Poco_Ignore = true;
            this.Status_Gemini2Poco_Ignore = true;
            this.AdditionalInfo_Gemini2Poco_Ignore = true;
            this.MinBEVersion_Gemini2Poco_Ignore = true;
            this.ConfigID_Gemini2Poco_Ignore = true;
            this.UpdateHistory_Gemini2Poco_Ignore = true;
            this.UsesParamIni_Gemini2Poco_Ignore = true;
        }



        #endregion
        #region Poco2Gemini



        /// <summary>
        /// Poco2Gemini flags for the plain fields; true blocks writing that field to the entity.
        /// </summary>
        [JsonIgnore]
        protected bool Filename_Poco2Gemini_Ignore { get; set; }


        [JsonIgnore]
        protected bool Typename_Poco2Gemini_Ignore { get; set; }


        [JsonIgnore]
        protected bool FileDate_Poco2Gemini_Ignore { get; set; }


        [JsonIgnore]
        protected bool Version_Poco2Gemini_Ignore { get; set; }


        [JsonIgnore]
        protected bool Status_Poco2Gemini_Ignore { get; set; }


        [JsonIgnore]
        protected bool AdditionalInfo_Poco2Gemini_Ignore { get; set; }


        [JsonIgnore]
        protected bool MinBEVersion_Poco2Gemini_Ignore { get; set; }


        [JsonIgnore]
        protected bool ConfigID_Poco2Gemini_Ignore { get; set; }


        [JsonIgnore]
        protected bool UpdateHistory_Poco2Gemini_Ignore { get; set; }


        [JsonIgnore]
        protected bool UsesParamIni_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Blocks export of every plain field. Server is still written by ExportReferencedObjects
        /// when the export table asks for it.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            this.Filename_Poco2Gemini_Ignore = true;
            this.Typename_Poco2Gemini_Ignore = true;
            this.FileDate_Poco2Gemini_Ignore = true;
            this.Version_Poco2Gemini_Ignore = true;
            this.Status_Poco2Gemini_Ignore = true;
            this.AdditionalInfo_Poco2Gemini_Ignore = true;
            this.MinBEVersion_Poco2Gemini_Ignore = true;
            this.ConfigID_Poco2Gemini_Ignore = true;
            this.UpdateHistory_Poco2Gemini_Ignore = true;
            this.UsesParamIni_Poco2Gemini_Ignore = true;
        }



        #endregion



        #endregion

        /// <summary>
        /// Writes the plain fields only, each when its flag is clear and its value non-null. Server
        /// is not written here; ExportReferencedObjects handles it.
        /// </summary>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            var sellenorEntity = (TC.StatusConfiguration)entity;
            base.ExportToGeminiObject(sellenorEntity);

            if (!this.Filename_Poco2Gemini_Ignore && (this.Filename != null))
            {
                // directly use members
                sellenorEntity.Filename = Filename; 
            }

            if (!this.Typename_Poco2Gemini_Ignore && (this.Typename != null))
            {
                // directly use members
                sellenorEntity.Typename = Typename; 
            }

            // The date is unwrapped before conversion because the null test above guarantees a
            // value.
            if (!this.FileDate_Poco2Gemini_Ignore && (this.FileDate != null))
            {
                // directly use members
                sellenorEntity.FileDate = PocoEntity.ConvertSellenorDateTime(this.FileDate.Value);
            }

            if (!this.Version_Poco2Gemini_Ignore && (this.Version != null))
            {
                // directly use members
                sellenorEntity.Version = Version; 
            }

            if (!this.Status_Poco2Gemini_Ignore && (this.Status != null))
            {
                // directly use members
                sellenorEntity.Status = (bool)this.Status;
            }

            if (!this.AdditionalInfo_Poco2Gemini_Ignore && (this.AdditionalInfo != null))
            {
                // directly use members
                sellenorEntity.AdditionalInfo = AdditionalInfo; 
            }

            if (!this.MinBEVersion_Poco2Gemini_Ignore && (this.MinBEVersion != null))
            {
                // directly use members
                sellenorEntity.MinBEVersion = MinBEVersion; 
            }

            if (!this.ConfigID_Poco2Gemini_Ignore && (this.ConfigID != null))
            {
                // directly use members
                sellenorEntity.ConfigID = ConfigID; 
            }

            // An empty list is not null, so it is written and replaces the entity's history.
            if (!this.UpdateHistory_Poco2Gemini_Ignore && (this.UpdateHistory != null))
            {
                // directly use members
                sellenorEntity.UpdateHistory = PocoEntity.ConvertSellenorWStringArray(this.UpdateHistory);
            }

            if (!this.UsesParamIni_Poco2Gemini_Ignore && (this.UsesParamIni != null))
            {
                // directly use members
                sellenorEntity.UsesParamIni = (bool)this.UsesParamIni;
            }

        }

        /// <summary>
        /// Writes the Server member to the entity according to ExportReferenceHandling. With no
        /// entry for Server, nothing is done for it, whatever Server or Server_Ref hold.
        /// </summary>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            var sellenorEntity = (TC.StatusConfiguration)entity;
            base.ExportReferencedObjects(ctx, sellenorEntity);

            if (this.ExportReferenceHandling.ContainsKey(TC.StatusConfiguration.MemberSchema.Server))
            {
                var exportHandling = this.ExportReferenceHandling[TC.StatusConfiguration.MemberSchema.Server];
                // A non-null handling exports the full embedded server. A null handling falls back
                // to Server_Ref, and it does nothing if that is also null.
                if (exportHandling != null)
                {
                    if (this.Server != null)
                    {
                        // The change log entry is recorded before the server object is set. The
                        // handling's LogAsReference setting decides how it is logged. IsCreating
                        // tells SetSingleObject whether the owning entity is being created.
                        Services.SetChangeLogObject<StatusConfiguration, StatusServer>(this, TC.StatusConfiguration.MemberSchema.Server, this.Server, exportHandling.LogAsReference);
                        Services.SetSingleObject<StatusServer, TC.StatusServer>(ctx, this.Server, sellenorEntity, TC.StatusConfiguration.MemberSchema.Server, this.IsCreating(sellenorEntity), exportHandling);
                    }
                }
                else if (this.Server_Ref != null)
                {
                    // In the reference path, the change is logged and the entity is pointed at an
                    // existing server through Server_Ref. No server data is written.
                    Services.SetChangeLogReference<StatusConfiguration, StatusServer.ReferenceObject>(this, TC.StatusConfiguration.MemberSchema.Server, this.Server_Ref);
                    Services.SetSingleReference<StatusServer.ReferenceObject, TC.StatusServer>(ctx, this.Server_Ref, sellenorEntity, TC.StatusConfiguration.MemberSchema.Server);
                }
            }
        }


        #endregion
        #region Class ReferenceObject


        /// <summary>
        /// Light form used when another object refers to a status configuration. It adds nothing to
        /// the base reference data.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                var sellenorEntity = (TC.StatusConfiguration)e;
                base.FillAutomatically(sellenorEntity);
            }
        }



        #endregion

    }
}

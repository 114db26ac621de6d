/*
 * Maps a stored TC.StatusSync entity to an object that can be sent as JSON, and maps it back.
 * FillAutomatically copies the four scalar members unless their Gemini2Poco flag is set. It copies
 * the server members only when ImportReferenceHandling holds their key: a null ImportInfo gives
 * lightweight ReferenceObject copies, and a non-null one gives full embedded objects.
 * ExportToGeminiObject writes the scalars back and skips flagged or null values.
 * ExportReferencedObjects writes the server members through Services, and ExportReferenceHandling
 * chooses between the full and the _Ref fields in the same null-means-reference way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;

namespace TC.Poco
{
    /// <summary>
    ///   <para>The synchronization status of the environment.</para>
    /// </summary>
    public class StatusSync : SellenorDBEntityTC
    {
        /// <summary>
        ///   <para>The current mastership server of the environment.</para>
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.String MasterServer;

        /// <summary>
        ///   <para>The last synchronization time with the master.</para>
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? LastSync;

        /// <summary>
        ///   <para>Time of the last check of the synchronisation status.</para>
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.DateTime? LastCheck;

        /// <summary>
        ///   <para>Overall synchronisation status.</para>
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public System.Int64? Status;

        /// <summary>
        ///   <para>Servers that are out of sync.</para>
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TC.Poco.StatusSyncServer> OutOfSyncServers;

        /// <summary>
        ///   <para>Servers that are out of sync.</para>
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TC.Poco.StatusSyncServer.ReferenceObject> OutOfSyncServers_Ref;

        /// <summary>
        ///   <para>Servers rejected, in the state listed since last check</para>
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TC.Poco.StatusSyncServer> RejectedServers;

        /// <summary>
        ///   <para>Servers rejected, in the state listed since last check</para>
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<TC.Poco.StatusSyncServer.ReferenceObject> RejectedServers_Ref;

        /// <summary>
        ///   <para>Currently elected server for the License</para>
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.StatusServer LicenseServer;

        /// <summary>
        ///   <para>Currently elected server for the License</para>
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.StatusServer.ReferenceObject LicenseServer_Ref;

        /// <summary>
        ///   <para>Currently elected server for the Config</para>
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.StatusServer ConfigServer;

        /// <summary>
        ///   <para>Currently elected server for the Config</para>
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.StatusServer.ReferenceObject ConfigServer_Ref;

        /// <summary>
        ///   <para>Currently elected server for the LDIF</para>
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.StatusServer LDIFServer;

        /// <summary>
        ///   <para>Currently elected server for the LDIF</para>
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public TC.Poco.StatusServer.ReferenceObject LDIFServer_Ref;

        /// <summary>
        ///   <para>Fill a object from a Gemini object.</para>
        /// </summary>
        /// <seealso cref="MelvoRa.Gemini.SellenorDBEntity"/>
        /// <seealso cref="MelvoRa.Gemini.Poco.PocoEntity"/>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, System.Boolean noid)
        {
            // The cast throws InvalidCastException for any entity that is not a TC.StatusSync, so
            // callers must pass the matching entity type.
            TC.StatusSync sellenorObject = (TC.StatusSync)e;
            // The base members are filled first, before this class copies its own members.
            base.FillAutomatically(sellenorObject, noid);

            // Each scalar is copied only while its Gemini2Poco flag is false, which is the default
            // for a bool property. A flagged member keeps whatever value this object already held.
            // MasterServer is copied even when the stored value is null, so the import can set it
            // to null.
            if (!this.MasterServer_Gemini2Poco_Ignore) this.MasterServer = sellenorObject.MasterServer;
            // The date passes through ConvertSellenorDateTime. A stored date becomes a nullable
            // DateTime here, and ExportToGeminiObject converts it back the other way.
            if (!this.LastSync_Gemini2Poco_Ignore) this.LastSync = PocoEntity.ConvertSellenorDateTime(sellenorObject.LastSync);
            // Uses the same date conversion as LastSync, guarded by its own flag.
            if (!this.LastCheck_Gemini2Poco_Ignore) this.LastCheck = PocoEntity.ConvertSellenorDateTime(sellenorObject.LastCheck);
            // Status needs no conversion and is assigned as it comes from the entity.
            if (!this.Status_Gemini2Poco_Ignore) this.Status = sellenorObject.Status;

            // A server member is imported only when its schema key is present in
            // ImportReferenceHandling. Without the key, both OutOfSyncServers and
            // OutOfSyncServers_Ref are left untouched.
            if (ImportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.OutOfSyncServers))
            {
                // The stored collection is read once into a local, and both the count check and
                // the loops below use that local.
                MelvoRa.Gemini.SellenorDBCollection<TC.StatusSyncServer> sellenorReferencedObject = sellenorObject.OutOfSyncServers;
                // An empty collection leaves both lists as they were (null on a fresh object)
                // instead of creating an empty list. With NullValueHandling.Ignore, a null list is
                // then left out of the JSON entirely.
                if (sellenorReferencedObject.Count != 0)
                {
                    // The indexer is safe here because ContainsKey was checked above. The
                    // dictionary value decides the shape: null means reference only, and a
                    // non-null ImportInfo means full objects are embedded and that ImportInfo is
                    // handed down to them.
                    ImportInfo importInfo = ImportReferenceHandling[TC.StatusSync.MemberSchema.OutOfSyncServers];
                    if (importInfo == null)
                    {
                        // Example: three stored servers and a null ImportInfo give three
                        // ReferenceObjects here, each filled by Fill, while OutOfSyncServers
                        // itself is not assigned.
                        this.OutOfSyncServers_Ref = new List<TC.Poco.StatusSyncServer.ReferenceObject>();
                        foreach (TC.StatusSyncServer ge in sellenorReferencedObject)
                        {
                            TC.Poco.StatusSyncServer.ReferenceObject pe = new TC.Poco.StatusSyncServer.ReferenceObject();
                            // Fill takes only the entity, with no noid or ImportInfo, so the
                            // reference copy carries no nested import settings.
                            pe.Fill(ge);
                            this.OutOfSyncServers_Ref.Add(pe);
                        }
                    }
                    else
                    {
                        // With a non-null ImportInfo, the same three servers become three full
                        // StatusSyncServer objects, and OutOfSyncServers_Ref is not assigned.
                        this.OutOfSyncServers = new List<TC.Poco.StatusSyncServer>();
                        foreach (TC.StatusSyncServer ge in sellenorReferencedObject)
                        {
                            TC.Poco.StatusSyncServer pe = new TC.Poco.StatusSyncServer();
                            // FillEmbedded receives this call's noid and the member's ImportInfo,
                            // so nested members of each server follow the settings chosen for this
                            // member.
                            pe.FillEmbedded(ge, noid, importInfo);
                            this.OutOfSyncServers.Add(pe);
                        }
                    }
                }
            }

            // RejectedServers follows the same key, count and ImportInfo rules as OutOfSyncServers
            // above, with its own schema key, so the two lists can be imported in different
            // shapes.
            if (ImportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.RejectedServers))
            {
                MelvoRa.Gemini.SellenorDBCollection<TC.StatusSyncServer> sellenorReferencedObject = sellenorObject.RejectedServers;
                if (sellenorReferencedObject.Count != 0)
                {
                    ImportInfo importInfo = ImportReferenceHandling[TC.StatusSync.MemberSchema.RejectedServers];
                    // Null again selects the reference-only branch, so only RejectedServers_Ref is
                    // filled.
                    if (importInfo == null)
                    {
                        this.RejectedServers_Ref = new List<TC.Poco.StatusSyncServer.ReferenceObject>();
                        foreach (TC.StatusSyncServer ge in sellenorReferencedObject)
                        {
                            TC.Poco.StatusSyncServer.ReferenceObject pe = new TC.Poco.StatusSyncServer.ReferenceObject();
                            pe.Fill(ge);
                            this.RejectedServers_Ref.Add(pe);
                        }
                    }
                    else
                    {
                        // A non-null ImportInfo fills only the full RejectedServers list.
                        this.RejectedServers = new List<TC.Poco.StatusSyncServer>();
                        foreach (TC.StatusSyncServer ge in sellenorReferencedObject)
                        {
                            TC.Poco.StatusSyncServer pe = new TC.Poco.StatusSyncServer();
                            pe.FillEmbedded(ge, noid, importInfo);
                            this.RejectedServers.Add(pe);
                        }
                    }
                }
            }

            // Single-valued server members are checked for null instead of by count. A null stored
            // server leaves both the full field and the _Ref field unassigned.
            if (ImportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.LicenseServer))
            {
                TC.StatusServer sellenorReferencedObject = sellenorObject.LicenseServer;
                if (sellenorReferencedObject != null)
                {
                    // The same null-or-not ImportInfo choice applies to a single object.
                    ImportInfo importInfo = ImportReferenceHandling[TC.StatusSync.MemberSchema.LicenseServer];
                    if (importInfo == null)
                    {
                        // A null ImportInfo gives a ReferenceObject filled by Fill, and
                        // LicenseServer itself stays unassigned.
                        this.LicenseServer_Ref = new TC.Poco.StatusServer.ReferenceObject();
                        this.LicenseServer_Ref.Fill(sellenorReferencedObject);
                    }
                    else
                    {
                        // A non-null ImportInfo embeds the full StatusServer, with noid and the
                        // ImportInfo passed to FillEmbedded.
                        this.LicenseServer = new TC.Poco.StatusServer();
                        this.LicenseServer.FillEmbedded(sellenorReferencedObject, noid, importInfo);
                    }
                }
            }

            // ConfigServer repeats the LicenseServer pattern with its own schema key.
            if (ImportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.ConfigServer))
            {
                TC.StatusServer sellenorReferencedObject = sellenorObject.ConfigServer;
                if (sellenorReferencedObject != null)
                {
                    ImportInfo importInfo = ImportReferenceHandling[TC.StatusSync.MemberSchema.ConfigServer];
                    if (importInfo == null)
                    {
                        this.ConfigServer_Ref = new TC.Poco.StatusServer.ReferenceObject();
                        this.ConfigServer_Ref.Fill(sellenorReferencedObject);
                    }
                    else
                    {
                        this.ConfigServer = new TC.Poco.StatusServer();
                        this.ConfigServer.FillEmbedded(sellenorReferencedObject, noid, importInfo);
                    }
                }
            }

            // LDIFServer uses its own key too, so within one import it can be a reference while
            // ConfigServer is embedded, or the other way round.
            if (ImportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.LDIFServer))
            {
                TC.StatusServer sellenorReferencedObject = sellenorObject.LDIFServer;
                if (sellenorReferencedObject != null)
                {
                    ImportInfo importInfo = ImportReferenceHandling[TC.StatusSync.MemberSchema.LDIFServer];
                    if (importInfo == null)
                    {
                        this.LDIFServer_Ref = new TC.Poco.StatusServer.ReferenceObject();
                        this.LDIFServer_Ref.Fill(sellenorReferencedObject);
                    }
                    else
                    {
                        this.LDIFServer = new TC.Poco.StatusServer();
                        this.LDIFServer.FillEmbedded(sellenorReferencedObject, noid, importInfo);
                    }
                }
            }
        }

        /// <summary>
        ///   <para>Transforms all private data in a object into a protected string.</para>
        /// </summary>
        /// <seealso cref="MelvoRa.Gemini.Poco.PocoEntity"/>
        /// <seealso cref="MelvoRa.Gemini.Poco.IDataProtector"/>
        protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            // Only full embedded objects are given the protector, and _Ref copies are never
            // touched. A null list skips this member entirely, whatever the dictionaries hold.
            if (this.OutOfSyncServers != null)
            {
                // ImportReferenceHandling takes precedence. When it holds the key,
                // ExportReferenceHandling is not consulted, and a null ImportInfo means nothing is
                // protected for this member.
                if (ImportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.OutOfSyncServers))
                {
                    ImportInfo importInfo = ImportReferenceHandling[TC.StatusSync.MemberSchema.OutOfSyncServers];
                    if (importInfo != null)
                    {
                        foreach (TC.Poco.StatusSyncServer pe in this.OutOfSyncServers)
                        {
                            // Null entries inside the list are skipped instead of causing a
                            // NullReferenceException.
                            if (pe == null) continue;
                            // Each embedded server runs its own Protect with the same protector,
                            // which reaches that server's own members.
                            pe.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.OutOfSyncServers) && ExportReferenceHandling[TC.StatusSync.MemberSchema.OutOfSyncServers] != null)
                {
                    // Reached only when the import dictionary lacks the key. The export entry must
                    // then exist and be non-null, which matches the case in which
                    // ExportReferencedObjects reads the full list.
                    foreach (TC.Poco.StatusSyncServer pe in this.OutOfSyncServers)
                    {
                        if (pe == null) continue;
                        pe.Protect(dataProtector);
                    }
                }
            }
            // RejectedServers is handled with the same import-first precedence and null skipping.
            if (this.RejectedServers != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.RejectedServers))
                {
                    ImportInfo importInfo = ImportReferenceHandling[TC.StatusSync.MemberSchema.RejectedServers];
                    if (importInfo != null)
                    {
                        foreach (TC.Poco.StatusSyncServer pe in this.RejectedServers)
                        {
                            if (pe == null) continue;
                            pe.Protect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.RejectedServers) && ExportReferenceHandling[TC.StatusSync.MemberSchema.RejectedServers] != null)
                {
                    foreach (TC.Poco.StatusSyncServer pe in this.RejectedServers)
                    {
                        if (pe == null) continue;
                        pe.Protect(dataProtector);
                    }
                }
            }
            // Single servers have no outer null check; the field is tested just before Protect, so
            // a null LicenseServer is simply skipped.
            if (ImportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.LicenseServer))
            {
                ImportInfo importInfo = ImportReferenceHandling[TC.StatusSync.MemberSchema.LicenseServer];
                if (importInfo != null)
                {
                    StatusServer pe = this.LicenseServer;
                    // Reached only for an embedded import, the case in which FillAutomatically
                    // built the full LicenseServer.
                    if (pe != null) pe.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.LicenseServer) && ExportReferenceHandling[TC.StatusSync.MemberSchema.LicenseServer] != null)
            {
                StatusServer pe = this.LicenseServer;
                // Export-only path: the key is absent from ImportReferenceHandling, so a non-null
                // ExportInfo decides.
                if (pe != null) pe.Protect(dataProtector);
            }
            // ConfigServer uses the same import-then-export decision as LicenseServer.
            if (ImportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.ConfigServer))
            {
                ImportInfo importInfo = ImportReferenceHandling[TC.StatusSync.MemberSchema.ConfigServer];
                if (importInfo != null)
                {
                    StatusServer pe = this.ConfigServer;
                    if (pe != null) pe.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.ConfigServer) && ExportReferenceHandling[TC.StatusSync.MemberSchema.ConfigServer] != null)
            {
                StatusServer pe = this.ConfigServer;
                if (pe != null) pe.Protect(dataProtector);
            }
            // LDIFServer uses the same decision again, with its own key.
            if (ImportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.LDIFServer))
            {
                ImportInfo importInfo = ImportReferenceHandling[TC.StatusSync.MemberSchema.LDIFServer];
                if (importInfo != null)
                {
                    StatusServer pe = this.LDIFServer;
                    if (pe != null) pe.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.LDIFServer) && ExportReferenceHandling[TC.StatusSync.MemberSchema.LDIFServer] != null)
            {
                StatusServer pe = this.LDIFServer;
                if (pe != null) pe.Protect(dataProtector);
            }
        }

        /// <summary>
        ///   <para>Transforms all private data in a object into a unprotected string.</para>
        /// </summary>
        /// <seealso cref="MelvoRa.Gemini.Poco.PocoEntity"/>
        /// <seealso cref="MelvoRa.Gemini.Poco.IDataProtector"/>
        protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            // Mirrors ProtectAutomatically with the same precedence and null skipping. If the
            // handling dictionaries change between the two calls, a different set of members is
            // unprotected than was protected.
            if (this.OutOfSyncServers != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.OutOfSyncServers))
                {
                    ImportInfo importInfo = ImportReferenceHandling[TC.StatusSync.MemberSchema.OutOfSyncServers];
                    // As in protection, a null ImportInfo leaves the list untouched even when
                    // ExportReferenceHandling holds a non-null entry.
                    if (importInfo != null)
                    {
                        foreach (TC.Poco.StatusSyncServer pe in this.OutOfSyncServers)
                        {
                            if (pe == null) continue;
                            // Each server reverses its own protection with the same protector.
                            pe.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.OutOfSyncServers) && ExportReferenceHandling[TC.StatusSync.MemberSchema.OutOfSyncServers] != null)
                {
                    // Export-only path, taken when the import dictionary lacks the key.
                    foreach (TC.Poco.StatusSyncServer pe in this.OutOfSyncServers)
                    {
                        if (pe == null) continue;
                        pe.Unprotect(dataProtector);
                    }
                }
            }
            // RejectedServers reverses protection under the same rules as OutOfSyncServers.
            if (this.RejectedServers != null)
            {
                if (ImportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.RejectedServers))
                {
                    ImportInfo importInfo = ImportReferenceHandling[TC.StatusSync.MemberSchema.RejectedServers];
                    if (importInfo != null)
                    {
                        foreach (TC.Poco.StatusSyncServer pe in this.RejectedServers)
                        {
                            if (pe == null) continue;
                            pe.Unprotect(dataProtector);
                        }
                    }
                }
                else if (ExportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.RejectedServers) && ExportReferenceHandling[TC.StatusSync.MemberSchema.RejectedServers] != null)
                {
                    foreach (TC.Poco.StatusSyncServer pe in this.RejectedServers)
                    {
                        if (pe == null) continue;
                        pe.Unprotect(dataProtector);
                    }
                }
            }
            // LicenseServer, ConfigServer and LDIFServer reverse the single-object protection the
            // same way, each checked for null just before Unprotect.
            if (ImportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.LicenseServer))
            {
                ImportInfo importInfo = ImportReferenceHandling[TC.StatusSync.MemberSchema.LicenseServer];
                if (importInfo != null)
                {
                    StatusServer pe = this.LicenseServer;
                    if (pe != null) pe.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.LicenseServer) && ExportReferenceHandling[TC.StatusSync.MemberSchema.LicenseServer] != null)
            {
                StatusServer pe = this.LicenseServer;
                if (pe != null) pe.Unprotect(dataProtector);
            }
            // ConfigServer uses the same import-then-export decision.
            if (ImportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.ConfigServer))
            {
                ImportInfo importInfo = ImportReferenceHandling[TC.StatusSync.MemberSchema.ConfigServer];
                if (importInfo != null)
                {
                    StatusServer pe = this.ConfigServer;
                    if (pe != null) pe.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.ConfigServer) && ExportReferenceHandling[TC.StatusSync.MemberSchema.ConfigServer] != null)
            {
                StatusServer pe = this.ConfigServer;
                if (pe != null) pe.Unprotect(dataProtector);
            }
            // LDIFServer uses the same decision, with its own key.
            if (ImportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.LDIFServer))
            {
                ImportInfo importInfo = ImportReferenceHandling[TC.StatusSync.MemberSchema.LDIFServer];
                if (importInfo != null)
                {
                    StatusServer pe = this.LDIFServer;
                    if (pe != null) pe.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.LDIFServer) && ExportReferenceHandling[TC.StatusSync.MemberSchema.LDIFServer] != null)
            {
                StatusServer pe = this.LDIFServer;
                if (pe != null) pe.Unprotect(dataProtector);
            }
        }

        #region Implementation of generated Property "MasterServer_Gemini2Poco_Ignore"

        /// <summary>
        ///   <para>Ignores the member MasterServer while filling Poco from Gemini.</para>
        /// </summary>
        [JsonIgnore]
        protected System.Boolean MasterServer_Gemini2Poco_Ignore { get; set; }

        #endregion
        #region Implementation of generated Property "LastSync_Gemini2Poco_Ignore"

        /// <summary>
        ///   <para>Ignores the member LastSync while filling Poco from Gemini.</para>
        /// </summary>
        [JsonIgnore]
        protected System.Boolean LastSync_Gemini2Poco_Ignore { get; set; }

        #endregion
        #region Implementation of generated Property "LastCheck_Gemini2Poco_Ignore"

        /// <summary>
        ///   <para>Ignores the member LastCheck while filling Poco from Gemini.</para>
        /// </summary>
        [JsonIgnore]
        protected System.Boolean LastCheck_Gemini2Poco_Ignore { get; set; }

        #endregion
        #region Implementation of generated Property "Status_Gemini2Poco_Ignore"

        /// <summary>
        ///   <para>Ignores the member Status while filling Poco from Gemini.</para>
        /// </summary>
        [JsonIgnore]
        protected System.Boolean Status_Gemini2Poco_Ignore { get; set; }

        #endregion

        /// <summary>
        ///   <para>Ignores all members while filling Poco from Gemini.</para>
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            // Only the four scalar members have flags; the server members depend solely on
            // ImportReferenceHandling and are not affected here. After this call,
            // FillAutomatically copies no scalar until a flag is reset.
            MasterServer_Gemini2Poco_Ignore = true;
            LastSync_Gemini2Poco_Ignore = true;
            LastCheck_Gemini2Poco_Ignore = true;
            Status_Gemini2Poco_Ignore = true;
            return;
        }

        #region Implementation of generated Property "MasterServer_Poco2Gemini_Ignore"

        /// <summary>
        ///   <para>Ignores the member MasterServer while filling Gemini from Poco.</para>
        /// </summary>
        [JsonIgnore]
        protected System.Boolean MasterServer_Poco2Gemini_Ignore { get; set; }

        #endregion
        #region Implementation of generated Property "LastSync_Poco2Gemini_Ignore"

        /// <summary>
        ///   <para>Ignores the member LastSync while filling Gemini from Poco.</para>
        /// </summary>
        [JsonIgnore]
        protected System.Boolean LastSync_Poco2Gemini_Ignore { get; set; }

        #endregion
        #region Implementation of generated Property "LastCheck_Poco2Gemini_Ignore"

        /// <summary>
        ///   <para>Ignores the member LastCheck while filling Gemini from Poco.</para>
        /// </summary>
        [JsonIgnore]
        protected System.Boolean LastCheck_Poco2Gemini_Ignore { get; set; }

        #endregion
        #region Implementation of generated Property "Status_Poco2Gemini_Ignore"

        /// <summary>
        ///   <para>Ignores the member Status while filling Gemini from Poco.</para>
        /// </summary>
        [JsonIgnore]
        protected System.Boolean Status_Poco2Gemini_Ignore { get; set; }

        #endregion

        /// <summary>
        ///   <para>Ignores all members while filling Gemini from Poco.</para>
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            // After this call, ExportToGeminiObject writes no scalar. ExportReferencedObjects
            // still writes the server members according to ExportReferenceHandling, because these
            // flags do not cover them.
            MasterServer_Poco2Gemini_Ignore = true;
            LastSync_Poco2Gemini_Ignore = true;
            LastCheck_Poco2Gemini_Ignore = true;
            Status_Poco2Gemini_Ignore = true;
            return;
        }

        /// <summary>
        ///   <para>Sets all serialized values to a Gemini object.</para>
        /// </summary>
        /// <param name="entity">Entity to export to.</param>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {
            // Uses the same cast rule as FillAutomatically, and the base export runs before this
            // class's own members.
            TC.StatusSync sellenorObject = (TC.StatusSync)entity;
            base.ExportToGeminiObject(sellenorObject);

            // A null MasterServer leaves the entity's value unchanged instead of clearing it,
            // while the import copies null through. Example: an object read from JSON without
            // MasterServer keeps the stored master server.
            if (!this.MasterServer_Poco2Gemini_Ignore && this.MasterServer != null) sellenorObject.MasterServer = this.MasterServer;
            // Value is taken only after HasValue is checked, so a null date never reaches
            // ConvertSellenorDateTime.
            if (!this.LastSync_Poco2Gemini_Ignore && this.LastSync.HasValue) sellenorObject.LastSync = PocoEntity.ConvertSellenorDateTime(this.LastSync.Value);
            // A LastCheck without a value leaves the stored date as it was.
            if (!this.LastCheck_Poco2Gemini_Ignore && this.LastCheck.HasValue) sellenorObject.LastCheck = PocoEntity.ConvertSellenorDateTime(this.LastCheck.Value);
            // Status is written only when HasValue is true, so a Status missing from the JSON
            // never overwrites the stored one.
            if (!this.Status_Poco2Gemini_Ignore && this.Status.HasValue) sellenorObject.Status = this.Status.Value;
        }

        /// <summary>
        ///   <para>Creates or updates references of a object in the context and sets it to the entity.</para>
        /// </summary>
        /// <param name="ctx">Context to be used to query from.</param>
        /// <param name="entity">Entity to set the reference to.</param>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            // The base references are exported first, and ctx is handed to every Services set call
            // below.
            TC.StatusSync sellenorObject = (TC.StatusSync)entity;
            base.ExportReferencedObjects(ctx, sellenorObject);

            // A member absent from ExportReferenceHandling is not written at all, so its stored
            // servers stay as they were.
            if (ExportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.OutOfSyncServers))
            {
                ExportInfo exportInfo = ExportReferenceHandling[TC.StatusSync.MemberSchema.OutOfSyncServers];
                // A non-null ExportInfo exports the full OutOfSyncServers list, and a null one
                // exports OutOfSyncServers_Ref. Only one of the two lists is read for a member, so
                // filling the other has no effect on the entity.
                if (exportInfo != null)
                {
                    if (this.OutOfSyncServers != null)
                    {
                        // The change log is recorded before SetMultiObject runs, and
                        // exportInfo.LogAsReference is passed through to it. A null list skips
                        // both calls.
                        Services.SetChangeLogObject<TC.Poco.StatusSync, TC.Poco.StatusSyncServer>(this, TC.StatusSync.MemberSchema.OutOfSyncServers, this.OutOfSyncServers, exportInfo.LogAsReference);
                        // IsCreating(sellenorObject) is passed along, so the service can tell a new
                        // entity from an update when it sets the embedded objects.
                        Services.SetMultiObject<TC.Poco.StatusSyncServer, TC.StatusSyncServer>(ctx, this.OutOfSyncServers, sellenorObject, TC.StatusSync.MemberSchema.OutOfSyncServers, this.IsCreating(sellenorObject), exportInfo);
                    }
                }
                else
                {
                    // Reference path: a null _Ref list skips both calls, leaving the stored
                    // collection unchanged, and again the change log call precedes the set call.
                    if (this.OutOfSyncServers_Ref != null)
                    {
                        Services.SetChangeLogReference<TC.Poco.StatusSync, TC.Poco.StatusSyncServer.ReferenceObject>(this, TC.StatusSync.MemberSchema.OutOfSyncServers, this.OutOfSyncServers_Ref);
                        Services.SetMultiReference<TC.Poco.StatusSyncServer.ReferenceObject, TC.StatusSyncServer>(ctx, this.OutOfSyncServers_Ref, sellenorObject, TC.StatusSync.MemberSchema.OutOfSyncServers);
                    }
                }
            }

            // RejectedServers repeats the OutOfSyncServers export rules with its own key.
            if (ExportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.RejectedServers))
            {
                ExportInfo exportInfo = ExportReferenceHandling[TC.StatusSync.MemberSchema.RejectedServers];
                if (exportInfo != null)
                {
                    if (this.RejectedServers != null)
                    {
                        Services.SetChangeLogObject<TC.Poco.StatusSync, TC.Poco.StatusSyncServer>(this, TC.StatusSync.MemberSchema.RejectedServers, this.RejectedServers, exportInfo.LogAsReference);
                        // The same IsCreating result and ExportInfo are passed for this list as
                        // for OutOfSyncServers.
                        Services.SetMultiObject<TC.Poco.StatusSyncServer, TC.StatusSyncServer>(ctx, this.RejectedServers, sellenorObject, TC.StatusSync.MemberSchema.RejectedServers, this.IsCreating(sellenorObject), exportInfo);
                    }
                }
                else
                {
                    if (this.RejectedServers_Ref != null)
                    {
                        Services.SetChangeLogReference<TC.Poco.StatusSync, TC.Poco.StatusSyncServer.ReferenceObject>(this, TC.StatusSync.MemberSchema.RejectedServers, this.RejectedServers_Ref);
                        Services.SetMultiReference<TC.Poco.StatusSyncServer.ReferenceObject, TC.StatusSyncServer>(ctx, this.RejectedServers_Ref, sellenorObject, TC.StatusSync.MemberSchema.RejectedServers);
                    }
                }
            }

            // Single server members use SetSingleObject and SetSingleReference instead of the
            // Multi variants, with the same null-ExportInfo split and null skipping.
            if (ExportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.LicenseServer))
            {
                ExportInfo exportInfo = ExportReferenceHandling[TC.StatusSync.MemberSchema.LicenseServer];
                if (exportInfo != null)
                {
                    if (this.LicenseServer != null)
                    {
                        Services.SetChangeLogObject<TC.Poco.StatusSync, TC.Poco.StatusServer>(this, TC.StatusSync.MemberSchema.LicenseServer, this.LicenseServer, exportInfo.LogAsReference);
                        // As for the lists, IsCreating(sellenorObject) and the ExportInfo go to
                        // the service with the full object.
                        Services.SetSingleObject<TC.Poco.StatusServer, TC.StatusServer>(ctx, this.LicenseServer, sellenorObject, TC.StatusSync.MemberSchema.LicenseServer, this.IsCreating(sellenorObject), exportInfo);
                    }
                }
                else
                {
                    if (this.LicenseServer_Ref != null)
                    {
                        Services.SetChangeLogReference<TC.Poco.StatusSync, TC.Poco.StatusServer.ReferenceObject>(this, TC.StatusSync.MemberSchema.LicenseServer, this.LicenseServer_Ref);
                        // The reference path passes no IsCreating result or ExportInfo, only the
                        // ReferenceObject and the schema key.
                        Services.SetSingleReference<TC.Poco.StatusServer.ReferenceObject, TC.StatusServer>(ctx, this.LicenseServer_Ref, sellenorObject, TC.StatusSync.MemberSchema.LicenseServer);
                    }
                }
            }

            // ConfigServer is exported under the same rules as LicenseServer.
            if (ExportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.ConfigServer))
            {
                ExportInfo exportInfo = ExportReferenceHandling[TC.StatusSync.MemberSchema.ConfigServer];
                if (exportInfo != null)
                {
                    if (this.ConfigServer != null)
                    {
                        Services.SetChangeLogObject<TC.Poco.StatusSync, TC.Poco.StatusServer>(this, TC.StatusSync.MemberSchema.ConfigServer, this.ConfigServer, exportInfo.LogAsReference);
                        Services.SetSingleObject<TC.Poco.StatusServer, TC.StatusServer>(ctx, this.ConfigServer, sellenorObject, TC.StatusSync.MemberSchema.ConfigServer, this.IsCreating(sellenorObject), exportInfo);
                    }
                }
                else
                {
                    if (this.ConfigServer_Ref != null)
                    {
                        Services.SetChangeLogReference<TC.Poco.StatusSync, TC.Poco.StatusServer.ReferenceObject>(this, TC.StatusSync.MemberSchema.ConfigServer, this.ConfigServer_Ref);
                        Services.SetSingleReference<TC.Poco.StatusServer.ReferenceObject, TC.StatusServer>(ctx, this.ConfigServer_Ref, sellenorObject, TC.StatusSync.MemberSchema.ConfigServer);
                    }
                }
            }

            // LDIFServer is exported under the same rules, with its own key.
            if (ExportReferenceHandling.ContainsKey(TC.StatusSync.MemberSchema.LDIFServer))
            {
                ExportInfo exportInfo = ExportReferenceHandling[TC.StatusSync.MemberSchema.LDIFServer];
                if (exportInfo != null)
                {
                    if (this.LDIFServer != null)
                    {
                        Services.SetChangeLogObject<TC.Poco.StatusSync, TC.Poco.StatusServer>(this, TC.StatusSync.MemberSchema.LDIFServer, this.LDIFServer, exportInfo.LogAsReference);
                        Services.SetSingleObject<TC.Poco.StatusServer, TC.StatusServer>(ctx, this.LDIFServer, sellenorObject, TC.StatusSync.MemberSchema.LDIFServer, this.IsCreating(sellenorObject), exportInfo);
                    }
                }
                else
                {
                    if (this.LDIFServer_Ref != null)
                    {
                        Services.SetChangeLogReference<TC.Poco.StatusSync, TC.Poco.StatusServer.ReferenceObject>(this, TC.StatusSync.MemberSchema.LDIFServer, this.LDIFServer_Ref);
                        Services.SetSingleReference<TC.Poco.StatusServer.ReferenceObject, TC.StatusServer>(ctx, this.LDIFServer_Ref, sellenorObject, TC.StatusSync.MemberSchema.LDIFServer);
                    }
                }
            }
        }

        /// <summary>
        ///   <para>Lightpoco for class StatusSync</para>
        /// </summary>
        public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            /// <summary>
            ///   <para>Fill a object from a Gemini object including only the primary key.</para>
            /// </summary>
            /// <seealso cref="SellenorDBEntity"/>
            /// <seealso cref="MelvoRa.Gemini.Poco.PocoEntity"/>
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                // ReferenceObject adds no members beyond its base, so filling it is only the
                // type-checked cast followed by the base fill. The cast still throws for any
                // entity that is not a TC.StatusSync.
                TC.StatusSync sellenorObject = (TC.StatusSync)e;
                base.FillAutomatically(sellenorObject);
            }
        }
    }
}

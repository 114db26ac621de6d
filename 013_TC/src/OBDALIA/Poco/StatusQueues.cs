/*
 * Maps a stored TC.StatusQueues entity to and from a JSON-serializable object holding inbound and
 * outbound queue paths, file counts and old-file counts, plus a link to a StatusServer.
 * FillAutomatically copies entity values in, skipping any member whose Gemini2Poco flag is set. It
 * then reads Server either as an embedded object or as a reference, chosen by
 * ImportReferenceHandling. ExportToGeminiObject writes non-null members back unless their
 * Poco2Gemini flag is set, and ExportReferencedObjects writes Server through Services according to
 * ExportReferenceHandling. The ignore flags only take effect if set before the fill or export call
 * that reads them.
 */
using TC;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace OBDALIA.Poco
{
    using TC.Poco;
	#region BASE CLASS

    /// <summary>
    /// The base class for Poco.StatusQueues. You may overwite all methods for your own purpose.
    /// </summary>
	public class StatusQueues : SellenorDBEntityTC
	{

        // MEMBERS
        
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public  string InQPath;
        
        /// <summary>
        /// Nullable so an unset count stays null; null members are left out of the JSON and skipped
        /// on export, so they leave the entity's stored value unchanged.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? InQFileCount;
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? InQOldFileCount;
        
		[JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
		public  string OutQPath;
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? OutQFileCount;
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? OutQOldFileCount;
        
        
        // MEMBERS: REFERENCE RELATIONS        
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public  StatusServer Server;
        
        /// <summary>
        /// FillAutomatically sets this instead of Server when the import handling entry for Server
        /// is null, so a single fill sets at most one of the two.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public StatusServer.ReferenceObject Server_Ref;

        
        // FILL
        
        /// <summary>
        /// This method automatically copies identical properties from the Gemini object to the POCO object.
        /// </summary>
        protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
        {
	        // The cast throws InvalidCastException unless e is a TC.StatusQueues. Base
	        // fields are filled before this type's own members.
	        var entity = (TC.StatusQueues)e;
            base.FillAutomatically(entity, noid);
            
            // A member whose Gemini2Poco flag is true keeps the value this object already had;
            // other members take the entity's value as-is, null included.
            if (!InQPath_Gemini2Poco_Ignore) InQPath = entity.InQPath;
            if (!InQFileCount_Gemini2Poco_Ignore) InQFileCount = entity.InQFileCount;
            if (!InQOldFileCount_Gemini2Poco_Ignore) InQOldFileCount = entity.InQOldFileCount;
            if (!OutQPath_Gemini2Poco_Ignore) OutQPath = entity.OutQPath;
            if (!OutQFileCount_Gemini2Poco_Ignore) OutQFileCount = entity.OutQFileCount;
            if (!OutQOldFileCount_Gemini2Poco_Ignore) OutQOldFileCount = entity.OutQOldFileCount;

            
                        
            // Reference
            
            if(ImportReferenceHandling.ContainsKey(TC.StatusQueues.MemberSchema.Server))
            {
                // Runs only when ImportReferenceHandling has a Server key; if the related entity
                // is null, neither Server nor Server_Ref is set.
                var refentity = entity.Server;
                if(refentity != null)
                {
                    var embedded = ImportReferenceHandling[TC.StatusQueues.MemberSchema.Server];
                    // A null handling value means reference-only, filled through
                    // ReferenceObject.Fill; a non-null value makes a full nested StatusServer,
                    // with noid and the handling passed down for its own nested fill.
                    if(embedded == null)
                    {
                        Server_Ref = new StatusServer.ReferenceObject();
                        Server_Ref.Fill(refentity);
                    }
                    else
                    {
                        Server = new StatusServer();
                        Server.FillEmbedded(refentity, noid, embedded);
                    }
                }
            }

		}

        // PROTECT

        protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            // The import entry wins: if the key is present, ExportReferenceHandling is not checked
            // even when the import value is null. Only an embedded Server is protected; Server_Ref
            // never is.
            if (ImportReferenceHandling.ContainsKey(TC.StatusQueues.MemberSchema.Server))
            {
                if (ImportReferenceHandling[TC.StatusQueues.MemberSchema.Server] != null)
                    Server?.Protect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(TC.StatusQueues.MemberSchema.Server) && ExportReferenceHandling[TC.StatusQueues.MemberSchema.Server] != null)
            {
                Server?.Protect(dataProtector);
            }
        }

        protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
        {
            // Uses the same branch order as ProtectAutomatically, so unprotecting picks the same
            // handling entry that protecting used.
            if (ImportReferenceHandling.ContainsKey(TC.StatusQueues.MemberSchema.Server))
            {
                if (ImportReferenceHandling[TC.StatusQueues.MemberSchema.Server] != null)
                    Server?.Unprotect(dataProtector);
            }
            else if (ExportReferenceHandling.ContainsKey(TC.StatusQueues.MemberSchema.Server) && ExportReferenceHandling[TC.StatusQueues.MemberSchema.Server] != null)
            {
                Server?.Unprotect(dataProtector);
            }
        }

        // IGNORE FLAGS: GEMINI TO POCO

        [JsonIgnore]
        protected bool InQPath_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool InQFileCount_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool InQOldFileCount_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool OutQPath_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool OutQFileCount_Gemini2Poco_Ignore { get; set; }
        [JsonIgnore]
        protected bool OutQOldFileCount_Gemini2Poco_Ignore { get; set; }

        /// <summary>
        /// Sets all six Gemini2Poco flags; a derived class can call this and then clear the flags
        /// of the few members it wants filled.
        /// </summary>
        protected void DeactivateAllGemini2Poco()
        {
            InQPath_Gemini2Poco_Ignore = true;
            InQFileCount_Gemini2Poco_Ignore = true;
            InQOldFileCount_Gemini2Poco_Ignore = true;
            OutQPath_Gemini2Poco_Ignore = true;
            OutQFileCount_Gemini2Poco_Ignore = true;
            OutQOldFileCount_Gemini2Poco_Ignore = true;
        }

        // IGNORE FLAGS: POCO TO GEMINI

        [JsonIgnore]
        protected bool InQPath_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool InQFileCount_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool InQOldFileCount_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool OutQPath_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool OutQFileCount_Poco2Gemini_Ignore { get; set; }
        [JsonIgnore]
        protected bool OutQOldFileCount_Poco2Gemini_Ignore { get; set; }

        /// <summary>
        /// Sets all six Poco2Gemini flags, so that afterwards ExportToGeminiObject copies no member
        /// of this class until single flags are cleared again.
        /// </summary>
        protected void DeactivateAllPoco2Gemini()
        {
            InQPath_Poco2Gemini_Ignore = true;
            InQFileCount_Poco2Gemini_Ignore = true;
            InQOldFileCount_Poco2Gemini_Ignore = true;
            OutQPath_Poco2Gemini_Ignore = true;
            OutQFileCount_Poco2Gemini_Ignore = true;
            OutQOldFileCount_Poco2Gemini_Ignore = true;
        }
		
        /// <summary>
        /// This method automatically copies identical properties from the POCO object to the Gemini object.
        /// </summary>
        public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
        {
            var gemini = (TC.StatusQueues)entity;
            base.ExportToGeminiObject(gemini);

            // A null member is skipped, so a partial object only overwrites what it carries: with
            // InQFileCount null and OutQFileCount 5, only OutQFileCount becomes 5. No entity value
            // can be cleared to null this way.
            if (!InQPath_Poco2Gemini_Ignore && InQPath != null) gemini.InQPath = InQPath;
            if (!InQFileCount_Poco2Gemini_Ignore && InQFileCount != null) gemini.InQFileCount = InQFileCount.Value;
            if (!InQOldFileCount_Poco2Gemini_Ignore && InQOldFileCount != null) gemini.InQOldFileCount = InQOldFileCount.Value;
            if (!OutQPath_Poco2Gemini_Ignore && OutQPath != null) gemini.OutQPath = OutQPath;
            if (!OutQFileCount_Poco2Gemini_Ignore && OutQFileCount != null) gemini.OutQFileCount = OutQFileCount.Value;
            if (!OutQOldFileCount_Poco2Gemini_Ignore && OutQOldFileCount != null) gemini.OutQOldFileCount = OutQOldFileCount.Value;
            
            
        }

        /// <summary>
        /// Exports all bound referenced objects.
        /// </summary>
        public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
        {
            var gemini = (TC.StatusQueues)entity;
            base.ExportReferencedObjects(ctx, gemini);
            
            // With no Server key, nothing is exported. A non-null entry writes the embedded
            // Server, passing IsCreating(gemini) to SetSingleObject. A null entry writes only
            // Server_Ref. In either case a null Server or Server_Ref is skipped.
            if (ExportReferenceHandling.ContainsKey(TC.StatusQueues.MemberSchema.Server))
            {
                var embedded = ExportReferenceHandling[TC.StatusQueues.MemberSchema.Server];
                if (embedded != null)
                {
                    if(Server != null)
                    {
                    	// Records the change-log entry before the object is set on the entity; the
                    	// handling's LogAsReference is passed along to that log call.
                    	Services.SetChangeLogObject<StatusQueues, StatusServer>(this, TC.StatusQueues.MemberSchema.Server, this.Server, embedded.LogAsReference);
                    	Services.SetSingleObject<StatusServer, TC.StatusServer>(ctx, Server, gemini, TC.StatusQueues.MemberSchema.Server, IsCreating(gemini), embedded);
                    }
                }
                else
                {
                    if(Server_Ref != null)
                    {
                    	// In the reference case the change log gets Server_Ref rather than a full
                    	// object, and SetSingleReference links the entity to the referenced
                    	// StatusServer.
                    	Services.SetChangeLogReference<StatusQueues, StatusServer.ReferenceObject>(this, TC.StatusQueues.MemberSchema.Server, Server_Ref);
                    	Services.SetSingleReference<StatusServer.ReferenceObject, TC.StatusServer>(ctx, Server_Ref, gemini, TC.StatusQueues.MemberSchema.Server);
                    }
                }
            }
                
        }
        
        #region / REFERENCE

        /// <summary>
        /// Adds no members of its own; its FillAutomatically casts to TC.StatusQueues, which throws
        /// for any other entity type, and then fills only the base reference fields.
        /// </summary>
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
            {
                var entity = (TC.StatusQueues)e;
                base.FillAutomatically(entity);            
            }
        }

        #endregion / REFERENCE

        
	}
	
	#endregion // BASE CLASS

}

using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;

namespace TC.Poco
{
    /// <summary>
    /// Implements the Status Directory POCO class for use with mx-Frontend.
    /// This is an automatically generated file. Please do not edit!
	/// </summary>
	public class StatusDirectory : SellenorDBEntityTC
    {
        #region "Public Members"
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? CachedItemCount;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string DirectoryBase;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string GlobalCatalog;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public DateTime? LastReset;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public long? AvgUsage;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<string> Status;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsLDIF;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string LDIFHash;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string LDIFFilename;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public StatusServer Server;
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public StatusServer.ReferenceObject Server_Ref;
        #endregion

        #region "Protected Functions"
        /// <summary>
        /// Fills POCO properties from generated Gemini properties.
        /// </summary>
        /// <param name="e">Generated Gemini Entity.</param>
        /// <param name="noid">Whether to add Id's as string to referenced Gemini Objects.</param>
        protected override void FillAutomatically(SellenorDBEntity e, bool noid)
        {
            var entity = (TC.StatusDirectory) e;
            base.FillAutomatically(entity, noid);

			// Auto-generated implementation start for code section FillAutomatically/begin/StatusDirectory, do not remove or edit!
			if (!CachedItemCount_Gemini2Poco_Ignore)
            {
                CachedItemCount = entity.CachedItemCount;
            }
            if (!DirectoryBase_Gemini2Poco_Ignore)
            {
                DirectoryBase = entity.DirectoryBase;
            }
            if (!GlobalCatalog_Gemini2Poco_Ignore)
            {
                GlobalCatalog = entity.GlobalCatalog;
            }
            if (!LastReset_Gemini2Poco_Ignore)
            {
                LastReset = PocoEntity.ConvertSellenorDateTime(entity.LastReset);
            }
            if (!AvgUsage_Gemini2Poco_Ignore)
            {
                AvgUsage = entity.AvgUsage;
            }
            if (!Status_Gemini2Poco_Ignore)
            {
                Status = PocoEntity.ConvertSellenorWStringArray(entity.Status);
            }
            if (!IsLDIF_Gemini2Poco_Ignore)
            {
                IsLDIF = entity.IsLDIF;
            }
            if (!LDIFHash_Gemini2Poco_Ignore)
            {
                LDIFHash = entity.LDIFHash;
            }
            if (!LDIFFilename_Gemini2Poco_Ignore)
            {
                LDIFFilename = entity.LDIFFilename;
            }
            if (ImportReferenceHandling.ContainsKey(TC.StatusDirectory.MemberSchema.Server))
			{
				if (entity.Server != null)
				{
				    ImportInfo importInfo = ImportReferenceHandling[TC.StatusDirectory.MemberSchema.Server];
				    if (importInfo == null) // don't import, just a reference
				    {
				        Server_Ref = new StatusServer.ReferenceObject();
				        Server_Ref.Fill(entity.Server);
				    }
				    else 
				    {
				        Server = new StatusServer();
				        Server.FillEmbedded(entity.Server, noid, importInfo);
				    }
				}
            }
			// End of auto-generated implementation for code section FillAutomatically/end/StatusDirectory.
        }
        #endregion

        #region "Protect/Unprotect Functions"
        /// <summary>
        /// Protects all protectable members.
        /// </summary>
        /// <param name="dataProtector">Generated Gemini Protector.</param>
        protected override void ProtectAutomatically(IDataProtector dataProtector)
        {
			// Auto-generated implementation start for code section ProtectAutomatically/begin/StatusDirectory, do not remove or edit!
			if (ImportReferenceHandling.ContainsKey(TC.StatusDirectory.MemberSchema.Server))
            {
                var member = ImportReferenceHandling[TC.StatusDirectory.MemberSchema.Server];

                if (member != null)
                {
                    Server?.Protect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.StatusDirectory.MemberSchema.Server))
            {
                var member = ExportReferenceHandling[TC.StatusDirectory.MemberSchema.Server];

                if (member != null)
                {
                    Server?.Protect(dataProtector);
                }
			}
			// End of auto-generated implementation for code section ProtectAutomatically/end/StatusDirectory.
        }
        /// <summary>
        /// Unprotects all unprotectable members.
        /// </summary>
        /// <param name="dataProtector">Generated Gemini Protector.</param>
        protected override void UnprotectAutomatically(IDataProtector dataProtector)
        {
			// Auto-generated implementation start for code section UnprotectAutomatically/begin/StatusDirectory, do not remove or edit!
			if (ImportReferenceHandling.ContainsKey(TC.StatusDirectory.MemberSchema.Server))
            {
                var member = ImportReferenceHandling[TC.StatusDirectory.MemberSchema.Server];

                if (member != null)
                {
                    Server?.Unprotect(dataProtector);
                }
            }
            else if (ExportReferenceHandling.ContainsKey(TC.StatusDirectory.MemberSchema.Server))
            {
                var member = ExportReferenceHandling[TC.StatusDirectory.MemberSchema.Server];

                if (member != null)
                {
                    Server?.Unprotect(dataProtector);
                }
			}
			// End of auto-generated implementation for code section UnprotectAutomatically/end/StatusDirectory.
        }
        #endregion

        #region "Public Functions"
        #region "Gemini2Poco Ignore Handling"
        /// <summary>
        /// Whether to ignore auto-generated conversion from Gemini2Poco member CachedItemCount
        /// </summary>
         [JsonIgnore]
        protected bool CachedItemCount_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Whether to ignore auto-generated conversion from Gemini2Poco member DirectoryBase
        /// </summary>
         [JsonIgnore]
        protected bool DirectoryBase_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Whether to ignore auto-generated conversion from Gemini2Poco member GlobalCatalog
        /// </summary>
         [JsonIgnore]
        protected bool GlobalCatalog_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Whether to ignore auto-generated conversion from Gemini2Poco member LastReset
        /// </summary>
         [JsonIgnore]
        protected bool LastReset_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Whether to ignore auto-generated conversion from Gemini2Poco member AvgUsage
        /// </summary>
         [JsonIgnore]
        protected bool AvgUsage_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Whether to ignore auto-generated conversion from Gemini2Poco member Status
        /// </summary>
         [JsonIgnore]
        protected bool Status_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Whether to ignore auto-generated conversion from Gemini2Poco member IsLDIF
        /// </summary>
         [JsonIgnore]
        protected bool IsLDIF_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Whether to ignore auto-generated conversion from Gemini2Poco member LDIFHash
        /// </summary>
         [JsonIgnore]
        protected bool LDIFHash_Gemini2Poco_Ignore { get; set; }
        /// <summary>
        /// Whether to ignore auto-generated conversion from Gemini2Poco member LDIFFilename
        /// </summary>
         [JsonIgnore]
        protected bool LDIFFilename_Gemini2Poco_Ignore { get; set; }
        protected void DeactivateAllGemini2Poco()
        {
            CachedItemCount_Gemini2Poco_Ignore = true;
            DirectoryBase_Gemini2Poco_Ignore = true;
            GlobalCatalog_Gemini2Poco_Ignore = true;
            LastReset_Gemini2Poco_Ignore = true;
            AvgUsage_Gemini2Poco_Ignore = true;
            Status_Gemini2Poco_Ignore = true;
            IsLDIF_Gemini2Poco_Ignore = true;
            LDIFHash_Gemini2Poco_Ignore = true;
            LDIFFilename_Gemini2Poco_Ignore = true;
        }
        #endregion 
        #region "Poco2Gemini Ignore Handling"
        /// <summary>
        /// Whether to ignore auto-generated conversion from Poco2Gemini member CachedItemCount
        /// </summary>
         [JsonIgnore]
        protected bool CachedItemCount_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Whether to ignore auto-generated conversion from Poco2Gemini member DirectoryBase
        /// </summary>
         [JsonIgnore]
        protected bool DirectoryBase_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Whether to ignore auto-generated conversion from Poco2Gemini member GlobalCatalog
        /// </summary>
         [JsonIgnore]
        protected bool GlobalCatalog_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Whether to ignore auto-generated conversion from Poco2Gemini member LastReset
        /// </summary>
         [JsonIgnore]
        protected bool LastReset_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Whether to ignore auto-generated conversion from Poco2Gemini member AvgUsage
        /// </summary>
         [JsonIgnore]
        protected bool AvgUsage_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Whether to ignore auto-generated conversion from Poco2Gemini member Status
        /// </summary>
         [JsonIgnore]
        protected bool Status_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Whether to ignore auto-generated conversion from Poco2Gemini member IsLDIF
        /// </summary>
         [JsonIgnore]
        protected bool IsLDIF_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Whether to ignore auto-generated conversion from Poco2Gemini member LDIFHash
        /// </summary>
         [JsonIgnore]
        protected bool LDIFHash_Poco2Gemini_Ignore { get; set; }
        /// <summary>
        /// Whether to ignore auto-generated conversion from Poco2Gemini member LDIFFilename
        /// </summary>
         [JsonIgnore]
        protected bool LDIFFilename_Poco2Gemini_Ignore { get; set; }
        protected void DeactivateAllPoco2Gemini()
        {
            CachedItemCount_Poco2Gemini_Ignore = true;
            DirectoryBase_Poco2Gemini_Ignore = true;
            GlobalCatalog_Poco2Gemini_Ignore = true;
            LastReset_Poco2Gemini_Ignore = true;
            AvgUsage_Poco2Gemini_Ignore = true;
            Status_Poco2Gemini_Ignore = true;
            IsLDIF_Poco2Gemini_Ignore = true;
            LDIFHash_Poco2Gemini_Ignore = true;
            LDIFFilename_Poco2Gemini_Ignore = true;
        }
        #endregion
        #region "ExportToGeminiObject"
        /// <summary>
        /// Fills additional properties into Gemini Plain Entity.
        /// </summary>
        ///<param name="entity">Generated Gemini Entity.</param>
        public override void ExportToGeminiObject(SellenorDBEntity entity)
        {
            var obj = (TC.StatusDirectory) entity;
            base.ExportToGeminiObject(obj);

			// Auto-generated implementation start for code section ExportToGemini/begin/StatusDirectory, do not remove or edit!
			if (!CachedItemCount_Poco2Gemini_Ignore && CachedItemCount.HasValue)
            {
                obj.CachedItemCount = CachedItemCount.Value;
            }
            if (!DirectoryBase_Poco2Gemini_Ignore && DirectoryBase != null)
            {
                obj.DirectoryBase = DirectoryBase;
            }
            if (!GlobalCatalog_Poco2Gemini_Ignore && GlobalCatalog != null)
            {
                obj.GlobalCatalog = GlobalCatalog;
            }
            if (!LastReset_Poco2Gemini_Ignore && LastReset.HasValue)
            {
                obj.LastReset = PocoEntity.ConvertSellenorDateTime(LastReset.Value);
            }
            if (!AvgUsage_Poco2Gemini_Ignore && AvgUsage.HasValue)
            {
                obj.AvgUsage = AvgUsage.Value;
            }
            if (!Status_Poco2Gemini_Ignore && Status != null)
            {
                obj.Status = PocoEntity.ConvertSellenorWStringArray(Status);
            }
            if (!IsLDIF_Poco2Gemini_Ignore && IsLDIF.HasValue)
            {
                obj.IsLDIF = IsLDIF.Value;
            }
            if (!LDIFHash_Poco2Gemini_Ignore && LDIFHash != null)
            {
                obj.LDIFHash = LDIFHash;
            }
            if (!LDIFFilename_Poco2Gemini_Ignore && LDIFFilename != null)
            {
                obj.LDIFFilename = LDIFFilename;
            }
			// End of auto-generated implementation for code section ExportToGemini/end/StatusDirectory.
        }
        /// <summary>
        /// for all object members which are references call the permissions and set them.
        /// This is a "light" function call just to exchange references the write direction
        /// is not being considered.
        /// </summary>
        /// <param name="ctx">SellenorDBContext</param>
        /// <param name="entity">Generated Gemini Entity.</param>
        public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
        {
            var obj = (TC.StatusDirectory) entity;
			base.ExportReferencedObjects(ctx, obj);
            // Auto-generated implementation start for code section ExportReferencedObjects/begin/StatusDirectory, do not remove or edit!
            if (ExportReferenceHandling.ContainsKey(TC.StatusDirectory.MemberSchema.Server))
            {
                ExportInfo exportInfo = ExportReferenceHandling[TC.StatusDirectory.MemberSchema.Server];
                if (exportInfo != null)
                {
                    if (Server != null)
                    {
                        Services.SetChangeLogObject(this, TC.StatusDirectory.MemberSchema.Server, Server, exportInfo.LogAsReference);
                        Services.SetSingleObject<StatusServer, TC.StatusServer>(ctx, Server, obj, TC.StatusDirectory.MemberSchema.Server, IsCreating(obj), exportInfo);
                    }
                }
                else if (Server_Ref != null)
                {
                    Services.SetChangeLogReference(this, TC.StatusDirectory.MemberSchema.Server, Server_Ref);
		            Services.SetSingleReference<StatusServer.ReferenceObject, TC.StatusServer>(ctx, Server_Ref, obj, TC.StatusDirectory.MemberSchema.Server);
                }
            }
            // End of auto-generated implementation for code section ExportReferencedObjects/end/StatusDirectory.
        }
        #endregion
        #endregion

        #region "Reference Object"
        public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
        {
            #region "Protected Functions"
            protected override void FillAutomatically(SellenorDBEntity e)
            {
                var entity = (TC.StatusDirectory) e;
                base.FillAutomatically(entity);
            }
            #endregion
        }
        #endregion
    }
}

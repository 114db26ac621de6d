using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System;
using System.Security.Cryptography;
using TC;

namespace TC.Poco
{
   /// <summary>
   /// Generated Poco class for model item <c>TC.SyncConfig</c>
   /// </summary>
   /// <remarks>
   /// <para>
   /// These class stores information regarding the mirroring mode for a given domains and its listed servers.
   /// </para>
   /// </remarks>
   public class SyncConfig : SellenorDBEntityTC
   {
      #region Poco member fields

      /// <summary>The poco field <c>Enabled</c> object is intended for external use
      /// </summary>
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public Nullable<bool> Enabled;

      /// <summary>The poco field <c>Mode</c> object is intended for external use
      /// </summary>
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public Nullable<long> Mode;

      /// <summary>The poco field <c>SyncConfig.Domain</c> object is intended for external use
      /// </summary>
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public ToolDomain Domain;

      /// <summary>The reference poco field <c>SyncConfig.Domain</c> object is intended for external use
      /// </summary>
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public ToolDomain.ReferenceObject Domain_Ref;

      /// <summary>The poco field <c>SyncConfig.MasterServer</c> object is intended for external use
      /// </summary>
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public ToolServer MasterServer;

      /// <summary>The reference poco field <c>SyncConfig.MasterServer</c> object is intended for external use
      /// </summary>
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public ToolServer.ReferenceObject MasterServer_Ref;

      #endregion

      #region Protected methods

      /// <summary>
      /// Saves the Gemini object to the Poco back object
      /// </summary>
      protected override void FillAutomatically(
         SellenorDBEntity e, bool noid)
      {
         // Fills this object from a TC.SyncConfig, and the cast throws for any other entity type.
         // Inherited fields are filled by the base call before Enabled, Mode and the linked
         // records.
         TC.SyncConfig entity = (TC.SyncConfig)e;

         base.FillAutomatically(entity, noid);

         // With an ignore flag set, the field keeps its current value. The flags are JsonIgnore,
         // so they are false again on any object read from JSON.
         if (!this.Enabled_Gemini2Poco_Ignore)
         {
            // Enabled and Mode are nullable here. A null value is left out of JSON and is skipped
            // on export.
            this.Enabled = entity.Enabled;
         }

         if (!this.Mode_Gemini2Poco_Ignore)
         {
            this.Mode = entity.Mode;
         }

         // If ImportReferenceHandling has no key for the domain, it is skipped. A null ImportInfo
         // stores only Domain_Ref, and a non-null one embeds a full ToolDomain filled with that
         // info. A domain missing on the entity leaves both fields untouched.
         if (this.ImportReferenceHandling.ContainsKey(TC.SyncConfig.MemberSchema.Domain))
         {
            TC.ToolDomain refEntity = entity.Domain;

            if (refEntity != null)
            {
               ImportInfo referenceImportInfo = this.ImportReferenceHandling[TC.SyncConfig.MemberSchema.Domain];
            
               if (referenceImportInfo == null)
               {
                  this.Domain_Ref = new ToolDomain.ReferenceObject();
                  this.Domain_Ref.Fill(refEntity);
               }
               else
               {
                  this.Domain = new ToolDomain();
                  this.Domain.FillEmbedded(refEntity, noid, referenceImportInfo);
               }
            }
         }

         // MasterServer follows the same three cases as Domain.
         if (this.ImportReferenceHandling.ContainsKey(TC.SyncConfig.MemberSchema.MasterServer))
         {
            TC.ToolServer refEntity = entity.MasterServer;

            if (refEntity != null)
            {
               ImportInfo referenceImportInfo = this.ImportReferenceHandling[TC.SyncConfig.MemberSchema.MasterServer];
            
               if (referenceImportInfo == null)
               {
                  this.MasterServer_Ref = new ToolServer.ReferenceObject();
                  this.MasterServer_Ref.Fill(refEntity);
               }
               else
               {
                  this.MasterServer = new ToolServer();
                  this.MasterServer.FillEmbedded(refEntity, noid, referenceImportInfo);
               }
            }
         }
      }

      /// <summary>
      /// Only embedded objects are protected. A null entry in either dictionary means a reference
      /// object, which is not protected. Import handling takes precedence, and export handling
      /// decides only for members with no import entry.
      /// </summary>
      protected override void ProtectAutomatically(IDataProtector dataProtector)
      {
         if (this.ImportReferenceHandling.ContainsKey(TC.SyncConfig.MemberSchema.Domain))
         {
            if (ImportReferenceHandling[TC.SyncConfig.MemberSchema.Domain] != null)
            {
               this.Domain?.Protect(dataProtector);
            }
         }
         else if (this.ExportReferenceHandling.ContainsKey(TC.SyncConfig.MemberSchema.Domain))
         {
            if (this.ExportReferenceHandling[TC.SyncConfig.MemberSchema.Domain] != null)
            {
               this.Domain?.Protect(dataProtector);
            }
         }
         if (this.ImportReferenceHandling.ContainsKey(TC.SyncConfig.MemberSchema.MasterServer))
         {
            if (ImportReferenceHandling[TC.SyncConfig.MemberSchema.MasterServer] != null)
            {
               this.MasterServer?.Protect(dataProtector);
            }
         }
         else if (this.ExportReferenceHandling.ContainsKey(TC.SyncConfig.MemberSchema.MasterServer))
         {
            if (this.ExportReferenceHandling[TC.SyncConfig.MemberSchema.MasterServer] != null)
            {
               this.MasterServer?.Protect(dataProtector);
            }
         }
      }

      /// <summary>
      /// Mirrors ProtectAutomatically. Keep the two in the same branch order so that an embedded
      /// object protected under some handling is unprotected under the same handling.
      /// </summary>
      protected override void UnprotectAutomatically(IDataProtector dataProtector)
      {
         if (this.ImportReferenceHandling.ContainsKey(TC.SyncConfig.MemberSchema.Domain))
         {
            if (ImportReferenceHandling[TC.SyncConfig.MemberSchema.Domain] != null)
            {
               this.Domain?.Unprotect(dataProtector);
            }
         }
         else if (this.ExportReferenceHandling.ContainsKey(TC.SyncConfig.MemberSchema.Domain))
         {
            if (this.ExportReferenceHandling[TC.SyncConfig.MemberSchema.Domain] != null)
            {
               this.Domain?.Unprotect(dataProtector);
            }
         }
         if (this.ImportReferenceHandling.ContainsKey(TC.SyncConfig.MemberSchema.MasterServer))
         {
            if (ImportReferenceHandling[TC.SyncConfig.MemberSchema.MasterServer] != null)
            {
               this.MasterServer?.Unprotect(dataProtector);
            }
         }
         else if (this.ExportReferenceHandling.ContainsKey(TC.SyncConfig.MemberSchema.MasterServer))
         {
            if (this.ExportReferenceHandling[TC.SyncConfig.MemberSchema.MasterServer] != null)
            {
               this.MasterServer?.Unprotect(dataProtector);
            }
         }
      }

      #endregion

      #region Gemini2Poco

      /// <summary>
      /// If set to true then the element <c>Enabled</c> is not updated from Gemini to Poco 
      /// </summary>
      [JsonIgnore]
      protected bool Enabled_Gemini2Poco_Ignore { get; set; }

      /// <summary>
      /// If set to true then the element <c>Mode</c> is not updated from Gemini to Poco 
      /// </summary>
      [JsonIgnore]
      protected bool Mode_Gemini2Poco_Ignore { get; set; }

      /// <summary>
      /// Deactivate all elements from being updated from Gemini to Poco 
      /// </summary>
      protected void DeactivateAllGemini2Poco()
      {
         // Sets only the scalar flags. Domain and MasterServer follow the reference-handling
         // dictionaries.
         this.Enabled_Gemini2Poco_Ignore = true;
         this.Mode_Gemini2Poco_Ignore = true;
      }

      #endregion

      #region Poco2Gemini

      /// <summary>
      /// If set to true then the element <c>Enabled</c> is not updated from Poco to Gemini 
      /// </summary>
      [JsonIgnore]
      protected bool Enabled_Poco2Gemini_Ignore { get; set; }

      /// <summary>
      /// If set to true then the element <c>Mode</c> is not updated from Poco to Gemini 
      /// </summary>
      [JsonIgnore]
      protected bool Mode_Poco2Gemini_Ignore { get; set; }

      /// <summary>
      /// Deactivate all elements from being updated from Poco to Gemini 
      /// </summary>
      protected void DeactivateAllPoco2Gemini()
      {
         this.Enabled_Poco2Gemini_Ignore = true;
         this.Mode_Poco2Gemini_Ignore = true;
      }

      /// <summary>
      ///    Export main attributes to the Gemini Object
      /// </summary>
      public override void ExportToGeminiObject(SellenorDBEntity entity)
      {
         // Null fields are skipped, so a partial object updates only the values it carries. The
         // casts to bool and long run only after the null check, so they do not throw.
         TC.SyncConfig resultEntity = (TC.SyncConfig)entity;

         base.ExportToGeminiObject(entity);

         if (!this.Enabled_Poco2Gemini_Ignore && this.Enabled != null)
         {
            resultEntity.Enabled = (bool)this.Enabled;
         }

         if (!this.Mode_Poco2Gemini_Ignore && this.Mode != null)
         {
            resultEntity.Mode = (long)this.Mode;
         }
      }

      /// <summary>
      ///    Export subordinate objects to the Gemini Object
      /// </summary>
      public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
      {
         TC.SyncConfig resultEntity = (TC.SyncConfig)entity;

         base.ExportReferencedObjects(ctx, entity);

         // Only one of Domain or Domain_Ref is exported. A non-null ExportInfo picks the embedded
         // object, and a null one picks the reference. A missing key, or a null chosen field,
         // leaves the entity's domain unchanged.
         if (this.ExportReferenceHandling.ContainsKey(TC.SyncConfig.MemberSchema.Domain))
         {
            ExportInfo referenceExportInfo = this.ExportReferenceHandling[TC.SyncConfig.MemberSchema.Domain];

            if (referenceExportInfo != null)
            {
               if (this.Domain != null)
               {
                  Services.SetChangeLogObject<SyncConfig, ToolDomain>(this, TC.SyncConfig.MemberSchema.Domain, this.Domain, referenceExportInfo.LogAsReference);
                  Services.SetSingleObject<ToolDomain, TC.ToolDomain>(ctx, this.Domain, resultEntity, TC.SyncConfig.MemberSchema.Domain, this.IsCreating(resultEntity), referenceExportInfo);
               }
            }
            else
            {
               if (this.Domain_Ref != null)
               {
                  Services.SetChangeLogReference<SyncConfig, ToolDomain.ReferenceObject>(this, TC.SyncConfig.MemberSchema.Domain, this.Domain_Ref);
                  Services.SetSingleReference<ToolDomain.ReferenceObject, TC.ToolDomain>(ctx, this.Domain_Ref, resultEntity, TC.SyncConfig.MemberSchema.Domain);
               }
            }
         }

         // MasterServer and MasterServer_Ref are exported with the same choice.
         if (this.ExportReferenceHandling.ContainsKey(TC.SyncConfig.MemberSchema.MasterServer))
         {
            ExportInfo referenceExportInfo = this.ExportReferenceHandling[TC.SyncConfig.MemberSchema.MasterServer];

            if (referenceExportInfo != null)
            {
               if (this.MasterServer != null)
               {
                  Services.SetChangeLogObject<SyncConfig, ToolServer>(this, TC.SyncConfig.MemberSchema.MasterServer, this.MasterServer, referenceExportInfo.LogAsReference);
                  Services.SetSingleObject<ToolServer, TC.ToolServer>(ctx, this.MasterServer, resultEntity, TC.SyncConfig.MemberSchema.MasterServer, this.IsCreating(resultEntity), referenceExportInfo);
               }
            }
            else
            {
               if (this.MasterServer_Ref != null)
               {
                  Services.SetChangeLogReference<SyncConfig, ToolServer.ReferenceObject>(this, TC.SyncConfig.MemberSchema.MasterServer, this.MasterServer_Ref);
                  Services.SetSingleReference<ToolServer.ReferenceObject, TC.ToolServer>(ctx, this.MasterServer_Ref, resultEntity, TC.SyncConfig.MemberSchema.MasterServer);
               }
            }
         }
      }

      #endregion

      #region Reference object

      /// <summary>
      /// Reference object for model item <c>TC.SyncConfig</c>
      /// </summary>
      public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
      {
         /// <summary>
         /// Saves the Gemini object to the reference object
         /// </summary>
         protected override void FillAutomatically(SellenorDBEntity e)
         {
            // Adds nothing to the base fill. The cast only enforces the entity type.
            TC.SyncConfig entity = (TC.SyncConfig)e;

            base.FillAutomatically(entity);
         }
      }

      #endregion
   }
}

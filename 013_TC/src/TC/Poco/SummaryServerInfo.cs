/*
 * Maps one TC.SummaryServerInfo entity to and from a JSON-serialisable object with two string keys
 * and two single references, Server and Location. On import, FillAutomatically copies the keys
 * unless their Gemini2Poco flags are set. For each reference, ImportReferenceHandling decides the
 * form: a missing key skips it, a null ImportInfo stores a lightweight ReferenceObject, and a
 * non-null one stores an embedded copy. Export is split into two calls: ExportToGeminiObject
 * writes the scalar keys, and ExportReferencedObjects writes the references by the same
 * null/non-null rule, using ExportReferenceHandling. Protect and Unprotect reach only the embedded
 * copies.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System;
using System.Security.Cryptography;
using TC;

namespace TC.Poco
{
   /// <summary>
   /// Generated Poco class for model item <c>TC.SummaryServerInfo</c>
   /// </summary>
   public class SummaryServerInfo : SellenorDBEntityTC
   {
      #region Poco member fields

      /// <summary>The poco field <c>LocationKey</c> object is intended for external use
      /// </summary>
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public string LocationKey;

      /// <summary>The poco field <c>SummaryKey</c> object is intended for external use
      /// </summary>
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public string SummaryKey;

      /// <summary>The poco field <c><see cref="TC.SummaryServerInfo.Server">SummaryServerInfo.Server</see></c> object is intended for external use
      /// </summary>
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public ToolServer Server;

      /// <summary>The reference poco field <c><see cref="TC.SummaryServerInfo.Server">SummaryServerInfo.Server</see></c> object is intended for external use
      /// </summary>
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public ToolServer.ReferenceObject Server_Ref;

      /// <summary>The poco field <c><see cref="TC.SummaryServerInfo.Location">SummaryServerInfo.Location</see></c> object is intended for external use
      /// </summary>
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public LocItemLocation Location;

      /// <summary>The reference poco field <c><see cref="TC.SummaryServerInfo.Location">SummaryServerInfo.Location</see></c> object is intended for external use
      /// </summary>
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public LocItemLocation.ReferenceObject Location_Ref;

      #endregion

      #region Protected methods

      /// <summary>
      /// Saves the Gemini object to the Poco back object
      /// </summary>
      protected override void FillAutomatically(
         SellenorDBEntity e, bool noid)
      {
         // Explicit cast, so passing any other entity type throws InvalidCastException before
         // anything is copied.
         TC.SummaryServerInfo entity = (TC.SummaryServerInfo)e;

         // The base class fills inherited members first; the members below only add to what it has
         // set.
         base.FillAutomatically(entity, noid);

         // The flag defaults to false, so the key is copied unless DeactivateAllGemini2Poco or a
         // subclass sets it. A null key on the entity is copied as null, unlike on export.
         if (!this.LocationKey_Gemini2Poco_Ignore)
         {
            this.LocationKey = entity.LocationKey;
         }

         if (!this.SummaryKey_Gemini2Poco_Ignore)
         {
            this.SummaryKey = entity.SummaryKey;
         }

         // Only a key that is present in ImportReferenceHandling imports Server at all; without
         // it, Server and Server_Ref keep whatever they held before.
         if (this.ImportReferenceHandling.ContainsKey(TC.SummaryServerInfo.MemberSchema.Server))
         {
            TC.ToolServer refEntity = entity.Server;

            // A null Server on the entity leaves both fields unchanged rather than clearing them.
            if (refEntity != null)
            {
               ImportInfo referenceImportInfo = this.ImportReferenceHandling[TC.SummaryServerInfo.MemberSchema.Server];
            
               // A null ImportInfo under a present key selects the reference form: only Server_Ref
               // is set and Server stays null. So the map entry {Server: null} yields a reference,
               // and {Server: info} yields an embedded copy.
               if (referenceImportInfo == null)
               {
                  this.Server_Ref = new ToolServer.ReferenceObject();
                  this.Server_Ref.Fill(refEntity);
               }
               else
               {
                  // The embedded copy receives the same noid flag and this member's own
                  // ImportInfo, so nested import settings come from that entry.
                  this.Server = new ToolServer();
                  this.Server.FillEmbedded(refEntity, noid, referenceImportInfo);
               }
            }
         }

         // Location is handled exactly like Server and independently of it, so one can be embedded
         // while the other is a reference or skipped.
         if (this.ImportReferenceHandling.ContainsKey(TC.SummaryServerInfo.MemberSchema.Location))
         {
            TC.LocItemLocation refEntity = entity.Location;

            if (refEntity != null)
            {
               ImportInfo referenceImportInfo = this.ImportReferenceHandling[TC.SummaryServerInfo.MemberSchema.Location];
            
               if (referenceImportInfo == null)
               {
                  this.Location_Ref = new LocItemLocation.ReferenceObject();
                  this.Location_Ref.Fill(refEntity);
               }
               else
               {
                  this.Location = new LocItemLocation();
                  this.Location.FillEmbedded(refEntity, noid, referenceImportInfo);
               }
            }
         }
      }

      protected override void ProtectAutomatically(IDataProtector dataProtector)
      {
         // Import settings take precedence: when Server is listed in ImportReferenceHandling,
         // ExportReferenceHandling is not consulted, even if the import entry is null.
         if (this.ImportReferenceHandling.ContainsKey(TC.SummaryServerInfo.MemberSchema.Server))
         {
            if (ImportReferenceHandling[TC.SummaryServerInfo.MemberSchema.Server] != null)
            {
               // Only the embedded Server is protected; Server_Ref is never passed to the data
               // protector. The null-conditional call skips the step when no embedded copy was
               // filled.
               this.Server?.Protect(dataProtector);
            }
         }
         else if (this.ExportReferenceHandling.ContainsKey(TC.SummaryServerInfo.MemberSchema.Server))
         {
            if (this.ExportReferenceHandling[TC.SummaryServerInfo.MemberSchema.Server] != null)
            {
               this.Server?.Protect(dataProtector);
            }
         }
         // The Location check runs whether or not the Server branch ran, so both references are
         // visited on every call.
         if (this.ImportReferenceHandling.ContainsKey(TC.SummaryServerInfo.MemberSchema.Location))
         {
            if (ImportReferenceHandling[TC.SummaryServerInfo.MemberSchema.Location] != null)
            {
               this.Location?.Protect(dataProtector);
            }
         }
         else if (this.ExportReferenceHandling.ContainsKey(TC.SummaryServerInfo.MemberSchema.Location))
         {
            if (this.ExportReferenceHandling[TC.SummaryServerInfo.MemberSchema.Location] != null)
            {
               this.Location?.Protect(dataProtector);
            }
         }
      }

      /// <summary>
      /// Mirrors ProtectAutomatically with the same precedence and conditions, so data protected on
      /// one side is unprotected under matching handling settings.
      /// </summary>
      protected override void UnprotectAutomatically(IDataProtector dataProtector)
      {
         if (this.ImportReferenceHandling.ContainsKey(TC.SummaryServerInfo.MemberSchema.Server))
         {
            if (ImportReferenceHandling[TC.SummaryServerInfo.MemberSchema.Server] != null)
            {
               this.Server?.Unprotect(dataProtector);
            }
         }
         else if (this.ExportReferenceHandling.ContainsKey(TC.SummaryServerInfo.MemberSchema.Server))
         {
            if (this.ExportReferenceHandling[TC.SummaryServerInfo.MemberSchema.Server] != null)
            {
               this.Server?.Unprotect(dataProtector);
            }
         }
         if (this.ImportReferenceHandling.ContainsKey(TC.SummaryServerInfo.MemberSchema.Location))
         {
            if (ImportReferenceHandling[TC.SummaryServerInfo.MemberSchema.Location] != null)
            {
               this.Location?.Unprotect(dataProtector);
            }
         }
         else if (this.ExportReferenceHandling.ContainsKey(TC.SummaryServerInfo.MemberSchema.Location))
         {
            if (this.ExportReferenceHandling[TC.SummaryServerInfo.MemberSchema.Location] != null)
            {
               this.Location?.Unprotect(dataProtector);
            }
         }
      }

      #endregion

      #region Gemini2Poco

      /// <summary>
      /// If set to true then the element <c>LocationKey</c> is not updated from Gemini to Poco 
      /// </summary>
      [JsonIgnore]
      protected bool LocationKey_Gemini2Poco_Ignore { get; set; }

      /// <summary>
      /// If set to true then the element <c>SummaryKey</c> is not updated from Gemini to Poco 
      /// </summary>
      [JsonIgnore]
      protected bool SummaryKey_Gemini2Poco_Ignore { get; set; }

      /// <summary>
      /// Deactivate all elements from being updated from Gemini to Poco 
      /// </summary>
      protected void DeactivateAllGemini2Poco()
      {
         // Sets only the two scalar flags. Server and Location stay governed by
         // ImportReferenceHandling.
         this.LocationKey_Gemini2Poco_Ignore = true;
         this.SummaryKey_Gemini2Poco_Ignore = true;
      }

      #endregion

      #region Poco2Gemini

      /// <summary>
      /// If set to true then the element <c>LocationKey</c> is not updated from Poco to Gemini 
      /// </summary>
      [JsonIgnore]
      protected bool LocationKey_Poco2Gemini_Ignore { get; set; }

      /// <summary>
      /// If set to true then the element <c>SummaryKey</c> is not updated from Poco to Gemini 
      /// </summary>
      [JsonIgnore]
      protected bool SummaryKey_Poco2Gemini_Ignore { get; set; }

      /// <summary>
      /// Deactivate all elements from being updated from Poco to Gemini 
      /// </summary>
      protected void DeactivateAllPoco2Gemini()
      {
         // Sets only the scalar flags; reference export is still controlled by
         // ExportReferenceHandling.
         this.LocationKey_Poco2Gemini_Ignore = true;
         this.SummaryKey_Poco2Gemini_Ignore = true;
      }

      /// <summary>
      ///    Export main attributes to the Gemini Object
      /// </summary>
      public override void ExportToGeminiObject(SellenorDBEntity entity)
      {
         TC.SummaryServerInfo resultEntity = (TC.SummaryServerInfo)entity;

         base.ExportToGeminiObject(entity);

         // A null key is skipped, so it cannot clear a value. With LocationKey null, the entity
         // keeps its existing LocationKey.
         if (!this.LocationKey_Poco2Gemini_Ignore && this.LocationKey != null)
         {
            resultEntity.LocationKey = this.LocationKey;
         }

         if (!this.SummaryKey_Poco2Gemini_Ignore && this.SummaryKey != null)
         {
            resultEntity.SummaryKey = this.SummaryKey;
         }
      }

      /// <summary>
      ///    Export subordinate objects to the Gemini Object
      /// </summary>
      public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
      {
         TC.SummaryServerInfo resultEntity = (TC.SummaryServerInfo)entity;

         // Base attributes and references are exported before this class's own references.
         base.ExportReferencedObjects(ctx, entity);

         // Without a Server entry in ExportReferenceHandling, the entity's Server is left
         // untouched on export.
         if (this.ExportReferenceHandling.ContainsKey(TC.SummaryServerInfo.MemberSchema.Server))
         {
            ExportInfo referenceExportInfo = this.ExportReferenceHandling[TC.SummaryServerInfo.MemberSchema.Server];

            // A non-null ExportInfo exports the embedded Server object. A null one falls to the
            // branch below, which uses Server_Ref only and ignores any embedded Server.
            if (referenceExportInfo != null)
            {
               if (this.Server != null)
               {
                  // The change-log entry is recorded before the object is set. The entry's
                  // LogAsReference setting is passed along to decide how the change is logged.
                  Services.SetChangeLogObject<SummaryServerInfo, ToolServer>(this, TC.SummaryServerInfo.MemberSchema.Server, this.Server, referenceExportInfo.LogAsReference);
                  // IsCreating(resultEntity) and the ExportInfo are passed so that SetSingleObject
                  // can tell a new entity from an existing one.
                  Services.SetSingleObject<ToolServer, TC.ToolServer>(ctx, this.Server, resultEntity, TC.SummaryServerInfo.MemberSchema.Server, this.IsCreating(resultEntity), referenceExportInfo);
               }
            }
            else
            {
               if (this.Server_Ref != null)
               {
                  Services.SetChangeLogReference<SummaryServerInfo, ToolServer.ReferenceObject>(this, TC.SummaryServerInfo.MemberSchema.Server, this.Server_Ref);
                  // Only the reference is handed on here; no embedded data from this object is
                  // exported in this branch.
                  Services.SetSingleReference<ToolServer.ReferenceObject, TC.ToolServer>(ctx, this.Server_Ref, resultEntity, TC.SummaryServerInfo.MemberSchema.Server);
               }
            }
         }

         // Location export follows the same rules as Server and is decided separately from it.
         if (this.ExportReferenceHandling.ContainsKey(TC.SummaryServerInfo.MemberSchema.Location))
         {
            ExportInfo referenceExportInfo = this.ExportReferenceHandling[TC.SummaryServerInfo.MemberSchema.Location];

            if (referenceExportInfo != null)
            {
               if (this.Location != null)
               {
                  Services.SetChangeLogObject<SummaryServerInfo, LocItemLocation>(this, TC.SummaryServerInfo.MemberSchema.Location, this.Location, referenceExportInfo.LogAsReference);
                  Services.SetSingleObject<LocItemLocation, TC.LocItemLocation>(ctx, this.Location, resultEntity, TC.SummaryServerInfo.MemberSchema.Location, this.IsCreating(resultEntity), referenceExportInfo);
               }
            }
            else
            {
               if (this.Location_Ref != null)
               {
                  Services.SetChangeLogReference<SummaryServerInfo, LocItemLocation.ReferenceObject>(this, TC.SummaryServerInfo.MemberSchema.Location, this.Location_Ref);
                  Services.SetSingleReference<LocItemLocation.ReferenceObject, TC.LocItemLocation>(ctx, this.Location_Ref, resultEntity, TC.SummaryServerInfo.MemberSchema.Location);
               }
            }
         }
      }

      #endregion

      #region Reference object

      /// <summary>
      /// Reference object for model item <c>TC.SummaryServerInfo</c>
      /// </summary>
      public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
      {
         /// <summary>
         /// Saves the Gemini object to the reference object
         /// </summary>
         protected override void FillAutomatically(SellenorDBEntity e)
         {
            // The cast enforces the entity type even though nothing beyond the base members is
            // filled into the reference object.
            TC.SummaryServerInfo entity = (TC.SummaryServerInfo)e;

            base.FillAutomatically(entity);
         }
      }

      #endregion
   }
}

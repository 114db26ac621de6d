using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using TC;

namespace TC.Poco
{
   /// <summary>
   /// Generated Poco class for model item <c>TC.TaskReinjectInfo</c>
   /// </summary>
   public class TaskReinjectInfo : SellenorDBEntityTC
   {
      #region Poco member fields

      /// <summary>The poco field <c>Sender</c> object is intended for external use
      /// </summary>
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public string Sender;

      /// <summary>The poco field <c>Recipients</c> object is intended for external use
      /// </summary>
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public List<string> Recipients;

      /// <summary>The poco field <c>Datafile</c> object is intended for external use
      /// </summary>
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public string Datafile;

      /// <summary>The poco field <c>InjectTo</c> object is intended for external use
      /// </summary>
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public Nullable<long> InjectTo;

      /// <summary>The poco field <c>FamilyName</c> object is intended for external use
      /// </summary>
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public string FamilyName;

      /// <summary>The poco field <c>Move</c> object is intended for external use
      /// </summary>
      [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
      public Nullable<bool> Move;

      #endregion

      #region Protected methods

      /// <summary>
      /// Saves the Gemini object to the Poco back object
      /// </summary>
      protected override void FillAutomatically(
         SellenorDBEntity e, bool noid)
      {
         // Fills this object from a TC.TaskReinjectInfo, and the cast throws for other types.
         // There are no linked records, so only scalar fields are copied after the base fill.
         TC.TaskReinjectInfo entity = (TC.TaskReinjectInfo)e;

         base.FillAutomatically(entity, noid);

         if (!this.Sender_Gemini2Poco_Ignore)
         {
            this.Sender = entity.Sender;
         }

         // The entity's recipient list is converted into a List<string>. Export converts it back
         // with the same helper.
         if (!this.Recipients_Gemini2Poco_Ignore)
         {
            this.Recipients = PocoEntity.ConvertSellenorWStringArray(entity.Recipients);
         }

         if (!this.Datafile_Gemini2Poco_Ignore)
         {
            this.Datafile = entity.Datafile;
         }

         if (!this.InjectTo_Gemini2Poco_Ignore)
         {
            this.InjectTo = entity.InjectTo;
         }

         if (!this.FamilyName_Gemini2Poco_Ignore)
         {
            this.FamilyName = entity.FamilyName;
         }

         if (!this.Move_Gemini2Poco_Ignore)
         {
            this.Move = entity.Move;
         }
      }

      /// <summary>
      /// Nothing to protect, because this class holds no embedded objects.
      /// </summary>
      protected override void ProtectAutomatically(IDataProtector dataProtector)
      {
      }

      /// <summary>
      /// Empty for the same reason as ProtectAutomatically.
      /// </summary>
      protected override void UnprotectAutomatically(IDataProtector dataProtector)
      {
      }

      #endregion

      #region Gemini2Poco

      /// <summary>
      /// If set to true then the element <c>Sender</c> is not updated from Gemini to Poco 
      /// </summary>
      [JsonIgnore]
      protected bool Sender_Gemini2Poco_Ignore { get; set; }

      /// <summary>
      /// If set to true then the element <c>Recipients</c> is not updated from Gemini to Poco 
      /// </summary>
      [JsonIgnore]
      protected bool Recipients_Gemini2Poco_Ignore { get; set; }

      /// <summary>
      /// If set to true then the element <c>Datafile</c> is not updated from Gemini to Poco 
      /// </summary>
      [JsonIgnore]
      protected bool Datafile_Gemini2Poco_Ignore { get; set; }

      /// <summary>
      /// If set to true then the element <c>InjectTo</c> is not updated from Gemini to Poco 
      /// </summary>
      [JsonIgnore]
      protected bool InjectTo_Gemini2Poco_Ignore { get; set; }

      /// <summary>
      /// If set to true then the element <c>FamilyName</c> is not updated from Gemini to Poco 
      /// </summary>
      [JsonIgnore]
      protected bool FamilyName_Gemini2Poco_Ignore { get; set; }

      /// <summary>
      /// If set to true then the element <c>Move</c> is not updated from Gemini to Poco 
      /// </summary>
      [JsonIgnore]
      protected bool Move_Gemini2Poco_Ignore { get; set; }

      /// <summary>
      /// Deactivate all elements from being updated from Gemini to Poco 
      /// </summary>
      protected void DeactivateAllGemini2Poco()
      {
         // Covers all six scalar fields. A new field needs its flag added here and in
         // DeactivateAllPoco2Gemini.
         this.Sender_Gemini2Poco_Ignore = true;
         this.Recipients_Gemini2Poco_Ignore = true;
         this.Datafile_Gemini2Poco_Ignore = true;
         this.InjectTo_Gemini2Poco_Ignore = true;
         this.FamilyName_Gemini2Poco_Ignore = true;
         this.Move_Gemini2Poco_Ignore = true;
      }

      #endregion

      #region Poco2Gemini

      /// <summary>
      /// If set to true then the element <c>Sender</c> is not updated from Poco to Gemini 
      /// </summary>
      [JsonIgnore]
      protected bool Sender_Poco2Gemini_Ignore { get; set; }

      /// <summary>
      /// If set to true then the element <c>Recipients</c> is not updated from Poco to Gemini 
      /// </summary>
      [JsonIgnore]
      protected bool Recipients_Poco2Gemini_Ignore { get; set; }

      /// <summary>
      /// If set to true then the element <c>Datafile</c> is not updated from Poco to Gemini 
      /// </summary>
      [JsonIgnore]
      protected bool Datafile_Poco2Gemini_Ignore { get; set; }

      /// <summary>
      /// If set to true then the element <c>InjectTo</c> is not updated from Poco to Gemini 
      /// </summary>
      [JsonIgnore]
      protected bool InjectTo_Poco2Gemini_Ignore { get; set; }

      /// <summary>
      /// If set to true then the element <c>FamilyName</c> is not updated from Poco to Gemini 
      /// </summary>
      [JsonIgnore]
      protected bool FamilyName_Poco2Gemini_Ignore { get; set; }

      /// <summary>
      /// If set to true then the element <c>Move</c> is not updated from Poco to Gemini 
      /// </summary>
      [JsonIgnore]
      protected bool Move_Poco2Gemini_Ignore { get; set; }

      /// <summary>
      /// Deactivate all elements from being updated from Poco to Gemini 
      /// </summary>
      protected void DeactivateAllPoco2Gemini()
      {
         this.Sender_Poco2Gemini_Ignore = true;
         this.Recipients_Poco2Gemini_Ignore = true;
         this.Datafile_Poco2Gemini_Ignore = true;
         this.InjectTo_Poco2Gemini_Ignore = true;
         this.FamilyName_Poco2Gemini_Ignore = true;
         this.Move_Poco2Gemini_Ignore = true;
      }

      /// <summary>
      ///    Export main attributes to the Gemini Object
      /// </summary>
      public override void ExportToGeminiObject(SellenorDBEntity entity)
      {
         TC.TaskReinjectInfo resultEntity = (TC.TaskReinjectInfo)entity;

         base.ExportToGeminiObject(entity);

         // A null field leaves the entity's value unchanged, so a partial object updates only the
         // fields it carries.
         if (!this.Sender_Poco2Gemini_Ignore && this.Sender != null)
         {
            resultEntity.Sender = this.Sender;
         }

         // An empty list is not null, so it replaces the entity's recipients with an empty set. A
         // null list leaves them as they are.
         if (!this.Recipients_Poco2Gemini_Ignore && this.Recipients != null)
         {
            resultEntity.Recipients = PocoEntity.ConvertSellenorWStringArray(this.Recipients);
         }

         if (!this.Datafile_Poco2Gemini_Ignore && this.Datafile != null)
         {
            resultEntity.Datafile = this.Datafile;
         }

         if (!this.InjectTo_Poco2Gemini_Ignore && this.InjectTo != null)
         {
            // The casts to long and bool run only after the null check, so they do not throw.
            resultEntity.InjectTo = (long)this.InjectTo;
         }

         if (!this.FamilyName_Poco2Gemini_Ignore && this.FamilyName != null)
         {
            resultEntity.FamilyName = this.FamilyName;
         }

         if (!this.Move_Poco2Gemini_Ignore && this.Move != null)
         {
            resultEntity.Move = (bool)this.Move;
         }
      }

      /// <summary>
      ///    Export subordinate objects to the Gemini Object
      /// </summary>
      public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
      {
         // There are no linked records to export. The cast still makes a wrong entity type throw
         // before the base export.
         TC.TaskReinjectInfo resultEntity = (TC.TaskReinjectInfo)entity;

         base.ExportReferencedObjects(ctx, entity);
      }

      #endregion

      #region Reference object

      /// <summary>
      /// Reference object for model item <c>TC.TaskReinjectInfo</c>
      /// </summary>
      public class ReferenceObject : SellenorDBEntityTC.ReferenceObject
      {
         /// <summary>
         /// Saves the Gemini object to the reference object
         /// </summary>
         protected override void FillAutomatically(SellenorDBEntity e)
         {
            TC.TaskReinjectInfo entity = (TC.TaskReinjectInfo)e;

            base.FillAutomatically(entity);
         }
      }

      #endregion
   }
}

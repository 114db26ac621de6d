using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using System.Security;

namespace TC.Poco
{
  using OBDALIA.Poco;
  /// <summary>
  /// Defines a POCO entity class for EWSScanResultDatabase
  /// </summary>
  public class EWSScanResultDatabase : SellenorDBEntityTC
  {
    /// <summary>
    /// Gets or sets the display name.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string DisplayName;

    /// <summary>
    /// Gets or sets the guid.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string Guid;

    /// <summary>
    /// Gets or sets the database type.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public long? DBType;

    /// <summary>
    /// Gets or sets the scan start time.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public DateTime? ScanStartTime;

    /// <summary>
    /// Gets or sets the scan end time.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public DateTime? ScanEndTime;

    /// <summary>
    /// Gets or sets the scan duration.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public string ScanDuration;

    /// <summary>
    /// Gets or sets the item info.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public EWSScanResultItemInfo ItemInfo;

    /// <summary>
    /// Gets or sets the reference to the item info.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public EWSScanResultItemInfo.ReferenceObject ItemInfo_Ref;

    /// <summary>
    /// Gets or sets the attachment info.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public EWSScanResultItemInfo AttachmentInfo;

    /// <summary>
    /// Gets or sets the reference to the attachment info.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public EWSScanResultItemInfo.ReferenceObject AttachmentInfo_Ref;

    /// <summary>
    /// Gets or sets the body info.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public EWSScanResultItemInfo BodyInfo;

    /// <summary>
    /// Gets or sets the reference to the body info.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public EWSScanResultItemInfo.ReferenceObject BodyInfo_Ref;

    /// <summary>
    /// Gets or sets the scan errors.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<EWSScanError> Errors;

    /// <summary>
    /// Gets or sets the references to the scan errors.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<EWSScanError.ReferenceObject> Errors_Ref;

    /// <summary>
    /// Gets or sets the scanned server.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public EWSScanResultServer EWSScanResultServer;

    /// <summary>
    /// Gets or sets the reference to the scanned server.
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public EWSScanResultServer.ReferenceObject EWSScanResultServer_Ref;

    #region Reverting Reference Removal Functions
    /// <summary>
    /// Fills the POCO object with data from the DAL object by copying all non-null values.
    /// </summary>
    /// <param name="e">DAL object with data to be copied</param>
    protected override void FillAutomatically(SellenorDBEntity e, bool noid)
    {
      // get derived object
      TC.EWSScanResultDatabase entity = (TC.EWSScanResultDatabase)e;

      // fill base class
      base.FillAutomatically(entity, noid);
      
      // Scalars are assigned as they come, so a null in the DAL object overwrites any value
      // already held here. The flags default to false, so every scalar is copied unless a subclass
      // sets its flag.
      if(!DisplayName_Gemini2Poco_Ignore)
      {
        DisplayName = entity.DisplayName;
      }
      
      if(!Guid_Gemini2Poco_Ignore)
      {
        Guid = entity.Guid;
      }
      
      if(!DBType_Gemini2Poco_Ignore)
      {
        DBType = entity.DBType;
      }
      
      if(!ScanStartTime_Gemini2Poco_Ignore)
      {
        // Dates go through ConvertSellenorDateTime in both directions; keep this pair in step with the
        // export side.
        ScanStartTime = MelvoRa.Gemini.Poco.PocoEntity.ConvertSellenorDateTime(entity.ScanStartTime);
      }
      
      if(!ScanEndTime_Gemini2Poco_Ignore)
      {
        ScanEndTime = MelvoRa.Gemini.Poco.PocoEntity.ConvertSellenorDateTime(entity.ScanEndTime);
      }
      
      if(!ScanDuration_Gemini2Poco_Ignore)
      {
        // The duration is held as a string here and converted with ConvertSellenorDuration in both
        // directions.
        ScanDuration = MelvoRa.Gemini.Poco.PocoEntity.ConvertSellenorDuration(entity.ScanDuration);
      }
      
      // ImportReferenceHandling decides each reference member. With no key, the member is not
      // touched and both fields stay as they were. A key mapped to null fills only the _Ref field.
      // A key with an ImportInfo fills a full embedded copy. A null DAL value leaves both fields
      // unset.
      if (ImportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.ItemInfo))
      {
        TC.EWSScanResultItemInfo c = entity.ItemInfo;
        if (c != null)
        {
          ImportInfo importInfo = ImportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.ItemInfo];
          if (importInfo == null)
          {
            ItemInfo_Ref = new EWSScanResultItemInfo.ReferenceObject();
            ItemInfo_Ref.Fill(c);
          }
          else
          {
            ItemInfo = new EWSScanResultItemInfo();
            ItemInfo.FillEmbedded(c, noid, importInfo);
          }
        }
      }
      
      if (ImportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.AttachmentInfo))
      {
        TC.EWSScanResultItemInfo c = entity.AttachmentInfo;
        if (c != null)
        {
          ImportInfo importInfo = ImportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.AttachmentInfo];
          if (importInfo == null)
          {
            AttachmentInfo_Ref = new EWSScanResultItemInfo.ReferenceObject();
            AttachmentInfo_Ref.Fill(c);
          }
          else
          {
            AttachmentInfo = new EWSScanResultItemInfo();
            AttachmentInfo.FillEmbedded(c, noid, importInfo);
          }
        }
      }
      
      if (ImportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.BodyInfo))
      {
        TC.EWSScanResultItemInfo c = entity.BodyInfo;
        if (c != null)
        {
          ImportInfo importInfo = ImportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.BodyInfo];
          if (importInfo == null)
          {
            BodyInfo_Ref = new EWSScanResultItemInfo.ReferenceObject();
            BodyInfo_Ref.Fill(c);
          }
          else
          {
            BodyInfo = new EWSScanResultItemInfo();
            BodyInfo.FillEmbedded(c, noid, importInfo);
          }
        }
      }
      
      if (ImportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.Errors))
      {
        SellenorDBCollection<TC.EWSScanError> c = entity.Errors;
        // An empty error collection leaves both Errors and Errors_Ref null rather than empty
        // lists. Because of NullValueHandling.Ignore, serialization then omits the member
        // entirely.
        if(c.Count > 0)
        {
          ImportInfo importInfo = ImportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.Errors];
          if (importInfo == null)
          {
            Errors_Ref = new List<EWSScanError.ReferenceObject>();
            // One reference object is built per child, in the collection's enumeration order.
            foreach (TC.EWSScanError child in c)
            {
              EWSScanError.ReferenceObject r = new EWSScanError.ReferenceObject();
              r.Fill(child);
              Errors_Ref.Add(r);
            }
          }
          else
          {
            Errors = new List<EWSScanError>();
            // Each child gets its own new POCO, filled with the same noid and ImportInfo as the
            // parent call.
            foreach (TC.EWSScanError child in c)
            {
              EWSScanError d = new EWSScanError();
              d.FillEmbedded(child, noid, importInfo);
              Errors.Add(d);
            }
          }
        }
      }
      
      if (ImportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.EWSScanResultServer))
      {
        TC.EWSScanResultServer c = entity.EWSScanResultServer;
        if (c != null)
        {
          ImportInfo importInfo = ImportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.EWSScanResultServer];
          if (importInfo == null)
          {
            EWSScanResultServer_Ref = new EWSScanResultServer.ReferenceObject();
            EWSScanResultServer_Ref.Fill(c);
          }
          else
          {
            EWSScanResultServer = new EWSScanResultServer();
            EWSScanResultServer.FillEmbedded(c, noid, importInfo);
          }
        }
      }
    }
    #endregion // Reverting Reference Removal Functions
    #region PropertyProtection

    /// <summary>
    /// Protects all sensitive data of the embedded objects
    /// </summary>
    protected override void ProtectAutomatically(IDataProtector dataProtector)
    {
      // A member is protected only if it is held embedded. On import, a null ImportInfo means only
      // the reference was filled, so nothing is protected and the export map is not consulted. The
      // export map is checked only when the member has no import entry at all.
      if (ImportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.ItemInfo))
      {
        ImportInfo importInfo = ImportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.ItemInfo];
        if (importInfo != null)
        {
          if (ItemInfo != null) { ItemInfo.Protect(dataProtector); }
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.ItemInfo) &&
               ExportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.ItemInfo] != null)
      {
        if (ItemInfo != null) { ItemInfo.Protect(dataProtector); }
      }
      
      if (ImportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.AttachmentInfo))
      {
        ImportInfo importInfo = ImportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.AttachmentInfo];
        if (importInfo != null)
        {
          if (AttachmentInfo != null) { AttachmentInfo.Protect(dataProtector); }
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.AttachmentInfo) &&
               ExportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.AttachmentInfo] != null)
      {
        if (AttachmentInfo != null) { AttachmentInfo.Protect(dataProtector); }
      }
      
      if (ImportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.BodyInfo))
      {
        ImportInfo importInfo = ImportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.BodyInfo];
        if (importInfo != null)
        {
          if (BodyInfo != null) { BodyInfo.Protect(dataProtector); }
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.BodyInfo) &&
               ExportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.BodyInfo] != null)
      {
        if (BodyInfo != null) { BodyInfo.Protect(dataProtector); }
      }
      
      // A null Errors list is skipped entirely. Null entries inside it are passed over, so one
      // missing child does not stop the others from being protected.
      if (Errors != null)
      {
        if(ImportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.Errors))
        {
          if(ImportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.Errors] != null)
          {
            foreach(OBDALIA.Poco.EWSScanError child in Errors)
            {
              if (child == null) { continue; }
              child.Protect(dataProtector);
            }
          }
        }
        else if(ExportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.Errors) &&
                ExportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.Errors] != null)
        {
          foreach(OBDALIA.Poco.EWSScanError child in Errors)
          {
            if (child == null) { continue; }
            child.Protect(dataProtector);
          }
        }
      }
      
      if (ImportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.EWSScanResultServer))
      {
        ImportInfo importInfo = ImportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.EWSScanResultServer];
        if (importInfo != null)
        {
          // This return leaves the whole method, not just this block. It acts as a skip only
          // because the server is the last member handled here, so any member added below it would
          // go unprotected whenever the server is null.
          if (EWSScanResultServer == null) { return; }
          EWSScanResultServer.Protect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.EWSScanResultServer) &&
               ExportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.EWSScanResultServer] != null)
      {
        // This return also ends the method on the export path. Keep the server block last, or
        // change the return to a guarded call, before adding members after it.
        if (EWSScanResultServer == null) { return; }
        EWSScanResultServer.Protect(dataProtector);
      }
    }

    /// <summary>
    /// Unprotects all sensitive data of the embedded objects
    /// </summary>
    protected override void UnprotectAutomatically(IDataProtector dataProtector)
    {
      // This method mirrors ProtectAutomatically branch for branch, so data protected on one path
      // is unprotected on the same path. Change both methods together when adding or reordering
      // members.
      if (ImportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.ItemInfo))
      {
        ImportInfo importInfo = ImportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.ItemInfo];
        if (importInfo != null)
        {
          if (ItemInfo != null) { ItemInfo.Unprotect(dataProtector); }
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.ItemInfo) &&
               ExportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.ItemInfo] != null)
      {
        if (ItemInfo != null) { ItemInfo.Unprotect(dataProtector); }
      }
      
      if (ImportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.AttachmentInfo))
      {
        ImportInfo importInfo = ImportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.AttachmentInfo];
        if (importInfo != null)
        {
          if (AttachmentInfo != null) { AttachmentInfo.Unprotect(dataProtector); }
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.AttachmentInfo) &&
               ExportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.AttachmentInfo] != null)
      {
        if (AttachmentInfo != null) { AttachmentInfo.Unprotect(dataProtector); }
      }
      
      if (ImportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.BodyInfo))
      {
        ImportInfo importInfo = ImportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.BodyInfo];
        if (importInfo != null)
        {
          if (BodyInfo != null) { BodyInfo.Unprotect(dataProtector); }
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.BodyInfo) &&
               ExportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.BodyInfo] != null)
      {
        if (BodyInfo != null) { BodyInfo.Unprotect(dataProtector); }
      }
      
      // Null handling matches ProtectAutomatically: a null list is skipped and null children are
      // passed over.
      if (Errors != null)
      {
        if(ImportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.Errors))
        {
          if(ImportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.Errors] != null)
          {
            foreach(OBDALIA.Poco.EWSScanError child in Errors)
            {
              if (child == null) { continue; }
              child.Unprotect(dataProtector);
            }
          }
        }
        else if(ExportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.Errors) &&
                ExportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.Errors] != null)
        {
          foreach(OBDALIA.Poco.EWSScanError child in Errors)
          {
            if (child == null) { continue; }
            child.Unprotect(dataProtector);
          }
        }
      }
      
      if (ImportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.EWSScanResultServer))
      {
        ImportInfo importInfo = ImportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.EWSScanResultServer];
        if (importInfo != null)
        {
          // This return leaves the whole method, as in ProtectAutomatically. It is harmless only
          // while the server stays the last member unprotected here.
          if (EWSScanResultServer == null) { return; }
          EWSScanResultServer.Unprotect(dataProtector);
        }
      }
      else if (ExportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.EWSScanResultServer) &&
               ExportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.EWSScanResultServer] != null)
      {
        // This return ends the method on the export path as well. Members added after this block
        // would be skipped whenever the server is null.
        if (EWSScanResultServer == null) { return; }
        EWSScanResultServer.Unprotect(dataProtector);
      }
    }
    #endregion

    #region Flags

    /// <summary>
    /// Gets or sets variable to ignore while copying from Gemini to the Poco Object.
    /// </summary>
    [JsonIgnore]
    protected bool DisplayName_Gemini2Poco_Ignore { get; set; }

    /// <summary>
    /// Gets or sets variable to ignore while copying from Gemini to the Poco Object.
    /// </summary>
    [JsonIgnore]
    protected bool Guid_Gemini2Poco_Ignore { get; set; }

    /// <summary>
    /// Gets or sets variable to ignore while copying from Gemini to the Poco Object.
    /// </summary>
    [JsonIgnore]
    protected bool DBType_Gemini2Poco_Ignore { get; set; }

    /// <summary>
    /// Gets or sets variable to ignore while copying from Gemini to the Poco Object.
    /// </summary>
    [JsonIgnore]
    protected bool ScanStartTime_Gemini2Poco_Ignore { get; set; }

    /// <summary>
    /// Gets or sets variable to ignore while copying from Gemini to the Poco Object.
    /// </summary>
    [JsonIgnore]
    protected bool ScanEndTime_Gemini2Poco_Ignore { get; set; }

    /// <summary>
    /// Gets or sets variable to ignore while copying from Gemini to the Poco Object.
    /// </summary>
    [JsonIgnore]
    protected bool ScanDuration_Gemini2Poco_Ignore { get; set; }


    /// <summary>
    /// Deactivates copying all Gemini data objects to POCO objects.
    /// </summary>
    protected void DeactivateAllGemini2Poco()
    {
      // Only the scalar members have flags. Reference members are governed by
      // ImportReferenceHandling and are not affected by this call.
      DisplayName_Gemini2Poco_Ignore = true;
      Guid_Gemini2Poco_Ignore = true;
      DBType_Gemini2Poco_Ignore = true;
      ScanStartTime_Gemini2Poco_Ignore = true;
      ScanEndTime_Gemini2Poco_Ignore = true;
      ScanDuration_Gemini2Poco_Ignore = true;
    }

    /// <summary>
    /// Gets or sets variable to ignore while copying from the POCO Object to Gemini.
    /// </summary>
    [JsonIgnore]
    protected bool DisplayName_Poco2Gemini_Ignore { get; set; }

    /// <summary>
    /// Gets or sets variable to ignore while copying from the POCO Object to Gemini.
    /// </summary>
    [JsonIgnore]
    protected bool Guid_Poco2Gemini_Ignore { get; set; }

    /// <summary>
    /// Gets or sets variable to ignore while copying from the POCO Object to Gemini.
    /// </summary>
    [JsonIgnore]
    protected bool DBType_Poco2Gemini_Ignore { get; set; }

    /// <summary>
    /// Gets or sets variable to ignore while copying from the POCO Object to Gemini.
    /// </summary>
    [JsonIgnore]
    protected bool ScanStartTime_Poco2Gemini_Ignore { get; set; }

    /// <summary>
    /// Gets or sets variable to ignore while copying from the POCO Object to Gemini.
    /// </summary>
    [JsonIgnore]
    protected bool ScanEndTime_Poco2Gemini_Ignore { get; set; }

    /// <summary>
    /// Gets or sets variable to ignore while copying from the POCO Object to Gemini.
    /// </summary>
    [JsonIgnore]
    protected bool ScanDuration_Poco2Gemini_Ignore { get; set; }


    /// <summary>
    /// Deactivates copying all POCO data objects to Gemini objects.
    /// </summary>
    protected void DeactivateAllPoco2Gemini()
    {
      // Only scalar members are covered here. Reference members are governed by
      // ExportReferenceHandling in ExportReferencedObjects.
      DisplayName_Poco2Gemini_Ignore = true;
      Guid_Poco2Gemini_Ignore = true;
      DBType_Poco2Gemini_Ignore = true;
      ScanStartTime_Poco2Gemini_Ignore = true;
      ScanEndTime_Poco2Gemini_Ignore = true;
      ScanDuration_Poco2Gemini_Ignore = true;
    }

    #endregion

    #region POCO to Gemini

    /// <summary>
    /// Fills the gemini object with data from the POCO object.
    /// </summary>
    /// <param name="entity">gemini object with data to be copied</param>
    public override void ExportToGeminiObject(SellenorDBEntity entity)
    {
      // get derived object
      TC.EWSScanResultDatabase geminiObject = (TC.EWSScanResultDatabase)entity;

      // The base class members are written before this class's own members.
      base.ExportToGeminiObject(geminiObject);
      
      // A null POCO value is never written, so it leaves the existing DAL value unchanged rather
      // than clearing it. A member is also skipped when its Poco2Gemini flag is set.
      if(!DisplayName_Poco2Gemini_Ignore && !(DisplayName == null))
      {
        geminiObject.DisplayName = DisplayName;
      }
      
      if(!Guid_Poco2Gemini_Ignore && !(Guid == null))
      {
        geminiObject.Guid = Guid;
      }
      
      // Value is read only after HasValue, so an unset DBType neither throws nor overwrites the
      // DAL value.
      if(!DBType_Poco2Gemini_Ignore && DBType.HasValue)
      {
        geminiObject.DBType = DBType.Value;
      }
      
      if(!ScanStartTime_Poco2Gemini_Ignore && ScanStartTime.HasValue)
      {
        // This uses the same converter as the import side, so a date read and written back
        // round-trips through the same pair.
        geminiObject.ScanStartTime = MelvoRa.Gemini.Poco.PocoEntity.ConvertSellenorDateTime(ScanStartTime.Value);
      }
      
      if(!ScanEndTime_Poco2Gemini_Ignore && ScanEndTime.HasValue)
      {
        geminiObject.ScanEndTime = MelvoRa.Gemini.Poco.PocoEntity.ConvertSellenorDateTime(ScanEndTime.Value);
      }
      
      if(!ScanDuration_Poco2Gemini_Ignore && !(ScanDuration == null))
      {
        geminiObject.ScanDuration = ConvertSellenorDuration(ScanDuration);
      }
    }

    /// <summary>
    /// Exports all references of this object to Gemini 
    /// </summary>
    /// <remarks>
    /// This method does not export collections or strings. 
    /// They are exported by the default export function. 
    /// </remarks>
    public override void ExportReferencedObjects(SellenorDBContext ctx, SellenorDBEntity entity)
    {
      // The cast throws InvalidCastException if the entity is not a TC.EWSScanResultDatabase.
      TC.EWSScanResultDatabase geminiObject = (TC.EWSScanResultDatabase)entity;
      base.ExportReferencedObjects(ctx, geminiObject);
      
      // ExportReferenceHandling decides each member. With no key, the member is not exported. A
      // non-null ExportInfo writes the embedded object. A null entry writes only the _Ref
      // reference. In every case, a null field means nothing is written for that member.
      if (ExportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.ItemInfo))
      {
        ExportInfo ex = ExportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.ItemInfo];
        if (ex != null)
        {
          // embedded export and intrusive
          if (ItemInfo != null)
          {
            // The change-log entry is recorded before the object itself is written. IsCreating
            // tells SetSingleObject whether the DAL object is being created.
            Services.SetChangeLogObject(this, TC.EWSScanResultDatabase.MemberSchema.ItemInfo, ItemInfo, ex.LogAsReference);
            Services.SetSingleObject<EWSScanResultItemInfo, TC.EWSScanResultItemInfo>(ctx, ItemInfo, geminiObject, TC.EWSScanResultDatabase.MemberSchema.ItemInfo, IsCreating(geminiObject), ex);
          }
        }
        else
        {
          // non-embedded export (mask SAVETONULL is meaningless here)
          if (ItemInfo_Ref != null)
          { 
            // On the reference path only the reference is logged and set. The embedded ItemInfo
            // field is ignored here even if it is filled.
            Services.SetChangeLogReference(this, TC.EWSScanResultDatabase.MemberSchema.ItemInfo, ItemInfo_Ref);
              Services.SetSingleReference<EWSScanResultItemInfo.ReferenceObject, TC.EWSScanResultItemInfo>(ctx, ItemInfo_Ref, geminiObject, TC.EWSScanResultDatabase.MemberSchema.ItemInfo);
          }
        }
      }
      
      if (ExportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.AttachmentInfo))
      {
        ExportInfo ex = ExportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.AttachmentInfo];
        if (ex != null)
        {
          // embedded export and intrusive
          if (AttachmentInfo != null)
          {
            Services.SetChangeLogObject(this, TC.EWSScanResultDatabase.MemberSchema.AttachmentInfo, AttachmentInfo, ex.LogAsReference);
            Services.SetSingleObject<EWSScanResultItemInfo, TC.EWSScanResultItemInfo>(ctx, AttachmentInfo, geminiObject, TC.EWSScanResultDatabase.MemberSchema.AttachmentInfo, IsCreating(geminiObject), ex);
          }
        }
        else
        {
          // non-embedded export (mask SAVETONULL is meaningless here)
          if (AttachmentInfo_Ref != null)
          { 
            Services.SetChangeLogReference(this, TC.EWSScanResultDatabase.MemberSchema.AttachmentInfo, AttachmentInfo_Ref);
              Services.SetSingleReference<EWSScanResultItemInfo.ReferenceObject, TC.EWSScanResultItemInfo>(ctx, AttachmentInfo_Ref, geminiObject, TC.EWSScanResultDatabase.MemberSchema.AttachmentInfo);
          }
        }
      }
      
      if (ExportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.BodyInfo))
      {
        ExportInfo ex = ExportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.BodyInfo];
        if (ex != null)
        {
          // embedded export and intrusive
          if (BodyInfo != null)
          {
            Services.SetChangeLogObject(this, TC.EWSScanResultDatabase.MemberSchema.BodyInfo, BodyInfo, ex.LogAsReference);
            Services.SetSingleObject<EWSScanResultItemInfo, TC.EWSScanResultItemInfo>(ctx, BodyInfo, geminiObject, TC.EWSScanResultDatabase.MemberSchema.BodyInfo, IsCreating(geminiObject), ex);
          }
        }
        else
        {
          // non-embedded export (mask SAVETONULL is meaningless here)
          if (BodyInfo_Ref != null)
          { 
            Services.SetChangeLogReference(this, TC.EWSScanResultDatabase.MemberSchema.BodyInfo, BodyInfo_Ref);
              Services.SetSingleReference<EWSScanResultItemInfo.ReferenceObject, TC.EWSScanResultItemInfo>(ctx, BodyInfo_Ref, geminiObject, TC.EWSScanResultDatabase.MemberSchema.BodyInfo);
          }
        }
      }
      
      // Errors are handed over as a whole list to SetMultiObject. An empty but non-null list still
      // passes the check and is exported, unlike a null one.
      if (ExportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.Errors))
      {
        ExportInfo ex = ExportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.Errors];
        if (ex != null)
        {
          // embedded export and intrusive
          if (Errors != null)
          {
            Services.SetChangeLogObject(this, TC.EWSScanResultDatabase.MemberSchema.Errors, Errors, ex.LogAsReference);
            Services.SetMultiObject<EWSScanError, TC.EWSScanError>(ctx, Errors, geminiObject, TC.EWSScanResultDatabase.MemberSchema.Errors, IsCreating(geminiObject), ex);
          }
        }
        else
        {
          // non-embedded export (mask SAVETONULL is meaningless here)
          if (Errors_Ref != null)
          { 
            // The reference list is passed whole; its order is the order in which the references
            // were filled on import.
            Services.SetChangeLogReference(this, TC.EWSScanResultDatabase.MemberSchema.Errors, Errors_Ref);
            Services.SetMultiReference<EWSScanError.ReferenceObject, TC.EWSScanError>(ctx, Errors_Ref, geminiObject, TC.EWSScanResultDatabase.MemberSchema.Errors);
          }
        }
      }
      
      if (ExportReferenceHandling.ContainsKey(TC.EWSScanResultDatabase.MemberSchema.EWSScanResultServer))
      {
        ExportInfo ex = ExportReferenceHandling[TC.EWSScanResultDatabase.MemberSchema.EWSScanResultServer];
        if (ex != null)
        {
          // embedded export and intrusive
          if (EWSScanResultServer != null)
          {
            Services.SetChangeLogObject(this, TC.EWSScanResultDatabase.MemberSchema.EWSScanResultServer, EWSScanResultServer, ex.LogAsReference);
            Services.SetSingleObject<EWSScanResultServer, TC.EWSScanResultServer>(ctx, EWSScanResultServer, geminiObject, TC.EWSScanResultDatabase.MemberSchema.EWSScanResultServer, IsCreating(geminiObject), ex);
          }
        }
        else
        {
          // non-embedded export (mask SAVETONULL is meaningless here)
          if (EWSScanResultServer_Ref != null)
          { 
            Services.SetChangeLogReference(this, TC.EWSScanResultDatabase.MemberSchema.EWSScanResultServer, EWSScanResultServer_Ref);
              Services.SetSingleReference<EWSScanResultServer.ReferenceObject, TC.EWSScanResultServer>(ctx, EWSScanResultServer_Ref, geminiObject, TC.EWSScanResultDatabase.MemberSchema.EWSScanResultServer);
          }
        }
      }

    }

    #endregion

    #region ReferenceObject

    /// <summary>
    /// Defines a POCO entity reference class for EWSScanResultDatabase
    /// It contains an ID field and a caption field
    /// </summary>
    public new class ReferenceObject : SellenorDBEntityTC.ReferenceObject
    {
      /// <summary>
      /// Fills the reference object with data from the DAL object.
      /// </summary>
      /// <param name="e">DAL object with data to be copied</param>
      protected override void FillAutomatically(SellenorDBEntity e)
      {
        // get derived object
        TC.EWSScanResultDatabase entity = (TC.EWSScanResultDatabase)e;

        // fill base class
        base.FillAutomatically(entity);
        
        // Beyond the base fields, the reference carries only the display name, which serves as its
        // caption.
        DisplayName = entity.DisplayName;
      }
    }
    #endregion
  }
}

/*
 * Maps a Task database entity to and from a JSON-serializable object. The entity holds an
 * identifier, creation and finish dates, creator name and identifier, numeric state and type, a
 * data payload with its type name, seen and deleted flags, a processing history and a list of
 * related object strings. FillAutomatically copies values in, ExportToGeminiObject copies them
 * out, and per-field ignore flags can suppress either direction. No member holds child entities,
 * so the protect, unprotect and referenced-object steps add nothing beyond the base class.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using Newtonsoft;
using Newtonsoft.Json;

namespace DBSchema.Poco {
  /// <summary>
  /// Inside DBSchema.Poco this name refers to this class rather than System.Threading.Tasks.Task,
  /// because a type declared in the enclosing namespace takes precedence over one brought in by a
  /// using directive. The database type is therefore written as DBSchema.Task throughout.
  /// </summary>
  public class Task : SellenorDBEntity  {
    /// <summary>
    /// Enthält die Task Informationen (TaskID, CreationDate, CreatedBy, etc.)
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public String Identifier;
    /// <summary>
    /// Enthält die Task Informationen (TaskID, CreationDate, CreatedBy, etc.)
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Nullable<DateTime> CreationDate;
    /// <summary>
    /// Enthält die Task Informationen (TaskID, CreationDate, CreatedBy, etc.)
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public String CreatedByDisplayName;
    /// <summary>
    /// Enthält die Task Informationen (TaskID, CreationDate, CreatedBy, etc.)
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public String CreatedByIdentifier;
    /// <summary>
    /// Enthält die Task Informationen (TaskID, CreationDate, CreatedBy, etc.)
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Nullable<DateTime> FinishDate;
    /// <summary>
    /// Enthält die Task Informationen (TaskID, CreationDate, CreatedBy, etc.)
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Nullable<Int64> State;
    /// <summary>
    /// Enthält die Task Informationen (TaskID, CreationDate, CreatedBy, etc.)
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Nullable<Int64> Type;
    /// <summary>
    /// Enthält die Task Informationen (TaskID, CreationDate, CreatedBy, etc.)
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public String DataType;
    /// <summary>
    /// Enthält die Task Informationen (TaskID, CreationDate, CreatedBy, etc.)
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public String Data;
    /// <summary>
    /// Enthält die Task Informationen (TaskID, CreationDate, CreatedBy, etc.)
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Nullable<Boolean> Seen;
    /// <summary>
    /// Enthält die Task Informationen (TaskID, CreationDate, CreatedBy, etc.)
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public Nullable<Boolean> Deleted;
    /// <summary>
    /// Enthält die Task Informationen (TaskID, CreationDate, CreatedBy, etc.)
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public String ProcessingHistory;
    /// <summary>
    /// Enthält die Task Informationen (TaskID, CreationDate, CreatedBy, etc.)
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<String> RelatedObjects;

    /// <summary>
    /// Copies all thirteen fields from the database entity unless their Gemini2Poco flag is set.
    /// Dates pass through PocoEntity.ConvertSellenorDateTime, and RelatedObjects passes through
    /// ConvertSellenorWStringArray to become a List of strings. The other fields are assigned
    /// directly. The cast throws InvalidCastException if e is another entity type.
    /// </summary>
    protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid) {
      DBSchema.Task src = (DBSchema.Task) e; 
      base.FillAutomatically(src, noid); 
      // Each flag, when true, leaves its field at its current value, so a partial refill keeps
      // earlier data in the skipped fields.
      if (!Identifier_Gemini2Poco_Ignore) {
        Identifier = src.Identifier;
      }
      if (!CreationDate_Gemini2Poco_Ignore) {
        CreationDate = PocoEntity.ConvertSellenorDateTime(src.CreationDate);
      }
      if (!CreatedByDisplayName_Gemini2Poco_Ignore) {
        CreatedByDisplayName = src.CreatedByDisplayName;
      }
      if (!CreatedByIdentifier_Gemini2Poco_Ignore) {
        CreatedByIdentifier = src.CreatedByIdentifier;
      }
      if (!FinishDate_Gemini2Poco_Ignore) {
        FinishDate = PocoEntity.ConvertSellenorDateTime(src.FinishDate);
      }
      if (!State_Gemini2Poco_Ignore) {
        State = src.State;
      }
      if (!Type_Gemini2Poco_Ignore) {
        Type = src.Type;
      }
      if (!DataType_Gemini2Poco_Ignore) {
        DataType = src.DataType;
      }
      if (!Data_Gemini2Poco_Ignore) {
        Data = src.Data;
      }
      if (!Seen_Gemini2Poco_Ignore) {
        Seen = src.Seen;
      }
      if (!Deleted_Gemini2Poco_Ignore) {
        Deleted = src.Deleted;
      }
      if (!ProcessingHistory_Gemini2Poco_Ignore) {
        ProcessingHistory = src.ProcessingHistory;
      }
      if (!RelatedObjects_Gemini2Poco_Ignore) {
        RelatedObjects = PocoEntity.ConvertSellenorWStringArray(src.RelatedObjects);
      }
    }
    /// <summary>
    /// The body is empty because no member holds child entities to pass the protector to, so the
    /// call leaves the object unchanged.
    /// </summary>
    protected override void ProtectAutomatically(IDataProtector dataProtector) {
    }
    /// <summary>
    /// Empty for the same reason as ProtectAutomatically.
    /// </summary>
    protected override void UnprotectAutomatically(IDataProtector dataProtector) {
    }

    #region Gemini2Poco Ignore 

    /// <summary>
    /// All flags default to false, so every field is copied in unless its flag is set. [JsonIgnore]
    /// keeps these switches out of serialized output.
    /// </summary>
    [JsonIgnore]
    protected bool Identifier_Gemini2Poco_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool CreationDate_Gemini2Poco_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool CreatedByDisplayName_Gemini2Poco_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool CreatedByIdentifier_Gemini2Poco_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool FinishDate_Gemini2Poco_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool State_Gemini2Poco_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool Type_Gemini2Poco_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool DataType_Gemini2Poco_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool Data_Gemini2Poco_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool Seen_Gemini2Poco_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool Deleted_Gemini2Poco_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool ProcessingHistory_Gemini2Poco_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool RelatedObjects_Gemini2Poco_Ignore { set; get; } = false;

    /// <summary>
    /// Sets all thirteen Gemini2Poco flags, after which FillAutomatically copies only what the base
    /// fill sets. A derived class can call this and then clear the flags for the few fields it
    /// wants.
    /// </summary>
    protected void DeactivateAllGemini2Poco() {
      Identifier_Gemini2Poco_Ignore = true;
      CreationDate_Gemini2Poco_Ignore = true;
      CreatedByDisplayName_Gemini2Poco_Ignore = true;
      CreatedByIdentifier_Gemini2Poco_Ignore = true;
      FinishDate_Gemini2Poco_Ignore = true;
      State_Gemini2Poco_Ignore = true;
      Type_Gemini2Poco_Ignore = true;
      DataType_Gemini2Poco_Ignore = true;
      Data_Gemini2Poco_Ignore = true;
      Seen_Gemini2Poco_Ignore = true;
      Deleted_Gemini2Poco_Ignore = true;
      ProcessingHistory_Gemini2Poco_Ignore = true;
      RelatedObjects_Gemini2Poco_Ignore = true;
    }
    #endregion

    #region Poco2Gemini Ignore 

    /// <summary>
    /// The same pattern for the outgoing direction: a true flag keeps ExportToGeminiObject from
    /// writing that field.
    /// </summary>
    [JsonIgnore]
    protected bool Identifier_Poco2Gemini_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool CreationDate_Poco2Gemini_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool CreatedByDisplayName_Poco2Gemini_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool CreatedByIdentifier_Poco2Gemini_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool FinishDate_Poco2Gemini_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool State_Poco2Gemini_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool Type_Poco2Gemini_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool DataType_Poco2Gemini_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool Data_Poco2Gemini_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool Seen_Poco2Gemini_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool Deleted_Poco2Gemini_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool ProcessingHistory_Poco2Gemini_Ignore { set; get; } = false;
    [JsonIgnore]
    protected bool RelatedObjects_Poco2Gemini_Ignore { set; get; } = false;

    /// <summary>
    /// After this call ExportToGeminiObject writes none of the thirteen fields and leaves the
    /// database entity as the base export left it.
    /// </summary>
    protected void DeactivateAllPoco2Gemini() {
      Identifier_Poco2Gemini_Ignore = true;
      CreationDate_Poco2Gemini_Ignore = true;
      CreatedByDisplayName_Poco2Gemini_Ignore = true;
      CreatedByIdentifier_Poco2Gemini_Ignore = true;
      FinishDate_Poco2Gemini_Ignore = true;
      State_Poco2Gemini_Ignore = true;
      Type_Poco2Gemini_Ignore = true;
      DataType_Poco2Gemini_Ignore = true;
      Data_Poco2Gemini_Ignore = true;
      Seen_Poco2Gemini_Ignore = true;
      Deleted_Poco2Gemini_Ignore = true;
      ProcessingHistory_Poco2Gemini_Ignore = true;
      RelatedObjects_Poco2Gemini_Ignore = true;
    }
    #endregion

    /// <summary>
    /// Writes each field into the database entity unless its Poco2Gemini flag is set. Nulls are
    /// skipped, so an absent value never overwrites the target. Nullable values are cast to their
    /// plain types only after the null check, so the casts cannot fail.
    /// </summary>
    public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity) {
      DBSchema.Task dest = (DBSchema.Task) entity; 
      base.ExportToGeminiObject(dest); 
      if (!Identifier_Poco2Gemini_Ignore) {
        if (Identifier != null) {
         dest.Identifier = Identifier;
        }
      }
      if (!CreationDate_Poco2Gemini_Ignore) {
        if (CreationDate != null) {
         dest.CreationDate = PocoEntity.ConvertSellenorDateTime((DateTime) CreationDate);
        }
      }
      if (!CreatedByDisplayName_Poco2Gemini_Ignore) {
        if (CreatedByDisplayName != null) {
         dest.CreatedByDisplayName = CreatedByDisplayName;
        }
      }
      if (!CreatedByIdentifier_Poco2Gemini_Ignore) {
        if (CreatedByIdentifier != null) {
         dest.CreatedByIdentifier = CreatedByIdentifier;
        }
      }
      if (!FinishDate_Poco2Gemini_Ignore) {
        if (FinishDate != null) {
         dest.FinishDate = PocoEntity.ConvertSellenorDateTime((DateTime) FinishDate);
        }
      }
      // If State is null, dest.State keeps its previous value; if State is 3, dest.State becomes
      // 3.
      if (!State_Poco2Gemini_Ignore) {
        if (State != null) {
         dest.State = (Int64) State;
        }
      }
      if (!Type_Poco2Gemini_Ignore) {
        if (Type != null) {
         dest.Type = (Int64) Type;
        }
      }
      if (!DataType_Poco2Gemini_Ignore) {
        if (DataType != null) {
         dest.DataType = DataType;
        }
      }
      if (!Data_Poco2Gemini_Ignore) {
        if (Data != null) {
         dest.Data = Data;
        }
      }
      // Seen and Deleted have three states here. Null means leave dest unchanged, so clearing a
      // flag on the target needs an explicit false.
      if (!Seen_Poco2Gemini_Ignore) {
        if (Seen != null) {
         dest.Seen = (Boolean) Seen;
        }
      }
      if (!Deleted_Poco2Gemini_Ignore) {
        if (Deleted != null) {
         dest.Deleted = (Boolean) Deleted;
        }
      }
      if (!ProcessingHistory_Poco2Gemini_Ignore) {
        if (ProcessingHistory != null) {
         dest.ProcessingHistory = ProcessingHistory;
        }
      }
      // Uses the ConvertSellenorWStringArray overload that takes the list. An empty but non-null
      // list is passed on, not skipped.
      if (!RelatedObjects_Poco2Gemini_Ignore) {
        if (RelatedObjects != null) {
         dest.RelatedObjects = PocoEntity.ConvertSellenorWStringArray(RelatedObjects);
        }
      }
    }

    /// <summary>
    /// Only the base references are written, since Task declares no reference members.
    /// </summary>
    public override void ExportReferencedObjects(SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity) {
      DBSchema.Task dest = (DBSchema.Task) entity; 
      base.ExportReferencedObjects(ctx, dest);
    }

    /// <summary>
    /// Reference form of a Task. It adds nothing to the base reference object, and the cast throws
    /// InvalidCastException for any other entity type.
    /// </summary>
    public class ReferenceObject : SellenorDBEntity.ReferenceObject {
      protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e) {
        DBSchema.Task src = (DBSchema.Task) e; 
        base.FillAutomatically(src); 
      }
    }
  }
}

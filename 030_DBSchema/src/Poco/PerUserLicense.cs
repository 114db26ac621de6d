using System; // Needed for nullable basic types
using System.Collections.Generic; // Needed for lists.
using MelvoRa.Gemini; // Needed for using the Gemini framework
using MelvoRa.Gemini.Poco; // Needed for Poco helper classes/interfaces
using Newtonsoft.Json;

namespace DBSchema.Poco
{ // Generated for nameSpace, re-generatable

  /// <summary>
  /// Represents an entry in the DBLog DBTable of the database.
  /// </summary>
  public class PerUserLicense : SellenorDBEntity
  { // Generated for class, re-generatable


    /// <summary>
    /// A field that represents the database value of UserDisplayName. 
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public String UserDisplayName;

    /// <summary>
    /// A field that represents the database value of UserIdentifier. 
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public String UserIdentifier;

    /// <summary>
    /// A field that represents the database value of MainUserEmail. 
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public String MainUserEmail;

    /// <summary>
    /// A field that represents the database value of LicenseName. 
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public String LicenseName;

    /// <summary>
    /// A field that represents the database value of ValidFrom. 
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public DateTime? ValidFrom;

    /// <summary>
    /// A field that represents the database value of ValidUntil. 
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public DateTime? ValidUntil;

    /// <summary>
    /// A field that represents the database value of Timezone. 
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public String Timezone;




    /// <summary>
    /// Tries to fill all matching variables automatically.
    /// This method iterates thru all variables of the Gemini object 
    /// and tries to find a matching variable in this poco.
    /// </summary>
    protected override void FillAutomatically (MelvoRa.Gemini.SellenorDBEntity e, Boolean noid)
    { // Generated for automatic filling of variables in poco, re-generatable
      // The entity must be a DBSchema.PerUserLicense or the cast throws. The base class fields are
      // filled first.
      var entity = (DBSchema.PerUserLicense) e;
        base.FillAutomatically (entity, noid);
        // A field whose Gemini2Poco ignore flag is true keeps its previous value instead of taking
        // the entity's.
        if (! UserDisplayName_Gemini2Poco_Ignore) {
          UserDisplayName = entity.UserDisplayName;
        }
        if (! UserIdentifier_Gemini2Poco_Ignore) {
          UserIdentifier = entity.UserIdentifier;
        }
        if (! MainUserEmail_Gemini2Poco_Ignore) {
          // MainUserEmail is copied in plain form. This class has no encryption fields, and both
          // protect methods are empty.
          MainUserEmail = entity.MainUserEmail;
        }
        if (! LicenseName_Gemini2Poco_Ignore) {
          LicenseName = entity.LicenseName;
        }
        if (! ValidFrom_Gemini2Poco_Ignore) {
          // ValidFrom and ValidUntil are nullable here, and the conversion of an unset entity date
          // is left to PocoEntity.ConvertSellenorDateTime. No check is made that ValidFrom is earlier
          // than ValidUntil.
          ValidFrom = PocoEntity.ConvertSellenorDateTime (entity.ValidFrom);          
        }
        if (! ValidUntil_Gemini2Poco_Ignore) {
          ValidUntil = PocoEntity.ConvertSellenorDateTime (entity.ValidUntil);          
        }
        if (! Timezone_Gemini2Poco_Ignore) {
          // Timezone is copied as a plain string and is not applied to ValidFrom or ValidUntil
          // anywhere in this class.
          Timezone = entity.Timezone;
        }
    }

/// <summary>
/// Encrypts all relevant fields in this poco.
/// This method is called automatically.
/// <param name="dataProtector">The IDataProtector instance for encryption.</param>
/// </summary>
    protected override void ProtectAutomatically (IDataProtector dataProtector)
    {
    }


/// <summary>
/// Decrypts all relevant fields in this poco.
/// This method is called automatically.
/// <param name="dataProtector">The IDataProtector instance for decryption.</param>
/// </summary>
    protected override void UnprotectAutomatically (IDataProtector dataProtector)
    {
    }

#region Defaults_DisplayAdapters_Gemini2Poco


/// <summary>
/// A field that represents the database value of UserDisplayName_Gemini2Poco_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean UserDisplayName_Gemini2Poco_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of UserIdentifier_Gemini2Poco_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean UserIdentifier_Gemini2Poco_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of MainUserEmail_Gemini2Poco_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean MainUserEmail_Gemini2Poco_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of LicenseName_Gemini2Poco_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean LicenseName_Gemini2Poco_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of ValidFrom_Gemini2Poco_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean ValidFrom_Gemini2Poco_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of ValidUntil_Gemini2Poco_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean ValidUntil_Gemini2Poco_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of Timezone_Gemini2Poco_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean Timezone_Gemini2Poco_Ignore { get; set; }

#endregion  Defaults_DisplayAdapters_Gemini2Poco
/// <summary>
/// Call deactivation method.
/// This function deactivates the conversion of all variables.
/// It can be used during inheritance when the source and target classes can not be created and initalized in default constructor.
/// Just override the default constructor and call DeactivateAllGemini2Poco() before FillAutomatically() kicks in.
/// </summary>
    protected void DeactivateAllGemini2Poco()
    {
      // This has to be called before FillAutomatically, typically from a derived constructor, or
      // it has no effect on that fill.
      UserDisplayName_Gemini2Poco_Ignore = true; // generated during class build, re-generatable
      UserIdentifier_Gemini2Poco_Ignore = true; // generated during class build, re-generatable
      MainUserEmail_Gemini2Poco_Ignore = true; // generated during class build, re-generatable
      LicenseName_Gemini2Poco_Ignore = true; // generated during class build, re-generatable
      ValidFrom_Gemini2Poco_Ignore = true; // generated during class build, re-generatable
      ValidUntil_Gemini2Poco_Ignore = true; // generated during class build, re-generatable
      Timezone_Gemini2Poco_Ignore = true; // generated during class build, re-generatable
    } // DeactivateAllGemini2Poco

#region Defaults_DisplayAdapters_Poco2Gemini


/// <summary>
/// A field that represents the database value of UserDisplayName_Poco2Gemini_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean UserDisplayName_Poco2Gemini_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of UserIdentifier_Poco2Gemini_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean UserIdentifier_Poco2Gemini_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of MainUserEmail_Poco2Gemini_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean MainUserEmail_Poco2Gemini_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of LicenseName_Poco2Gemini_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean LicenseName_Poco2Gemini_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of ValidFrom_Poco2Gemini_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean ValidFrom_Poco2Gemini_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of ValidUntil_Poco2Gemini_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean ValidUntil_Poco2Gemini_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of Timezone_Poco2Gemini_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean Timezone_Poco2Gemini_Ignore { get; set; }

#endregion  Defaults_DisplayAdapters_Poco2Gemini
/// <summary>
/// Call deactivation method.
/// This function deactivates the conversion of all variables.
/// It can be used during inheritance when the source and target classes can not be created and initalized in default constructor.
/// Just override the default constructor and call DeactivateAllPoco2Gemini() before ExportToGeminiObject() kicks in.
/// </summary>
    protected void DeactivateAllPoco2Gemini()
    {
      // This has to be called before ExportToGeminiObject. Once it is set, no field of this class
      // is written to the entity.
      UserDisplayName_Poco2Gemini_Ignore = true; // generated during class build, re-generatable
      UserIdentifier_Poco2Gemini_Ignore = true; // generated during class build, re-generatable
      MainUserEmail_Poco2Gemini_Ignore = true; // generated during class build, re-generatable
      LicenseName_Poco2Gemini_Ignore = true; // generated during class build, re-generatable
      ValidFrom_Poco2Gemini_Ignore = true; // generated during class build, re-generatable
      ValidUntil_Poco2Gemini_Ignore = true; // generated during class build, re-generatable
      Timezone_Poco2Gemini_Ignore = true; // generated during class build, re-generatable
    } // DeactivateAllPoco2Gemini




    /// <summary>
    /// Tries to export all matching variables automatically.
    /// This method iterates thru all variables of this poco 
    /// and tries to export the content of a matching variable to the Gemini object.
    /// </summary>
    public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
    { // Generated for Automatic filling of variables in poco, re-generatable
      // The entity must be a DBSchema.PerUserLicense or the cast throws. The base export runs
      // before the fields here.
      var gemEntity = (DBSchema.PerUserLicense) entity;
      base.ExportToGeminiObject (gemEntity);
      if (UserDisplayName_Poco2Gemini_Ignore == false) {
        // Null values are skipped, so an export cannot clear a field in the entity. To remove a
        // value, the entity has to be changed directly.
        if (UserDisplayName != null)
          gemEntity.UserDisplayName = UserDisplayName;
      }
      if (UserIdentifier_Poco2Gemini_Ignore == false) {
        if (UserIdentifier != null)
          gemEntity.UserIdentifier = UserIdentifier;
      }
      if (MainUserEmail_Poco2Gemini_Ignore == false) {
        if (MainUserEmail != null)
          gemEntity.MainUserEmail = MainUserEmail;
      }
      if (LicenseName_Poco2Gemini_Ignore == false) {
        if (LicenseName != null)
          gemEntity.LicenseName = LicenseName;
      }
      if (ValidFrom_Poco2Gemini_Ignore == false) {
        // The cast is safe because of the null check. A ValidFrom of null leaves the entity's date
        // as it was.
        if (ValidFrom != null)
          gemEntity.ValidFrom = PocoEntity.ConvertSellenorDateTime ((DateTime) ValidFrom);
      }
      if (ValidUntil_Poco2Gemini_Ignore == false) {
        // A ValidUntil of null leaves the entity's existing end date in place, so an export cannot
        // make a licence open-ended.
        if (ValidUntil != null)
          gemEntity.ValidUntil = PocoEntity.ConvertSellenorDateTime ((DateTime) ValidUntil);
      }
      if (Timezone_Poco2Gemini_Ignore == false) {
        if (Timezone != null)
          gemEntity.Timezone = Timezone;
      }
    } // ExportToGeminiObject


    /// <summary>
    /// Exports the referenced objects of this poco to the Gemini object.
    /// </summary>
    public override void ExportReferencedObjects(SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
    { // Generated for Automatic filling of variables in poco, re-generatable
      // No references are exported beyond those of the base class.
      var gemEntity = (DBSchema.PerUserLicense) entity;
      base.ExportReferencedObjects (ctx, gemEntity);
    } // ExportReferencedObjects



/// <summary>
///  PerUserLicense References
/// </summary>
    public class ReferenceObject : SellenorDBEntity.ReferenceObject
    {

    /// <summary>
    /// Tries to fill all matching variables automatically.
    /// This method iterates thru all variables of the Gemini object 
    /// and tries to find a matching variable in this poco.
    /// </summary>
    protected override void FillAutomatically (MelvoRa.Gemini.SellenorDBEntity e)
    { // Generated for Automatic filling of variables in referenced poco, re-generatable
      // Nothing beyond the base fields is copied, so a reference to a licence carries no
      // licence-specific data.
      var entity = (DBSchema.PerUserLicense) e;
        base.FillAutomatically (entity);
    } // FillAutomatically


    } // ReferenceObject
       /// <summary>
      ///  PerUserLicense Defaults
      /// </summary>
      public PerUserLicense()
      { // Generated for Constructor, re-generatable
      } // PerUserLicense
  } // PerUserLicense
} // namespace

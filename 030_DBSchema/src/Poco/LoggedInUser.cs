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
  public class LoggedInUser : SellenorDBEntity
  { // Generated for class, re-generatable


    /// <summary>
    /// A field that represents the database value of DisplayName. 
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public String DisplayName;

    /// <summary>
    /// A field that represents the database value of UniqueId. 
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public String UniqueId;

    /// <summary>
    /// A field that represents the database value of Username. 
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public String Username;

    /// <summary>
    /// A field that represents the database value of AuthKey. 
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public String AuthKey;

    /// <summary>
    /// A field that represents the database value of Email. 
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public String Email;

    /// <summary>
    /// A field that represents the database value of Roles. 
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<String> Roles;

    /// <summary>
    /// A field that represents the database value of LastSeen. 
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public DateTime? LastSeen;

    /// <summary>
    /// A field that represents the database value of AltEmail. 
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<String> AltEmail;

    /// <summary>
    /// A field that represents the database value of AllowedLocations. 
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<String> AllowedLocations;

    /// <summary>
    /// A field that represents the database value of AllowedUserLocations. 
    /// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<String> AllowedUserLocations;



    /// <summary>
    /// Tries to fill all matching variables automatically.
    /// This method iterates thru all variables of the Gemini object 
    /// and tries to find a matching variable in this poco.
    /// </summary>
    protected override void FillAutomatically (MelvoRa.Gemini.SellenorDBEntity e, Boolean noid)
    { // Generated for automatic filling of variables in poco, re-generatable
      // The entity must be a DBSchema.LoggedInUser; any other SellenorDBEntity makes this cast throw
      // InvalidCastException before any field is copied. The base class fills its own fields
      // first, so a subclass override that calls this method sees the inherited values already
      // set.
      var entity = (DBSchema.LoggedInUser) e;
        base.FillAutomatically (entity, noid);
        // Each field is copied only while its Gemini2Poco ignore flag is false. A flag set to true
        // leaves the poco field untouched, so it keeps whatever value it had before the fill,
        // including null.
        if (! DisplayName_Gemini2Poco_Ignore) {
          DisplayName = entity.DisplayName;
        }
        if (! UniqueId_Gemini2Poco_Ignore) {
          UniqueId = entity.UniqueId;
        }
        if (! Username_Gemini2Poco_Ignore) {
          Username = entity.Username;
        }
        // AuthKey is copied in plain form here and IsAuthKeyEncrypted is left unchanged. A poco
        // that was protected before a refill can therefore hold a plain AuthKey while its flag
        // still reports it as encrypted.
        if (! AuthKey_Gemini2Poco_Ignore) {
          AuthKey = entity.AuthKey;
        }
        if (! Email_Gemini2Poco_Ignore) {
          Email = entity.Email;
        }
        if (! Roles_Gemini2Poco_Ignore) {
          // List fields pass through PocoEntity.ConvertSellenorWStringArray, so the poco holds a
          // List<String> rather than the entity's own array type. Compare the Export path, which
          // runs the same converter in the opposite direction.
          Roles = PocoEntity.ConvertSellenorWStringArray (entity.Roles);
        }
        if (! LastSeen_Gemini2Poco_Ignore) {
          // LastSeen is nullable on the poco side, so the date converter decides how an unset
          // entity date shows up here.
          LastSeen = PocoEntity.ConvertSellenorDateTime (entity.LastSeen);          
        }
        if (! AltEmail_Gemini2Poco_Ignore) {
          AltEmail = PocoEntity.ConvertSellenorWStringArray (entity.AltEmail);
        }
        if (! AllowedLocations_Gemini2Poco_Ignore) {
          AllowedLocations = PocoEntity.ConvertSellenorWStringArray (entity.AllowedLocations);
        }
        if (! AllowedUserLocations_Gemini2Poco_Ignore) {
          AllowedUserLocations = PocoEntity.ConvertSellenorWStringArray (entity.AllowedUserLocations);
        }
    }

/// <summary>
/// Encrypts all relevant fields in this poco.
/// This method is called automatically.
/// <param name="dataProtector">The IDataProtector instance for encryption.</param>
/// </summary>
    protected override void ProtectAutomatically (IDataProtector dataProtector)
    {
      // Each field is protected on its own. The order does not matter because no step reads
      // another field, but if one call throws, the fields protected before it stay encrypted and
      // the rest stay plain. DisplayName, UniqueId, Username and LastSeen are never encrypted.
      ProtectAuthKey (dataProtector);
      ProtectEmail (dataProtector);
      ProtectRoles (dataProtector);
      ProtectAltEmail (dataProtector);
      ProtectAllowedLocations (dataProtector);
      ProtectAllowedUserLocations (dataProtector);
    }


/// <summary>
/// Decrypts all relevant fields in this poco.
/// This method is called automatically.
/// <param name="dataProtector">The IDataProtector instance for decryption.</param>
/// </summary>
    protected override void UnprotectAutomatically (IDataProtector dataProtector)
    {
      // This mirrors ProtectAutomatically field for field. A field added there has to be added
      // here too, or it will stay encrypted after a round trip.
      UnprotectAuthKey (dataProtector);
      UnprotectEmail (dataProtector);
      UnprotectRoles (dataProtector);
      UnprotectAltEmail (dataProtector);
      UnprotectAllowedLocations (dataProtector);
      UnprotectAllowedUserLocations (dataProtector);
    }



/// <summary>
/// A field that represents the database value of AuthKeyEncrypted. 
/// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public String AuthKeyEncrypted { get; private set; }

    /// <summary>
    /// Internal variable to track the encryption state of AuthKey.
    /// </summary>
    public Boolean IsAuthKeyEncrypted { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to ignore the protection or unprotection of the AuthKey property
    /// when Roles.IsProtected is true.
    /// </summary>
    [JsonIgnore]
    protected Boolean IgnoreProtectionForAuthKey { get; set; }



/// <summary>
/// Decrypts the AuthKey using the injected IDataProtector.
/// <param name="dataProtector">The IDataProtector instance for decryption.</param>
/// </summary>
    protected void UnprotectAuthKey(IDataProtector dataProtector)
    { // Generated for unprotect, re-generatable
      // Check if decryption is needed and feasible
      if (! IsAuthKeyEncrypted || AuthKeyEncrypted == null || IgnoreProtectionForAuthKey) {
        // Not needed or data is null, nothing to do.
        return;
      }

      // Check if the protector is available
      if (dataProtector == null) {
        // This throws only when there is real encrypted data to decrypt. A poco with nothing
        // encrypted can be unprotected with a null protector without error.
        throw new ArgumentNullException("dataProtector", "Can not get decrypted data of AuthKeyEncrypted because protector is null.");
      } // if

      // The decrypt runs before any state changes, so if Unprotect throws, IsAuthKeyEncrypted and
      // AuthKeyEncrypted are left as they were. AuthKeyEncrypted is not cleared afterwards, so the
      // ciphertext stays beside the plain value and is still serialized.
      var decryptedAuthKey = dataProtector.Unprotect(AuthKeyEncrypted);
      IsAuthKeyEncrypted = false;
      AuthKey = decryptedAuthKey;
    } // UnprotectAuthKey



/// <summary>
/// Encrypts the AuthKey using the injected IDataProtector.
/// <param name="dataProtector">The IDataProtector instance for encryption.</param>
/// </summary>
    protected void ProtectAuthKey(IDataProtector dataProtector)
    { //  generated for protect, re-generatable
      // Check if encryption is needed and feasible and enabled
      if (IsAuthKeyEncrypted || AuthKey == null || IgnoreProtectionForAuthKey) {
        // Already encrypted or data is null
        return;
      }

      // Check if the protector is available
      if (dataProtector == null) {
        // A null AuthKey returns early, before this check, so a missing protector only matters
        // when there is a value to encrypt.
        throw new ArgumentNullException("dataProtector", "Can not get encrypted data of AuthKey because protector is null.");
      } // if

      // Perform encryption
      this.AuthKeyEncrypted = dataProtector.Protect(this.AuthKey);

      // The flag is set only after Protect succeeds, so a failed call leaves the field plain and
      // the state consistent. Clearing AuthKey keeps the plain value out of JSON output, because
      // null fields are skipped.
      IsAuthKeyEncrypted = true;
      this.AuthKey = null;
    } // ProtectAuthKey


/// <summary>
/// A field that represents the database value of EmailEncrypted. 
/// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public String EmailEncrypted { get; private set; }

    /// <summary>
    /// Internal variable to track the encryption state of Email.
    /// </summary>
    public Boolean IsEmailEncrypted { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to ignore the protection or unprotection of the Email property
    /// when Roles.IsProtected is true.
    /// </summary>
    [JsonIgnore]
    protected Boolean IgnoreProtectionForEmail { get; set; }



/// <summary>
/// Decrypts the Email using the injected IDataProtector.
/// <param name="dataProtector">The IDataProtector instance for decryption.</param>
/// </summary>
    protected void UnprotectEmail(IDataProtector dataProtector)
    { // Generated for unprotect, re-generatable
      // Check if decryption is needed and feasible
      if (! IsEmailEncrypted || EmailEncrypted == null || IgnoreProtectionForEmail) {
        // Not needed or data is null, nothing to do.
        return;
      }

      // Check if the protector is available
      if (dataProtector == null) {
        // This throws only when there is ciphertext waiting to be decrypted.
        throw new ArgumentNullException("dataProtector", "Can not get decrypted data of EmailEncrypted because protector is null.");
      } // if

      // The decrypt happens before the flag changes, so a failed Unprotect leaves the poco still
      // marked as encrypted.
      var decryptedEmail = dataProtector.Unprotect(EmailEncrypted);
      IsEmailEncrypted = false;
      Email = decryptedEmail;
    } // UnprotectEmail



/// <summary>
/// Encrypts the Email using the injected IDataProtector.
/// <param name="dataProtector">The IDataProtector instance for encryption.</param>
/// </summary>
    protected void ProtectEmail(IDataProtector dataProtector)
    { //  generated for protect, re-generatable
      // Check if encryption is needed and feasible and enabled
      if (IsEmailEncrypted || Email == null || IgnoreProtectionForEmail) {
        // Already encrypted or data is null
        return;
      }

      // Check if the protector is available
      if (dataProtector == null) {
        // A null Email returns early above, so this is reached only when there is a value to
        // encrypt.
        throw new ArgumentNullException("dataProtector", "Can not get encrypted data of Email because protector is null.");
      } // if

      // Perform encryption
      this.EmailEncrypted = dataProtector.Protect(this.Email);

      // Email is set to null, which stops the plain value from being serialized and from being
      // exported by ExportToGeminiObject.
      IsEmailEncrypted = true;
      this.Email = null;
    } // ProtectEmail


/// <summary>
/// A field that represents the database value of RolesEncrypted. 
/// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<String> RolesEncrypted { get; private set; }

    /// <summary>
    /// Internal variable to track the encryption state of Roles.
    /// </summary>
    public Boolean IsRolesEncrypted { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to ignore the protection or unprotection of the Roles property
    /// when Roles.IsProtected is true.
    /// </summary>
    [JsonIgnore]
    protected Boolean IgnoreProtectionForRoles { get; set; }



/// <summary>
/// Decrypts the Roles using the injected IDataProtector.
/// <param name="dataProtector">The IDataProtector instance for decryption.</param>
/// </summary>
    protected void UnprotectRoles(IDataProtector dataProtector)
    { // Generated for unprotect, re-generatable
      // Check if decryption is needed and feasible
      if (! IsRolesEncrypted || RolesEncrypted == null || IgnoreProtectionForRoles) {
        // Not needed or data is null, nothing to do.
        return;
      }

      // Check if the protector is available
      if (dataProtector == null) {
        // This is thrown only when RolesEncrypted holds data and decryption is not being skipped.
        throw new ArgumentNullException("dataProtector", "Can not get decrypted data of RolesEncrypted because protector is null.");
      } // if

      // This relies on an Unprotect overload that takes a List<String> and returns a List<String>.
      // The whole list is handled as one unit.
      var decryptedRoles = dataProtector.Unprotect(RolesEncrypted);
      IsRolesEncrypted = false;
      Roles = decryptedRoles;
    } // UnprotectRoles



/// <summary>
/// Encrypts the Roles using the injected IDataProtector.
/// <param name="dataProtector">The IDataProtector instance for encryption.</param>
/// </summary>
    protected void ProtectRoles(IDataProtector dataProtector)
    { //  generated for protect, re-generatable
      // Check if encryption is needed and feasible and enabled
      if (IsRolesEncrypted || Roles == null || IgnoreProtectionForRoles) {
        // Already encrypted or data is null
        return;
      }

      // Check if the protector is available
      if (dataProtector == null) {
        // This check is reached only for a non-null Roles list. An empty list is not null, so it
        // still gets encrypted.
        throw new ArgumentNullException("dataProtector", "Can not get encrypted data of Roles because protector is null.");
      } // if

      // Perform encryption
      this.RolesEncrypted = dataProtector.Protect(this.Roles);

      // From this point ExportToGeminiObject skips Roles until it is unprotected again.
      IsRolesEncrypted = true;
      this.Roles = null;
    } // ProtectRoles


/// <summary>
/// A field that represents the database value of AltEmailEncrypted. 
/// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<String> AltEmailEncrypted { get; private set; }

    /// <summary>
    /// Internal variable to track the encryption state of AltEmail.
    /// </summary>
    public Boolean IsAltEmailEncrypted { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to ignore the protection or unprotection of the AltEmail property
    /// when Roles.IsProtected is true.
    /// </summary>
    [JsonIgnore]
    protected Boolean IgnoreProtectionForAltEmail { get; set; }



/// <summary>
/// Decrypts the AltEmail using the injected IDataProtector.
/// <param name="dataProtector">The IDataProtector instance for decryption.</param>
/// </summary>
    protected void UnprotectAltEmail(IDataProtector dataProtector)
    { // Generated for unprotect, re-generatable
      // Check if decryption is needed and feasible
      if (! IsAltEmailEncrypted || AltEmailEncrypted == null || IgnoreProtectionForAltEmail) {
        // Not needed or data is null, nothing to do.
        return;
      }

      // Check if the protector is available
      if (dataProtector == null) {
        // This is thrown only when there is AltEmail ciphertext to decrypt.
        throw new ArgumentNullException("dataProtector", "Can not get decrypted data of AltEmailEncrypted because protector is null.");
      } // if

      // The decrypted list replaces AltEmail completely. The encrypted copy stays in
      // AltEmailEncrypted.
      var decryptedAltEmail = dataProtector.Unprotect(AltEmailEncrypted);
      IsAltEmailEncrypted = false;
      AltEmail = decryptedAltEmail;
    } // UnprotectAltEmail



/// <summary>
/// Encrypts the AltEmail using the injected IDataProtector.
/// <param name="dataProtector">The IDataProtector instance for encryption.</param>
/// </summary>
    protected void ProtectAltEmail(IDataProtector dataProtector)
    { //  generated for protect, re-generatable
      // Check if encryption is needed and feasible and enabled
      if (IsAltEmailEncrypted || AltEmail == null || IgnoreProtectionForAltEmail) {
        // Already encrypted or data is null
        return;
      }

      // Check if the protector is available
      if (dataProtector == null) {
        // A null AltEmail never reaches this check. An empty list does reach it.
        throw new ArgumentNullException("dataProtector", "Can not get encrypted data of AltEmail because protector is null.");
      } // if

      // Perform encryption
      this.AltEmailEncrypted = dataProtector.Protect(this.AltEmail);

      // The flag is set only after a successful Protect call.
      IsAltEmailEncrypted = true;
      this.AltEmail = null;
    } // ProtectAltEmail


/// <summary>
/// A field that represents the database value of AllowedLocationsEncrypted. 
/// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<String> AllowedLocationsEncrypted { get; private set; }

    /// <summary>
    /// Internal variable to track the encryption state of AllowedLocations.
    /// </summary>
    public Boolean IsAllowedLocationsEncrypted { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to ignore the protection or unprotection of the AllowedLocations property
    /// when Roles.IsProtected is true.
    /// </summary>
    [JsonIgnore]
    protected Boolean IgnoreProtectionForAllowedLocations { get; set; }



/// <summary>
/// Decrypts the AllowedLocations using the injected IDataProtector.
/// <param name="dataProtector">The IDataProtector instance for decryption.</param>
/// </summary>
    protected void UnprotectAllowedLocations(IDataProtector dataProtector)
    { // Generated for unprotect, re-generatable
      // Check if decryption is needed and feasible
      if (! IsAllowedLocationsEncrypted || AllowedLocationsEncrypted == null || IgnoreProtectionForAllowedLocations) {
        // Not needed or data is null, nothing to do.
        return;
      }

      // Check if the protector is available
      if (dataProtector == null) {
        // This is thrown only when there is AllowedLocations ciphertext to decrypt.
        throw new ArgumentNullException("dataProtector", "Can not get decrypted data of AllowedLocationsEncrypted because protector is null.");
      } // if

      // The flag is cleared only after Unprotect returns, so a failure leaves the encrypted state
      // in place.
      var decryptedAllowedLocations = dataProtector.Unprotect(AllowedLocationsEncrypted);
      IsAllowedLocationsEncrypted = false;
      AllowedLocations = decryptedAllowedLocations;
    } // UnprotectAllowedLocations



/// <summary>
/// Encrypts the AllowedLocations using the injected IDataProtector.
/// <param name="dataProtector">The IDataProtector instance for encryption.</param>
/// </summary>
    protected void ProtectAllowedLocations(IDataProtector dataProtector)
    { //  generated for protect, re-generatable
      // Check if encryption is needed and feasible and enabled
      if (IsAllowedLocationsEncrypted || AllowedLocations == null || IgnoreProtectionForAllowedLocations) {
        // Already encrypted or data is null
        return;
      }

      // Check if the protector is available
      if (dataProtector == null) {
        // This is reached only for a non-null AllowedLocations list.
        throw new ArgumentNullException("dataProtector", "Can not get encrypted data of AllowedLocations because protector is null.");
      } // if

      // Perform encryption
      this.AllowedLocationsEncrypted = dataProtector.Protect(this.AllowedLocations);

      // The plain list is dropped so it is neither serialized nor exported while encrypted.
      IsAllowedLocationsEncrypted = true;
      this.AllowedLocations = null;
    } // ProtectAllowedLocations


/// <summary>
/// A field that represents the database value of AllowedUserLocationsEncrypted. 
/// </summary>
    [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
    public List<String> AllowedUserLocationsEncrypted { get; private set; }

    /// <summary>
    /// Internal variable to track the encryption state of AllowedUserLocations.
    /// </summary>
    public Boolean IsAllowedUserLocationsEncrypted { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to ignore the protection or unprotection of the AllowedUserLocations property
    /// when Roles.IsProtected is true.
    /// </summary>
    [JsonIgnore]
    protected Boolean IgnoreProtectionForAllowedUserLocations { get; set; }



/// <summary>
/// Decrypts the AllowedUserLocations using the injected IDataProtector.
/// <param name="dataProtector">The IDataProtector instance for decryption.</param>
/// </summary>
    protected void UnprotectAllowedUserLocations(IDataProtector dataProtector)
    { // Generated for unprotect, re-generatable
      // Check if decryption is needed and feasible
      if (! IsAllowedUserLocationsEncrypted || AllowedUserLocationsEncrypted == null || IgnoreProtectionForAllowedUserLocations) {
        // Not needed or data is null, nothing to do.
        return;
      }

      // Check if the protector is available
      if (dataProtector == null) {
        // This is thrown only when there is AllowedUserLocations ciphertext to decrypt.
        throw new ArgumentNullException("dataProtector", "Can not get decrypted data of AllowedUserLocationsEncrypted because protector is null.");
      } // if

      // The decrypted list replaces AllowedUserLocations completely.
      var decryptedAllowedUserLocations = dataProtector.Unprotect(AllowedUserLocationsEncrypted);
      IsAllowedUserLocationsEncrypted = false;
      AllowedUserLocations = decryptedAllowedUserLocations;
    } // UnprotectAllowedUserLocations



/// <summary>
/// Encrypts the AllowedUserLocations using the injected IDataProtector.
/// <param name="dataProtector">The IDataProtector instance for encryption.</param>
/// </summary>
    protected void ProtectAllowedUserLocations(IDataProtector dataProtector)
    { //  generated for protect, re-generatable
      // Check if encryption is needed and feasible and enabled
      if (IsAllowedUserLocationsEncrypted || AllowedUserLocations == null || IgnoreProtectionForAllowedUserLocations) {
        // Already encrypted or data is null
        return;
      }

      // Check if the protector is available
      if (dataProtector == null) {
        // This is reached only for a non-null AllowedUserLocations list.
        throw new ArgumentNullException("dataProtector", "Can not get encrypted data of AllowedUserLocations because protector is null.");
      } // if

      // Perform encryption
      this.AllowedUserLocationsEncrypted = dataProtector.Protect(this.AllowedUserLocations);

      // The flag is set only after Protect succeeds.
      IsAllowedUserLocationsEncrypted = true;
      this.AllowedUserLocations = null;
    } // ProtectAllowedUserLocations
#region Defaults_DisplayAdapters_Gemini2Poco


/// <summary>
/// A field that represents the database value of DisplayName_Gemini2Poco_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean DisplayName_Gemini2Poco_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of UniqueId_Gemini2Poco_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean UniqueId_Gemini2Poco_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of Username_Gemini2Poco_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean Username_Gemini2Poco_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of AuthKey_Gemini2Poco_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean AuthKey_Gemini2Poco_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of Email_Gemini2Poco_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean Email_Gemini2Poco_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of Roles_Gemini2Poco_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean Roles_Gemini2Poco_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of LastSeen_Gemini2Poco_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean LastSeen_Gemini2Poco_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of AltEmail_Gemini2Poco_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean AltEmail_Gemini2Poco_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of AllowedLocations_Gemini2Poco_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean AllowedLocations_Gemini2Poco_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of AllowedUserLocations_Gemini2Poco_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean AllowedUserLocations_Gemini2Poco_Ignore { get; set; }

#endregion  Defaults_DisplayAdapters_Gemini2Poco
/// <summary>
/// Call deactivation method.
/// This function deactivates the conversion of all variables.
/// It can be used during inheritance when the source and target classes can not be created and initalized in default constructor.
/// Just override the default constructor and call DeactivateAllGemini2Poco() before FillAutomatically() kicks in.
/// </summary>
    protected void DeactivateAllGemini2Poco()
    {
      // This has to run before FillAutomatically, for example in a derived constructor. With every
      // flag set, the fill copies no fields of this class, while the base class fill still runs.
      DisplayName_Gemini2Poco_Ignore = true; // generated during class build, re-generatable
      UniqueId_Gemini2Poco_Ignore = true; // generated during class build, re-generatable
      Username_Gemini2Poco_Ignore = true; // generated during class build, re-generatable
      AuthKey_Gemini2Poco_Ignore = true; // generated during class build, re-generatable
      Email_Gemini2Poco_Ignore = true; // generated during class build, re-generatable
      Roles_Gemini2Poco_Ignore = true; // generated during class build, re-generatable
      LastSeen_Gemini2Poco_Ignore = true; // generated during class build, re-generatable
      AltEmail_Gemini2Poco_Ignore = true; // generated during class build, re-generatable
      AllowedLocations_Gemini2Poco_Ignore = true; // generated during class build, re-generatable
      AllowedUserLocations_Gemini2Poco_Ignore = true; // generated during class build, re-generatable
    } // DeactivateAllGemini2Poco

#region Defaults_DisplayAdapters_Poco2Gemini


/// <summary>
/// A field that represents the database value of DisplayName_Poco2Gemini_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean DisplayName_Poco2Gemini_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of UniqueId_Poco2Gemini_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean UniqueId_Poco2Gemini_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of Username_Poco2Gemini_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean Username_Poco2Gemini_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of AuthKey_Poco2Gemini_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean AuthKey_Poco2Gemini_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of Email_Poco2Gemini_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean Email_Poco2Gemini_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of Roles_Poco2Gemini_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean Roles_Poco2Gemini_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of LastSeen_Poco2Gemini_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean LastSeen_Poco2Gemini_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of AltEmail_Poco2Gemini_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean AltEmail_Poco2Gemini_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of AllowedLocations_Poco2Gemini_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean AllowedLocations_Poco2Gemini_Ignore { get; set; }

/// <summary>
/// A field that represents the database value of AllowedUserLocations_Poco2Gemini_Ignore. 
/// </summary>
    [JsonIgnore]
    protected Boolean AllowedUserLocations_Poco2Gemini_Ignore { get; set; }

#endregion  Defaults_DisplayAdapters_Poco2Gemini
/// <summary>
/// Call deactivation method.
/// This function deactivates the conversion of all variables.
/// It can be used during inheritance when the source and target classes can not be created and initalized in default constructor.
/// Just override the default constructor and call DeactivateAllPoco2Gemini() before ExportToGeminiObject() kicks in.
/// </summary>
    protected void DeactivateAllPoco2Gemini()
    {
      // This has to run before ExportToGeminiObject. With every flag set, the export writes no
      // fields of this class to the entity.
      DisplayName_Poco2Gemini_Ignore = true; // generated during class build, re-generatable
      UniqueId_Poco2Gemini_Ignore = true; // generated during class build, re-generatable
      Username_Poco2Gemini_Ignore = true; // generated during class build, re-generatable
      AuthKey_Poco2Gemini_Ignore = true; // generated during class build, re-generatable
      Email_Poco2Gemini_Ignore = true; // generated during class build, re-generatable
      Roles_Poco2Gemini_Ignore = true; // generated during class build, re-generatable
      LastSeen_Poco2Gemini_Ignore = true; // generated during class build, re-generatable
      AltEmail_Poco2Gemini_Ignore = true; // generated during class build, re-generatable
      AllowedLocations_Poco2Gemini_Ignore = true; // generated during class build, re-generatable
      AllowedUserLocations_Poco2Gemini_Ignore = true; // generated during class build, re-generatable
    } // DeactivateAllPoco2Gemini




    /// <summary>
    /// Tries to export all matching variables automatically.
    /// This method iterates thru all variables of this poco 
    /// and tries to export the content of a matching variable to the Gemini object.
    /// </summary>
    public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
    { // Generated for Automatic filling of variables in poco, re-generatable
      // The entity must be a DBSchema.LoggedInUser or the cast throws. The base export runs first.
      var gemEntity = (DBSchema.LoggedInUser) entity;
      base.ExportToGeminiObject (gemEntity);
      if (DisplayName_Poco2Gemini_Ignore == false) {
        // Null fields are skipped rather than written. An export can never clear a value the
        // entity already holds, and it only overwrites values with non-null ones.
        if (DisplayName != null)
          gemEntity.DisplayName = DisplayName;
      }
      if (UniqueId_Poco2Gemini_Ignore == false) {
        if (UniqueId != null)
          gemEntity.UniqueId = UniqueId;
      }
      if (Username_Poco2Gemini_Ignore == false) {
        if (Username != null)
          gemEntity.Username = Username;
      }
      if (AuthKey_Poco2Gemini_Ignore == false) {
        // An encrypted field is never exported. Protect sets the plain value to null, and the flag
        // check also blocks it, so the entity keeps its previous AuthKey. Unprotect first when
        // this field needs to be saved.
        if ((IsAuthKeyEncrypted == false) && (AuthKey != null))
          gemEntity.AuthKey = AuthKey;
      }
      if (Email_Poco2Gemini_Ignore == false) {
        if ((IsEmailEncrypted == false) && (Email != null))
          gemEntity.Email = Email;
      }
      if (Roles_Poco2Gemini_Ignore == false) {
        // While Roles is encrypted, the entity's Roles stays unchanged.
        if ((IsRolesEncrypted == false) && (Roles != null))
          gemEntity.Roles = PocoEntity.ConvertSellenorWStringArray (Roles);
      }
      if (LastSeen_Poco2Gemini_Ignore == false) {
        // The cast is safe because of the null check just above.
        if (LastSeen != null)
          gemEntity.LastSeen = PocoEntity.ConvertSellenorDateTime ((DateTime) LastSeen);
      }
      if (AltEmail_Poco2Gemini_Ignore == false) {
        // While AltEmail is encrypted, it is not written to the entity.
        if ((IsAltEmailEncrypted == false) && (AltEmail != null))
          gemEntity.AltEmail = PocoEntity.ConvertSellenorWStringArray (AltEmail);
      }
      if (AllowedLocations_Poco2Gemini_Ignore == false) {
        if ((IsAllowedLocationsEncrypted == false) && (AllowedLocations != null))
          gemEntity.AllowedLocations = PocoEntity.ConvertSellenorWStringArray (AllowedLocations);
      }
      if (AllowedUserLocations_Poco2Gemini_Ignore == false) {
        if ((IsAllowedUserLocationsEncrypted == false) && (AllowedUserLocations != null))
          gemEntity.AllowedUserLocations = PocoEntity.ConvertSellenorWStringArray (AllowedUserLocations);
      }
    } // ExportToGeminiObject


    /// <summary>
    /// Exports the referenced objects of this poco to the Gemini object.
    /// </summary>
    public override void ExportReferencedObjects(SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
    { // Generated for Automatic filling of variables in poco, re-generatable
      // This adds no references of its own and only passes the cast entity to the base class.
      var gemEntity = (DBSchema.LoggedInUser) entity;
      base.ExportReferencedObjects (ctx, gemEntity);
    } // ExportReferencedObjects



/// <summary>
///  LoggedInUser References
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
      // A reference object carries only DisplayName beyond what the base class fills. No encrypted
      // field is copied here.
      var entity = (DBSchema.LoggedInUser) e;
        base.FillAutomatically (entity);
        DisplayName = entity.DisplayName;
    } // FillAutomatically


    } // ReferenceObject
       /// <summary>
      ///  LoggedInUser Defaults
      /// </summary>
      public LoggedInUser()
      { // Generated for Constructor, re-generatable
      } // LoggedInUser
  } // LoggedInUser
} // namespace

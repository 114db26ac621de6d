/*
 * Carries the settings of a TC.SafeOptions entity as JSON-serializable nullable fields and copies
 * them in both directions. FillAutomatically reads the entity into this object,
 * ExportToGeminiObject writes the non-null values back, and ExportReferencedObjects attaches the
 * Location member. Each copy direction has its own per-field ignore flags. ProtectPassword and
 * UnprotectPassword swap the plaintext Password for PasswordEncrypted through an IDataProtector.
 * Export only writes a plaintext password, so an encrypted instance has to be unprotected before
 * ExportToGeminiObject if the password should reach the entity. Location is either a reference
 * (Location_Ref) or an embedded object (Location), depending on whether the import or export
 * handling entry for the member is null or not.
 */
namespace TC.Poco
{
   /// <summary>
   /// Every scalar field is nullable, and null means "no value supplied", which
   /// ExportToGeminiObject reads as "leave the entity as it is". The JsonProperty attributes with
   /// NullValueHandling.Ignore leave null fields out of serialized JSON.
   /// </summary>
   public class SafeOptions : TC.Poco.SellenorDBEntityTC
   {
      [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
      public bool? Enabled;

      [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
      public bool? IsTemplate;

      [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
      public string Path;

      [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
      public string Filename;

      [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
      public long? IntervalType;

      [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
      public long? TimeInterval;

      [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
      public long? SizeInterval;

      [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
      public bool? UseEncryption;

      /// <summary>
      /// Plaintext password. ProtectPassword sets it to null after encrypting it, and
      /// UnprotectPassword restores it.
      /// </summary>
      [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
      public string Password;

      [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
      public long? PstFormat;

      [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
      public long? LogLevel;

      [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
      public bool? StrictImport;

      /// <summary>
      /// At most one of Location and Location_Ref is set by FillAutomatically: the embedded object
      /// when the import entry has an ImportInfo, the reference when that entry is null.
      /// </summary>
      [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
      public TC.Poco.LocationBase Location;

      [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
      public TC.Poco.LocationBase.ReferenceObject Location_Ref;

      /// <summary>
      /// Imposes no creation checks of its own: it clears msg and returns true.
      /// </summary>
      public override bool CanCreate(out string msg)
      {
         msg = null;
         return true;
      }

      /// <summary>
      /// The cast throws InvalidCastException if e is not a TC.SafeOptions. The base fill runs
      /// first, then each scalar field is copied unless its Gemini2Poco ignore flag is set. Null
      /// entity values are copied too and overwrite what this object held. Password is copied as
      /// plaintext, and IsPasswordEncrypted is not touched here.
      /// </summary>
      protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e, bool noid)
      {
         TC.SafeOptions entity = ( TC.SafeOptions )e;

         base.FillAutomatically(entity, noid);

         if (!Enabled_Gemini2Poco_Ignore)
         {
            Enabled = entity.Enabled;
         }

         if (!IsTemplate_Gemini2Poco_Ignore)
         {
            IsTemplate = entity.IsTemplate;
         }

         if (!Path_Gemini2Poco_Ignore)
         {
            Path = entity.Path;
         }

         if (!Filename_Gemini2Poco_Ignore)
         {
            Filename = entity.Filename;
         }

         if (!IntervalType_Gemini2Poco_Ignore)
         {
            IntervalType = entity.IntervalType;
         }

         if (!TimeInterval_Gemini2Poco_Ignore)
         {
            TimeInterval = entity.TimeInterval;
         }

         if (!SizeInterval_Gemini2Poco_Ignore)
         {
            SizeInterval = entity.SizeInterval;
         }

         if (!UseEncryption_Gemini2Poco_Ignore)
         {
            UseEncryption = entity.UseEncryption;
         }

         if (!Password_Gemini2Poco_Ignore)
         {
            Password = entity.Password;
         }

         if (!PstFormat_Gemini2Poco_Ignore)
         {
            PstFormat = entity.PstFormat;
         }

         if (!LogLevel_Gemini2Poco_Ignore)
         {
            LogLevel = entity.LogLevel;
         }

         if (!StrictImport_Gemini2Poco_Ignore)
         {
            StrictImport = entity.StrictImport;
         }

         // ToSourceEntity ImportAssociations
         if (ImportReferenceHandling.ContainsKey(TC.SafeOptions.MemberSchema.Location))
         {
            // Location is read only when the member is listed in ImportReferenceHandling. A null
            // entity Location leaves both Location and Location_Ref unchanged.
            TC.LocationBase entityLocation = entity.Location;
            if (entityLocation != null)
            {
               MelvoRa.Gemini.Poco.ImportInfo importInfo = ImportReferenceHandling[TC.SafeOptions.MemberSchema.Location];
               // A key mapped to null selects the lightweight reference form. A non-null
               // ImportInfo selects a full embedded copy, which is filled with the same noid flag.
               if (importInfo == null)
               {
                  Location_Ref = new TC.Poco.LocationBase.ReferenceObject();
                  Location_Ref.Fill(entityLocation);
               }
               else
               {
                  Location = new TC.Poco.LocationBase();
                  Location.FillEmbedded(entityLocation, noid, importInfo);
               }
            }
         }
      }

      /// <summary>
      /// The password is handled first. Location is only protected when it is embedded, that is,
      /// when its handling entry is non-null. The import dictionary takes precedence: if it
      /// contains the key, the export dictionary is never consulted, even when the import entry is
      /// null.
      /// </summary>
      protected override void ProtectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
      {
         ProtectPassword(dataProtector);

         if (ImportReferenceHandling.ContainsKey(TC.SafeOptions.MemberSchema.Location))
         {
            if (ImportReferenceHandling[TC.SafeOptions.MemberSchema.Location] != null)
            {
               Location?.Protect(dataProtector);
            }
         }
         else
         {
            if (ExportReferenceHandling.ContainsKey(TC.SafeOptions.MemberSchema.Location))
            {
               if (ExportReferenceHandling[TC.SafeOptions.MemberSchema.Location] != null)
               {
                  Location?.Protect(dataProtector);
               }
            }
         }
      }

      /// <summary>
      /// Mirrors ProtectAutomatically in the same order and with the same import-before-export
      /// rule, so a protect followed by an unprotect touches the same members.
      /// </summary>
      protected override void UnprotectAutomatically(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
      {
         UnprotectPassword(dataProtector);

         if (ImportReferenceHandling.ContainsKey(TC.SafeOptions.MemberSchema.Location))
         {
            if (ImportReferenceHandling[TC.SafeOptions.MemberSchema.Location] != null)
            {
               Location?.Unprotect(dataProtector);
            }
         }
         else
         {
            if (ExportReferenceHandling.ContainsKey(TC.SafeOptions.MemberSchema.Location))
            {
               if (ExportReferenceHandling[TC.SafeOptions.MemberSchema.Location] != null)
               {
                  Location?.Unprotect(dataProtector);
               }
            }
         }
      }

      /// <summary>
      /// Only ProtectPassword assigns this value. It is serialized, so an instance can travel in
      /// encrypted form and be restored later by UnprotectPassword.
      /// </summary>
      [Newtonsoft.Json.JsonPropertyAttribute(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
      public string PasswordEncrypted { get; private set; } = null;

      /// <summary>
      /// Has no JsonIgnore, so this flag is serialized together with PasswordEncrypted. After
      /// deserialization it tells UnprotectPassword that there is something to decrypt.
      /// </summary>
      public bool IsPasswordEncrypted { get; set; } = false;

      /// <summary>
      /// When true, both ProtectPassword and UnprotectPassword return immediately and leave the
      /// password fields as they are.
      /// </summary>
      [Newtonsoft.Json.JsonIgnore]
      protected bool IgnoreProtectionForPassword { get; set; } = false;

      /// <summary>
      /// Does nothing unless an encrypted value is present and protection is not ignored. A null
      /// protector only throws when there is actual work to do. PasswordEncrypted is kept after
      /// decryption, and a later ProtectPassword overwrites it with a fresh value.
      /// </summary>
      protected void UnprotectPassword(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
      {
         if (!IsPasswordEncrypted || PasswordEncrypted == null || IgnoreProtectionForPassword)
         {
            return;
         }

         if (dataProtector == null)
         {
            throw new System.ArgumentNullException(paramName: nameof(dataProtector), message: "Can not get decrypted data of " + nameof(PasswordEncrypted) + " because protector is null.");
         }

         var decrypted = dataProtector.Unprotect(PasswordEncrypted);

         IsPasswordEncrypted = false;
         Password = decrypted;
      }

      /// <summary>
      /// Example: with Password "x" and IsPasswordEncrypted false, PasswordEncrypted becomes
      /// Protect("x"), the flag becomes true and Password becomes null. A second call returns early
      /// because the flag is set, so repeated calls do not double-encrypt.
      /// </summary>
      protected void ProtectPassword(MelvoRa.Gemini.Poco.IDataProtector dataProtector)
      {
         if (IsPasswordEncrypted || Password == null || IgnoreProtectionForPassword)
         {
            return;
         }

         if (dataProtector == null)
         {
            throw new System.ArgumentNullException(paramName: nameof(dataProtector), message: "Can not get encrypted data of " + nameof(Password) + " because protector is null.");
         }

         var encrypted = dataProtector.Protect(Password);

         PasswordEncrypted = encrypted;
         IsPasswordEncrypted = true;
         Password = null;
      }

      // input section Gemini2Poco

      [Newtonsoft.Json.JsonIgnoreAttribute]
      protected bool Enabled_Gemini2Poco_Ignore { get; set; } = false;

      /// <summary>
      /// Like the flag above it, each Gemini2Poco flag, when true, makes FillAutomatically leave
      /// the matching field untouched. All of them default to false and are excluded from JSON.
      /// </summary>
      [Newtonsoft.Json.JsonIgnoreAttribute]
      protected bool IsTemplate_Gemini2Poco_Ignore { get; set; } = false;

      [Newtonsoft.Json.JsonIgnoreAttribute]
      protected bool Path_Gemini2Poco_Ignore { get; set; } = false;

      [Newtonsoft.Json.JsonIgnoreAttribute]
      protected bool Filename_Gemini2Poco_Ignore { get; set; } = false;

      [Newtonsoft.Json.JsonIgnoreAttribute]
      protected bool IntervalType_Gemini2Poco_Ignore { get; set; } = false;

      [Newtonsoft.Json.JsonIgnoreAttribute]
      protected bool TimeInterval_Gemini2Poco_Ignore { get; set; } = false;

      [Newtonsoft.Json.JsonIgnoreAttribute]
      protected bool SizeInterval_Gemini2Poco_Ignore { get; set; } = false;

      [Newtonsoft.Json.JsonIgnoreAttribute]
      protected bool UseEncryption_Gemini2Poco_Ignore { get; set; } = false;

      [Newtonsoft.Json.JsonIgnoreAttribute]
      protected bool Password_Gemini2Poco_Ignore { get; set; } = false;

      [Newtonsoft.Json.JsonIgnoreAttribute]
      protected bool PstFormat_Gemini2Poco_Ignore { get; set; } = false;

      [Newtonsoft.Json.JsonIgnoreAttribute]
      protected bool LogLevel_Gemini2Poco_Ignore { get; set; } = false;

      [Newtonsoft.Json.JsonIgnoreAttribute]
      protected bool StrictImport_Gemini2Poco_Ignore { get; set; } = false;

      /// <summary>
      /// Sets all twelve scalar Gemini2Poco flags, so FillAutomatically only runs the base fill and
      /// the Location handling. Location has no flag of its own.
      /// </summary>
      protected void DeactivateAllGemini2Poco()
      {
         Enabled_Gemini2Poco_Ignore = true;
         IsTemplate_Gemini2Poco_Ignore = true;
         Path_Gemini2Poco_Ignore = true;
         Filename_Gemini2Poco_Ignore = true;
         IntervalType_Gemini2Poco_Ignore = true;
         TimeInterval_Gemini2Poco_Ignore = true;
         SizeInterval_Gemini2Poco_Ignore = true;
         UseEncryption_Gemini2Poco_Ignore = true;
         Password_Gemini2Poco_Ignore = true;
         PstFormat_Gemini2Poco_Ignore = true;
         LogLevel_Gemini2Poco_Ignore = true;
         StrictImport_Gemini2Poco_Ignore = true;
      }

      // input section Poco2Gemini

      [Newtonsoft.Json.JsonIgnoreAttribute]
      protected bool Enabled_Poco2Gemini_Ignore { get; set; } = false;

      /// <summary>
      /// Each Poco2Gemini flag, when true, stops ExportToGeminiObject from writing the matching
      /// field to the entity. All of them default to false.
      /// </summary>
      [Newtonsoft.Json.JsonIgnoreAttribute]
      protected bool IsTemplate_Poco2Gemini_Ignore { get; set; } = false;

      [Newtonsoft.Json.JsonIgnoreAttribute]
      protected bool Path_Poco2Gemini_Ignore { get; set; } = false;

      [Newtonsoft.Json.JsonIgnoreAttribute]
      protected bool Filename_Poco2Gemini_Ignore { get; set; } = false;

      [Newtonsoft.Json.JsonIgnoreAttribute]
      protected bool IntervalType_Poco2Gemini_Ignore { get; set; } = false;

      [Newtonsoft.Json.JsonIgnoreAttribute]
      protected bool TimeInterval_Poco2Gemini_Ignore { get; set; } = false;

      [Newtonsoft.Json.JsonIgnoreAttribute]
      protected bool SizeInterval_Poco2Gemini_Ignore { get; set; } = false;

      [Newtonsoft.Json.JsonIgnoreAttribute]
      protected bool UseEncryption_Poco2Gemini_Ignore { get; set; } = false;

      [Newtonsoft.Json.JsonIgnoreAttribute]
      protected bool Password_Poco2Gemini_Ignore { get; set; } = false;

      [Newtonsoft.Json.JsonIgnoreAttribute]
      protected bool PstFormat_Poco2Gemini_Ignore { get; set; } = false;

      [Newtonsoft.Json.JsonIgnoreAttribute]
      protected bool LogLevel_Poco2Gemini_Ignore { get; set; } = false;

      [Newtonsoft.Json.JsonIgnoreAttribute]
      protected bool StrictImport_Poco2Gemini_Ignore { get; set; } = false;

      /// <summary>
      /// Sets all twelve Poco2Gemini flags, so ExportToGeminiObject writes only what the base
      /// export writes.
      /// </summary>
      protected void DeactivateAllPoco2Gemini()
      {
         Enabled_Poco2Gemini_Ignore = true;
         IsTemplate_Poco2Gemini_Ignore = true;
         Path_Poco2Gemini_Ignore = true;
         Filename_Poco2Gemini_Ignore = true;
         IntervalType_Poco2Gemini_Ignore = true;
         TimeInterval_Poco2Gemini_Ignore = true;
         SizeInterval_Poco2Gemini_Ignore = true;
         UseEncryption_Poco2Gemini_Ignore = true;
         Password_Poco2Gemini_Ignore = true;
         PstFormat_Poco2Gemini_Ignore = true;
         LogLevel_Poco2Gemini_Ignore = true;
         StrictImport_Poco2Gemini_Ignore = true;
      }

      // input section (Export): Poco2Gemini
      // input section (Entity): Poco2Gemini
      public override void ExportToGeminiObject(MelvoRa.Gemini.SellenorDBEntity entity)
      {
         // The cast throws InvalidCastException for any other entity type. Null fields are
         // skipped, so a partly filled object performs a partial update.
         TC.SafeOptions reference = ( TC.SafeOptions )entity;

         base.ExportToGeminiObject(reference);

         if (!Enabled_Poco2Gemini_Ignore)
         {
            // Example: with Enabled null, entity.Enabled keeps its prior value. With Enabled
            // false, the entity gets false.
            if (Enabled != null)
            {
               reference.Enabled = Enabled.Value;
            }
         }

         if (!IsTemplate_Poco2Gemini_Ignore)
         {
            if (IsTemplate != null)
            {
               reference.IsTemplate = IsTemplate.Value;
            }
         }

         if (!Path_Poco2Gemini_Ignore)
         {
            if (Path != null)
            {
               reference.Path = Path;
            }
         }

         if (!Filename_Poco2Gemini_Ignore)
         {
            if (Filename != null)
            {
               reference.Filename = Filename;
            }
         }

         if (!IntervalType_Poco2Gemini_Ignore)
         {
            if (IntervalType != null)
            {
               reference.IntervalType = IntervalType.Value;
            }
         }

         if (!TimeInterval_Poco2Gemini_Ignore)
         {
            if (TimeInterval != null)
            {
               reference.TimeInterval = TimeInterval.Value;
            }
         }

         if (!SizeInterval_Poco2Gemini_Ignore)
         {
            if (SizeInterval != null)
            {
               reference.SizeInterval = SizeInterval.Value;
            }
         }

         if (!UseEncryption_Poco2Gemini_Ignore)
         {
            if (UseEncryption != null)
            {
               reference.UseEncryption = UseEncryption.Value;
            }
         }

         if (!Password_Poco2Gemini_Ignore)
         {
            // While the password is protected, Password is null and IsPasswordEncrypted is true,
            // so the entity's password stays unchanged. Call UnprotectPassword first to carry a
            // new password across.
            if (IsPasswordEncrypted != true && Password != null)
            {
               reference.Password = Password;
            }
         }

         if (!PstFormat_Poco2Gemini_Ignore)
         {
            if (PstFormat != null)
            {
               reference.PstFormat = PstFormat.Value;
            }
         }

         if (!LogLevel_Poco2Gemini_Ignore)
         {
            if (LogLevel != null)
            {
               reference.LogLevel = LogLevel.Value;
            }
         }

         if (!StrictImport_Poco2Gemini_Ignore)
         {
            if (StrictImport != null)
            {
               reference.StrictImport = StrictImport.Value;
            }
         }

      }

      /// <summary>
      /// The base export runs first. Location is linked only when the member key appears in
      /// ExportReferenceHandling. Absent keys leave the entity's Location untouched, as do a null
      /// Location_Ref or Location.
      /// </summary>
      public override void ExportReferencedObjects(MelvoRa.Gemini.SellenorDBContext ctx, MelvoRa.Gemini.SellenorDBEntity entity)
      {
         TC.SafeOptions entityTarget = ( TC.SafeOptions )entity;

         base.ExportReferencedObjects(ctx, entityTarget);

         if (ExportReferenceHandling.ContainsKey(TC.SafeOptions.MemberSchema.Location))
         {
            MelvoRa.Gemini.Poco.ExportInfo exportInfo = ExportReferenceHandling[TC.SafeOptions.MemberSchema.Location];
            // A null ExportInfo means reference mode: Location_Ref is passed to the change-log
            // reference call and then to SetSingleReference against ctx.
            if (exportInfo == null)
            {
               if (Location_Ref != null)
               {
                  Services.SetChangeLogReference<TC.Poco.SafeOptions, TC.Poco.LocationBase.ReferenceObject>(this, TC.SafeOptions.MemberSchema.Location, Location_Ref);
                  Services.SetSingleReference<TC.Poco.LocationBase.ReferenceObject, TC.LocationBase>(ctx, Location_Ref, entityTarget, TC.SafeOptions.MemberSchema.Location);
               }
            }
            else
            {
               // Embedded mode passes the full Location object, the ExportInfo (whose
               // LogAsReference flag goes to the change-log call) and whether the target entity is
               // being created.
               if (Location != null)
               {
                  Services.SetChangeLogObject<TC.Poco.SafeOptions, TC.Poco.LocationBase>(this, TC.SafeOptions.MemberSchema.Location, Location, exportInfo.LogAsReference);
                  Services.SetSingleObject<TC.Poco.LocationBase, TC.LocationBase>(ctx, Location, entityTarget, TC.SafeOptions.MemberSchema.Location, base.IsCreating(entityTarget), exportInfo);
               }
            }
         }
      }

      // reference object
      public class ReferenceObject : TC.Poco.SellenorDBEntityTC.ReferenceObject
      {
         /// <summary>
         /// The cast throws for any entity that is not a TC.SafeOptions. Beyond that it only
         /// delegates to the base fill and adds no SafeOptions fields to the reference.
         /// </summary>
         protected override void FillAutomatically(MelvoRa.Gemini.SellenorDBEntity e)
         {
            TC.SafeOptions entity = ( TC.SafeOptions )e;

            base.FillAutomatically(entity);

         }

      }
   }
}

/*
 * Defines a database entity for a license assigned to one user. It holds the license name,
 * main-user email, timezone, user display name and user identifier as strings, plus a validity
 * window given by ValidFrom and ValidUntil. InitSchema creates the schema once and completes it on
 * the first call with ignoreInitialization false. That call sets SellenorDBEntity's schema as
 * parent and registers the seven members, with DBSize tags on the strings and a DBSizeEnforce tag
 * on the display name, before marking the schema Complete. Setters report each change through
 * SetChanged before storing, and the copy constructor and CloneRFL duplicate every field.
 */
namespace DBSchema
{
   using System;
   using System.Diagnostics;

   using MelvoRa.Cymerel;
   using MelvoRa.Gemini;
   
   /// <summary>
   /// Represents class PerUserLicense
   /// </summary>
   public class PerUserLicense: SellenorDBEntity
   {
      #region Members

      /// <summary>
      /// The default constructor sets every string field to an empty string and both validity dates
      /// to InvalidDateTime.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private string                        m_wstrLicenseName;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private string                        m_wstrMainUserEmail;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private string                        m_wstrTimezone;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private string                        m_wstrUserDisplayName;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private string                        m_wstrUserIdentifier;

      /// <summary>
      /// Nothing in this class compares ValidFrom with ValidUntil, so either can be set
      /// independently, in any order.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private SellenorDateTime                   m_datValidFrom;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private SellenorDateTime                   m_datValidUntil;

      #endregion

      #region MemberSchema

      /// <summary>
      /// Schema for member of a class
      /// </summary>
      public new class MemberSchema: SellenorDBEntity.MemberSchema
      {
        /// <summary>
        /// LicenseName
        /// </summary>
        public static SellenorRFLSchemaElement LicenseName  { get; internal set; }
        /// <summary>
        /// MainUserEmail
        /// </summary>
        public static SellenorRFLSchemaElement MainUserEmail  { get; internal set; }
        /// <summary>
        /// Timezone
        /// </summary>
        public static SellenorRFLSchemaElement Timezone  { get; internal set; }
        /// <summary>
        /// UserDisplayName
        /// </summary>
        public static SellenorRFLSchemaElement UserDisplayName  { get; internal set; }
        /// <summary>
        /// UserIdentifier
        /// </summary>
        public static SellenorRFLSchemaElement UserIdentifier  { get; internal set; }
        /// <summary>
        /// ValidFrom
        /// </summary>
        public static SellenorRFLSchemaElement ValidFrom  { get; internal set; }
        /// <summary>
        /// ValidUntil
        /// </summary>
        public static SellenorRFLSchemaElement ValidUntil  { get; internal set; }
      
      }
      #endregion
      #region static class Type casting

      /// <summary>
      /// Lazily created static schema shared by every PerUserLicense; nothing in this class resets
      /// it.
      /// </summary>
      private static SellenorRFLSchema _schema = null;
      
      /// <summary>
      /// Initialize the schema for class PerUserLicense
      /// </summary>
      static private void InitSchema(bool ignoreInitialization)
      {
         if (null == _schema)
         {
            // "pul" is both the short key given here and the classkey tag set below.
            _schema = SellenorRFLSchema.Create(CreateRFL, "pul", "PerUserLicense", "urn:schemas:group-ag:content-classes:peruserlicense", "PerUserLicense", typeof(PerUserLicense).Namespace);
         }
         #region Schema Initialization
         // Guarded by Complete, so repeated calls never add the seven elements again.
         if (!ignoreInitialization && !_schema.Complete)
         {
            _schema.Parent = SellenorDBEntity.GetRFLClassSchema(false);
            // Only classkey is set for this entity; there is no dbbased tag.
            _schema.Tags["classkey"] = "pul";
            
            MemberSchema.LicenseName = _schema.AddSchemaElement(typeof(string), "LicenseName");
            // Four string members get a DBSize of 100, while UserDisplayName alone gets 255.
            MemberSchema.LicenseName.Tags["DBSize"] = "100";
            MemberSchema.MainUserEmail = _schema.AddSchemaElement(typeof(string), "MainUserEmail");
            MemberSchema.MainUserEmail.Tags["DBSize"] = "100";
            MemberSchema.Timezone = _schema.AddSchemaElement(typeof(string), "Timezone");
            MemberSchema.Timezone.Tags["DBSize"] = "100";
            MemberSchema.UserDisplayName = _schema.AddSchemaElement(typeof(string), "UserDisplayName");
            MemberSchema.UserDisplayName.Tags["DBSize"] = "255";
            // UserDisplayName is the only member here that carries DBSizeEnforce alongside its
            // size, written as the string "true".
            MemberSchema.UserDisplayName.Tags["DBSizeEnforce"] = "true";
            MemberSchema.UserIdentifier = _schema.AddSchemaElement(typeof(string), "UserIdentifier");
            MemberSchema.UserIdentifier.Tags["DBSize"] = "100";
            // The two dates are registered without any tags.
            MemberSchema.ValidFrom = _schema.AddSchemaElement(typeof(SellenorDateTime), "ValidFrom");
            MemberSchema.ValidUntil = _schema.AddSchemaElement(typeof(SellenorDateTime), "ValidUntil");
            
            // Set last, so a failure while adding elements leaves the schema incomplete and open
            // to another attempt.
            _schema.Complete = true;
         }
         #endregion
      }
      #endregion
      #region Member Properties

      /// <summary>
      /// member variable for property LicenseName
      /// </summary>
      public string LicenseName
      {
         get
         {
            return m_wstrLicenseName;
         }
         set
         {
            // The old value is passed first and the field is overwritten afterwards; reversing
            // these two lines would hand SetChanged the new value as both old and new.
            SetChanged(MemberSchema.LicenseName, m_wstrLicenseName, value);
            m_wstrLicenseName = value;
         }
      }

      /// <summary>
      /// member variable for property MainUserEmail
      /// </summary>
      public string MainUserEmail
      {
         get
         {
            return m_wstrMainUserEmail;
         }
         set
         {
            SetChanged(MemberSchema.MainUserEmail, m_wstrMainUserEmail, value);
            m_wstrMainUserEmail = value;
         }
      }

      /// <summary>
      /// member variable for property Timezone
      /// </summary>
      public string Timezone
      {
         get
         {
            return m_wstrTimezone;
         }
         set
         {
            SetChanged(MemberSchema.Timezone, m_wstrTimezone, value);
            m_wstrTimezone = value;
         }
      }

      /// <summary>
      /// member variable for property UserDisplayName
      /// </summary>
      public string UserDisplayName
      {
         get
         {
            return m_wstrUserDisplayName;
         }
         set
         {
            // The setter stores the string at any length; the DBSize and DBSizeEnforce values live
            // only in the schema tags.
            SetChanged(MemberSchema.UserDisplayName, m_wstrUserDisplayName, value);
            m_wstrUserDisplayName = value;
         }
      }

      /// <summary>
      /// member variable for property UserIdentifier
      /// </summary>
      public string UserIdentifier
      {
         get
         {
            return m_wstrUserIdentifier;
         }
         set
         {
            SetChanged(MemberSchema.UserIdentifier, m_wstrUserIdentifier, value);
            m_wstrUserIdentifier = value;
         }
      }

      /// <summary>
      /// member variable for property ValidFrom
      /// </summary>
      public SellenorDateTime ValidFrom
      {
         get
         {
            return m_datValidFrom;
         }
         set
         {
            SetChanged(MemberSchema.ValidFrom, m_datValidFrom, value);
            m_datValidFrom = value;
         }
      }

      /// <summary>
      /// member variable for property ValidUntil
      /// </summary>
      public SellenorDateTime ValidUntil
      {
         get
         {
            return m_datValidUntil;
         }
         set
         {
            SetChanged(MemberSchema.ValidUntil, m_datValidUntil, value);
            m_datValidUntil = value;
         }
      }
      #endregion
      #region Constructors

      /// <summary>
      /// Construct a new instance. 
      /// </summary>
      public PerUserLicense()
      {
         #region Initialization
         
         m_wstrLicenseName = @"";
         m_wstrMainUserEmail = @"";
         m_wstrTimezone = @"";
         m_wstrUserDisplayName = @"";
         m_wstrUserIdentifier = @"";
         // InvalidDateTime marks both ends of the validity window as unset on a new instance.
         m_datValidFrom = SellenorDateTime.InvalidDateTime;
         m_datValidUntil = SellenorDateTime.InvalidDateTime;
         #endregion
      }

      /// <summary>
      /// Copy Constructor
      /// </summary>
      public PerUserLicense(PerUserLicense other): base(other)
      {
         #region Copy Construction
         
         // After base(other) has run, the fields are copied directly rather than through the
         // setters, so the new object gets no SetChanged calls for these values.
         m_wstrLicenseName = other.m_wstrLicenseName;
         m_wstrMainUserEmail = other.m_wstrMainUserEmail;
         m_wstrTimezone = other.m_wstrTimezone;
         m_wstrUserDisplayName = other.m_wstrUserDisplayName;
         m_wstrUserIdentifier = other.m_wstrUserIdentifier;
         m_datValidFrom = other.m_datValidFrom;
         m_datValidUntil = other.m_datValidUntil;
         #endregion
      }
      #endregion

      #region Framework

      /// <summary>
      /// Retrieve the class schema
      /// </summary>
      public static new SellenorRFLSchema ClassSchema
      {
         get
         {
            return GetRFLClassSchema(false);
         }
      }

      /// <summary>
      /// Retrieve the class schema
      /// </summary>
      public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
      {
         // Once the schema exists and is complete, InitSchema does nothing beyond its two checks.
         InitSchema(ignoreInitialization);
         return _schema;
      }

      /// <summary>
      /// RFL Schema
      /// </summary>
      public override SellenorRFLSchema Schema { get { return _schema; } }
      
      /// <summary>
      /// Perform a type safe clone operation
      /// </summary>
      public PerUserLicense Clone()
      {
         // Goes through the virtual CloneRFL, so the copy constructor does the work.
         return (PerUserLicense)CloneRFL();
      }

      /// <summary>
      /// Overwritten from base
      /// </summary>
      public override SellenorReflection CloneRFL()
      {
         return new PerUserLicense(this);
      }

      /// <summary>
      /// Create a new object
      /// </summary>
      static private SellenorReflection CreateRFL()
      {
         // Factory registered with SellenorRFLSchema.Create; it returns a default-constructed
         // license.
         return new PerUserLicense();
      }
 
      #endregion
   }
}

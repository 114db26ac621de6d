/*
 * Defines a database entity for a logged-in user. It holds identity strings (unique id, username,
 * display name, email and auth key), string-array fields for alternate emails, roles and allowed
 * locations, and a last-seen time. InitSchema builds the static schema lazily in two stages. The
 * completed schema also carries per-member tags: DBSize values on every string member and on
 * Roles, and DBEncrypt flags on the auth key, the email and all four array members. Setters pass
 * each MemberSchema element with the old and new value to SetChanged before storing, while the
 * copy constructor assigns every backing field directly.
 */
namespace DBSchema
{
   using System;
   using System.Diagnostics;

   using MelvoRa.Cymerel;
   using MelvoRa.Gemini;
   
   /// <summary>
   /// Data structure representing a logged in user
   /// </summary>
   public class LoggedInUser: SellenorDBEntity
   {
      #region Members

      /// <summary>
      /// Backing fields are hidden from the debugger, and the array fields start as
      /// SellenorWStringArray.Empty rather than null.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private SellenorWStringArray               m_warrAllowedLocations;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private SellenorWStringArray               m_warrAllowedUserLocations;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private SellenorWStringArray               m_warrAltEmail;

      /// <summary>
      /// The auth key is one of the members tagged DBEncrypt, and the schema gives it a DBSize of
      /// 255.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private string                        m_wstrAuthKey;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private string                        m_wstrDisplayName;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private string                        m_wstrEmail;

      /// <summary>
      /// Starts as SellenorDateTime.InvalidDateTime until a value is assigned.
      /// </summary>
      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private SellenorDateTime                   m_datLastSeen;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private SellenorWStringArray               m_warrRoles;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private string                        m_wstrUniqueId;

      [DebuggerBrowsable(DebuggerBrowsableState.Never)]
      private string                        m_wstrUsername;

      #endregion

      #region MemberSchema

      /// <summary>
      /// Schema for member of a class
      /// </summary>
      public new class MemberSchema: SellenorDBEntity.MemberSchema
      {
        /// <summary>
        /// AllowedLocations
        /// </summary>
        public static SellenorRFLSchemaElement AllowedLocations  { get; internal set; }
        /// <summary>
        /// AllowedUserLocations
        /// </summary>
        public static SellenorRFLSchemaElement AllowedUserLocations  { get; internal set; }
        /// <summary>
        /// AltEmail
        /// </summary>
        public static SellenorRFLSchemaElement AltEmail  { get; internal set; }
        /// <summary>
        /// AuthKey
        /// </summary>
        public static SellenorRFLSchemaElement AuthKey  { get; internal set; }
        /// <summary>
        /// DisplayName
        /// </summary>
        public static SellenorRFLSchemaElement DisplayName  { get; internal set; }
        /// <summary>
        /// Email
        /// </summary>
        public static SellenorRFLSchemaElement Email  { get; internal set; }
        /// <summary>
        /// LastSeen
        /// </summary>
        public static SellenorRFLSchemaElement LastSeen  { get; internal set; }
        /// <summary>
        /// Roles
        /// </summary>
        public static SellenorRFLSchemaElement Roles  { get; internal set; }
        /// <summary>
        /// UniqueId
        /// </summary>
        public static SellenorRFLSchemaElement UniqueId  { get; internal set; }
        /// <summary>
        /// Username
        /// </summary>
        public static SellenorRFLSchemaElement Username  { get; internal set; }
      
      }
      #endregion
      #region static class Type casting

      /// <summary>
      /// One schema object for the class; InitSchema fills it and the Schema property reads it
      /// without triggering initialisation.
      /// </summary>
      private static SellenorRFLSchema _schema = null;
      
      /// <summary>
      /// Initialize the schema for class LoggedInUser
      /// </summary>
      static private void InitSchema(bool ignoreInitialization)
      {
         // Created at most once, and the "loginus" short key passed here is also written as the
         // classkey tag.
         if (null == _schema)
         {
            _schema = SellenorRFLSchema.Create(CreateRFL, "loginus", "LoggedInUser", "urn:schemas:group-ag:content-classes:loggedinuser", "LoggedInUser", typeof(LoggedInUser).Namespace);
         }
         #region Schema Initialization
         // Elements are added only for callers passing false, and only until Complete is set,
         // which prevents duplicate elements.
         if (!ignoreInitialization && !_schema.Complete)
         {
            _schema.Parent = SellenorDBEntity.GetRFLClassSchema(false);
            // Marks this entity with the dbbased value "webc", whereas the billing record uses
            // "billing".
            _schema.Tags["dbbased"] = "webc";
            _schema.Tags["classkey"] = "loginus";
            
            // Each element is stored in its MemberSchema static and tagged straight after, so
            // every element is fully tagged before Complete is set.
            MemberSchema.AllowedLocations = _schema.AddSchemaElement(typeof(SellenorWStringArray), "AllowedLocations");
            MemberSchema.AllowedLocations.Tags["DBEncrypt"] = "true";
            MemberSchema.AllowedUserLocations = _schema.AddSchemaElement(typeof(SellenorWStringArray), "AllowedUserLocations");
            MemberSchema.AllowedUserLocations.Tags["DBEncrypt"] = "true";
            MemberSchema.AltEmail = _schema.AddSchemaElement(typeof(SellenorWStringArray), "AltEmail");
            MemberSchema.AltEmail.Tags["DBEncrypt"] = "true";
            MemberSchema.AuthKey = _schema.AddSchemaElement(typeof(string), "AuthKey");
            // Tag values are strings, so sizes are written as "255" and flags as "true".
            MemberSchema.AuthKey.Tags["DBSize"] = "255";
            MemberSchema.AuthKey.Tags["DBEncrypt"] = "true";
            MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName");
            MemberSchema.DisplayName.Tags["DBSize"] = "255";
            MemberSchema.Email = _schema.AddSchemaElement(typeof(string), "Email");
            MemberSchema.Email.Tags["DBSize"] = "255";
            MemberSchema.Email.Tags["DBEncrypt"] = "true";
            MemberSchema.LastSeen = _schema.AddSchemaElement(typeof(SellenorDateTime), "LastSeen");
            // Roles is the only array member given a DBSize, 100, in addition to its DBEncrypt
            // flag.
            MemberSchema.Roles = _schema.AddSchemaElement(typeof(SellenorWStringArray), "Roles");
            MemberSchema.Roles.Tags["DBSize"] = "100";
            MemberSchema.Roles.Tags["DBEncrypt"] = "true";
            // UniqueId and Username get a DBSize of 100 but, like DisplayName and LastSeen, no
            // DBEncrypt tag.
            MemberSchema.UniqueId = _schema.AddSchemaElement(typeof(string), "UniqueId");
            MemberSchema.UniqueId.Tags["DBSize"] = "100";
            MemberSchema.Username = _schema.AddSchemaElement(typeof(string), "Username");
            MemberSchema.Username.Tags["DBSize"] = "100";
            
            // Set only after all ten elements and their tags exist, so a schema marked complete is
            // fully described.
            _schema.Complete = true;
         }
         #endregion
      }
      #endregion
      #region Member Properties

      /// <summary>
      /// member variable for property AllowedLocations
      /// </summary>
      public SellenorWStringArray AllowedLocations
      {
         get
         {
            return m_warrAllowedLocations;
         }
         set
         {
            // SetChanged gets the current reference as the old value because the assignment comes
            // second; every setter in this class uses this order.
            SetChanged(MemberSchema.AllowedLocations, m_warrAllowedLocations, value);
            m_warrAllowedLocations = value;
         }
      }

      /// <summary>
      /// member variable for property AllowedUserLocations
      /// </summary>
      public SellenorWStringArray AllowedUserLocations
      {
         get
         {
            return m_warrAllowedUserLocations;
         }
         set
         {
            SetChanged(MemberSchema.AllowedUserLocations, m_warrAllowedUserLocations, value);
            m_warrAllowedUserLocations = value;
         }
      }

      /// <summary>
      /// member variable for property AltEmail
      /// </summary>
      public SellenorWStringArray AltEmail
      {
         get
         {
            return m_warrAltEmail;
         }
         set
         {
            SetChanged(MemberSchema.AltEmail, m_warrAltEmail, value);
            m_warrAltEmail = value;
         }
      }

      /// <summary>
      /// member variable for property AuthKey
      /// </summary>
      public string AuthKey
      {
         get
         {
            return m_wstrAuthKey;
         }
         set
         {
            // The setter stores any value as given, with no length check against the DBSize tag.
            SetChanged(MemberSchema.AuthKey, m_wstrAuthKey, value);
            m_wstrAuthKey = value;
         }
      }

      /// <summary>
      /// member variable for property DisplayName
      /// </summary>
      public string DisplayName
      {
         get
         {
            return m_wstrDisplayName;
         }
         set
         {
            SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
            m_wstrDisplayName = value;
         }
      }

      /// <summary>
      /// member variable for property Email
      /// </summary>
      public string Email
      {
         get
         {
            return m_wstrEmail;
         }
         set
         {
            SetChanged(MemberSchema.Email, m_wstrEmail, value);
            m_wstrEmail = value;
         }
      }

      /// <summary>
      /// member variable for property LastSeen
      /// </summary>
      public SellenorDateTime LastSeen
      {
         get
         {
            return m_datLastSeen;
         }
         set
         {
            SetChanged(MemberSchema.LastSeen, m_datLastSeen, value);
            m_datLastSeen = value;
         }
      }

      /// <summary>
      /// member variable for property Roles
      /// </summary>
      public SellenorWStringArray Roles
      {
         get
         {
            return m_warrRoles;
         }
         set
         {
            SetChanged(MemberSchema.Roles, m_warrRoles, value);
            m_warrRoles = value;
         }
      }

      /// <summary>
      /// member variable for property UniqueId
      /// </summary>
      public string UniqueId
      {
         get
         {
            return m_wstrUniqueId;
         }
         set
         {
            SetChanged(MemberSchema.UniqueId, m_wstrUniqueId, value);
            m_wstrUniqueId = value;
         }
      }

      /// <summary>
      /// member variable for property Username
      /// </summary>
      public string Username
      {
         get
         {
            return m_wstrUsername;
         }
         set
         {
            SetChanged(MemberSchema.Username, m_wstrUsername, value);
            m_wstrUsername = value;
         }
      }
      #endregion
      #region Constructors

      /// <summary>
      /// Construct a new instance. 
      /// </summary>
      public LoggedInUser()
      {
         #region Initialization
         
         // Arrays start as SellenorWStringArray.Empty, strings as empty and LastSeen as
         // InvalidDateTime, so no string field is null after default construction.
         m_warrAllowedLocations = SellenorWStringArray.Empty;
         m_warrAllowedUserLocations = SellenorWStringArray.Empty;
         m_warrAltEmail = SellenorWStringArray.Empty;
         m_wstrAuthKey = @"";
         m_wstrDisplayName = @"";
         m_wstrEmail = @"";
         m_datLastSeen = SellenorDateTime.InvalidDateTime;
         m_warrRoles = SellenorWStringArray.Empty;
         m_wstrUniqueId = @"";
         m_wstrUsername = @"";
         #endregion
      }

      /// <summary>
      /// Copy Constructor
      /// </summary>
      public LoggedInUser(LoggedInUser other): base(other)
      {
         #region Copy Construction
         
         // Every field is copied by plain assignment, not through the setters, so no SetChanged
         // calls are made for the copied values.
         m_warrAllowedLocations = other.m_warrAllowedLocations;
         m_warrAllowedUserLocations = other.m_warrAllowedUserLocations;
         m_warrAltEmail = other.m_warrAltEmail;
         m_wstrAuthKey = other.m_wstrAuthKey;
         m_wstrDisplayName = other.m_wstrDisplayName;
         m_wstrEmail = other.m_wstrEmail;
         m_datLastSeen = other.m_datLastSeen;
         m_warrRoles = other.m_warrRoles;
         m_wstrUniqueId = other.m_wstrUniqueId;
         m_wstrUsername = other.m_wstrUsername;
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
            // Requests full initialisation, so reading ClassSchema yields a completed schema.
            return GetRFLClassSchema(false);
         }
      }

      /// <summary>
      /// Retrieve the class schema
      /// </summary>
      public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
      {
         // With ignoreInitialization true only the bare schema is created, and the MemberSchema
         // elements stay null until a later call passes false.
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
      public LoggedInUser Clone()
      {
         // The cast is valid because this class's CloneRFL returns a LoggedInUser built by the
         // copy constructor.
         return (LoggedInUser)CloneRFL();
      }

      /// <summary>
      /// Overwritten from base
      /// </summary>
      public override SellenorReflection CloneRFL()
      {
         return new LoggedInUser(this);
      }

      /// <summary>
      /// Create a new object
      /// </summary>
      static private SellenorReflection CreateRFL()
      {
         // Used as the factory registered with SellenorRFLSchema.Create in InitSchema.
         return new LoggedInUser();
      }
 
      #endregion
   }
}

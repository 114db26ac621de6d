/*
 * Tenant entity holding request-mail settings: three flags, a mailbox string and a one-to-one link
 * to a TNT.Tenant. Its schema has class key "ureqs", and its parent is the SellenorDBEntityTenant
 * schema. It tags each of the four value members with the same sqlfield value, ExtendedData, and
 * adds Tenant as a pure relation element. The Tenant property has no field of its own. Its getter
 * looks up the tenant through the context by this object's ObjectID. Its setter works through the
 * tenant's UserRequestSettings property. The value setters pass the old and new value to
 * SetChanged before storing.
 */
using MelvoRa.Gemini;
using MelvoRa.Cymerel;
namespace TNT
{
   /// <summary>
   /// Contains the parameters for user initiated request mails
   /// </summary>
   public class UserRequestSettings: SellenorDBEntityTenant
   {
      // ************************************************************************
      // * Constructors
      // ************************************************************************
      #region Constructors
      /// <summary>
      /// Regular constructor
      /// </summary>
      public UserRequestSettings() : base()
      {
         // Defaults: all flags false, mailbox empty rather than null.
         m_blnUAQDeleteRequestMails = false;
          m_wstrUAQMailbox = "";
         m_blnUAQRequestMail = false;
         m_blnUAQRequestMailInSubject = false;
      }

      /// <summary>
      /// Copy constructor
      /// </summary>
      public UserRequestSettings(UserRequestSettings other) : base(other)
      {
         // base(other) copies the inherited data; the Tenant link is not a field and is not copied
         // here.
         m_blnUAQDeleteRequestMails = other.m_blnUAQDeleteRequestMails;
          m_wstrUAQMailbox = other.m_wstrUAQMailbox;
         m_blnUAQRequestMail = other.m_blnUAQRequestMail;
         m_blnUAQRequestMailInSubject = other.m_blnUAQRequestMailInSubject;
      }
      #endregion


      // ************************************************************************
      // * Create self description
      // ************************************************************************
      #region Create self description (once)
      private static SellenorRFLSchema _schema = null;

      /// class schema
      public static SellenorRFLSchema ClassSchema
      {
         get
         {
            return GetRFLClassSchema(false);
         }
      }

      /// class schema
      public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
      {
         // With true, only the schema object is made sure to exist; members and tags may still be
         // missing.
         InitSchema(ignoreInitialization);

         return (_schema);
      }

      /// <summary>
      /// Initializes the schema
      /// </summary>
      static private void InitSchema(bool ignoreInitialization)
      {
         // generate once
         if (_schema == null)
         {
            // Creates the schema object on first request; the elements are added in the block
            // below.
            _schema =
               SellenorRFLSchema.Create(
                  new SellenorRFLSchema.GeminiFactory(CreateRFL),
                  "ureqs",
                  "UserRequestSettings",
                  "urn:schemas:group-ag:content-classes:userrequestsettings",
                  "UserRequestSettings",
                  typeof(UserRequestSettings).Namespace);
         }

         // initialize once
         if (ignoreInitialization == false && _schema.Complete == false)
         {
            // Passing false completes the parent schema before this class adds its members.
            _schema.Parent = SellenorDBEntityTenant.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "ureqs";


            MemberSchema.UAQDeleteRequestMails = _schema.AddSchemaElement(typeof(bool), "UAQDeleteRequestMails", 0);
            // Each of the four value members gets this same sqlfield tag value.
            MemberSchema.UAQDeleteRequestMails.Tags["sqlfield"] = @"ExtendedData";

            MemberSchema.UAQMailbox = _schema.AddSchemaElement(typeof(string), "UAQMailbox", 0);
            MemberSchema.UAQMailbox.Tags["sqlfield"] = @"ExtendedData";

            MemberSchema.UAQRequestMail = _schema.AddSchemaElement(typeof(bool), "UAQRequestMail", 0);
            MemberSchema.UAQRequestMail.Tags["sqlfield"] = @"ExtendedData";

            MemberSchema.UAQRequestMailInSubject = _schema.AddSchemaElement(typeof(bool), "UAQRequestMailInSubject", 0);
            MemberSchema.UAQRequestMailInSubject.Tags["sqlfield"] = @"ExtendedData";


            // The Tenant schema is requested with true, so this call creates Tenant's schema
            // object if needed but does not initialize its members; the name "UserRequestSettings"
            // matches the Tenant member the getter below queries by.
            MemberSchema.Tenant = _schema.AddPureRelationElement("Tenant", TNT.Tenant.GetRFLClassSchema(true), "UserRequestSettings", string.Empty);
            // Both reference tags are single, which describes a one-to-one link.
            MemberSchema.Tenant.Tags["gemini::generated"] = "true";
            MemberSchema.Tenant.Tags["gemini::reftype"] = "single";
            MemberSchema.Tenant.Tags["gemini::reversereftype"] = "single";
            // Set only after the relation element is added, so a call with false before this point
            // runs the whole block.
            _schema.Complete = true;
         }
      }

      /// <summary>
      /// Collection of all Reflection of "UserRequestSettings" and its derived classes (field accessors etc.)
      /// </summary>
      public new class MemberSchema: SellenorDBEntityTenant.MemberSchema
      {
         #region Members
         /// <summary>
         /// Member accessor
         /// </summary>
         public static SellenorRFLSchemaElement UAQDeleteRequestMails
         {
            // Only code in this assembly, such as InitSchema, assigns the accessor; it stays null
            // until full initialization.
            get;
            internal set;
         }

         /// <summary>
         /// Member accessor
         /// </summary>
         public static SellenorRFLSchemaElement UAQMailbox
         {
            get;
            internal set;
         }

         /// <summary>
         /// Member accessor
         /// </summary>
         public static SellenorRFLSchemaElement UAQRequestMail
         {
            get;
            internal set;
         }

         /// <summary>
         /// Member accessor
         /// </summary>
         public static SellenorRFLSchemaElement UAQRequestMailInSubject
         {
            get;
            internal set;
         }

         /// <summary>
         /// Member accessor
         /// </summary>
         public static SellenorRFLSchemaElement Tenant
         {
            // Describes the relation, not a stored value; the Tenant property reads it through
            // Tenant's reverse member.
            get;
            internal set;
         }
         #endregion
      }


      /// <summary>
      /// Class schema access
      /// </summary>
      public override SellenorRFLSchema Schema
      {
         get
         {
            // Returns the static field without initializing it.
            return (_schema);
         }
      }
      #endregion


      // ************************************************************************
      // * Create reference
      // ************************************************************************
      #region Create reference

      /// <summary>
      /// Clone this object.
      /// </summary>
      /// <returns>The clone object, or null on error.</returns>
      public new UserRequestSettings Clone()
      {
        // Null if CloneRFL returns another type.
        return CloneRFL() as UserRequestSettings;
      }


      /// <summary>
      /// Reflective copy
      /// </summary>
      public override SellenorReflection CloneRFL()
      {
         // The copy carries the four values; the Tenant link is found again by ObjectID when read.
         return new UserRequestSettings(this);
      }


      /// <summary>
      /// Create reflection
      /// </summary>
      static private SellenorReflection CreateRFL()
      {
         // Used by the schema factory to make empty instances with the constructor defaults.
         return new UserRequestSettings();
      }
      #endregion


      // ************************************************************************
      // * Members
      // ************************************************************************
      #region Members
      /// <summary>
      /// store in property!
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      private bool m_blnUAQDeleteRequestMails;

      /// <summary>
      /// Access
      /// </summary>
      public bool UAQDeleteRequestMails
      {
         get
         {
            return(m_blnUAQDeleteRequestMails);
         }
         set
         {
            // The change is reported with the old flag before the field is overwritten.
            SetChanged(MemberSchema.UAQDeleteRequestMails, m_blnUAQDeleteRequestMails, value);
            m_blnUAQDeleteRequestMails = value;
         }
      }

      /// <summary>
      /// store in property!
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      private string m_wstrUAQMailbox;

      /// <summary>
      /// Access
      /// </summary>
      public string UAQMailbox
      {
         get
         {
            return(m_wstrUAQMailbox);
         }
         set
         {
            // The change is reported with the old mailbox before the store.
            SetChanged(MemberSchema.UAQMailbox, m_wstrUAQMailbox, value);
            m_wstrUAQMailbox = value;
         }
      }

      /// <summary>
      /// store in property!
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      private bool m_blnUAQRequestMail;

      /// <summary>
      /// Access
      /// </summary>
      public bool UAQRequestMail
      {
         get
         {
            return(m_blnUAQRequestMail);
         }
         set
         {
            // Same pattern: report the change first, then store.
            SetChanged(MemberSchema.UAQRequestMail, m_blnUAQRequestMail, value);
            m_blnUAQRequestMail = value;
         }
      }

      /// <summary>
      /// store in property!
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      private bool m_blnUAQRequestMailInSubject;

      /// <summary>
      /// Access
      /// </summary>
      public bool UAQRequestMailInSubject
      {
         get
         {
            return(m_blnUAQRequestMailInSubject);
         }
         set
         {
            // Same pattern: report the change first, then store.
            SetChanged(MemberSchema.UAQRequestMailInSubject, m_blnUAQRequestMailInSubject, value);
            m_blnUAQRequestMailInSubject = value;
         }
      }

      /// <summary>
      /// Access the referenced object TNT.Tenant
      /// </summary>
      public TNT.Tenant Tenant
      {
         get
         {
            // Runs a lookup on every read and keeps no cached tenant; it yields null if no tenant
            // links to this ObjectID.
            return Contexts.GetInstanceFrom<TNT.Tenant>(DBContext, TNT.Tenant.MemberSchema.UserRequestSettings, ObjectID);
         }
         set
         {
            // The current tenant is read first so it can be detached before a new one is linked.
            TNT.Tenant old=this.Tenant;
            // Example: moving from tenant A to tenant B clears A.UserRequestSettings and then sets
            // B's; assigning A again while A is already linked skips the clear.
            if (old != value && old != null)
            {
               old.UserRequestSettings = null;
            }
            // Assigning null only detaches the old tenant.
            if (value != null)
            {
               // The link is stored on the tenant side; this setter keeps no value of its own.
               value.UserRequestSettings = this;
            }
         }
      }
      #endregion
   }
}

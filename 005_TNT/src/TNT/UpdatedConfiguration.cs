/*
 * Tenant entity holding three strings, DisplayName, Identifier and Type, described to the Sellenor
 * reflection layer by a static schema with class key "upcon" whose parent is the
 * SellenorDBEntityTenant schema. The schema is built in two stages: the schema object is created
 * on first request, and its parent, tag and member elements are added only when initialization is
 * not suppressed and the schema is not yet Complete. Each property setter passes the old and new
 * value to SetChanged before storing, so every edit goes through change tracking. Cloning runs
 * through the copy constructor, and CreateRFL is the factory the schema uses to make empty
 * instances.
 */
using System;
using MelvoRa.Gemini;
using MelvoRa.Cymerel;
namespace TNT
{
   /// <summary>
   /// Represents updated configuration aspects
   /// </summary>
   public class UpdatedConfiguration: SellenorDBEntityTenant
   {
      // ************************************************************************
      // * Constructors
      // ************************************************************************
      #region Constructors
      /// <summary>
      /// Regular constructor
      /// </summary>
      public UpdatedConfiguration() : base()
      {
         // The fields start as empty strings, not null.
         m_wstrDisplayName = "";
         m_wstrIdentifier = "";
         m_wstrType = "";
      }

      /// <summary>
      /// Copy constructor
      /// </summary>
      public UpdatedConfiguration(UpdatedConfiguration other) : base(other)
      {
         // Strings are immutable, so sharing the references gives an independent copy; base(other)
         // has already copied the inherited state.
         m_wstrDisplayName = other.m_wstrDisplayName;
         m_wstrIdentifier = other.m_wstrIdentifier;
         m_wstrType = other.m_wstrType;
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
            // This accessor always asks for full initialization.
            return GetRFLClassSchema(false);
         }
      }

      /// class schema
      public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
      {
         // With true, only the schema object is made sure to exist; its parent and members may
         // still be unset and the MemberSchema accessors null.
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
            // The factory delegate lets the schema create empty instances through CreateRFL.
            _schema =
               SellenorRFLSchema.Create(
                  new SellenorRFLSchema.GeminiFactory(CreateRFL),
                  "upcon",
                  "UpdatedConfiguration",
                  "urn:schemas:group-ag:content-classes:updatedconfiguration",
                  "UpdatedConfiguration",
                  typeof(UpdatedConfiguration).Namespace);
         }

         // initialize once
         if (ignoreInitialization == false && _schema.Complete == false)
         {
            // Passing false also completes the parent schema first, so inherited members exist
            // before this class adds its own.
            _schema.Parent = SellenorDBEntityTenant.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "upcon";


            // The MemberSchema accessors are assigned only here, so they stay null until the first
            // full initialization.
            MemberSchema.DisplayName = _schema.AddSchemaElement(typeof(string), "DisplayName", 0);

            MemberSchema.Identifier = _schema.AddSchemaElement(typeof(string), "Identifier", 0);

            MemberSchema.Type = _schema.AddSchemaElement(typeof(string), "Type", 0);

            // Set last, so later calls skip this block; until then a call with false reruns it.
            _schema.Complete = true;
         }
      }

      /// <summary>
      /// Collection of all Reflection of "UpdatedConfiguration" and its derived classes (field accessors etc.)
      /// </summary>
      public class MemberSchema: SellenorDBEntityTenant.MemberSchema
      {
         #region Members
         /// <summary>
         /// Member accessor
         /// </summary>
         public static SellenorRFLSchemaElement DisplayName
         {
            // Only code in the same assembly, such as InitSchema, can assign the accessor.
            get;
            internal set;
         }

         /// <summary>
         /// Member accessor
         /// </summary>
         public static SellenorRFLSchemaElement Identifier
         {
            get;
            internal set;
         }

         /// <summary>
         /// Member accessor
         /// </summary>
         public static SellenorRFLSchemaElement Type
         {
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
            // Returns the static field without calling InitSchema, so it shows whatever state
            // initialization has reached.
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
      public new UpdatedConfiguration Clone()
      {
        // The as cast yields null instead of throwing if CloneRFL returns another type; derived
        // classes override CloneRFL to return their own type.
        return CloneRFL() as UpdatedConfiguration;
      }


      /// <summary>
      /// Reflective copy
      /// </summary>
      public override SellenorReflection CloneRFL()
      {
         // The copy constructor copies the base data and all three strings.
         return new UpdatedConfiguration(this);
      }


      /// <summary>
      /// Create reflection
      /// </summary>
      static private SellenorReflection CreateRFL()
      {
         // Used by the schema factory to make empty instances with the constructor defaults.
         return new UpdatedConfiguration();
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
      private string m_wstrDisplayName;

      /// <summary>
      /// Access
      /// </summary>
      public string DisplayName
      {
         get
         {
            return(m_wstrDisplayName);
         }
         set
         {
            // SetChanged is called before the assignment, while the old value is still in the
            // field.
            SetChanged(MemberSchema.DisplayName, m_wstrDisplayName, value);
            m_wstrDisplayName = value;
         }
      }

      /// <summary>
      /// store in property!
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      private string m_wstrIdentifier;

      /// <summary>
      /// Access
      /// </summary>
      public string Identifier
      {
         get
         {
            return(m_wstrIdentifier);
         }
         set
         {
            // Same pattern: the change is reported with the old value before the field is
            // overwritten.
            SetChanged(MemberSchema.Identifier, m_wstrIdentifier, value);
            m_wstrIdentifier = value;
         }
      }

      /// <summary>
      /// store in property!
      /// </summary>
      [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
      private string m_wstrType;

      /// <summary>
      /// Access
      /// </summary>
      public string Type
      {
         get
         {
            return(m_wstrType);
         }
         set
         {
            // Same pattern: the change is reported before the store.
            SetChanged(MemberSchema.Type, m_wstrType, value);
            m_wstrType = value;
         }
      }
      #endregion
   }
}

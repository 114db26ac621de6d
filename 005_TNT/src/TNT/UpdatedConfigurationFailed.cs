/*
 * Variant of UpdatedConfiguration that adds an ErrorMessage string and has its own static schema
 * with class key "upconf". Its parent is the UpdatedConfiguration schema, so the inherited
 * DisplayName, Identifier and Type elements come from there. Schema setup, change-tracked setters
 * and cloning follow the same pattern as the base. The base constructors run first and set the
 * inherited strings before ErrorMessage is set here.
 */
using MelvoRa.Gemini;
using MelvoRa.Cymerel;
namespace TNT
{
   /// <summary>
   /// The base class's schema field is private, so this class keeps a separate static schema that
   /// does not affect the base class's schema.
   /// </summary>
   public class UpdatedConfigurationFailed: UpdatedConfiguration
   {
      // ************************************************************************
      // * Constructors
      // ************************************************************************
      #region Constructors
      /// <summary>
      /// Regular constructor
      /// </summary>
      public UpdatedConfigurationFailed() : base()
      {
          // Starts empty rather than null, like the inherited strings.
          m_wstrErrorMessage = "";
      }

      /// <summary>
      /// Copy constructor
      /// </summary>
      public UpdatedConfigurationFailed(UpdatedConfigurationFailed other) : base(other)
      {
          // base(other) copies the inherited fields; only the added field is copied here.
          m_wstrErrorMessage = other.m_wstrErrorMessage;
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
         // Returns this class's schema, not the one held by UpdatedConfiguration.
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
            // Creates the schema object only on first request; members are added in the block
            // below.
            _schema =
               SellenorRFLSchema.Create(
                  new SellenorRFLSchema.GeminiFactory(CreateRFL),
                  "upconf",
                  "UpdatedConfigurationFailed",
                  "urn:schemas:group-ag:content-classes:updatedconfigurationfailed",
                  "UpdatedConfigurationFailed",
                  typeof(UpdatedConfigurationFailed).Namespace);
         }

         // initialize once
         if (ignoreInitialization == false && _schema.Complete == false)
         {
            // Requesting the parent with false fully initializes the base schema first, so its
            // member elements exist before ErrorMessage is added.
            _schema.Parent = UpdatedConfiguration.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "upconf";


            // This accessor is hidden under the new MemberSchema type, next to the inherited ones
            // it reaches through the base type.
            MemberSchema.ErrorMessage = _schema.AddSchemaElement(typeof(string), "ErrorMessage", 0);
            // Marks the schema complete, so later requests skip this block.
            _schema.Complete = true;
         }
      }

      /// <summary>
      /// Collection of all Reflection of "UpdatedConfigurationFailed" and its derived classes (field accessors etc.)
      /// </summary>
      public new class MemberSchema: UpdatedConfiguration.MemberSchema
      {
         #region Members
         /// <summary>
         /// Member accessor
         /// </summary>
         public static SellenorRFLSchemaElement ErrorMessage
         {
            // Only code in this assembly, such as InitSchema, assigns the accessor; it stays null
            // until full initialization.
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
            // This override makes instances report the "upconf" schema instead of the base schema.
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
      public new UpdatedConfigurationFailed Clone()
      {
        // Null if CloneRFL returns an object of another type.
        return CloneRFL() as UpdatedConfigurationFailed;
      }


      /// <summary>
      /// Reflective copy
      /// </summary>
      public override SellenorReflection CloneRFL()
      {
         // The copy constructor chains to the base copy constructor, so all four strings carry
         // over.
         return new UpdatedConfigurationFailed(this);
      }


      /// <summary>
      /// Create reflection
      /// </summary>
      static private SellenorReflection CreateRFL()
      {
         // Used by this class's schema factory to make empty instances.
         return new UpdatedConfigurationFailed();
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
      private string m_wstrErrorMessage;

      /// <summary>
      /// Access
      /// </summary>
      public string ErrorMessage
      {
         get
         {
            return(m_wstrErrorMessage);
         }
         set
         {
            // The change is reported with the old value before the field is overwritten.
            SetChanged(MemberSchema.ErrorMessage, m_wstrErrorMessage, value);
            m_wstrErrorMessage = value;
         }
      }
      #endregion
   }
}

using MelvoRa.Gemini;
using MelvoRa.Cymerel;
namespace TNT
{
   public class UpdatedConfigurationSuccess: UpdatedConfiguration
   {
      // ************************************************************************
      // * Constructors
      // ************************************************************************
      #region Constructors
      /// <summary>
      /// Regular constructor
      /// </summary>
      public UpdatedConfigurationSuccess() : base()
      {
          // Starts as SellenorDateTime.InvalidDateTime rather than a real date, which marks that no
          // update date has been set.
          m_datUpdateDate = SellenorDateTime.InvalidDateTime;
      }

      /// <summary>
      /// Copy constructor
      /// </summary>
      public UpdatedConfigurationSuccess(UpdatedConfigurationSuccess other) : base(other)
      {
          // Only the update date is copied here; the base copy constructor handles the rest.
          m_datUpdateDate = other.m_datUpdateDate;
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
            // Uses its own class key, distinct from the base and the failed variant.
            _schema =
               SellenorRFLSchema.Create(
                  new SellenorRFLSchema.GeminiFactory(CreateRFL),
                  "upcons",
                  "UpdatedConfigurationSuccess",
                  "urn:schemas:group-ag:content-classes:updatedconfigurationsuccess",
                  "UpdatedConfigurationSuccess",
                  typeof(UpdatedConfigurationSuccess).Namespace);
         }

         // initialize once
         if (ignoreInitialization == false && _schema.Complete == false)
         {
            // The base schema is initialized first, so inherited elements are present.
            _schema.Parent = UpdatedConfiguration.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "upcons";


            // Declared with type SellenorDateTime to match the field.
            MemberSchema.UpdateDate = _schema.AddSchemaElement(typeof(SellenorDateTime), "UpdateDate", 0);
            // Prevents the element from being added twice.
            _schema.Complete = true;
         }
      }

      /// <summary>
      /// Collection of all Reflection of "UpdatedConfigurationSuccess" and its derived classes (field accessors etc.)
      /// </summary>
      public new class MemberSchema: UpdatedConfiguration.MemberSchema
      {
         #region Members
         /// <summary>
         /// Member accessor
         /// </summary>
         public static SellenorRFLSchemaElement UpdateDate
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
      public new UpdatedConfigurationSuccess Clone()
      {
        // Null if CloneRFL returns another type.
        return CloneRFL() as UpdatedConfigurationSuccess;
      }


      /// <summary>
      /// Reflective copy
      /// </summary>
      public override SellenorReflection CloneRFL()
      {
         return new UpdatedConfigurationSuccess(this);
      }


      /// <summary>
      /// Create reflection
      /// </summary>
      static private SellenorReflection CreateRFL()
      {
         return new UpdatedConfigurationSuccess();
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
      private SellenorDateTime m_datUpdateDate;

      /// <summary>
      /// Access
      /// </summary>
      public SellenorDateTime UpdateDate
      {
         get
         {
            return(m_datUpdateDate);
         }
         set
         {
            // Reports the change before the field is overwritten.
            SetChanged(MemberSchema.UpdateDate, m_datUpdateDate, value);
            m_datUpdateDate = value;
         }
      }
      #endregion
   }
}

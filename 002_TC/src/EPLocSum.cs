using MelvoRa.Gemini;

namespace TC
{
   /// <summary>
   /// Generaled data class 'EPLocSum'
   /// </summary>
   public class EPLocSum : ExternalProgram
   {
      /// <summary>
      /// This class adds no members, so the nested type only continues the MemberSchema hierarchy
      /// of ExternalProgram.
      /// </summary>
      public class MemberSchema : ExternalProgram.MemberSchema
      {
      }

      #region Gemini Schema Declaration
      static SellenorRFLSchema  _schema = null;

      /// <summary>
      /// Only the parent and the class key are set. Instances carry nothing beyond what
      /// ExternalProgram defines.
      /// </summary>
      private static void InitSchema ( bool ignoreInitialization /* = false */ )
      {
         // Initialize the container schema
         if (_schema == null)
            _schema = SellenorRFLSchema.Create( CreateRFL, "eplosu", "EPLocSum", "urn:schemas:group-ag:content-classes:eplocsum", "EPLocSum", typeof(EPLocSum).Namespace );

         // Initialize the class schema
         if (ignoreInitialization == false && _schema.Complete == false)
         {
            // The parent schema is fully initialized here, so all inherited elements are available
            // on this class.
            _schema.Parent  = ExternalProgram.GetRFLClassSchema( false );
            _schema.Tags[ "classkey" ] = "eplosu";
            // Complete is set so that later calls return the shared schema without doing the work
            // again.
            _schema.Complete = true;
         }
      }
      #endregion // Gemini Schema Declaration

      #region Member Access
      #endregion // Member Access

      /// <summary>
      /// Constructor.
      /// </summary>
      public EPLocSum()
         : base()
      {
         // Nothing to do.
      }

      /// <summary>
      /// Copy constructor.
      /// </summary>
      /// <param name="other">(this).</param>
      public EPLocSum ( EPLocSum other )
         : base( other )
      {
      }

      /// <summary>
      /// Gemini static interface to query schema. Use the GetRFLClassSchema(bool ignoreInitialization)
      /// version during Gemini initialization.
      /// </summary>
      public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema( false ); } }

      /// <summary>
      /// Initializes the class and returns the Gemini schema. To be used in factory code and schema definitions.
      /// </summary>
      /// <param name="ignoreInitialization">Declares if intended to be used during schema initialization or not.</param>
      public static SellenorRFLSchema GetRFLClassSchema ( bool ignoreInitialization )
      {
         InitSchema( ignoreInitialization );
         return _schema;
      }

      /// <summary>
      /// Gemini schema for the instance
      /// </summary>
      public override SellenorRFLSchema Schema { get { return _schema; } }

      /// <summary>
      /// Creates a clone of the passed object, with a new OID.
      /// </summary>
      public EPLocSum Clone ()
      {
         // The cast holds because CloneRFL here always returns an EPLocSum.
         return (EPLocSum) CloneRFL();
      }

      /// <summary>
      /// Gemini entity clone operator. Override this function in derived classes, return new instance constructed via copy constructor.
      /// </summary>
      public override SellenorReflection CloneRFL()
      {
         return new EPLocSum( this );
      }
 
      /// <summary>
      /// Factory for Gemini reflection 
      /// </summary>
      private static SellenorReflection CreateRFL()
      {
         // Factory registered in InitSchema. It returns an instance with only the defaults from
         // the base class.
         return new EPLocSum();
      }
   } // class EPLocSum
} // namespace TC

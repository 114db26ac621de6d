using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace Clerk
{
    /// <summary>
    /// Common base for entities in this namespace; its schema is a framework class with class key
    /// "clent" whose parent is the SellenorDBEntity schema.
    /// </summary>
    public class SellenorDBEntityClerk : SellenorDBEntity
    {
        [System.Diagnostics.DebuggerBrowsable( System.Diagnostics.DebuggerBrowsableState.Never )]
        private static SellenorRFLSchema MyRFLSchema;

        protected SellenorDBEntityClerk()
        {
        }

        protected SellenorDBEntityClerk( SellenorDBEntityClerk other )
            : base( other )
        {
        }

        // <summary>
        // Gets the RFL class schema.
        // </summary>
        public static SellenorRFLSchema ClassSchema
        {
            get { return GetRFLClassSchema( false ); }
        }

        // <summary>
        // Gets the RFL class schema.
        // </summary>
        // <param name="ignoreInitialization">True if initialization must be ignored, false if not.</param>
        // <returns>The schema.</returns>
        public static SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
        {
            InitSchema();

            return MyRFLSchema;
        }

        // <summary>
        // Gets the RFL schema.
        // </summary>
        public override SellenorRFLSchema Schema
        {
            get { return MyRFLSchema; }
        }

        /// <summary>
        /// The static constructor builds the schema, so Schema on an instance never sees a null
        /// value.
        /// </summary>
        static SellenorDBEntityClerk()
        {
            InitSchema();
        }

        /// <summary>
        /// Runs only while the schema is unset, so repeated calls return the same instance.
        /// </summary>
        private static void InitSchema()
        {
            if (MyRFLSchema == null)
            {
                MyRFLSchema = SellenorRFLSchema.Create( null, "clent", "SellenorDBEntityClerk",
                    "urn:schemas:group-ag:content-classes:clerk", "SellenorDBEntityClerk", typeof (SellenorDBEntityClerk).Namespace );
                MyRFLSchema.IsFrameworkClass = true;
                MyRFLSchema.Parent = SellenorDBEntity.GetRFLClassSchema(false);
                MyRFLSchema.Tags[ "classkey" ] = "clent";
                MyRFLSchema.Complete = true;
            }
        }

        // <summary>
        // Makes a deep copy of this object.
        // </summary>
        // <returns>A copy of this obejct evaluated by reflection.</returns>
        public override SellenorReflection CloneRFL()
        {
            return new SellenorDBEntityClerk( this );
        }

        private static SellenorReflection CreateRFL()
        {
            return new SellenorDBEntityClerk();
        }

        public class MemberSchema : SellenorDBEntity.MemberSchema
        {
        }
    }

    /// <summary>
    /// Base for the link entities that join two entity types in this namespace. It has no schema of
    /// its own and reuses the SellenorDBEntityClerk schema.
    /// </summary>
    public class SellenorDBEntityClerkMN : SellenorDBEntityMN
    {
        protected SellenorDBEntityClerkMN()
        {
        }

        protected SellenorDBEntityClerkMN( SellenorDBEntityClerkMN other )
            : base( other )
        {
        }

        // <summary>
        // Gets the RFL class schema without this classes content (fields, superclass and relations).
        // </summary>
        // <param name="ignoreInitialization">True if initialization must be ignored, false if not.</param>
        // <returns>The schema.</returns>
        public static SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
        {
            return SellenorDBEntityClerk.GetRFLClassSchema( ignoreInitialization );
        }
    }
}

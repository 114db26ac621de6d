/*
 * Defines EPGAPIArchiver, an EPGAPI subclass with no members of its own that only registers its
 * schema. Its InitSchema mirrors the analyzer's with a different class key and URN. A call with
 * false first completes the EPGAPI schema and, through it, the ExternalProgram schema, then links
 * this schema to EPGAPI as parent and marks it complete.
 */
namespace TC
{
    using MelvoRa.Gemini;

    public class EPGAPIArchiver : EPGAPI
    {
        /// <summary>
        /// Hides EPGAPI.MemberSchema with new and derives from it, so parent elements stay
        /// available under this name.
        /// </summary>
        public new class MemberSchema : EPGAPI.MemberSchema
        {
        }

        /// <summary>
        /// Own static container, distinct from EPGAPI's, returned by Schema for archiver instances.
        /// </summary>
        private static SellenorRFLSchema _schema;

        /// <summary>
        /// The null-guarded first stage runs once; the parent link, classkey tag and Complete flag
        /// follow only for ignoreInitialization false.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            // Skip, if content class is already initialized
            // --
            if ((_schema == null)==true)
            {
                // Create a new schema container
                // --
                _schema = SellenorRFLSchema.Create(
                    CreateRFL, 
                    "epgapib",
                    "EPGAPIArchiver",
                    "urn:schemas:group-ag:content-classes:epgapiarchiver",
                    "EPGAPIArchiver",
                    typeof(EPGAPIArchiver).Namespace);
            }

            // Create the schema if forced by parameter, or initialize if not yet done
            // --
            if ((ignoreInitialization == false) && (_schema.Complete == false))
            {
                // Chain to parent schema container
                // --
                _schema.Parent = EPGAPI.GetRFLClassSchema(false);

                // Add classkey tag
                // --
                _schema.Tags["classkey"] = "epgapib";

                // Mark as completely initialized
                // --
                _schema.Complete = true;
            }
        }

        public EPGAPIArchiver()
        {
            return;
        }

        new public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }

        public new static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        public EPGAPIArchiver(EPGAPIArchiver other) : 
            base(other)
        {
        }

        /// <summary>
        /// The cast is valid because CloneRFL here always constructs an EPGAPIArchiver.
        /// </summary>
        new public EPGAPIArchiver Clone()
        {
            return ((EPGAPIArchiver)this.CloneRFL());
        }

        public override SellenorReflection CloneRFL()
        {
            return new EPGAPIArchiver(this);
        }

        /// <summary>
        /// Factory passed to SellenorRFLSchema.Create for building empty archiver objects.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new EPGAPIArchiver();
        }

        public override SellenorRFLSchema Schema
        {
            get { return _schema; }
        }
    }
}

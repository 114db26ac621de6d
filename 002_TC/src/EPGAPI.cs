/*
 * Defines EPGAPI, an ExternalProgram content class with no members of its own. It is the shared
 * parent for the analyzer, archiver, converter and teacher classes, whose schemas chain to the one
 * built here. InitSchema creates the static container once. On the first call with
 * ignoreInitialization false, it links the container to the ExternalProgram schema, sets its
 * classkey tag and marks it complete.
 */
namespace TC
{
    using MelvoRa.Gemini;

    public class EPGAPI : ExternalProgram
    {
        /// <summary>
        /// Empty, so lookups through EPGAPI.MemberSchema reach the inherited ExternalProgram
        /// elements.
        /// </summary>
        public class MemberSchema : ExternalProgram.MemberSchema
        {
        }

        private static SellenorRFLSchema _schema;

        /// <summary>
        /// Only the null check runs for a call with true; the parent link and tag follow on the
        /// first call with false.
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
                    "epgapi",
                    "EPGAPI",
                    "urn:schemas:group-ag:content-classes:epgapi",
                    "EPGAPI",
                    typeof(EPGAPI).Namespace);
            }

            // Create the schema if forced by parameter, or initialize if not yet done
            // --
            if ((ignoreInitialization == false) && (_schema.Complete == false))
            {
                // Chain to parent schema container
                // --
                _schema.Parent = ExternalProgram.GetRFLClassSchema(false);

                // Add classkey tag
                // --
                _schema.Tags["classkey"] = "epgapi";

                // Mark as completely initialized
                // --
                _schema.Complete = true;
            }
        }

        public EPGAPI()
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

        public EPGAPI(EPGAPI other) : 
            base(other)
        {
        }

        /// <summary>
        /// The cast holds because CloneRFL returns the runtime type, and each of the four derived
        /// classes overrides it to build its own type.
        /// </summary>
        new public EPGAPI Clone()
        {
            return ((EPGAPI)this.CloneRFL());
        }

        public override SellenorReflection CloneRFL()
        {
            return new EPGAPI(this);
        }

        /// <summary>
        /// Factory passed to SellenorRFLSchema.Create to build empty EPGAPI instances.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new EPGAPI();
        }

        public override SellenorRFLSchema Schema
        {
            get { return _schema; }
        }
    }
}

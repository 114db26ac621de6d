using MelvoRa.Cymerel;
using MelvoRa.Gemini;

namespace TC
{
    /// <summary>
    /// This class is automatically generated from IDM model by the C# code generator
    /// This is just a redirection class due to class hierarchy. All TcItem routines are propagated.
    /// </summary>
    public class QuarantineItemAdmin : QuarantineItem
    {
        public new class MemberSchema : QuarantineItem.MemberSchema
        {
            // Constructor
            public MemberSchema() {}
        }

        /// <summary>
        /// Separate from QuarantineItem's _schema, so this class gets its own schema object and
        /// key.
        /// </summary>
        private static SellenorRFLSchema _schema;


        // ------- private methods -------
        private static void InitSchema(bool ignoreInitialization)
        {
            if(_schema == null) _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "qitad", "QuarantineItemAdmin", "urn:schemas:group-ag:content-classes:quarantineitemadmin", "QuarantineItemAdmin", typeof(QuarantineItemAdmin).Namespace);
            // Complete stops repeated calls from rebuilding the schema; ignoreInitialization true
            // only creates the empty schema object.
            if(!ignoreInitialization && !_schema.Complete) {
                // Requesting the parent schema builds the QuarantineItem schema first.
                _schema.Parent = QuarantineItem.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "qitad";
                _schema.Complete = true;
            }
        }


        /* constructors */
        public QuarantineItemAdmin()
        {
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public QuarantineItemAdmin(QuarantineItemAdmin other) : base((QuarantineItem)other)
        {
        }


        public static new SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }
        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) { InitSchema(ignoreInitialization); return _schema; }
        public override SellenorRFLSchema Schema { get { return _schema; } }

        public new QuarantineItemAdmin Clone() { return (QuarantineItemAdmin)CloneRFL(); }
        /// <summary>
        /// Overridden so that cloning through a base reference still yields a QuarantineItemAdmin.
        /// </summary>
        public override SellenorReflection CloneRFL() { return new QuarantineItemAdmin(this); }
        private static SellenorReflection CreateRFL() { return new QuarantineItemAdmin(); }
    }
}

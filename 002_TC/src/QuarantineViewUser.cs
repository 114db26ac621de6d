/*
 * Declares a schema-described object type that adds no fields of its own to QuarantineItem; its
 * schema only links to the parent schema and records a class key. Schema setup runs in two steps:
 * the first call to InitSchema creates the shared schema object, and a call with
 * ignoreInitialization false attaches the parent and marks the schema complete. ClassSchema and
 * GetRFLClassSchema drive that setup, while CloneRFL and the private factory give callers and the
 * schema ways to build copies and fresh instances.
 */
namespace TC {
    public class QuarantineViewUser : QuarantineItem {
        
        private static MelvoRa.Gemini.SellenorRFLSchema _schema;

        /// <summary>
        /// Runs the full setup at most once: after Complete is set, a later call with false finds
        /// the schema complete and skips the block.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization) {
            if ((_schema == null)) {
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL), "qvwus", "QuarantineViewUser", "urn:schemas:group-ag:content-classes:quarantineviewuser", "QuarantineViewUser", typeof(QuarantineViewUser).Namespace);
            }
            if (((ignoreInitialization == false) 
                        && (_schema.Complete == false))) {
                _schema.Parent = QuarantineItem.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "qvwus";
                _schema.Complete = true;
            }
        }
        
        public QuarantineViewUser() {
        }
        
        public QuarantineViewUser(QuarantineViewUser other) : 
                base(other) {
        }
        
        public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema {
            get {
                return GetRFLClassSchema(false);
            }
        }

        public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        public override MelvoRa.Gemini.SellenorRFLSchema Schema {
            get {
                return _schema;
            }
        }

        public QuarantineViewUser Clone() {
            return ((QuarantineViewUser)(CloneRFL()));
        }
        
        public override MelvoRa.Gemini.SellenorReflection CloneRFL() {
            return new QuarantineViewUser(this);
        }

        private static MelvoRa.Gemini.SellenorReflection CreateRFL() {
            return new QuarantineViewUser();
        }

        public class MemberSchema : QuarantineItem.MemberSchema {
            
            public MemberSchema() {
            }
        }
    }
}

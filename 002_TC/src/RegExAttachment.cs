/*
 * Declares a RegEx subtype with no fields of its own; its schema adds a class key and takes the
 * fully built RegEx schema as its parent. InitSchema creates the shared schema on any call and
 * completes it only on a call with ignoreInitialization false. CloneRFL and the private factory
 * return RegExAttachment instances, so copies and new objects keep this type.
 */
namespace TC {
    public class RegExAttachment : RegEx {
        
        private static MelvoRa.Gemini.SellenorRFLSchema _schema;

        private static void InitSchema(bool ignoreInitialization) {
            if ((_schema == null)) {
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL), "regxa", "RegExAttachment", "urn:schemas:group-ag:content-classes:regexattachment", "RegExAttachment", typeof(RegExAttachment).Namespace);
            }
            if (((ignoreInitialization == false) 
                        && (_schema.Complete == false))) {
                // Asking RegEx with false builds RegEx's schema, including its member elements,
                // before this schema is linked to it.
                _schema.Parent = RegEx.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "regxa";
                _schema.Complete = true;
            }
        }
        
        public RegExAttachment() {
        }
        
        public RegExAttachment(RegExAttachment other) : 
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

        public RegExAttachment Clone() {
            return ((RegExAttachment)(CloneRFL()));
        }
        
        public override MelvoRa.Gemini.SellenorReflection CloneRFL() {
            return new RegExAttachment(this);
        }

        private static MelvoRa.Gemini.SellenorReflection CreateRFL() {
            return new RegExAttachment();
        }

        /// <summary>
        /// Adds no elements; RegEx's element handles are reached through inheritance.
        /// </summary>
        public class MemberSchema : RegEx.MemberSchema {
            
            public MemberSchema() {
            }
        }
    }
}

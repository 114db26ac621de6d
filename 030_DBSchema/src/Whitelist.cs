/*
 * Registers a Whitelist class in the RFL schema system as a child of the Userlist schema, adds no
 * members of its own, and provides cloning through a copy constructor.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using MelvoRa.Cymerel;
using DBSchema;

namespace DBSchema
{
 public class Whitelist : Userlist
    {
        #region  Fields
        /// <summary>
        /// Only InitSchema assigns this shared field, so it stays null until ClassSchema or
        /// GetRFLClassSchema has run.
        /// </summary>
        private static SellenorRFLSchema _schema;
        #endregion

        public class MemberSchema: Userlist.MemberSchema
        {
        }

        private static void InitSchema(bool ignoreInitialization)
        {
            // Creation and completion are separate steps. A call with ignoreInitialization true
            // creates the schema with the CreateRFL factory but leaves parent and tag unset. A
            // later call with false finishes it once, guarded by Complete.
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(new SellenorRFLSchema.GeminiFactory(CreateRFL), "wlst", "Whitelist", "urn:schemas:group-ag:content-classes:whitelist", "Whitelist", typeof (DBSchema.Whitelist).Namespace);
            }

            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = Userlist.GetRFLClassSchema(false);

                    _schema.Tags["classkey"] = "wlst";

                _schema.Complete = true;
            }
        }

        public Whitelist()
        {
        }

        public Whitelist(Whitelist other)
                     : base(other)
        {
        }

        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }

        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        public override SellenorRFLSchema Schema
        {
            get
            {
                // Returns the static field without calling InitSchema.
                return _schema;
            }
        }


        /// <summary>
        /// Creates an deep-copy clone of this instance.
        /// </summary>
        public new Whitelist Clone()
        {
            return (Whitelist)CloneRFL();
        }

        public override SellenorReflection CloneRFL()
        {
            // The copy constructor delegates wholly to Userlist, because Whitelist has no fields
            // of its own.
            return new Whitelist(this);
        }

        /// <summary>
        /// Factory handed to SellenorRFLSchema.Create; it yields an empty instance.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new Whitelist();
        }
    }
}

/*
 * Defines an action that refers to one EPRun object by ID, with a schema tagged language "lss" and
 * built on ActionBase's schema. Reading ACRunApplication looks the EPRun up through DBContext
 * every time, while ACRunApplication_RefID exposes the raw ID. Both write paths report through the
 * same schema element. Other action types derive from this one and chain their schemas onto it.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using System.Diagnostics;
using System.Linq.Expressions;

namespace TC
{
    public class ActionRunExternalProgram : ActionBase {

    #region Tools
    #region Fields
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refACRunApplication;
        #endregion
    
        private static SellenorRFLSchema _schema;

        private static void InitSchema(bool ignoreInitialization) {
            if (null == _schema) {
                _schema = SellenorRFLSchema.Create(CreateRFL, "acre", "ActionRunExternalProgram", @"urn:schemas:group-ag:content-classes:actionrunexternalprogram", "ActionRunExternalProgram", "TC");
            }
            if (!ignoreInitialization && !_schema.Complete) {
                _schema.Parent = ActionBase.GetRFLClassSchema(false);
    
                _schema.Tags["classkey"] = "acre";
                _schema.Tags["language"] = "lss";

                #region Labels and Tags
                // EPRun's schema is requested with true, so only the bare object is fetched. On
                // the EPRun side the relation is named ACRunExternalProgram, and it is single here
                // and multi on the reverse side.
                MemberSchema.ACRunApplication = _schema.AddRelationSchemaElement(typeof(EPRun), "ACRunApplication_RefID", EPRun.GetRFLClassSchema(true), "ACRunExternalProgram");
                MemberSchema.ACRunApplication.Tags["aggregate"] = "aggregate";
                MemberSchema.ACRunApplication.Tags["gemini::reftype"] = "single";
                MemberSchema.ACRunApplication.Tags["gemini::reversereftype"] = "multi";
                #endregion
    
                #region Rules
                #endregion
    
                _schema.Complete = true;
            }
        }
    #endregion Tools

    #region Properties
        public EPRun ACRunApplication {
            // The lookup goes through DBContext on every read, using the stored ID.
            get { return Contexts.GetInstance<EPRun>(DBContext, m_refACRunApplication); }
            set {
                // The object is turned into its ID before SetChanged compares it with the old ID.
                long objectId = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.ACRunApplication, m_refACRunApplication, objectId);
                m_refACRunApplication = objectId;
            }
        }

        public long ACRunApplication_RefID {
            get { return m_refACRunApplication; }
            set {
                SetChanged(MemberSchema.ACRunApplication, m_refACRunApplication, value);
                m_refACRunApplication = value;
            }
        }
    #endregion Properties

    #region Construction
        public ActionRunExternalProgram() {
            // The reference starts at 0L.
            m_refACRunApplication = 0L;
        }

        public ActionRunExternalProgram(ActionRunExternalProgram other) : base(other) {
        }
    #endregion Construction

    #region Schema and Cloning
        public static SellenorRFLSchema ClassSchema {
            get { return GetRFLClassSchema(false); }
        }

        /// <summary>
        /// Derived schemas call this with false, which completes this schema before theirs is
        /// built.
        /// </summary>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        public override SellenorRFLSchema Schema {
            get { return _schema; }
        }

        /// <summary>
        /// The cast holds for this class, and derived types hide Clone with their own typed
        /// version.
        /// </summary>
        public ActionRunExternalProgram Clone() {
            return (ActionRunExternalProgram)CloneRFL();
        }

        public override SellenorReflection CloneRFL() {
            return new ActionRunExternalProgram(this);
        }

        private static SellenorReflection CreateRFL() {
            return new ActionRunExternalProgram();
        }
    #endregion Schema and Cloning

        public class MemberSchema : ActionBase.MemberSchema {
            public static SellenorRFLSchemaElement ACRunApplication { get; internal set; }
        }
    }
}

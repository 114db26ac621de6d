/*
 * Defines a stored action that holds two flags and a reference to an AddressList, and describes
 * them to the MelvoRa.Gemini reflection layer through one class-wide SellenorRFLSchema built on
 * demand. Each property setter passes the old and new value to SetChanged before storing the new
 * one. The list is kept as a long ID and resolved to an object only when it is read. The schema
 * object is created on the first request, but it is filled in only when a caller asks for full
 * initialization, and until then the MemberSchema handles stay null.
 */
using MelvoRa.Gemini;
using MelvoRa.Gemini.Poco;
using System.Diagnostics;
using System.Linq.Expressions;

namespace TC
{
    public class ActionReRoute : ActionBase {

    #region Tools
    #region Fields
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnAddRecipients;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnAddSender;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_refRecipientList;
        #endregion
    
        private static SellenorRFLSchema _schema;

        /// <summary>
        /// Works in two phases. The schema object is created at most once. Its parent, tags and
        /// elements are added only when ignoreInitialization is false and Complete is still unset.
        /// Passing true, as this class does for AddressList, returns the bare object without
        /// filling it in.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization) {
            if (null == _schema) {
                _schema = SellenorRFLSchema.Create(CreateRFL, "acrr", "ActionReRoute", @"urn:schemas:group-ag:content-classes:actionreroute", "ActionReRoute", "TC");
            }
            if (!ignoreInitialization && !_schema.Complete) {
                // Asking for the parent with false completes ActionBase's schema before this one
                // is built on top of it.
                _schema.Parent = ActionBase.GetRFLClassSchema(false);
    
                _schema.Tags["classkey"] = "acrr";

                #region Labels and Tags
                MemberSchema.AddRecipients = _schema.AddSchemaElement(typeof(bool), "AddRecipients");
                MemberSchema.AddSender = _schema.AddSchemaElement(typeof(bool), "AddSender");
                // The relation is registered under the name RecipientList_RefID against
                // AddressList's bare schema, so this step does not force AddressList to finish its
                // own initialization.
                MemberSchema.RecipientList = _schema.AddRelationSchemaElement(typeof(AddressList), "RecipientList_RefID", AddressList.GetRFLClassSchema(true), "ActionReRoute");
                // Marked as an aggregate with a custom poco implementation, and as a single
                // reference both on this side and on the reverse side.
                MemberSchema.RecipientList.Tags["aggregate"] = "aggregate";
                MemberSchema.RecipientList.Tags["poco"] = "custom_impl";
                MemberSchema.RecipientList.Tags["gemini::reftype"] = "single";
                MemberSchema.RecipientList.Tags["gemini::reversereftype"] = "single";
                #endregion
    
                #region Rules
                #endregion
    
                // Set only after every element is added, so a later call with false skips the
                // block and does not register the elements twice.
                _schema.Complete = true;
            }
        }
    #endregion Tools

    #region Properties
        public bool AddRecipients {
            get { return m_blnAddRecipients; }
            set {
                // SetChanged reads the old value from the field, so it has to run before the
                // assignment overwrites it.
                SetChanged(MemberSchema.AddRecipients, m_blnAddRecipients, value);
                m_blnAddRecipients = value;
            }
        }

        public bool AddSender {
            get { return m_blnAddSender; }
            set {
                SetChanged(MemberSchema.AddSender, m_blnAddSender, value);
                m_blnAddSender = value;
            }
        }

        public AddressList RecipientList {
            // Resolves the stored ID through DBContext on every read, and this class keeps no
            // cached object.
            get { return Contexts.GetInstance<AddressList>(DBContext, m_refRecipientList); }
            set {
                // The object is reduced to its ID. This setter and RecipientList_RefID report
                // through the same MemberSchema.RecipientList handle, so a change through either
                // one looks the same to SetChanged.
                long objectId = Contexts.GetObjectID(value);
                SetChanged(MemberSchema.RecipientList, m_refRecipientList, objectId);
                m_refRecipientList = objectId;
            }
        }

        public long RecipientList_RefID {
            get { return m_refRecipientList; }
            set {
                SetChanged(MemberSchema.RecipientList, m_refRecipientList, value);
                m_refRecipientList = value;
            }
        }
    #endregion Properties

    #region Construction
        public ActionReRoute() {
            m_blnAddRecipients = false;
            m_blnAddSender = false;
            m_refRecipientList = 0L;
        }

        public ActionReRoute(ActionReRoute other) : base(other) {
            m_blnAddRecipients = other.m_blnAddRecipients;
            m_blnAddSender = other.m_blnAddSender;
        }
    #endregion Construction

    #region Schema and Cloning
        public static SellenorRFLSchema ClassSchema {
            get { return GetRFLClassSchema(false); }
        }

        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization) {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        public override SellenorRFLSchema Schema {
            get { return _schema; }
        }

        /// <summary>
        /// The cast holds because CloneRFL in this class always builds an ActionReRoute through the
        /// copy constructor.
        /// </summary>
        public ActionReRoute Clone() {
            return (ActionReRoute)CloneRFL();
        }

        public override SellenorReflection CloneRFL() {
            return new ActionReRoute(this);
        }

        private static SellenorReflection CreateRFL() {
            return new ActionReRoute();
        }
    #endregion Schema and Cloning

        /// <summary>
        /// Static handles that InitSchema assigns and the setters pass to SetChanged. Because the
        /// class derives from ActionBase.MemberSchema, the base handles can also be reached through
        /// this type.
        /// </summary>
        public class MemberSchema : ActionBase.MemberSchema {
            public static SellenorRFLSchemaElement AddRecipients { get; internal set; }
            public static SellenorRFLSchemaElement AddSender { get; internal set; }
            public static SellenorRFLSchemaElement RecipientList { get; internal set; }
        }
    }
}

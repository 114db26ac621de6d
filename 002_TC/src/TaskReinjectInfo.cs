/*
 * Carries six change-tracked values as an entity built on SellenorDBEntityTC: a data file, a
 * family name, an injection target kept as a long, a move flag, a recipients array and a sender. A
 * static reflection schema describes these members. ClassSchema or GetRFLClassSchema creates it
 * lazily, and InitSchema fills the MemberSchema elements that each property setter passes to
 * SetChanged. Instances come from the schema's factory CreateRFL, from the default constructor, or
 * from Clone, which goes through CloneRFL and the copy constructor.
 */
using System.Diagnostics;
using MelvoRa.Gemini;
using MelvoRa.Cymerel;
using TC;

namespace TC
{
    /// <summary>
    /// Reflection-enabled class for type "Task.Reinject.Info"
    /// </summary>

    public  class TaskReinjectInfo  : SellenorDBEntityTC

    {

        #region member variables

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string                    m_wstrDatafile;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string                    m_wstrFamilyName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long                    m_enuInjectTo;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool                    m_blnMove;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SellenorWStringArray                    m_warrRecipients;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string                    m_wstrSender;

        #endregion member variables

        #region Reflection definitions

        /// <summary>
        /// Shared by all instances of the class and null until InitSchema first runs.
        /// </summary>
        private static SellenorRFLSchema _schema;

        private static void InitSchema(bool ignoreInitialization)
        {
            // Creating the schema is kept apart from filling it. The object exists after any call,
            // but members are added only when ignoreInitialization is false, so a caller passing
            // true may get a schema with no members yet.
            if (_schema == null)
            {
                _schema = SellenorRFLSchema.Create(CreateRFL, "rein", "TaskReinjectInfo", "urn:schemas:group-ag:content-classes:taskreinjectinfo", "TaskReinjectInfo", typeof(TaskReinjectInfo).Namespace);
            }

            // Complete is set only after every element has been added. If a call throws before
            // that point, the next call with false runs the whole block again.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // The parent is set before the members are added. Passing false makes the base
                // SellenorDBEntityTC schema complete before this one is built on top of it.
                _schema.Parent = TC.SellenorDBEntityTC.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "rein";
                _schema.Tags["cppsetter"] = "true";
                // Init reflected class schema 'Task.Reinject.Info'
                MemberSchema.Datafile = _schema.AddSchemaElement(typeof(string), "Datafile");
                MemberSchema.FamilyName = _schema.AddSchemaElement(typeof(string), "FamilyName");
                MemberSchema.InjectTo = _schema.AddSchemaElement(typeof(long), "InjectTo");
                // The value stays a plain long on the entity, and this tag names the enum type the
                // schema associates with it. New entities start at 0.
                MemberSchema.InjectTo.Tags["gemini::enumtypename"] = "InjectionTarget";
                MemberSchema.Move = _schema.AddSchemaElement(typeof(bool), "Move");
                MemberSchema.Recipients = _schema.AddSchemaElement(typeof(SellenorWStringArray), "Recipients");
                MemberSchema.Sender = _schema.AddSchemaElement(typeof(string), "Sender");

                _schema.Complete = true;
            }
        }

        #endregion Reflection definitions

        #region public methods

        #region reflected member methods

        public string                    Datafile
        {
            get { return m_wstrDatafile; }
            set
            {
                // SetChanged receives the old field value before it is overwritten. With the two
                // lines swapped it would get the new value twice. MemberSchema.Datafile is null
                // until the schema has been initialised with ignoreInitialization false.
                SetChanged(MemberSchema.Datafile, m_wstrDatafile, value);
                m_wstrDatafile = value;
            }
        }

        public string                    FamilyName
        {
            get { return m_wstrFamilyName; }
            set
            {
                SetChanged(MemberSchema.FamilyName, m_wstrFamilyName, value);
                m_wstrFamilyName = value;
            }
        }

        public long                    InjectTo
        {
            get { return m_enuInjectTo; }
            set
            {
                SetChanged(MemberSchema.InjectTo, m_enuInjectTo, value);
                m_enuInjectTo = value;
            }
        }

        public bool                    Move
        {
            get { return m_blnMove; }
            set
            {
                SetChanged(MemberSchema.Move, m_blnMove, value);
                m_blnMove = value;
            }
        }

        public SellenorWStringArray                    Recipients
        {
            get { return m_warrRecipients; }
            set
            {
                SetChanged(MemberSchema.Recipients, m_warrRecipients, value);
                m_warrRecipients = value;
            }
        }

        public string                    Sender
        {
            get { return m_wstrSender; }
            set
            {
                SetChanged(MemberSchema.Sender, m_wstrSender, value);
                m_wstrSender = value;
            }
        }


        #endregion reflected member methods


        #region constructors

        /// <summary>
        /// Strings start empty and Recipients starts as SellenorWStringArray.Empty rather than null. A
        /// fresh entity therefore never returns null from these getters.
        /// </summary>
        public TaskReinjectInfo ()
        {
            m_wstrDatafile = "";
            m_wstrFamilyName = "";
            m_enuInjectTo = 0;
            m_blnMove = false;
            m_warrRecipients = SellenorWStringArray.Empty;
            m_wstrSender = "";
        }

        public TaskReinjectInfo (TaskReinjectInfo other)
            : base (other)
        {
            m_wstrDatafile = other.m_wstrDatafile;
            m_wstrFamilyName = other.m_wstrFamilyName;
            m_enuInjectTo = other.m_enuInjectTo;
            m_blnMove = other.m_blnMove;
            m_warrRecipients = other.m_warrRecipients;
            m_wstrSender = other.m_wstrSender;
        }

        #endregion constructors


        #endregion public methods

        #region Synchronous Reflection Methods

        static public SellenorRFLSchema ClassSchema
        {
            // This always asks for a fully built schema, so the first read of ClassSchema runs the
            // member setup in InitSchema.
            get { return GetRFLClassSchema(false); }
        }

        static public SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        public override SellenorRFLSchema Schema
        {
            // This returns the static field without calling InitSchema. It reflects whatever state
            // earlier static calls left the schema in.
            get { return _schema; }
        }

        /// <summary>
        /// The new modifier hides the base Clone so callers get the concrete type. The cast holds
        /// because CloneRFL below always builds a TaskReinjectInfo through the copy constructor.
        /// </summary>
        public new TaskReinjectInfo Clone()
        {
            return (TaskReinjectInfo)CloneRFL();
        }

        public override SellenorReflection CloneRFL()
        {
            return new TaskReinjectInfo(this);
        }

        /// <summary>
        /// This factory is handed to SellenorRFLSchema.Create so the schema can build empty instances of
        /// this class.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new TaskReinjectInfo();
        }

        #endregion Synchronous Reflection Methods

        #region Sub-classes

        /// <summary>
        /// Holds static handles for the six members. Each has an internal setter that is assigned
        /// only in InitSchema. Because this class inherits the base MemberSchema, the base class's
        /// elements can also be reached through it.
        /// </summary>
        public class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            public static SellenorRFLSchemaElement Datafile { get; internal set; }

            public static SellenorRFLSchemaElement FamilyName { get; internal set; }

            public static SellenorRFLSchemaElement InjectTo { get; internal set; }

            public static SellenorRFLSchemaElement Move { get; internal set; }

            public static SellenorRFLSchemaElement Recipients { get; internal set; }

            public static SellenorRFLSchemaElement Sender { get; internal set; }
        } // MemberSchema

        #endregion Sub-classes
    }
}

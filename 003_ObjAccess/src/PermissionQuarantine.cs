using MelvoRa.Cymerel;
using System.Diagnostics;
using System.IO;
using MelvoRa.Gemini;

namespace ObjAccess
{
    /// <summary>
    /// Record for quarantine actions: one access value each for delete, move to mailbox, release,
    /// request and resend, added to View from PermissionViewable.
    /// </summary>
    public class PermissionQuarantine : PermissionViewable
    {
        #region fields

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuDelete;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuPutToMailbox;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuRelease;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuRequest;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_enuResend;

        private static SellenorRFLSchema _schema;

        #endregion fields

        #region constructors

        /// <summary>
        /// Erzeugt eine Instanz der Schemadefinition. Nicht vom Sourcecode-Editor berühren.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            /* Die Schemadefinition ist nicht wiedereintrittsfähig und
             * bereits beim ersten Aufruf von ReflectiveObject.ClassSchema, so daß
             * noch keine align-Information verteilt werden kann.
             */
            if (_schema == null)
            {
                // Created once and reused; a later call only completes it. The class key here must
                // equal the "classkey" tag set below.
                _schema = SellenorRFLSchema.Create(CreateRFL, "prmquar", "PermissionQuarantine", "urn:schemas:group-ag:content-classes:permissionquarantine", "PermissionQuarantine", typeof(PermissionQuarantine).Namespace);
            }

            // Falls das Schema nicht fertig ist, ist InitSchema auf einem tiefer liegenden Level.
            // Für dieses Schema ist also nur das Laden der Subklassen der erste Schritt zu machen.
            if (ignoreInitialization || _schema.Complete)
                return;

            // Completes the PermissionViewable schema first, so the View element is registered
            // before these five are added.
            _schema.Parent = PermissionViewable.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "prmquar";


            // All five elements are added in one pass before Complete is set; a setter used before
            // this would pass a null schema element to SetChanged.
            MemberSchema.Delete = _schema.AddSchemaElement(typeof(long), nameof(Delete), 0L);
            // Each of the five values carries the same "Permissions" column tag and the same
            // "Access" enum type name; a new action should be tagged the same way.
            MemberSchema.Delete.Tags["sqlfield"] = "Permissions";
            MemberSchema.Delete.Tags["gemini::enumtypename"] = "Access";
            MemberSchema.PutToMailbox = _schema.AddSchemaElement(typeof(long), nameof(PutToMailbox), 0L);
            MemberSchema.PutToMailbox.Tags["sqlfield"] = "Permissions";
            MemberSchema.PutToMailbox.Tags["gemini::enumtypename"] = "Access";
            MemberSchema.Release = _schema.AddSchemaElement(typeof(long), nameof(Release), 0L);
            MemberSchema.Release.Tags["sqlfield"] = "Permissions";
            MemberSchema.Release.Tags["gemini::enumtypename"] = "Access";
            MemberSchema.Request = _schema.AddSchemaElement(typeof(long), nameof(Request), 0L);
            MemberSchema.Request.Tags["sqlfield"] = "Permissions";
            MemberSchema.Request.Tags["gemini::enumtypename"] = "Access";
            MemberSchema.Resend = _schema.AddSchemaElement(typeof(long), nameof(Resend), 0L);
            MemberSchema.Resend.Tags["sqlfield"] = "Permissions";
            MemberSchema.Resend.Tags["gemini::enumtypename"] = "Access";


            // Set last so a call that returns early on Complete never sees only part of the five
            // elements.
            _schema.Complete = true;


        }
        #endregion constructors


        #region properties

        //propertytyp#0 => standard
        public long Delete
        {
            get => m_enuDelete;
            set
            {
                // SetChanged takes the value before the assignment; the same order applies to each
                // of the five setters.
                SetChanged(PermissionQuarantine.MemberSchema.Delete, m_enuDelete, value);
                m_enuDelete = value;
            }

        }

        //propertytyp#0 => standard
        public long PutToMailbox
        {
            get => m_enuPutToMailbox;
            set
            {
                SetChanged(PermissionQuarantine.MemberSchema.PutToMailbox, m_enuPutToMailbox, value);
                m_enuPutToMailbox = value;
            }

        }

        //propertytyp#0 => standard
        public long Release
        {
            get => m_enuRelease;
            set
            {
                SetChanged(PermissionQuarantine.MemberSchema.Release, m_enuRelease, value);
                m_enuRelease = value;
            }

        }

        //propertytyp#0 => standard
        public long Request
        {
            get => m_enuRequest;
            set
            {
                SetChanged(PermissionQuarantine.MemberSchema.Request, m_enuRequest, value);
                m_enuRequest = value;
            }

        }

        //propertytyp#0 => standard
        public long Resend
        {
            get => m_enuResend;
            set
            {
                SetChanged(PermissionQuarantine.MemberSchema.Resend, m_enuResend, value);
                m_enuResend = value;
            }

        }

        #endregion properties

        #region methods

        /// <summary>
        /// Every action starts at 0, the same default registered with each schema element.
        /// </summary>
        public PermissionQuarantine() : base()
        {
            m_enuDelete = (long)0;
            m_enuPutToMailbox = (long)0;
            m_enuRelease = (long)0;
            m_enuRequest = (long)0;
            m_enuResend = (long)0;
        }
        //Copy
        public PermissionQuarantine(PermissionQuarantine other) : base(other)
        {

            // Copies all five fields directly without going through the setters, so the copy has
            // no recorded changes; a new action field has to be added here as well.
            m_enuDelete = other.m_enuDelete;
            m_enuPutToMailbox = other.m_enuPutToMailbox;
            m_enuRelease = other.m_enuRelease;
            m_enuRequest = other.m_enuRequest;
            m_enuResend = other.m_enuResend;
        }

        /// <summary>
        /// ReflectiveObject interface: <see cref="ReflectiveObject.ClassSchema"/>
        /// </summary>
        public static new SellenorRFLSchema ClassSchema
        {
            // Passes false, so reading the schema also finishes building it.
            get => GetRFLClassSchema(false);
        }
        /// <summary>
        /// ReflectiveObject interface: <see cref="ReflectiveObject.GetRFLClassSchema"/>
        /// </summary>
        /// <param name="ignoreInitialization">wird intern verwendet und soll auf false gesetzt werden</param>
        /// <returns></returns>
        public static new SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);

            return _schema;
        }

        // ReflectiveObject interface: dieser Code kann mit dem Datenklassendesigner in das Modell geladen werden
        public override SellenorRFLSchema Schema
        {
            get
            { return _schema; }
        }

        #region Copier functions
        // ReflectiveObject interface: dieser Code kann mit dem Datenklassendesigner in das Modell geladen werden
        /// <summary>
        /// Clone interface: Erzeuge eine Kopie diesen Objekts.
        /// </summary>
        public new PermissionQuarantine Clone()
        {
            // Safe to cast only while CloneRFL returns new PermissionQuarantine(this).
            return (PermissionQuarantine)CloneRFL();
        }

        // ReflectiveObject interface: dieser Code kann mit dem Datenklassendesigner in das Modell geladen werden
        /// <summary>
        /// ReflectiveObject interface: Erzeuge eine Kopie diesen Objekts.
        /// </summary>
        public override SellenorReflection CloneRFL()
        {
            // Relies on the copy constructor to copy both the base values and all five action
            // fields.
            return new PermissionQuarantine(this);
        }
        #endregion Copier functions

        private static SellenorReflection CreateRFL()
        {
            return new PermissionQuarantine();
        }


        #endregion methods

        //persistent_datafields;
        new public class MemberSchema : PermissionViewable.MemberSchema
        {
            public static SellenorRFLSchemaElement Delete { get; internal set; }
            public static SellenorRFLSchemaElement PutToMailbox { get; internal set; }
            public static SellenorRFLSchemaElement Release { get; internal set; }
            public static SellenorRFLSchemaElement Request { get; internal set; }
            public static SellenorRFLSchemaElement Resend { get; internal set; }
        }
    }
}

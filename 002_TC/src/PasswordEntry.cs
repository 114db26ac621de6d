namespace TC
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Resources;
    using MelvoRa.Cymerel;
    using MelvoRa.Gemini;

    /// <summary>
    /// Class for PwdMgrEntry model class
    /// </summary>
    public class PasswordEntry : SellenorDBEntityTC
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SellenorDateTime m_datCreationDate;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrEMailIdentifier;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private long m_lngFlags;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SellenorDateTime m_datLastRequested;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SellenorDateTime m_datLastUsed;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool m_blnObsolete;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrPassword;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrPwdMgrKey;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SellenorWStringArray m_warrRecipients;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SellenorWStringArray m_warrRequestHistory;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrSMSRecipient;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrSender;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string m_wstrSubject;

        private static SellenorRFLSchema _schema;

        private static void InitSchema(bool ignoreInitialization)
        {
            // The schema object is created once and then reused. A call with ignoreInitialization
            // set returns it still empty, so a static constructor can get a reference without
            // pulling in the parent schema or member elements.
            if (_schema == null)
                _schema = SellenorRFLSchema.Create((SellenorRFLSchema.GeminiFactory)CreateRFL, "pwdent", "PasswordEntry", "urn:schemas:group-ag:content-classes:passwordentry", "PasswordEntry", typeof(PasswordEntry).Namespace);
            // Once Complete is set, later calls skip the element setup, so the members are
            // registered only one time.
            if (ignoreInitialization || _schema.Complete)
                return;
            // The parent schema is resolved with full initialization before the members of this
            // class are added, so the base entity members come first in the chain.
            _schema.Parent = SellenorDBEntityTC.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "pwdent";
            // This tag names the database the class is stored in.
            _schema.Tags["dbbased"] = "passwordmgr";

            // Each member schema element is stored in its MemberSchema property as soon as it is
            // added, and the property setters pass these elements to SetChanged, so a member left
            // out here would give its setter a null schema element.
            MemberSchema.CreationDate = _schema.AddSchemaElement(typeof(SellenorDateTime), "CreationDate", 0);
            MemberSchema.EMailIdentifier = _schema.AddSchemaElement(typeof(string), "EMailIdentifier", 0);
            MemberSchema.EMailIdentifier.Tags["DBSize"] = "255";
            MemberSchema.Flags = _schema.AddSchemaElement(typeof(long), "Flags", 0);
            MemberSchema.LastRequested = _schema.AddSchemaElement(typeof(SellenorDateTime), "LastRequested", 0);
            MemberSchema.LastUsed = _schema.AddSchemaElement(typeof(SellenorDateTime), "LastUsed", 0);
            MemberSchema.Obsolete = _schema.AddSchemaElement(typeof(bool), "Obsolete", 0);
            MemberSchema.Password = _schema.AddSchemaElement(typeof(string), "Password", 0);
            MemberSchema.Password.Tags["DBSize"] = "255";
            // The Password tag asks the database layer to store this column encrypted; this is the
            // only member of the class that carries DBEncrypt.
            MemberSchema.Password.Tags["DBEncrypt"] = "true";
            MemberSchema.PwdMgrKey = _schema.AddSchemaElement(typeof(string), "PwdMgrKey", 0);
            MemberSchema.PwdMgrKey.Tags["DBSize"] = "255";
            MemberSchema.Recipients = _schema.AddSchemaElement(typeof(SellenorWStringArray), "Recipients", 0);
            MemberSchema.Recipients.Tags["DBSize"] = "255";
            MemberSchema.RequestHistory = _schema.AddSchemaElement(typeof(SellenorWStringArray), "RequestHistory", 0);
            // RequestHistory has a larger DBSize of 1024 than the other text members at 255. It is
            // shown as a multi-line field because it holds a list of entries.
            MemberSchema.RequestHistory.Tags["DBSize"] = "1024";
            MemberSchema.RequestHistory.Tags["EditHint"] = "MULTILINE";
            MemberSchema.SMSRecipient = _schema.AddSchemaElement(typeof(string), "SMSRecipient", 0);
            MemberSchema.SMSRecipient.Tags["DBSize"] = "255";
            MemberSchema.Sender = _schema.AddSchemaElement(typeof(string), "Sender", 0);
            MemberSchema.Sender.Tags["DBSize"] = "255";
            MemberSchema.Subject = _schema.AddSchemaElement(typeof(string), "Subject", 0);
            MemberSchema.Subject.Tags["DBSize"] = "255";
            // Only Subject is marked to have its 255 size limit enforced. The other sized members
            // carry DBSize alone.
            MemberSchema.Subject.Tags["DBSizeEnforce"] = "true";

            // Complete is set last, so a schema that failed partway through setup is rebuilt on
            // the next full call rather than being treated as finished.
            _schema.Complete = true;
        }

        /// <summary>
        /// Gets or sets the creation date
        /// </summary>
        public SellenorDateTime CreationDate
        {
            get { return m_datCreationDate; }
            set
            {
                SetChanged(MemberSchema.CreationDate, m_datCreationDate, value);
                m_datCreationDate = value;
            }
        }

        /// <summary>
        /// Gets or sets the e-mail identifier
        /// </summary>
        public string EMailIdentifier
        {
            get { return m_wstrEMailIdentifier; }
            set
            {
                SetChanged(MemberSchema.EMailIdentifier, m_wstrEMailIdentifier, value);
                m_wstrEMailIdentifier = value;
            }
        }

        /// <summary>
        /// Gets or sets the flags
        /// </summary>
        public long Flags
        {
            get { return m_lngFlags; }
            set
            {
                SetChanged(MemberSchema.Flags, m_lngFlags, value);
                m_lngFlags = value;
            }
        }

        /// <summary>
        /// Gets or sets the date of the last request
        /// </summary>
        public SellenorDateTime LastRequested
        {
            get { return m_datLastRequested; }
            set
            {
                SetChanged(MemberSchema.LastRequested, m_datLastRequested, value);
                m_datLastRequested = value;
            }
        }

        /// <summary>
        /// Gets or sets the date of the last use
        /// </summary>
        public SellenorDateTime LastUsed
        {
            get { return m_datLastUsed; }
            set
            {
                SetChanged(MemberSchema.LastUsed, m_datLastUsed, value);
                m_datLastUsed = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the entry is obsolete
        /// </summary>
        public bool Obsolete
        {
            get { return m_blnObsolete; }
            set
            {
                SetChanged(MemberSchema.Obsolete, m_blnObsolete, value);
                m_blnObsolete = value;
            }
        }

        /// <summary>
        /// Gets or sets the password
        /// </summary>
        public string Password
        {
            get { return m_wstrPassword; }
            set
            {
                SetChanged(MemberSchema.Password, m_wstrPassword, value);
                m_wstrPassword = value;
            }
        }

        /// <summary>
        /// Gets or sets the password manager key
        /// </summary>
        public string PwdMgrKey
        {
            get { return m_wstrPwdMgrKey; }
            set
            {
                SetChanged(MemberSchema.PwdMgrKey, m_wstrPwdMgrKey, value);
                m_wstrPwdMgrKey = value;
            }
        }

        /// <summary>
        /// Gets or sets the recipients
        /// </summary>
        public SellenorWStringArray Recipients
        {
            get { return m_warrRecipients; }
            set
            {
                SetChanged(MemberSchema.Recipients, m_warrRecipients, value);
                m_warrRecipients = value;
            }
        }

        /// <summary>
        /// Gets or sets the request history
        /// </summary>
        public SellenorWStringArray RequestHistory
        {
            get { return m_warrRequestHistory; }
            set
            {
                SetChanged(MemberSchema.RequestHistory, m_warrRequestHistory, value);
                m_warrRequestHistory = value;
            }
        }

        /// <summary>
        /// Gets or sets the SMS recipient
        /// </summary>
        public string SMSRecipient
        {
            get { return m_wstrSMSRecipient; }
            set
            {
                SetChanged(MemberSchema.SMSRecipient, m_wstrSMSRecipient, value);
                m_wstrSMSRecipient = value;
            }
        }

        /// <summary>
        /// Gets or sets the sender
        /// </summary>
        public string Sender
        {
            get { return m_wstrSender; }
            set
            {
                SetChanged(MemberSchema.Sender, m_wstrSender, value);
                m_wstrSender = value;
            }
        }

        /// <summary>
        /// Gets or sets the subject
        /// </summary>
        public string Subject
        {
            get { return m_wstrSubject; }
            set
            {
                SetChanged(MemberSchema.Subject, m_wstrSubject, value);
                m_wstrSubject = value;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PasswordEntry()
            : base()
        {
            // Dates start as SellenorDateTime.InvalidDateTime rather than a real date, so a new entry
            // counts as never created, requested or used until these are set.
            m_datCreationDate = SellenorDateTime.InvalidDateTime;
            m_wstrEMailIdentifier = "";
            m_lngFlags = 0;
            m_datLastRequested = SellenorDateTime.InvalidDateTime;
            m_datLastUsed = SellenorDateTime.InvalidDateTime;
            m_blnObsolete = false;
            m_wstrPassword = "";
            m_wstrPwdMgrKey = "";
            // The arrays start as SellenorWStringArray.Empty and the strings as "", so a new entry has
            // no null members.
            m_warrRecipients = SellenorWStringArray.Empty;
            m_warrRequestHistory = SellenorWStringArray.Empty;
            m_wstrSMSRecipient = "";
            m_wstrSender = "";
            m_wstrSubject = "";
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other"></param>
        public PasswordEntry(PasswordEntry other)
            : base(other)
        {
            m_datCreationDate = other.m_datCreationDate;
            m_wstrEMailIdentifier = other.m_wstrEMailIdentifier;
            m_lngFlags = other.m_lngFlags;
            m_datLastRequested = other.m_datLastRequested;
            m_datLastUsed = other.m_datLastUsed;
            m_blnObsolete = other.m_blnObsolete;
            m_wstrPassword = other.m_wstrPassword;
            m_wstrPwdMgrKey = other.m_wstrPwdMgrKey;
            // The arrays are assigned by reference here, so the clone and the source share the
            // same array objects.
            m_warrRecipients = other.m_warrRecipients;
            m_warrRequestHistory = other.m_warrRequestHistory;
            m_wstrSMSRecipient = other.m_wstrSMSRecipient;
            m_wstrSender = other.m_wstrSender;
            m_wstrSubject = other.m_wstrSubject;
        }

        /// <summary>
        /// Gets the schema of the class
        /// </summary>
        /// <remarks>This property must not be called from static constructors.</remarks>
        public static SellenorRFLSchema ClassSchema { get { return GetRFLClassSchema(false); } }

        /// <summary>
        /// Gets the schema of the class
        /// </summary>
        /// <param name="ignoreInitialization"></param>
        /// <remarks>This method is intended for use in static constructors only.</remarks>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            // The schema is initialized before it is returned, so callers receive a finished
            // schema unless they pass true.
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Gets the schema of the class
        /// </summary>
        public override SellenorRFLSchema Schema { get { return _schema; } }

        /// <summary>
        /// Clones the object instance
        /// </summary>
        /// <returns>A new object of type PasswordEntry</returns>
        public new PasswordEntry Clone()
        {
            // The cast cannot fail because CloneRFL below always builds a PasswordEntry through
            // the copy constructor.
            return (PasswordEntry)CloneRFL();
        }

        /// <summary>
        /// Clones the instance (overridable version of SellenorBaseReflection)
        /// </summary>
        /// <returns>A new object of type PasswordEntry</returns>
        public override SellenorReflection CloneRFL()
        {
            return new PasswordEntry(this);
        }

        /// <summary>
        /// Static creator method. This is needed for schema registry.
        /// </summary>
        /// <returns>A new SellenorBaseReflection object</returns>
        private static SellenorReflection CreateRFL()
        {
            // This factory is handed to SellenorRFLSchema.Create so the schema registry can build empty
            // instances of this class.
            return new PasswordEntry();
        }

        /// <summary>
        /// Member name constants
        /// </summary>
        public new class MemberSchema : SellenorDBEntityTC.MemberSchema
        {
            /// <summary>
            /// Gets the schema object for member CreationDate
            /// </summary>
            public static SellenorRFLSchemaElement CreationDate { get; internal set; }

            /// <summary>
            /// Gets the schema object for member EMailIdentifier
            /// </summary>
            public static SellenorRFLSchemaElement EMailIdentifier { get; internal set; }

            /// <summary>
            /// Gets the schema object for member Flags
            /// </summary>
            public static SellenorRFLSchemaElement Flags { get; internal set; }

            /// <summary>
            /// Gets the schema object for member LastRequested
            /// </summary>
            public static SellenorRFLSchemaElement LastRequested { get; internal set; }

            /// <summary>
            /// Gets the schema object for member LastUsed
            /// </summary>
            public static SellenorRFLSchemaElement LastUsed { get; internal set; }

            /// <summary>
            /// Gets the schema object for member Obsolete
            /// </summary>
            public static SellenorRFLSchemaElement Obsolete { get; internal set; }

            /// <summary>
            /// Gets the schema object for member Password
            /// </summary>
            public static SellenorRFLSchemaElement Password { get; internal set; }

            /// <summary>
            /// Gets the schema object for member PwdMgrKey
            /// </summary>
            public static SellenorRFLSchemaElement PwdMgrKey { get; internal set; }

            /// <summary>
            /// Gets the schema object for member Recipients
            /// </summary>
            public static SellenorRFLSchemaElement Recipients { get; internal set; }

            /// <summary>
            /// Gets the schema object for member RequestHistory
            /// </summary>
            public static SellenorRFLSchemaElement RequestHistory { get; internal set; }

            /// <summary>
            /// Gets the schema object for member SMSRecipient
            /// </summary>
            public static SellenorRFLSchemaElement SMSRecipient { get; internal set; }

            /// <summary>
            /// Gets the schema object for member Sender
            /// </summary>
            public static SellenorRFLSchemaElement Sender { get; internal set; }

            /// <summary>
            /// Gets the schema object for member Subject
            /// </summary>
            public static SellenorRFLSchemaElement Subject { get; internal set; }
        }
    }
}

/*
 * Defines the Absence database entity: scalar settings (active flag, display name, start and end
 * dates, time zone, priority and several enumeration values held as long), references to users,
 * notification templates and a policy, and the Rules and VIPs collections. Its static schema is
 * built lazily by InitSchema, which registers one schema element per property in MemberSchema.
 * Each property setter passes that element, the current value and the new value to SetChanged
 * before storing the new value. Single references are stored as object IDs and resolved through
 * Contexts in the object's DBContext. Rules and VIPs are not stored on the object; they are read
 * or maintained through Contexts using this object's ObjectID.
 */
using Clerk;
using System.Diagnostics;
using MelvoRa.Gemini;
using MelvoRa.Cymerel;

namespace Clerk
{
    /// <summary>
    /// All Absence objects share one static schema, reached through Schema. Instances come from the
    /// CreateRFL factory registered with that schema or from the two constructors below.
    /// </summary>
    public class Absence : SellenorDBEntityClerk
    {
        /// <summary>
        /// DebuggerBrowsableState.Never hides the backing fields in debugger windows, so only the
        /// properties are shown.
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool m_blnActive;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private string m_wstrDisplayName;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private SellenorDateTime m_datEndDate;
        /// <summary>
        /// The m_enu fields hold enumeration values as plain long. The enumeration type name is
        /// attached to their schema element as the gemini::enumtypename tag in InitSchema and is
        /// not checked in this class.
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private long m_enuForwardToDeputy;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool m_blnIsTemplate;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private long m_enuNotificationFrequency;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private long m_enuNotifySender;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private long m_lngPriority;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private SellenorDateTime m_datStartDate;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private string m_wstrTimezone;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private bool m_blnUseTime;
        /// <summary>
        /// The m_ref fields hold the object ID of the referenced entity rather than the entity
        /// itself, starting at the 0 set by the constructor.
        /// </summary>
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private long m_refAbsentee;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private long m_refDeputy;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private long m_refDeputyNotification;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private long m_refEffectivePolicy;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private long m_refSenderNotification;
        [DebuggerBrowsable( DebuggerBrowsableState.Never )]
        private long m_refSenderNotificationExternal;

        /// <summary>
        /// Shared by all instances and null until the first InitSchema call; the Schema property
        /// returns it without initializing it.
        /// </summary>
        private static SellenorRFLSchema _schema;

        /// <summary>
        /// Builds the schema in two stages. The first call creates the schema object, and a call
        /// with ignoreInitialization false adds the parent, tags and member elements once. With
        /// true only the first stage runs, so the caller may get a schema whose member elements
        /// have not been added yet.
        /// </summary>
        private static void InitSchema( bool ignoreInitialization )
        {
            if (_schema == null)
            {
                // Registers CreateRFL as the factory, with "abs" as the class key and "Absence" as
                // the class name.
                _schema = SellenorRFLSchema.Create( new SellenorRFLSchema.GeminiFactory( CreateRFL ), "abs", "Absence",
                    "urn:schemas:group-ag:content-classes:absence", "Absence", typeof (Absence).Namespace );
            }
            if (!ignoreInitialization)
            {
                // Complete is set only at the end of this block, so once it has run, later calls
                // with false skip it and each member element is registered once.
                if (!_schema.Complete)
                {
                    // Asked with false, so the parent SellenorDBEntityClerk schema is fully set up
                    // before this class links to it.
                    _schema.Parent = SellenorDBEntityClerk.GetRFLClassSchema(false);
                    _schema.Tags[ "classkey" ] = "abs";
                    // Each AddSchemaElement result is stored in the matching MemberSchema
                    // property. The setters below pass these elements to SetChanged, so the
                    // elements are null until this block has run.
                    MemberSchema.Active = _schema.AddSchemaElement(
                        typeof (bool), "Active", 0
                    );
                    MemberSchema.DisplayName = _schema.AddSchemaElement(
                        typeof (string), "DisplayName", 0
                    );
                    MemberSchema.EndDate = _schema.AddSchemaElement(
                        typeof (SellenorDateTime), "EndDate", 0
                    );
                    MemberSchema.ForwardToDeputy = _schema.AddSchemaElement(
                        typeof (long), "ForwardToDeputy", 0
                    );
                    // Tags the long field with the name of the enumeration its values belong to;
                    // NotificationFrequency and NotifySender get the same tag below with their own
                    // names.
                    MemberSchema.ForwardToDeputy.Tags[ "gemini::enumtypename" ] = "ForwardMode";
                    MemberSchema.IsTemplate = _schema.AddSchemaElement(
                        typeof (bool), "IsTemplate", 0
                    );
                    MemberSchema.NotificationFrequency = _schema.AddSchemaElement(
                        typeof (long), "NotificationFrequency", 0
                    );
                    MemberSchema.NotificationFrequency.Tags[ "gemini::enumtypename" ] = "NotificationMode";
                    MemberSchema.NotifySender = _schema.AddSchemaElement(
                        typeof (long), "NotifySender", 0
                    );
                    MemberSchema.NotifySender.Tags[ "gemini::enumtypename" ] = "SenderNotificationMode";
                    MemberSchema.Priority = _schema.AddSchemaElement(
                        typeof (long), "Priority", 0
                    );
                    MemberSchema.StartDate = _schema.AddSchemaElement(
                        typeof (SellenorDateTime), "StartDate", 0
                    );
                    MemberSchema.Timezone = _schema.AddSchemaElement(
                        typeof (string), "Timezone", 0
                    );
                    MemberSchema.UseTime = _schema.AddSchemaElement(
                        typeof (bool), "UseTime", 0
                    );
                    // A single reference to NotificationRecipientUser kept in the Absentee_RefID
                    // column. The opposite side on NotificationRecipientUser is named
                    // AbsencesAbsentee and tagged multi, since many absences can point at the same
                    // user.
                    MemberSchema.Absentee = _schema.AddRelationSchemaElement(
                        typeof (NotificationRecipientUser), "Absentee_RefID", NotificationRecipientUser.GetRFLClassSchema(true), "AbsencesAbsentee"
                    );
                    MemberSchema.Absentee.Tags[ "oppositereferencename" ] = "AbsencesAbsentee";
                    MemberSchema.Absentee.Tags[ "gemini::reftype" ] = "single";
                    MemberSchema.Absentee.Tags[ "gemini::reversereftype" ] = "multi";
                    // Deputy repeats the Absentee pattern against the same target class under the
                    // opposite name AbsencesDeputy. This lets one user be absentee in some
                    // absences and deputy in others.
                    MemberSchema.Deputy = _schema.AddRelationSchemaElement(
                        typeof (NotificationRecipientUser), "Deputy_RefID", NotificationRecipientUser.GetRFLClassSchema(true), "AbsencesDeputy"
                    );
                    MemberSchema.Deputy.Tags[ "oppositereferencename" ] = "AbsencesDeputy";
                    MemberSchema.Deputy.Tags[ "gemini::reftype" ] = "single";
                    MemberSchema.Deputy.Tags[ "gemini::reversereftype" ] = "multi";
                    // DeputyNotification and SenderNotification both use the opposite name
                    // Absences, but on different target classes (DeputyNotificationTpl and
                    // SenderNotificationTpl).
                    MemberSchema.DeputyNotification = _schema.AddRelationSchemaElement(
                        typeof (DeputyNotificationTpl), "DeputyNotification_RefID", DeputyNotificationTpl.GetRFLClassSchema(true), "Absences"
                    );
                    MemberSchema.DeputyNotification.Tags[ "oppositereferencename" ] = "Absences";
                    MemberSchema.DeputyNotification.Tags[ "gemini::reftype" ] = "single";
                    MemberSchema.DeputyNotification.Tags[ "gemini::reversereftype" ] = "multi";
                    // EffectivePolicy is the only single reference tagged as containment, and its
                    // reverse side is single. Each PolicyAbsence is therefore linked back through
                    // AbsenceEffective to at most one absence.
                    MemberSchema.EffectivePolicy = _schema.AddRelationSchemaElement(
                        typeof (PolicyAbsence), "EffectivePolicy_RefID", PolicyAbsence.GetRFLClassSchema(true), "AbsenceEffective"
                    );
                    MemberSchema.EffectivePolicy.Tags[ "oppositereferencename" ] = "AbsenceEffective";
                    MemberSchema.EffectivePolicy.Tags[ "gemini::containment" ] = "true";
                    MemberSchema.EffectivePolicy.Tags[ "gemini::reftype" ] = "single";
                    MemberSchema.EffectivePolicy.Tags[ "gemini::reversereftype" ] = "single";
                    // Rules has no column on Absence. It is a pure relation whose key lives in
                    // Rule's Absence member, which the Rules property queries by this object's
                    // ObjectID; it is tagged as containment, multi on this side and single on
                    // Rule.
                    MemberSchema.Rules = _schema.AddPureRelationElement(
                        "Rules", Rule.GetRFLClassSchema(true), "Absence", string.Empty
                    );
                    MemberSchema.Rules.Tags[ "oppositereferencename" ] = "Absence";
                    MemberSchema.Rules.Tags[ "gemini::containment" ] = "true";
                    MemberSchema.Rules.Tags[ "gemini::reftype" ] = "multi";
                    MemberSchema.Rules.Tags[ "gemini::reversereftype" ] = "single";
                    MemberSchema.SenderNotification = _schema.AddRelationSchemaElement(
                        typeof (SenderNotificationTpl), "SenderNotification_RefID", SenderNotificationTpl.GetRFLClassSchema(true), "Absences"
                    );
                    MemberSchema.SenderNotification.Tags[ "oppositereferencename" ] = "Absences";
                    MemberSchema.SenderNotification.Tags[ "gemini::reftype" ] = "single";
                    MemberSchema.SenderNotification.Tags[ "gemini::reversereftype" ] = "multi";
                    // The external sender notification uses the same template class as
                    // SenderNotification but its own column and the opposite name
                    // AbsencesExternal, so the two links can point at different templates.
                    MemberSchema.SenderNotificationExternal = _schema.AddRelationSchemaElement(
                        typeof (SenderNotificationTpl), "SenderNotificationExternal_RefID", SenderNotificationTpl.GetRFLClassSchema(true), "AbsencesExternal"
                    );
                    MemberSchema.SenderNotificationExternal.Tags[ "oppositereferencename" ] = "AbsencesExternal";
                    MemberSchema.SenderNotificationExternal.Tags[ "gemini::reftype" ] = "single";
                    MemberSchema.SenderNotificationExternal.Tags[ "gemini::reversereftype" ] = "multi";
                    // VIPs is a many-to-many relation kept in the MN_Absence_AbsencesVIP link
                    // class. That class's MN_Absence member holds this absence's ID and
                    // MN_NotificationRecipientUser holds the user's ID.
                    MemberSchema.VIPs = _schema.AddPureRelationElement(
                        "VIPs", MN_Absence_AbsencesVIP.GetRFLClassSchema(true), "MN_Absence", "MN_NotificationRecipientUser"
                    );
                    MemberSchema.VIPs.Tags[ "oppositereferencename" ] = "AbsencesVIP";
                    MemberSchema.VIPs.Tags[ "gemini::reftype" ] = "multi";
                    MemberSchema.VIPs.Tags[ "gemini::reversereftype" ] = "mn";
                    // Marks the schema finished; from here on every InitSchema call skips member
                    // registration.
                    _schema.Complete = true;
                }
            }
        }

        public bool Active
        {
            get
            {
                return this.m_blnActive;
            }
            // SetChanged is called before the field is overwritten, so it receives the value being
            // replaced. For example, setting Active from false to true passes
            // (MemberSchema.Active, false, true) and then stores true. Every setter in this class
            // follows this order.
            set
            {
                SetChanged( MemberSchema.Active, m_blnActive, value );
                m_blnActive = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return this.m_wstrDisplayName;
            }
            set
            {
                SetChanged( MemberSchema.DisplayName, m_wstrDisplayName, value );
                m_wstrDisplayName = value;
            }
        }

        public SellenorDateTime EndDate
        {
            get
            {
                return this.m_datEndDate;
            }
            set
            {
                SetChanged( MemberSchema.EndDate, m_datEndDate, value );
                m_datEndDate = value;
            }
        }

        /// <summary>
        /// Any long is accepted and stored; the ForwardMode tag on the schema element is not
        /// consulted here.
        /// </summary>
        public long ForwardToDeputy
        {
            get
            {
                return this.m_enuForwardToDeputy;
            }
            set
            {
                SetChanged( MemberSchema.ForwardToDeputy, m_enuForwardToDeputy, value );
                m_enuForwardToDeputy = value;
            }
        }

        public bool IsTemplate
        {
            get
            {
                return this.m_blnIsTemplate;
            }
            set
            {
                SetChanged( MemberSchema.IsTemplate, m_blnIsTemplate, value );
                m_blnIsTemplate = value;
            }
        }

        public long NotificationFrequency
        {
            get
            {
                return this.m_enuNotificationFrequency;
            }
            set
            {
                SetChanged( MemberSchema.NotificationFrequency, m_enuNotificationFrequency, value );
                m_enuNotificationFrequency = value;
            }
        }

        public long NotifySender
        {
            get
            {
                return this.m_enuNotifySender;
            }
            set
            {
                SetChanged( MemberSchema.NotifySender, m_enuNotifySender, value );
                m_enuNotifySender = value;
            }
        }

        public long Priority
        {
            get
            {
                return this.m_lngPriority;
            }
            set
            {
                SetChanged( MemberSchema.Priority, m_lngPriority, value );
                m_lngPriority = value;
            }
        }

        public SellenorDateTime StartDate
        {
            get
            {
                return this.m_datStartDate;
            }
            set
            {
                SetChanged( MemberSchema.StartDate, m_datStartDate, value );
                m_datStartDate = value;
            }
        }

        public string Timezone
        {
            get
            {
                return this.m_wstrTimezone;
            }
            set
            {
                SetChanged( MemberSchema.Timezone, m_wstrTimezone, value );
                m_wstrTimezone = value;
            }
        }

        public bool UseTime
        {
            get
            {
                return this.m_blnUseTime;
            }
            set
            {
                SetChanged( MemberSchema.UseTime, m_blnUseTime, value );
                m_blnUseTime = value;
            }
        }

        public NotificationRecipientUser Absentee
        {
            get
            {
                // Resolves the stored ID to an instance in this object's DBContext on every read;
                // no resolved object is kept on the Absence.
                return Contexts.GetInstance<NotificationRecipientUser>(this.DBContext, m_refAbsentee);
            }
            set
            {
                // The setter reduces the given object to its ID through Contexts.GetObjectID, so
                // SetChanged sees IDs on both sides, not objects.
                var value_id = Contexts.GetObjectID(value);
                SetChanged( MemberSchema.Absentee, m_refAbsentee, value_id );
                m_refAbsentee = value_id;
            }
        }

        /// <summary>
        /// Absentee_RefID reads and writes the same m_refAbsentee field as Absentee and reports
        /// changes under the same MemberSchema.Absentee element. Setting it to 42 makes the next
        /// Absentee read resolve ID 42. Deputy, DeputyNotification, EffectivePolicy and both sender
        /// notifications follow the same object and RefID pairing.
        /// </summary>
        public long Absentee_RefID
        {
            get
            {
                return this.m_refAbsentee;
            }
            set
            {
                SetChanged( MemberSchema.Absentee, m_refAbsentee, value );
                m_refAbsentee = value;
            }
        }

        public NotificationRecipientUser Deputy
        {
            get
            {
                return Contexts.GetInstance<NotificationRecipientUser>(this.DBContext, m_refDeputy);
            }
            set
            {
                var value_id = Contexts.GetObjectID(value);
                SetChanged( MemberSchema.Deputy, m_refDeputy, value_id );
                m_refDeputy = value_id;
            }
        }

        public long Deputy_RefID
        {
            get
            {
                return this.m_refDeputy;
            }
            set
            {
                SetChanged( MemberSchema.Deputy, m_refDeputy, value );
                m_refDeputy = value;
            }
        }

        public DeputyNotificationTpl DeputyNotification
        {
            get
            {
                return Contexts.GetInstance<DeputyNotificationTpl>(this.DBContext, m_refDeputyNotification);
            }
            set
            {
                var value_id = Contexts.GetObjectID(value);
                SetChanged( MemberSchema.DeputyNotification, m_refDeputyNotification, value_id );
                m_refDeputyNotification = value_id;
            }
        }

        public long DeputyNotification_RefID
        {
            get
            {
                return this.m_refDeputyNotification;
            }
            set
            {
                SetChanged( MemberSchema.DeputyNotification, m_refDeputyNotification, value );
                m_refDeputyNotification = value;
            }
        }

        public PolicyAbsence EffectivePolicy
        {
            get
            {
                return Contexts.GetInstance<PolicyAbsence>(this.DBContext, m_refEffectivePolicy);
            }
            set
            {
                var value_id = Contexts.GetObjectID(value);
                SetChanged( MemberSchema.EffectivePolicy, m_refEffectivePolicy, value_id );
                m_refEffectivePolicy = value_id;
            }
        }

        public long EffectivePolicy_RefID
        {
            get
            {
                return this.m_refEffectivePolicy;
            }
            set
            {
                SetChanged( MemberSchema.EffectivePolicy, m_refEffectivePolicy, value );
                m_refEffectivePolicy = value;
            }
        }

        public SellenorDBCollection<Rule> Rules
        {
            get
            {
                // Loads each Rule whose Absence member equals this object's ObjectID; the list
                // comes from the context, not from a field on Absence.
                return Contexts.GetInstances<Rule>(this.DBContext, Rule.MemberSchema.Absence, this.ObjectID);
            }
            set
            {
                // Set mode hands the whole collection to Contexts.MaintainInstances for this
                // absence. RulesAdd and RulesRemove pass only the given rules, with Add or Remove
                // mode.
                Contexts.MaintainInstances<Rule>(this.DBContext, value, Rule.GetRFLClassSchema(true), Rule.MemberSchema.Absence, this.ObjectID, Contexts.MaintenanceMode.Set);
            }
        }

        public void RulesAdd(SellenorDBCollection<Rule> others)
        {
           Contexts.MaintainInstances<Rule>(this.DBContext, others, Rule.GetRFLClassSchema(true), Rule.MemberSchema.Absence, this.ObjectID, Contexts.MaintenanceMode.Add);
        }

        public void RulesRemove(SellenorDBCollection<Rule> others)
        {
            Contexts.MaintainInstances<Rule>(this.DBContext, others, Rule.GetRFLClassSchema(true), Rule.MemberSchema.Absence, this.ObjectID, Contexts.MaintenanceMode.Remove);
        }

        public SenderNotificationTpl SenderNotification
        {
            get
            {
                return Contexts.GetInstance<SenderNotificationTpl>(this.DBContext, m_refSenderNotification);
            }
            set
            {
                var value_id = Contexts.GetObjectID(value);
                SetChanged( MemberSchema.SenderNotification, m_refSenderNotification, value_id );
                m_refSenderNotification = value_id;
            }
        }

        public long SenderNotification_RefID
        {
            get
            {
                return this.m_refSenderNotification;
            }
            set
            {
                SetChanged( MemberSchema.SenderNotification, m_refSenderNotification, value );
                m_refSenderNotification = value;
            }
        }

        public SenderNotificationTpl SenderNotificationExternal
        {
            get
            {
                return Contexts.GetInstance<SenderNotificationTpl>(this.DBContext, m_refSenderNotificationExternal);
            }
            set
            {
                var value_id = Contexts.GetObjectID(value);
                SetChanged( MemberSchema.SenderNotificationExternal, m_refSenderNotificationExternal, value_id );
                m_refSenderNotificationExternal = value_id;
            }
        }

        public long SenderNotificationExternal_RefID
        {
            get
            {
                return this.m_refSenderNotificationExternal;
            }
            set
            {
                SetChanged( MemberSchema.SenderNotificationExternal, m_refSenderNotificationExternal, value );
                m_refSenderNotificationExternal = value;
            }
        }

        public SellenorDBCollection<NotificationRecipientUser> VIPs
        {
            get
            {
                // Reads the users linked through MN_Absence_AbsencesVIP rows whose MN_Absence
                // member equals this ObjectID, taking each user from the
                // MN_NotificationRecipientUser member.
                return Contexts.GetInstancesMN<NotificationRecipientUser, MN_Absence_AbsencesVIP>(
                    this.DBContext, MN_Absence_AbsencesVIP.GetRFLClassSchema(true), MN_Absence_AbsencesVIP.MemberSchema.MN_Absence, this.ObjectID, MN_Absence_AbsencesVIP.MemberSchema.MN_NotificationRecipientUser);
            }
            set
            {
                // Maintains the VIP links through MaintainInstancesMN in Set mode. VIPsAdd and
                // VIPsRemove use the same link members with Add and Remove mode.
                Contexts.MaintainInstancesMN<NotificationRecipientUser>(this.DBContext, value,
                    MN_Absence_AbsencesVIP.GetRFLClassSchema(true), MN_Absence_AbsencesVIP.MemberSchema.MN_Absence, this.ObjectID, MN_Absence_AbsencesVIP.MemberSchema.MN_NotificationRecipientUser, Contexts.MaintenanceMode.Set);
            }
        }

        public void VIPsAdd(SellenorDBCollection<NotificationRecipientUser> others)
        {
            Contexts.MaintainInstancesMN<NotificationRecipientUser>(this.DBContext, others,
                MN_Absence_AbsencesVIP.GetRFLClassSchema( true ), MN_Absence_AbsencesVIP.MemberSchema.MN_Absence, this.ObjectID, MN_Absence_AbsencesVIP.MemberSchema.MN_NotificationRecipientUser, Contexts.MaintenanceMode.Add);
        }

        public void VIPsRemove(SellenorDBCollection<NotificationRecipientUser> others)
        {
            Contexts.MaintainInstancesMN<NotificationRecipientUser>(this.DBContext, others,
                MN_Absence_AbsencesVIP.GetRFLClassSchema( true ), MN_Absence_AbsencesVIP.MemberSchema.MN_Absence, this.ObjectID, MN_Absence_AbsencesVIP.MemberSchema.MN_NotificationRecipientUser, Contexts.MaintenanceMode.Remove);
        }

        /// <summary>
        /// Dates start as SellenorDateTime.InvalidDateTime and references as ID 0.
        /// </summary>
        public Absence()
        {
            // Strings start empty rather than null, flags false, and the enumeration and priority
            // fields 0.
            this.m_blnActive = false;
            this.m_wstrDisplayName = @"";
            this.m_datEndDate = SellenorDateTime.InvalidDateTime;
            this.m_enuForwardToDeputy = 0;
            this.m_blnIsTemplate = false;
            this.m_enuNotificationFrequency = 0;
            this.m_enuNotifySender = 0;
            this.m_lngPriority = 0;
            this.m_datStartDate = SellenorDateTime.InvalidDateTime;
            this.m_wstrTimezone = @"";
            this.m_blnUseTime = false;
            this.m_refAbsentee = 0;
            this.m_refDeputy = 0;
            this.m_refDeputyNotification = 0;
            this.m_refEffectivePolicy = 0;
            this.m_refSenderNotification = 0;
            this.m_refSenderNotificationExternal = 0;
        }

        /// <summary>
        /// Copies the eleven scalar fields after the base copy. The six reference ID fields are not
        /// assigned here, so they hold 0 in the new object. Rules and VIPs are not fields and are
        /// not copied.
        /// </summary>
        public Absence( Absence other ) : base( other )
        {
            this.m_blnActive = other.m_blnActive;
            this.m_wstrDisplayName = other.m_wstrDisplayName;
            this.m_datEndDate = other.m_datEndDate;
            this.m_enuForwardToDeputy = other.m_enuForwardToDeputy;
            this.m_blnIsTemplate = other.m_blnIsTemplate;
            this.m_enuNotificationFrequency = other.m_enuNotificationFrequency;
            this.m_enuNotifySender = other.m_enuNotifySender;
            this.m_lngPriority = other.m_lngPriority;
            this.m_datStartDate = other.m_datStartDate;
            this.m_wstrTimezone = other.m_wstrTimezone;
            this.m_blnUseTime = other.m_blnUseTime;
        }

        // <summary>
        // Gets the RFL class schema.
        // </summary>
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                // Passes false, so reading ClassSchema completes the full member setup before
                // returning.
                return GetRFLClassSchema( false );
            }
        }

        // <summary>
        // Gets the RFL class schema.
        // </summary>
        // <param name="ignoreInitialization">True if initialization must be ignored, false if not.</param>
        // <returns>The schema.</returns>
        public static SellenorRFLSchema GetRFLClassSchema( bool ignoreInitialization )
        {
            // Always runs InitSchema first, so with false the returned schema has all member
            // elements; with true it may not.
            InitSchema( ignoreInitialization );
            return _schema;
        }

        // <summary>
        // Gets the RFL schema.
        // </summary>
        public override SellenorRFLSchema Schema
        {
            get
            {
                // Returns the shared field without calling InitSchema.
                return _schema;
            }
        }

        public Absence Clone()
        {
            // The cast holds because CloneRFL below returns a new Absence built by the copy
            // constructor. Clone therefore follows that constructor's copy rules.
            return (Absence)this.CloneRFL();
        }

        // <summary>
        // Makes a deep copy of this object.
        // </summary>
        // <returns>A copy of this obejct evaluated by reflection.</returns>
        public override SellenorReflection CloneRFL()
        {
            return new Absence( this );
        }

        /// <summary>
        /// Registered as the schema's factory in InitSchema; produces an Absence with the
        /// constructor defaults.
        /// </summary>
        private static SellenorReflection CreateRFL()
        {
            return new Absence();
        }

        /// <summary>
        /// Hides the base MemberSchema class with new, so Absence.MemberSchema also reaches the
        /// inherited static elements. The properties declared here are assigned only inside
        /// InitSchema and are null until it completes.
        /// </summary>
        public new class MemberSchema : SellenorDBEntityClerk.MemberSchema
        {
            public static SellenorRFLSchemaElement Active
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement DisplayName
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement EndDate
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement ForwardToDeputy
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement IsTemplate
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement NotificationFrequency
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement NotifySender
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement Priority
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement StartDate
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement Timezone
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement UseTime
            {
                get; internal set;
            }
            /// <summary>
            /// Absentee through VIPs are relation elements, assigned from AddRelationSchemaElement
            /// or AddPureRelationElement rather than AddSchemaElement.
            /// </summary>
            public static SellenorRFLSchemaElement Absentee
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement Deputy
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement DeputyNotification
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement EffectivePolicy
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement Rules
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement SenderNotification
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement SenderNotificationExternal
            {
                get; internal set;
            }
            public static SellenorRFLSchemaElement VIPs
            {
                get; internal set;
            }
        }
    }
}

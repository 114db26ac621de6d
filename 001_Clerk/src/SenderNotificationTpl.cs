/*
 * Defines the SenderNotificationTpl entity, a NotificationTpl subtype with one stored flag and
 * four collections of absences that point at it. The collections keep no data in this object. Each
 * getter asks the context for Absence or AbsenceOneTime instances whose reference member equals
 * this ObjectID, and each setter, Add or Remove method passes a collection and a MaintenanceMode
 * to Contexts.MaintainInstances for the same member. The schema is built lazily in the same two
 * stages as Rule's, and the four relations are added as pure relation elements whose opposite side
 * is a reference member on the absence classes.
 */
namespace Clerk
{
    // SenderNotificationTpl object modules
    public class SenderNotificationTpl : Clerk.NotificationTpl
    {
        // members
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnAlsoForRetroactive;

        // schema
        private static MelvoRa.Gemini.SellenorRFLSchema _schema;

        /// <summary>
        /// True only makes sure the schema object with class key sndntt exists. False also adds the
        /// elements, once, until Complete is set.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(new MelvoRa.Gemini.SellenorRFLSchema.GeminiFactory(CreateRFL), "sndntt", "SenderNotificationTpl", "urn:schemas:group-ag:content-classes:sendernotificationtpl", "SenderNotificationTpl", typeof(SenderNotificationTpl).Namespace);
            }

            if (!ignoreInitialization && !_schema.Complete)
            {
                // The parent is NotificationTpl's schema, completed first, which matches the class
                // hierarchy rather than the entity base directly.
                _schema.Parent = Clerk.NotificationTpl.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "sndntt";

                // schema elements
                MemberSchema.AlsoForRetroactive = _schema.AddSchemaElement(typeof(bool), "AlsoForRetroactive", 0);

                // AddPureRelationElement records only the link. The reverse name
                // SenderNotification is the member on Absence that holds the reference, and the
                // accessors below go through Clerk.Absence.MemberSchema.SenderNotification.
                // Reftype multi with reverse single means many absences per template and one
                // template per absence on this member.
                MemberSchema.Absences = _schema.AddPureRelationElement("Absences", Clerk.Absence.GetRFLClassSchema(true), "SenderNotification", string.Empty);
                MemberSchema.Absences.Tags["gemini::generated"] = "true";
                MemberSchema.Absences.Tags["gemini::reftype"] = "multi";
                MemberSchema.Absences.Tags["gemini::reversereftype"] = "single";

                // This is the external variant, paired with Absence's SenderNotificationExternal
                // member.
                MemberSchema.AbsencesExternal = _schema.AddPureRelationElement("AbsencesExternal", Clerk.Absence.GetRFLClassSchema(true), "SenderNotificationExternal", string.Empty);
                MemberSchema.AbsencesExternal.Tags["gemini::generated"] = "true";
                MemberSchema.AbsencesExternal.Tags["gemini::reftype"] = "multi";
                MemberSchema.AbsencesExternal.Tags["gemini::reversereftype"] = "single";

                // The retro relations target AbsenceOneTime rather than Absence, so these two
                // collections hold only one-time absences.
                MemberSchema.AbsencesRetro = _schema.AddPureRelationElement("AbsencesRetro", Clerk.AbsenceOneTime.GetRFLClassSchema(true), "SenderNotificationRetro", string.Empty);
                MemberSchema.AbsencesRetro.Tags["gemini::generated"] = "true";
                MemberSchema.AbsencesRetro.Tags["gemini::reftype"] = "multi";
                MemberSchema.AbsencesRetro.Tags["gemini::reversereftype"] = "single";

                // The element is named AbsencesRetroExt, but its reverse member is
                // SenderNotificationRetroExternal. A rename must match the member used in the
                // getter, the setter and the Add and Remove calls.
                MemberSchema.AbsencesRetroExt = _schema.AddPureRelationElement("AbsencesRetroExt", Clerk.AbsenceOneTime.GetRFLClassSchema(true), "SenderNotificationRetroExternal", string.Empty);
                MemberSchema.AbsencesRetroExt.Tags["gemini::generated"] = "true";
                MemberSchema.AbsencesRetroExt.Tags["gemini::reftype"] = "multi";
                MemberSchema.AbsencesRetroExt.Tags["gemini::reversereftype"] = "single";

                // all defined
                _schema.Complete = true;
            }
        }

        /// <summary>
        /// Derives from NotificationTpl's MemberSchema, so the base handles are reachable through
        /// this name too. The accessors query through the absence classes' member handles, not
        /// these.
        /// </summary>
        public class MemberSchema : Clerk.NotificationTpl.MemberSchema
        {
            public static MelvoRa.Gemini.SellenorRFLSchemaElement AlsoForRetroactive { get; internal set; }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement Absences { get; internal set; }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement AbsencesExternal { get; internal set; }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement AbsencesRetro { get; internal set; }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement AbsencesRetroExt { get; internal set; }
        }

        public bool AlsoForRetroactive
        {
            get { return m_blnAlsoForRetroactive; }
            set
            {
                // SetChanged gets the old value before the field is overwritten, the same order as
                // in Rule.
                SetChanged(MemberSchema.AlsoForRetroactive, m_blnAlsoForRetroactive, value);
                m_blnAlsoForRetroactive = value;
            }
        }

        public MelvoRa.Gemini.SellenorDBCollection<Clerk.Absence> Absences
        {
            // Each read calls GetInstances again for absences whose SenderNotification reference
            // equals this ObjectID; nothing is cached in this object.
            get { return MelvoRa.Gemini.Contexts.GetInstances<Clerk.Absence>(DBContext, Clerk.Absence.MemberSchema.SenderNotification, ObjectID); }
            // Assigning passes the whole collection with MaintenanceMode.Set. AbsencesAdd and
            // AbsencesRemove pass only the given items with Add or Remove, and all three work on
            // Absence's SenderNotification member keyed by ObjectID.
            set { MelvoRa.Gemini.Contexts.MaintainInstances(DBContext, value, Clerk.Absence.GetRFLClassSchema(true), Clerk.Absence.MemberSchema.SenderNotification, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set); }
        }

        public void AbsencesAdd(MelvoRa.Gemini.SellenorDBCollection<Clerk.Absence> others)
        {
            // Absence's schema is fetched with true, which does not ask for its elements to be
            // built; the member handle comes from Absence.MemberSchema.
            MelvoRa.Gemini.Contexts.MaintainInstances(DBContext, others, Clerk.Absence.GetRFLClassSchema(true), Clerk.Absence.MemberSchema.SenderNotification, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
        }

        public void AbsencesRemove(MelvoRa.Gemini.SellenorDBCollection<Clerk.Absence> others)
        {
            MelvoRa.Gemini.Contexts.MaintainInstances(DBContext, others, Clerk.Absence.GetRFLClassSchema(true), Clerk.Absence.MemberSchema.SenderNotification, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
        }

        public MelvoRa.Gemini.SellenorDBCollection<Clerk.Absence> AbsencesExternal
        {
            // Follows the same pattern as Absences but over SenderNotificationExternal, a separate
            // member, so an absence's link here is independent of its plain SenderNotification
            // link.
            get { return MelvoRa.Gemini.Contexts.GetInstances<Clerk.Absence>(DBContext, Clerk.Absence.MemberSchema.SenderNotificationExternal, ObjectID); }
            set { MelvoRa.Gemini.Contexts.MaintainInstances(DBContext, value, Clerk.Absence.GetRFLClassSchema(true), Clerk.Absence.MemberSchema.SenderNotificationExternal, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set); }
        }

        public void AbsencesExternalAdd(MelvoRa.Gemini.SellenorDBCollection<Clerk.Absence> others)
        {
            MelvoRa.Gemini.Contexts.MaintainInstances(DBContext, others, Clerk.Absence.GetRFLClassSchema(true), Clerk.Absence.MemberSchema.SenderNotificationExternal, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
        }

        public void AbsencesExternalRemove(MelvoRa.Gemini.SellenorDBCollection<Clerk.Absence> others)
        {
            MelvoRa.Gemini.Contexts.MaintainInstances(DBContext, others, Clerk.Absence.GetRFLClassSchema(true), Clerk.Absence.MemberSchema.SenderNotificationExternal, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
        }

        public MelvoRa.Gemini.SellenorDBCollection<Clerk.AbsenceOneTime> AbsencesRetro
        {
            // Typed as AbsenceOneTime and keyed on that class's SenderNotificationRetro member.
            get { return MelvoRa.Gemini.Contexts.GetInstances<Clerk.AbsenceOneTime>(DBContext, Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetro, ObjectID); }
            set { MelvoRa.Gemini.Contexts.MaintainInstances(DBContext, value, Clerk.AbsenceOneTime.GetRFLClassSchema(true), Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetro, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set); }
        }

        public void AbsencesRetroAdd(MelvoRa.Gemini.SellenorDBCollection<Clerk.AbsenceOneTime> others)
        {
            MelvoRa.Gemini.Contexts.MaintainInstances(DBContext, others, Clerk.AbsenceOneTime.GetRFLClassSchema(true), Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetro, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
        }

        public void AbsencesRetroRemove(MelvoRa.Gemini.SellenorDBCollection<Clerk.AbsenceOneTime> others)
        {
            MelvoRa.Gemini.Contexts.MaintainInstances(DBContext, others, Clerk.AbsenceOneTime.GetRFLClassSchema(true), Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetro, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
        }

        public MelvoRa.Gemini.SellenorDBCollection<Clerk.AbsenceOneTime> AbsencesRetroExt
        {
            // Keyed on SenderNotificationRetroExternal, the member that the AbsencesRetroExt
            // element names as its reverse.
            get { return MelvoRa.Gemini.Contexts.GetInstances<Clerk.AbsenceOneTime>(DBContext, Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal, ObjectID); }
            set { MelvoRa.Gemini.Contexts.MaintainInstances(DBContext, value, Clerk.AbsenceOneTime.GetRFLClassSchema(true), Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set); }
        }

        public void AbsencesRetroExtAdd(MelvoRa.Gemini.SellenorDBCollection<Clerk.AbsenceOneTime> others)
        {
            MelvoRa.Gemini.Contexts.MaintainInstances(DBContext, others, Clerk.AbsenceOneTime.GetRFLClassSchema(true), Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
        }

        public void AbsencesRetroExtRemove(MelvoRa.Gemini.SellenorDBCollection<Clerk.AbsenceOneTime> others)
        {
            MelvoRa.Gemini.Contexts.MaintainInstances(DBContext, others, Clerk.AbsenceOneTime.GetRFLClassSchema(true), Clerk.AbsenceOneTime.MemberSchema.SenderNotificationRetroExternal, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
        }

        // constructors
        public SenderNotificationTpl()
            : base()
        {
            // init simple properties
            m_blnAlsoForRetroactive = false;
        }

        /// <summary>
        /// Copies only the flag field; the four collections have no fields in this class, so
        /// nothing for them is copied here.
        /// </summary>
        public SenderNotificationTpl(SenderNotificationTpl other)
            : base(other)
        {
            // copy other's properties
            m_blnAlsoForRetroactive = other.m_blnAlsoForRetroactive;
        }

        public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema
        {
            // Asks for the fully initialised schema, so the first access adds the flag and the
            // four relation elements.
            get { return GetRFLClassSchema(false); }
        }

        public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        public override MelvoRa.Gemini.SellenorRFLSchema Schema
        {
            // Returns the static field without running InitSchema, so it is null if no schema
            // request has happened yet.
            get { return _schema; }
        }

        public new SenderNotificationTpl Clone()
        {
            // Typed Clone; the cast holds because CloneRFL here builds a SenderNotificationTpl
            // through the copy constructor.
            return (SenderNotificationTpl)this.CloneRFL();
        }

        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
            return new SenderNotificationTpl(this);
        }

        // factory method.
        private static MelvoRa.Gemini.SellenorReflection CreateRFL()
        {
            // This is the GeminiFactory given to Create, so the schema can build new templates
            // with AlsoForRetroactive set to false.
            return new Clerk.SenderNotificationTpl();
        }
    }
}

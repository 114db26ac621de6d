namespace TC
{
    using MelvoRa.Gemini;

    using MelvoRa.Gemini.ToolConfiguration;

    /// <summary>
    /// Implementation of <see cref="AccessPermission"/> for management of einzelnen mails.
    /// </summary>
    public class AccessPersonal : AccessPermission
    {
        private static SellenorRFLSchema _schema;

        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                // Create schema by RFL type. The glue between all the RFL related mechanisms
                _schema = SellenorRFLSchema.Create(CreateRFL, "accpermpers", "AccessPersonal", "urn:schemas:group-ag:content-classes:accesspersonal", "AccessPersonal", typeof(AccessPersonal).Namespace);
            }

            // Initialize schema parent, possible elements especially during creation. This may take time, so it's a separate step.
            // Leave some opportunities to initialize only the needed part up to class schema or instance level.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // Make schema fully complete
                _schema.Parent = AccessPermission.GetRFLClassSchema(false);

                // The class key must match the key given to SellenorRFLSchema.Create above.
                _schema.Tags["classkey"] = "accpermpers";

                // This is a one-to-one relation held on AdmissionEntry.AccessPers. The
                // AdmissionEntry schema is fetched uninitialized to avoid mutual recursion.
                MemberSchema.Admission = _schema.AddPureRelationElement("Admission", AdmissionEntry.GetRFLClassSchema(true), "AccessPers", string.Empty);
                MemberSchema.Admission.Tags["gemini::reftype"] = "single";
                MemberSchema.Admission.Tags["gemini::reversereftype"] = "single";

                _schema.Complete = true;
            }
        }

        public AdmissionEntry Admission
        {
            get
            {
                // Finds the AdmissionEntry whose AccessPers reference equals this ObjectID.
                return Contexts.GetInstanceFrom<AdmissionEntry>(DBContext, AdmissionEntry.MemberSchema.AccessPers, ObjectID);
            }

            set
            {
                // Remove reference from other object, if any
                var oldObject = this.Admission;
                // The old entry is detached before the new one is linked, which keeps the relation
                // single on both sides.
                if (oldObject != value && oldObject != null)
                {
                    oldObject.AccessPers = null;
                }

                // This will change the database if the related object is already stored in the database
                if (value != null)
                {
                    value.AccessPers = this;
                }
            }
        }

        /// <summary>
        /// Base constructor for <see cref="AccessPersonal"/>. You don't need to call this explicitly since it's called even if you don't.
        /// </summary>
        public AccessPersonal()
        {
        }

        /// <summary>
        /// Constructor taking another instance as parameter.
        /// </summary>
        /// <param name="other">Instance to create a copy.</param>
        public AccessPersonal(AccessPersonal other)
            : base(other)
        {
        }

        /// <summary>
        /// Retrieves SellenorRFLSchema class instance for AccessPersonal. The initialization will happen eventually.
        /// </summary>
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }

        /// <summary>
        /// Retrieves SellenorRFLSchema class instance for AccessPersonal, possibly ignoring the fact that initialization should happen.
        /// </summary>
        /// <param name="ignoreInitialization">Flag whether the RFLSchema will be initialized, in case it's not already initialized. You won't use ignoring normally, since the value is subject to change without being model structure specific. You can ignore initialization, if you know you don't need the full schema but the partial structure is enough (no investigation of class internals is needed).</param>
        public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <inheritdoc />
        public override SellenorRFLSchema Schema
        {
            get
            {
                // This returns null until the class schema has been requested once.
                return _schema;
            }
        }

        /// <summary>
        /// Clone this instance, including all related instances (deep copy), no data gets shared afterwards (except DBContext, since the framework manages this as context.).
        /// </summary>
        /// <returns>AccessPersonal - The cloned instance.</returns>
        public AccessPersonal Clone()
        {
            return (AccessPersonal)CloneRFL();
        }

        /// <inheritdoc />
        public override SellenorReflection CloneRFL()
        {
            return new AccessPersonal(this);
        }

        private static SellenorReflection CreateRFL()
        {
            return new AccessPersonal();
        }
        /// <summary>
        /// Implements the SellenorRFLSchemaElements for AccessPersonal.
        /// </summary>
        public new class MemberSchema : AccessPermission.MemberSchema
        {
            public static SellenorRFLSchemaElement Admission { get; internal set; }
        }
    }
}

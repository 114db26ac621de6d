namespace TC
{
    using MelvoRa.Gemini;

    using MelvoRa.Gemini.ToolConfiguration;

    /// <summary>
    /// Implementation of <see cref="AccessPermission"/> for management of Admins.
    /// </summary>
    public class AccessAdministrator : AccessPermission
    {
        private static SellenorRFLSchema _schema;

        /// <summary>
        /// The schema is created first, then completed unless ignoreInitialization is true. This
        /// lets related schemas reference it before its elements exist.
        /// </summary>
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                // Create schema by RFL type. The glue between all the RFL related mechanisms
                _schema = SellenorRFLSchema.Create(CreateRFL, "accpermadm", "AccessAdministrator", "urn:schemas:group-ag:content-classes:accessadministrator", "AccessAdministrator", typeof(AccessAdministrator).Namespace);
            }

            // Initialize schema parent, possible elements especially during creation. This may take time, so it's a separate step.
            // Leave some opportunities to initialize only the needed part up to class schema or instance level.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // Make schema fully complete
                _schema.Parent = AccessPermission.GetRFLClassSchema(false);

                // The class key must match the key given to SellenorRFLSchema.Create above.
                _schema.Tags["classkey"] = "accpermadm";

                // This is a one-to-one relation stored on AdmissionEntry.AccessAdmin, not on this
                // object. The AdmissionEntry schema is fetched uninitialized to avoid recursion
                // between the two schemas.
                MemberSchema.Admission = _schema.AddPureRelationElement("Admission", AdmissionEntry.GetRFLClassSchema(true), "AccessAdmin", string.Empty);
                MemberSchema.Admission.Tags["gemini::reftype"] = "single";
                MemberSchema.Admission.Tags["gemini::reversereftype"] = "single";

                // Setting Complete last means a failure partway through leaves the schema to be
                // completed again on the next call.
                _schema.Complete = true;
            }
        }

        public AdmissionEntry Admission
        {
            get
            {
                // Looks up the AdmissionEntry whose AccessAdmin reference equals this ObjectID.
                return Contexts.GetInstanceFrom<AdmissionEntry>(DBContext, AdmissionEntry.MemberSchema.AccessAdmin, ObjectID);
            }

            set
            {
                // Remove reference from other object, if any
                var oldObject = this.Admission;
                // The previous owner is detached first, so at most one entry points to this
                // administrator.
                if (oldObject != value && oldObject != null)
                {
                    oldObject.AccessAdmin = null;
                }

                // This will change the database if the related object is already stored in the database
                if (value != null)
                {
                    value.AccessAdmin = this;
                }
            }
        }

        /// <summary>
        /// Base constructor for <see cref="AccessAdministrator"/>. You don't need to call this explicitly since it's called even if you don't.
        /// </summary>
        public AccessAdministrator()
        {
        }

        /// <summary>
        /// Constructor taking another instance as parameter.
        /// </summary>
        /// <param name="other">Instance to create a copy.</param>
        public AccessAdministrator(AccessAdministrator other)
            : base(other)
        {
        }

        /// <summary>
        /// Retrieves SellenorRFLSchema class instance for AccessAdministrator. The initialization will happen eventually.
        /// </summary>
        public static SellenorRFLSchema ClassSchema
        {
            get
            {
                return GetRFLClassSchema(false);
            }
        }

        /// <summary>
        /// Retrieves SellenorRFLSchema class instance for AccessAdministrator, possibly ignoring the fact that initialization should happen.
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
                // This returns null until GetRFLClassSchema or ClassSchema has been called at
                // least once.
                return _schema;
            }
        }

        /// <summary>
        /// Clone this instance, including all related instances (deep copy), no data gets shared afterwards (except DBContext, since the framework manages this as context.).
        /// </summary>
        /// <returns>AccessAdministrator - The cloned instance.</returns>
        public AccessAdministrator Clone()
        {
            return (AccessAdministrator)CloneRFL();
        }

        /// <inheritdoc />
        public override SellenorReflection CloneRFL()
        {
            return new AccessAdministrator(this);
        }

        private static SellenorReflection CreateRFL()
        {
            return new AccessAdministrator();
        }
        /// <summary>
        /// Implements the SellenorRFLSchemaElements for AccessAdministrator.
        /// </summary>
        public new class MemberSchema : AccessPermission.MemberSchema
        {
            public static SellenorRFLSchemaElement Admission { get; internal set; }
        }
    }
}

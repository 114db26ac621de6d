/*
 * Defines four job entity classes derived from JobBase, each described by a lazily built static
 * reflection schema from the MelvoRa.Gemini library. Scalar setters pass the member's schema
 * element, the old value and the new value to SetChanged before storing. Single-valued relations
 * keep only a long object ID and resolve the object on each read through Contexts.GetInstance
 * against the entity's DBContext, while the one multi-valued relation is queried and maintained
 * from the related side. Each class creates its schema on first request and fills it once: it sets
 * JobBase's schema as parent and stores the new member elements in its nested MemberSchema, which
 * the setters use to name what changed. Clone goes through CloneRFL to the copy constructor, and
 * CreateRFL lets the schema make empty instances.
 */
namespace TC
{
    #region JobDLPCollect

    /// <summary>
    /// A JobBase job with one flag and two single-valued relations, to an FPSlamaAttaDLPCol and to
    /// a DLPCollectConfig; each relation is stored only as a long ID and turned into an object on
    /// demand.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN020:UsingMissingSection", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN060:ClassMustInheritFromSellenorDBEntity", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN097:RflSchemaAttribsRecommeded", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN065:MissingPublicPropertyClone", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN069:ClassWithNamespace", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
    public class JobDLPCollect : JobBase
    {
        #region Member

        /// <summary>
        /// Backing field for PreventCollectNoAtta; the parameterless constructor sets it to false
        /// and the copy constructor copies it.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN052:PropertyMustOrMayBeVirtual", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN007:PropertiesMustBeNullableEitherWayNot", Justification = "PropertiesMustBeNullableEitherWayNot")]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnPreventCollectNoAtta;

        /// <summary>
        /// ID of the related FPSlamaAttaDLPCol; AttachmentCondition and AttachmentCondition_RefID
        /// both read and write this one field, so the object view and the ID view always agree.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN045:RelationPropertiesShouldHaveSuffix", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN007:PropertiesMustBeNullableEitherWayNot", Justification = "PropertiesMustBeNullableEitherWayNot")]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refAttachmentCondition;

        /// <summary>
        /// ID of the related DLPCollectConfig, shared by CollectConfig and CollectConfig_RefID in
        /// the same way.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN045:RelationPropertiesShouldHaveSuffix", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN007:PropertiesMustBeNullableEitherWayNot", Justification = "PropertiesMustBeNullableEitherWayNot")]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refCollectConfig;

        #endregion Member

        #region Property

        public bool PreventCollectNoAtta
        {
            get
            {
                return m_blnPreventCollectNoAtta;
            }
            set
            {
                // SetChanged runs before the assignment so the second argument still holds the
                // previous value; swapping the two lines would pass the new value as both old and
                // new. MemberSchema.PreventCollectNoAtta is assigned in InitSchema, so the full
                // schema must have been built for the element to exist.
                SetChanged(MemberSchema.PreventCollectNoAtta, m_blnPreventCollectNoAtta, value);
                m_blnPreventCollectNoAtta = value;
            }
        }

        public FPSlamaAttaDLPCol AttachmentCondition
        {
            get
            {
                // Looks the object up again on every read from the stored ID and the entity's
                // DBContext; this class keeps no object reference, so changing
                // AttachmentCondition_RefID changes what this getter returns.
                return MelvoRa.Gemini.Contexts.GetInstance<FPSlamaAttaDLPCol>(DBContext, m_refAttachmentCondition);
            }
            set
            {
                // Only the ID of the assigned object is kept; the change is recorded against the
                // old and new IDs, not against object instances.
                var refid = MelvoRa.Gemini.Contexts.GetObjectID(value);
                SetChanged(MemberSchema.AttachmentCondition, m_refAttachmentCondition, refid);
                m_refAttachmentCondition = refid;
            }
        }

        /// <summary>
        /// Raw-ID view of the same relation; it records changes under the same
        /// MemberSchema.AttachmentCondition element as the object setter, so both paths look
        /// identical to change tracking.
        /// </summary>
        public long AttachmentCondition_RefID
        {
            get
            {
                return m_refAttachmentCondition;
            }
            set
            {
                SetChanged(MemberSchema.AttachmentCondition, m_refAttachmentCondition, value);
                m_refAttachmentCondition = value;
            }
        }

        public DLPCollectConfig CollectConfig
        {
            get
            {
                // Resolved from m_refCollectConfig on each read, like AttachmentCondition.
                return MelvoRa.Gemini.Contexts.GetInstance<DLPCollectConfig>(DBContext, m_refCollectConfig);
            }
            set
            {
                // Reduced to an ID with GetObjectID; the change is logged against
                // MemberSchema.CollectConfig before the field is overwritten, as in the other
                // setters.
                var refid = MelvoRa.Gemini.Contexts.GetObjectID(value);
                SetChanged(MemberSchema.CollectConfig, m_refCollectConfig, refid);
                m_refCollectConfig = refid;
            }
        }

        /// <summary>
        /// ID-only access to the CollectConfig relation, sharing its field and schema element.
        /// </summary>
        public long CollectConfig_RefID
        {
            get
            {
                return m_refCollectConfig;
            }
            set
            {
                SetChanged(MemberSchema.CollectConfig, m_refCollectConfig, value);
                m_refCollectConfig = value;
            }
        }
        #endregion Property

        #region Construction
        /// <summary>
        /// Fields are assigned directly rather than through the setters, so building a new instance
        /// makes no SetChanged calls; both relation IDs start at 0.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN031:GemInitializePropertiesInConstructor", Justification = "GemInitializePropertiesInConstructor")]
        public JobDLPCollect() : base()
        {
            m_blnPreventCollectNoAtta = false;
            m_refAttachmentCondition = 0;
            m_refCollectConfig = 0;
        }

        /// <summary>
        /// Runs the JobBase copy first, then takes the flag straight from the other instance's
        /// field, bypassing the setter and therefore SetChanged.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN030:VirtualMethodOrVirtualPropInCtorCalled", Justification = "VirtualMethodOrVirtualPropInCtorCalled")]
        public JobDLPCollect(JobDLPCollect other) : base((JobBase)other)
        {
            m_blnPreventCollectNoAtta = other.m_blnPreventCollectNoAtta;
        }

        #endregion Construction

        #region Schema

        /// <summary>
        /// One schema per class, shared by every instance; it is null until InitSchema first runs
        /// and is only assigned there.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN069:ClassWithNamespace", Justification = "CoveredByReview MUC")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN032:ClassHasToBeSealed", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
        private static MelvoRa.Gemini.SellenorRFLSchema _schema;

        /// <summary>
        /// Builds the schema in two stages. The first call creates the object with the CreateRFL
        /// factory and its names. Unless ignoreInitialization is true, it then fills in parent,
        /// tags and member elements once and sets Complete. Passing true returns the schema without
        /// filling it, which is how this class asks for the related classes' schemas when adding
        /// relation elements.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN049:GeminiRflSchemaShouldBeWrapped", Justification = "GeminiRflSchemaShouldBeWrapped")]
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "jodlpcol", "JobDLPCollect", "urn:schemas:group-ag:content-classes:jobdlpcollect", "JobDLPCollect", nameof(TC));
            }

            // Complete stops the filling block from running again, so the elements are added only
            // once however often the schema is requested with false.
            if (!ignoreInitialization && !_schema.Complete)
            {
                // The parent schema is requested with false, so JobBase's own schema is fully
                // built before this one is linked to it.
                _schema.Parent = JobBase.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "jodlpcol";
                _schema.Tags["language"] = "lss";
                // The element is stored in MemberSchema so that the PreventCollectNoAtta setter
                // can name it when reporting a change.
                MemberSchema.PreventCollectNoAtta = _schema.AddSchemaElement(typeof(bool), "PreventCollectNoAtta", 0);
                // The relation element is registered under the name of the ID property,
                // AttachmentCondition_RefID, and names DLPCollectJob as the reference on the
                // FPSlamaAttaDLPCol side.
                MemberSchema.AttachmentCondition = _schema.AddRelationSchemaElement(typeof(FPSlamaAttaDLPCol), "AttachmentCondition_RefID", FPSlamaAttaDLPCol.GetRFLClassSchema(true), "DLPCollectJob");
                MemberSchema.AttachmentCondition.Tags["oppositereferencename"] = "DLPCollectJob";
                MemberSchema.AttachmentCondition.Tags["LNDEmbedded"] = "true";
                // Containment is tagged true for this relation only; the CollectConfig relation
                // below has no containment tag.
                MemberSchema.AttachmentCondition.Tags["gemini::containment"] = "true";
                // Tagged single on both ends, so one attachment condition pairs with one collect
                // job.
                MemberSchema.AttachmentCondition.Tags["gemini::reftype"] = "single";
                MemberSchema.AttachmentCondition.Tags["gemini::reversereftype"] = "single";
                // Like the relation above, it is registered under its ID property name,
                // CollectConfig_RefID, and names DLPCollectJobs as the reference on the
                // DLPCollectConfig side.
                MemberSchema.CollectConfig = _schema.AddRelationSchemaElement(typeof(DLPCollectConfig), "CollectConfig_RefID", DLPCollectConfig.GetRFLClassSchema(true), "DLPCollectJobs");
                MemberSchema.CollectConfig.Tags["oppositereferencename"] = "DLPCollectJobs";
                MemberSchema.CollectConfig.Tags["LNDEmbedded"] = "true";
                MemberSchema.CollectConfig.Tags["gemini::reftype"] = "single";
                // Single on this side and multi on the reverse side, matching the plural opposite
                // name DLPCollectJobs: one config can be referenced by many collect jobs.
                MemberSchema.CollectConfig.Tags["gemini::reversereftype"] = "multi";
                // Set last, so a schema marked Complete has its parent, tags and all three
                // elements in place.
                _schema.Complete = true;
            }
        }

        /// <summary>
        /// Hides JobBase.MemberSchema while inheriting from it, so JobDLPCollect.MemberSchema gives
        /// access to the inherited JobBase members and to the three elements below; the setters are
        /// internal and are assigned in InitSchema.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN032:ClassHasToBeSealed", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
        public new class MemberSchema : JobBase.MemberSchema
        {
            public static MelvoRa.Gemini.SellenorRFLSchemaElement PreventCollectNoAtta { get; internal set; }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement AttachmentCondition { get; internal set; }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement CollectConfig { get; internal set; }
        }

        /// <summary>
        /// Always asks for the fully initialised schema.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN047:ClassPropertyInClassWithSchema", Justification = "GEMGEN047:ClassPropertyInClassWithSchema")]
        public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema => GetRFLClassSchema(false);

        /// <summary>
        /// Every public path to the static schema goes through here, which is what triggers lazy
        /// creation.
        /// </summary>
        public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Returns the static field without initialising it, so it is null until GetRFLClassSchema
        /// or ClassSchema has run at least once.
        /// </summary>
        public override MelvoRa.Gemini.SellenorRFLSchema Schema => _schema;

        /// <summary>
        /// Hides the base Clone to return the derived type; the cast relies on CloneRFL returning a
        /// JobDLPCollect, which the override below does and any subclass override must keep doing.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN069:ClassWithNamespace", Justification = "CoveredByReview MUC")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN094:MissingShadowingOrHiding", Justification = "MissingShadowingOrHiding")]
        public new JobDLPCollect Clone()
        {
            return (JobDLPCollect)CloneRFL();
        }

        /// <summary>
        /// Copies through the copy constructor, so the clone holds exactly what that constructor
        /// and the JobBase copy carry over.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN070:CloneRFLArgumentsInCloneCalled", Justification = "Coding standard violation that cannot be fixed for backwards compatibility", Scope = "member", Target = "~M:TC.JobDLPCollect.CloneRFL")]
        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
            return new JobDLPCollect(this);
        }


        /// <summary>
        /// Factory passed to SellenorRFLSchema.Create, so the schema can create empty instances through
        /// the parameterless constructor.
        /// </summary>
        private static MelvoRa.Gemini.SellenorReflection CreateRFL()
        {
            return new JobDLPCollect();
        }

        #endregion Schema

    }

    #endregion JobDLPCollect

    #region JobDLPReview

    /// <summary>
    /// A JobBase job with one flag and one single-valued relation to an FPSlamaAttaDLPRev. It
    /// follows the same field, setter and schema pattern as JobDLPCollect but has no config
    /// relation.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN020:UsingMissingSection", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN060:ClassMustInheritFromSellenorDBEntity", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN097:RflSchemaAttribsRecommeded", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN065:MissingPublicPropertyClone", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN069:ClassWithNamespace", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
    public class JobDLPReview : JobBase
    {
        #region Member

        /// <summary>
        /// Backing field for PreventReviewNoAtta; false after default construction, copied by the
        /// copy constructor.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN052:PropertyMustOrMayBeVirtual", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN007:PropertiesMustBeNullableEitherWayNot", Justification = "PropertiesMustBeNullableEitherWayNot")]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool m_blnPreventReviewNoAtta;

        /// <summary>
        /// ID of the related FPSlamaAttaDLPRev, shared by AttachmentCondition and
        /// AttachmentCondition_RefID.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN045:RelationPropertiesShouldHaveSuffix", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN007:PropertiesMustBeNullableEitherWayNot", Justification = "PropertiesMustBeNullableEitherWayNot")]
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private long m_refAttachmentCondition;

        #endregion Member

        #region Property

        public bool PreventReviewNoAtta
        {
            get
            {
                return m_blnPreventReviewNoAtta;
            }
            set
            {
                // The old value is read before assignment, so SetChanged sees the previous and the
                // new flag.
                SetChanged(MemberSchema.PreventReviewNoAtta, m_blnPreventReviewNoAtta, value);
                m_blnPreventReviewNoAtta = value;
            }
        }

        public FPSlamaAttaDLPRev AttachmentCondition
        {
            get
            {
                // Resolved from the stored ID on every read; nothing is cached in this class.
                return MelvoRa.Gemini.Contexts.GetInstance<FPSlamaAttaDLPRev>(DBContext, m_refAttachmentCondition);
            }
            set
            {
                // Only the object's ID is stored and tracked.
                var refid = MelvoRa.Gemini.Contexts.GetObjectID(value);
                SetChanged(MemberSchema.AttachmentCondition, m_refAttachmentCondition, refid);
                m_refAttachmentCondition = refid;
            }
        }

        /// <summary>
        /// ID-only access to the same relation, logged under the same schema element as the object
        /// setter.
        /// </summary>
        public long AttachmentCondition_RefID
        {
            get
            {
                return m_refAttachmentCondition;
            }
            set
            {
                SetChanged(MemberSchema.AttachmentCondition, m_refAttachmentCondition, value);
                m_refAttachmentCondition = value;
            }
        }
        #endregion Property

        #region Construction
        /// <summary>
        /// Direct field assignment; no change tracking while constructing.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN031:GemInitializePropertiesInConstructor", Justification = "GemInitializePropertiesInConstructor")]
        public JobDLPReview() : base()
        {
            m_blnPreventReviewNoAtta = false;
            m_refAttachmentCondition = 0;
        }

        /// <summary>
        /// Copies the flag field directly after the JobBase copy, without SetChanged.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN030:VirtualMethodOrVirtualPropInCtorCalled", Justification = "VirtualMethodOrVirtualPropInCtorCalled")]
        public JobDLPReview(JobDLPReview other) : base((JobBase)other)
        {
            m_blnPreventReviewNoAtta = other.m_blnPreventReviewNoAtta;
        }

        #endregion Construction

        #region Schema

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN069:ClassWithNamespace", Justification = "CoveredByReview MUC")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN032:ClassHasToBeSealed", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
        private static MelvoRa.Gemini.SellenorRFLSchema _schema;

        /// <summary>
        /// Same two-stage lazy build as in JobDLPCollect: create on first call, fill once unless
        /// ignoreInitialization is true.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN049:GeminiRflSchemaShouldBeWrapped", Justification = "GeminiRflSchemaShouldBeWrapped")]
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "jodlprev", "JobDLPReview", "urn:schemas:group-ag:content-classes:jobdlpreview", "JobDLPReview", nameof(TC));
            }

            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = JobBase.GetRFLClassSchema(false);
                // Only the classkey tag is set here; unlike JobDLPCollect, no language tag is
                // added.
                _schema.Tags["classkey"] = "jodlprev";
                MemberSchema.PreventReviewNoAtta = _schema.AddSchemaElement(typeof(bool), "PreventReviewNoAtta", 0);
                // Registered under the ID property name and pointing back through DLPReviewJob on
                // the FPSlamaAttaDLPRev side.
                MemberSchema.AttachmentCondition = _schema.AddRelationSchemaElement(typeof(FPSlamaAttaDLPRev), "AttachmentCondition_RefID", FPSlamaAttaDLPRev.GetRFLClassSchema(true), "DLPReviewJob");
                MemberSchema.AttachmentCondition.Tags["oppositereferencename"] = "DLPReviewJob";
                MemberSchema.AttachmentCondition.Tags["LNDEmbedded"] = "true";
                // Tagged as containment and single on both ends, like the attachment condition of
                // the collect job.
                MemberSchema.AttachmentCondition.Tags["gemini::containment"] = "true";
                MemberSchema.AttachmentCondition.Tags["gemini::reftype"] = "single";
                MemberSchema.AttachmentCondition.Tags["gemini::reversereftype"] = "single";
                // Marks the schema as built, so later requests skip the filling block.
                _schema.Complete = true;
            }
        }

        /// <summary>
        /// Hides and extends JobBase.MemberSchema with this class's two elements.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN032:ClassHasToBeSealed", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
        public new class MemberSchema : JobBase.MemberSchema
        {
            public static MelvoRa.Gemini.SellenorRFLSchemaElement PreventReviewNoAtta { get; internal set; }

            public static MelvoRa.Gemini.SellenorRFLSchemaElement AttachmentCondition { get; internal set; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN047:ClassPropertyInClassWithSchema", Justification = "GEMGEN047:ClassPropertyInClassWithSchema")]
        public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema => GetRFLClassSchema(false);

        public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Null until the static schema has been requested at least once.
        /// </summary>
        public override MelvoRa.Gemini.SellenorRFLSchema Schema => _schema;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN069:ClassWithNamespace", Justification = "CoveredByReview MUC")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN094:MissingShadowingOrHiding", Justification = "MissingShadowingOrHiding")]
        public new JobDLPReview Clone()
        {
            return (JobDLPReview)CloneRFL();
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN070:CloneRFLArgumentsInCloneCalled", Justification = "Coding standard violation that cannot be fixed for backwards compatibility", Scope = "member", Target = "~M:TC.JobDLPReview.CloneRFL")]
        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
            return new JobDLPReview(this);
        }


        /// <summary>
        /// Factory handed to SellenorRFLSchema.Create for creating empty instances.
        /// </summary>
        private static MelvoRa.Gemini.SellenorReflection CreateRFL()
        {
            return new JobDLPReview();
        }

        #endregion Schema

    }

    #endregion JobDLPReview

    #region JobExtractVariable

    /// <summary>
    /// A JobBase job with no fields of its own. It holds a multi-valued relation to
    /// ExtractedVariable that is stored on the ExtractedVariable side and reached through this
    /// job's ObjectID.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN020:UsingMissingSection", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN060:ClassMustInheritFromSellenorDBEntity", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN097:RflSchemaAttribsRecommeded", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN065:MissingPublicPropertyClone", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN069:ClassWithNamespace", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
    public class JobExtractVariable : JobBase
    {
        #region Property

        /// <summary>
        /// No backing field: the collection lives in the DBContext and is found through the
        /// ExtractedVariable.JobExtractVar element.
        /// </summary>
        public MelvoRa.Gemini.SellenorDBCollection<ExtractedVariable> Variables
        {
            get
            {
                // Queries the ExtractedVariable instances whose JobExtractVar reference equals
                // this job's ObjectID, so the result depends on ObjectID and on what the context
                // currently holds.
                return MelvoRa.Gemini.Contexts.GetInstances<ExtractedVariable>(DBContext, ExtractedVariable.MemberSchema.JobExtractVar, ObjectID);
            }
            set
            {
                // Assigning a collection runs MaintainInstances in Set mode. Add and Remove
                // modes are used by VariablesAdd and VariablesRemove below.
                MelvoRa.Gemini.Contexts.MaintainInstances<ExtractedVariable>(DBContext, value, ExtractedVariable.GetRFLClassSchema(true), ExtractedVariable.MemberSchema.JobExtractVar, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Set);
            }
        }
        /// <summary>
        /// Adds the given variables to this job's set by running MaintainInstances in Add mode
        /// against the same schema element and ObjectID that the getter uses.
        /// </summary>
        public void VariablesAdd(MelvoRa.Gemini.SellenorDBCollection<ExtractedVariable> others)
        {
            MelvoRa.Gemini.Contexts.MaintainInstances<ExtractedVariable>(DBContext, others, ExtractedVariable.GetRFLClassSchema(true), ExtractedVariable.MemberSchema.JobExtractVar, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Add);
        }

        /// <summary>
        /// Same call in Remove mode, taking the given variables out of this job's set.
        /// </summary>
        public void VariablesRemove(MelvoRa.Gemini.SellenorDBCollection<ExtractedVariable> others)
        {
            MelvoRa.Gemini.Contexts.MaintainInstances<ExtractedVariable>(DBContext, others, ExtractedVariable.GetRFLClassSchema(true), ExtractedVariable.MemberSchema.JobExtractVar, ObjectID, MelvoRa.Gemini.Contexts.MaintenanceMode.Remove);
        }

        #endregion Property

        #region Construction
        /// <summary>
        /// No fields to initialise; everything comes from JobBase.
        /// </summary>
        public JobExtractVariable() : base()
        {
        }

        /// <summary>
        /// Only the JobBase copy runs; the Variables relation has no field here to copy.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN030:VirtualMethodOrVirtualPropInCtorCalled", Justification = "VirtualMethodOrVirtualPropInCtorCalled")]
        public JobExtractVariable(JobExtractVariable other) : base((JobBase)other)
        {
        }

        #endregion Construction

        #region Schema

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN069:ClassWithNamespace", Justification = "CoveredByReview MUC")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN032:ClassHasToBeSealed", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
        private static MelvoRa.Gemini.SellenorRFLSchema _schema;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN049:GeminiRflSchemaShouldBeWrapped", Justification = "GeminiRflSchemaShouldBeWrapped")]
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                // Created on first request, like the other job schemas.
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "joev", "JobExtractVariable", "urn:schemas:group-ag:content-classes:jobextractvariable", "JobExtractVariable", nameof(TC));
            }

            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = JobBase.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "joev";
                // A pure relation element: no ID property on this side, with the link kept in the
                // JobExtractVar reference of ExtractedVariable, whose schema is requested without
                // full initialisation.
                MemberSchema.Variables = _schema.AddPureRelationElement("Variables", ExtractedVariable.GetRFLClassSchema(true), "JobExtractVar", string.Empty);
                MemberSchema.Variables.Tags["oppositereferencename"] = "JobExtractVar";
                // Tagged as containment, multi on this side and single on the reverse: a job holds
                // many variables, each belonging to one job.
                MemberSchema.Variables.Tags["gemini::containment"] = "true";
                MemberSchema.Variables.Tags["gemini::reftype"] = "multi";
                MemberSchema.Variables.Tags["gemini::reversereftype"] = "single";
                // Set only after the Variables element and its tags are in place.
                _schema.Complete = true;
            }
        }

        /// <summary>
        /// Adds the Variables element to the inherited JobBase.MemberSchema.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN032:ClassHasToBeSealed", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
        public new class MemberSchema : JobBase.MemberSchema
        {
            public static MelvoRa.Gemini.SellenorRFLSchemaElement Variables { get; internal set; }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN047:ClassPropertyInClassWithSchema", Justification = "GEMGEN047:ClassPropertyInClassWithSchema")]
        public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema => GetRFLClassSchema(false);

        public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Null until the static schema has been requested.
        /// </summary>
        public override MelvoRa.Gemini.SellenorRFLSchema Schema => _schema;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN069:ClassWithNamespace", Justification = "CoveredByReview MUC")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN094:MissingShadowingOrHiding", Justification = "MissingShadowingOrHiding")]
        public new JobExtractVariable Clone()
        {
            // The cast relies on CloneRFL returning a JobExtractVariable.
            return (JobExtractVariable)CloneRFL();
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN070:CloneRFLArgumentsInCloneCalled", Justification = "Coding standard violation that cannot be fixed for backwards compatibility", Scope = "member", Target = "~M:TC.JobExtractVariable.CloneRFL")]
        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
            return new JobExtractVariable(this);
        }


        /// <summary>
        /// Factory handed to SellenorRFLSchema.Create for creating empty instances.
        /// </summary>
        private static MelvoRa.Gemini.SellenorReflection CreateRFL()
        {
            return new JobExtractVariable();
        }

        #endregion Schema

    }

    #endregion JobExtractVariable

    #region JobHealthChecker

    /// <summary>
    /// A JobBase job that adds no members; its code only sets up its own schema and the clone
    /// plumbing.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN020:UsingMissingSection", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN060:ClassMustInheritFromSellenorDBEntity", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN097:RflSchemaAttribsRecommeded", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN065:MissingPublicPropertyClone", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN069:ClassWithNamespace", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
    public class JobHealthChecker : JobBase
    {
        #region Construction
        public JobHealthChecker() : base()
        {
        }

        /// <summary>
        /// Nothing beyond the JobBase copy, since the class adds no fields.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN030:VirtualMethodOrVirtualPropInCtorCalled", Justification = "VirtualMethodOrVirtualPropInCtorCalled")]
        public JobHealthChecker(JobHealthChecker other) : base((JobBase)other)
        {
        }

        #endregion Construction

        #region Schema

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN069:ClassWithNamespace", Justification = "CoveredByReview MUC")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN032:ClassHasToBeSealed", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
        private static MelvoRa.Gemini.SellenorRFLSchema _schema;

        /// <summary>
        /// The two-stage pattern still applies, but the filling block only links the parent and
        /// sets tags.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN049:GeminiRflSchemaShouldBeWrapped", Justification = "GeminiRflSchemaShouldBeWrapped")]
        private static void InitSchema(bool ignoreInitialization)
        {
            if (_schema == null)
            {
                _schema = MelvoRa.Gemini.SellenorRFLSchema.Create(CreateRFL, "johc", "JobHealthChecker", "urn:schemas:group-ag:content-classes:jobhealthchecker", "JobHealthChecker", nameof(TC));
            }

            if (!ignoreInitialization && !_schema.Complete)
            {
                _schema.Parent = JobBase.GetRFLClassSchema(false);
                _schema.Tags["classkey"] = "johc";
                // JobHealthChecker is the only class here that sets the ignore_language tag.
                _schema.Tags["ignore_language"] = "vb";
                _schema.Complete = true;
            }
        }

        /// <summary>
        /// Empty, but declared with new so that JobHealthChecker.MemberSchema resolves and exposes
        /// the inherited JobBase elements.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN032:ClassHasToBeSealed", Justification = "Coding standard violation that cannot be fixed for backwards compatibility")]
        public new class MemberSchema : JobBase.MemberSchema
        {
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN047:ClassPropertyInClassWithSchema", Justification = "GEMGEN047:ClassPropertyInClassWithSchema")]
        public static MelvoRa.Gemini.SellenorRFLSchema ClassSchema => GetRFLClassSchema(false);

        public static MelvoRa.Gemini.SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
        {
            InitSchema(ignoreInitialization);
            return _schema;
        }

        /// <summary>
        /// Null until GetRFLClassSchema or ClassSchema has run.
        /// </summary>
        public override MelvoRa.Gemini.SellenorRFLSchema Schema => _schema;

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN069:ClassWithNamespace", Justification = "CoveredByReview MUC")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN094:MissingShadowingOrHiding", Justification = "MissingShadowingOrHiding")]
        public new JobHealthChecker Clone()
        {
            // The cast relies on CloneRFL returning a JobHealthChecker.
            return (JobHealthChecker)CloneRFL();
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Gemini", "GEMGEN070:CloneRFLArgumentsInCloneCalled", Justification = "Coding standard violation that cannot be fixed for backwards compatibility", Scope = "member", Target = "~M:TC.JobHealthChecker.CloneRFL")]
        public override MelvoRa.Gemini.SellenorReflection CloneRFL()
        {
            return new JobHealthChecker(this);
        }


        /// <summary>
        /// Factory handed to SellenorRFLSchema.Create for creating empty instances.
        /// </summary>
        private static MelvoRa.Gemini.SellenorReflection CreateRFL()
        {
            return new JobHealthChecker();
        }

        #endregion Schema

    }

    #endregion JobHealthChecker
}

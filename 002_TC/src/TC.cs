/*
 * Defines persisted job classes derived from JobBase, each describing itself through a lazily
 * built static SellenorRFLSchema. A call to ClassSchema or GetRFLClassSchema(false) runs
 * InitSchema. InitSchema creates the class's schema once and, on the first full call, sets
 * JobBase's schema as parent, adds class tags and adds one element per property, storing each
 * element in the nested MemberSchema statics. Property setters pass those elements to SetChanged,
 * so the schema should be completed before properties are set. Reference properties keep only
 * object IDs and resolve them through Contexts and DBContext. JobPostProcessing,
 * JobPostProcessingDBScan, JobPreSkipMail and JobQuarantineResend add no members of their own,
 * only a parent and a class key.
 */
namespace TC
{
using System;
using System.IO;
using MelvoRa.Gemini;

/// <summary>
/// Holds seven scalar settings and two references. Four of the settings are Int64 values whose enum
/// type is named only by schema tags, and three are flags; the two references are kept as IDs. Each
/// setter reports the old and new value to SetChanged with its MemberSchema element before storing.
/// </summary>
public class JobPdfCryptSigEnc : JobBase
{
    /// <summary>
    /// The backing fields are hidden from debugger variable windows; the public properties below
    /// expose the same values.
    /// </summary>
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private Int64 m_enuActOnEncrypted;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private Boolean m_blnAllowInvalidCertsForSig;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private Int64 m_enuEncryptionAlgorithm;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private Boolean m_blnIgnoreCertificatePurpose;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private Int64 m_enuMode;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private Boolean m_blnSendUserParameters;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private Int64 m_enuSignatureAlgorithm;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private Int64 m_refEngine;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private Int64 m_refRestrictions;

    /// <summary>
    /// One schema per class, shared by all instances. It stays null until InitSchema first runs.
    /// </summary>
    private static SellenorRFLSchema _schema;
    /// <summary>
    /// Works in two phases. It always makes sure the schema object exists. Only when
    /// ignoreInitialization is false and the schema is not yet Complete does it fill in the parent,
    /// tags and elements.
    /// </summary>
    private static void InitSchema(bool ignoreInitialization)
    {
        // The creation step runs even when ignoreInitialization is true, so a caller asking with
        // true still receives a non-null schema object, though without parent, tags or elements.
        if (_schema == null)
        {
            // The key passed here is repeated in the classkey tag below, so both places must
            // change together.
            _schema = SellenorRFLSchema.Create(CreateRFL, "jocrpdfse", "JobPdfCryptSigEnc", "urn:schemas:group-ag:content-classes:jobpdfcryptsigenc", "JobPdfCryptSigEnc", typeof(JobPdfCryptSigEnc).Namespace);
        }
        // Up to date?
        if (!ignoreInitialization && !_schema.Complete)
        {
            // The parent is requested with false, so JobBase's schema is fully initialized before
            // it becomes this schema's parent.
            _schema.Parent = JobBase.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "jocrpdfse";
            _schema.Tags["language"] = "lss";

            // members
            MemberSchema.ActOnEncrypted = _schema.AddSchemaElement(typeof(Int64), "ActOnEncrypted", 0);
            // The gemini::enumtypename tag links the Int64 element to an enum type by name. The
            // three other Int64 settings get the same kind of tag with their own type names.
            MemberSchema.ActOnEncrypted.Tags["gemini::enumtypename"] = "CryptAction";

            // Boolean elements get no tags; the element alone carries the name and type.
            MemberSchema.AllowInvalidCertsForSig = _schema.AddSchemaElement(typeof(Boolean), "AllowInvalidCertsForSig", 0);

            MemberSchema.EncryptionAlgorithm = _schema.AddSchemaElement(typeof(Int64), "EncryptionAlgorithm", 0);
            MemberSchema.EncryptionAlgorithm.Tags["gemini::enumtypename"] = "PdfCrypt2EncAlg";

            MemberSchema.IgnoreCertificatePurpose = _schema.AddSchemaElement(typeof(Boolean), "IgnoreCertificatePurpose", 0);

            MemberSchema.Mode = _schema.AddSchemaElement(typeof(Int64), "Mode", 0);
            MemberSchema.Mode.Tags["gemini::enumtypename"] = "CryptOutMode";

            MemberSchema.SendUserParameters = _schema.AddSchemaElement(typeof(Boolean), "SendUserParameters", 0);

            MemberSchema.SignatureAlgorithm = _schema.AddSchemaElement(typeof(Int64), "SignatureAlgorithm", 0);
            MemberSchema.SignatureAlgorithm.Tags["gemini::enumtypename"] = "PdfCrypt2SigAlg";

            // references
            MemberSchema.Engine = _schema.AddRelationSchemaElement(typeof(EPPdfCrypt2), "Engine_RefID", EPPdfCrypt2.GetRFLClassSchema(true), "JobsSigEnc");
            // The element is registered under the ID property name Engine_RefID, and the target
            // schema is requested with true. The opposite reference name repeats the last argument
            // of AddRelationSchemaElement.
            MemberSchema.Engine.Tags["oppositereferencename"] = "JobsSigEnc";
            MemberSchema.Engine.Tags["gemini::reftype"] = "single";
            // Single forward and multi reverse: each job points to one engine, while one engine
            // can be pointed at by many jobs.
            MemberSchema.Engine.Tags["gemini::reversereftype"] = "multi";
            // The target schema is again requested with true. The reverse name here is this
            // class's own name.
            MemberSchema.Restrictions = _schema.AddRelationSchemaElement(typeof(PdfRestrictions), "Restrictions_RefID", PdfRestrictions.GetRFLClassSchema(true), "JobPdfCryptSigEnc");
            MemberSchema.Restrictions.Tags["oppositereferencename"] = "JobPdfCryptSigEnc";
            // The containment and embedded tags, with single on both sides, make the restrictions
            // a one-to-one part owned by this job rather than a shared reference like Engine.
            MemberSchema.Restrictions.Tags["LNDEmbedded"] = "true";
            MemberSchema.Restrictions.Tags["gemini::containment"] = "true";
            MemberSchema.Restrictions.Tags["gemini::reftype"] = "single";
            MemberSchema.Restrictions.Tags["gemini::reversereftype"] = "single";

            // Complete is set last. A later call with false then skips the whole block; without
            // it, every ClassSchema read would add all the elements again.
            _schema.Complete = true;
        }
    }

    public Int64 ActOnEncrypted
    {
        get { return m_enuActOnEncrypted; }
        set {
            // SetChanged must run before the assignment so that it sees the old value in the
            // field. Swapping the two lines would pass the new value as both old and new.
            SetChanged(MemberSchema.ActOnEncrypted, m_enuActOnEncrypted, value);
            m_enuActOnEncrypted = value;
        }
    }
    public Boolean AllowInvalidCertsForSig
    {
        get { return m_blnAllowInvalidCertsForSig; }
        set {
            SetChanged(MemberSchema.AllowInvalidCertsForSig, m_blnAllowInvalidCertsForSig, value);
            m_blnAllowInvalidCertsForSig = value;
        }
    }
    public Int64 EncryptionAlgorithm
    {
        get { return m_enuEncryptionAlgorithm; }
        set {
            SetChanged(MemberSchema.EncryptionAlgorithm, m_enuEncryptionAlgorithm, value);
            m_enuEncryptionAlgorithm = value;
        }
    }
    public Boolean IgnoreCertificatePurpose
    {
        get { return m_blnIgnoreCertificatePurpose; }
        set {
            SetChanged(MemberSchema.IgnoreCertificatePurpose, m_blnIgnoreCertificatePurpose, value);
            m_blnIgnoreCertificatePurpose = value;
        }
    }
    /// <summary>
    /// Same raw Int64 pattern as ActOnEncrypted; its enum type name comes only from the schema tag.
    /// </summary>
    public Int64 Mode
    {
        get { return m_enuMode; }
        set {
            SetChanged(MemberSchema.Mode, m_enuMode, value);
            m_enuMode = value;
        }
    }
    public Boolean SendUserParameters
    {
        get { return m_blnSendUserParameters; }
        set {
            SetChanged(MemberSchema.SendUserParameters, m_blnSendUserParameters, value);
            m_blnSendUserParameters = value;
        }
    }
    public Int64 SignatureAlgorithm
    {
        get { return m_enuSignatureAlgorithm; }
        set {
            SetChanged(MemberSchema.SignatureAlgorithm, m_enuSignatureAlgorithm, value);
            m_enuSignatureAlgorithm = value;
        }
    }

    // References
    public EPPdfCrypt2 Engine
    {
        // Each read looks the object up again through Contexts, using this object's DBContext and
        // the stored ID.
        get { return Contexts.GetInstance<EPPdfCrypt2>(DBContext, m_refEngine); }
        set {
            // Only the ID returned by GetObjectID is kept; the object passed in is not held.
            Int64 intValue = Contexts.GetObjectID(value);
            // Engine and Engine_RefID both report under MemberSchema.Engine, so a change through
            // either property counts as the same member change.
            SetChanged(MemberSchema.Engine, m_refEngine, intValue);
            m_refEngine = intValue;
        }
    }
    /// <summary>
    /// Writes the raw ID without any lookup, so it does not check that an object with that ID
    /// exists.
    /// </summary>
    public Int64 Engine_RefID
    {
        get { return m_refEngine; }
        set {
            SetChanged(MemberSchema.Engine, m_refEngine, value);
            m_refEngine = value;
        }
    }
    public PdfRestrictions Restrictions
    {
        // Resolved the same way as Engine, through Contexts and DBContext, on every read.
        get { return Contexts.GetInstance<PdfRestrictions>(DBContext, m_refRestrictions); }
        set {
            Int64 intValue = Contexts.GetObjectID(value);
            SetChanged(MemberSchema.Restrictions, m_refRestrictions, intValue);
            m_refRestrictions = intValue;
        }
    }
    public Int64 Restrictions_RefID
    {
        get { return m_refRestrictions; }
        set {
            SetChanged(MemberSchema.Restrictions, m_refRestrictions, value);
            m_refRestrictions = value;
        }
    }

    /// <summary>
    /// Puts every setting at its zero value directly in the fields, so no change is reported. For
    /// example, a new job reads Mode 0 and Engine_RefID 0.
    /// </summary>
    public JobPdfCryptSigEnc()
    {
        m_enuActOnEncrypted = (Int64) 0;
        m_blnAllowInvalidCertsForSig = false;
        m_enuEncryptionAlgorithm = (Int64) 0;
        m_blnIgnoreCertificatePurpose = false;
        m_enuMode = (Int64) 0;
        m_blnSendUserParameters = false;
        m_enuSignatureAlgorithm = (Int64) 0;
        m_refEngine = (Int64) 0;
        m_refRestrictions = (Int64) 0;
    }

    /// <summary>
    /// Copies the seven scalar settings straight into the fields after passing other to the JobBase
    /// copy constructor. Because the setters are bypassed, SetChanged is not called for these
    /// values.
    /// </summary>
    public JobPdfCryptSigEnc(JobPdfCryptSigEnc other)
        : base(other)
    {
        m_enuActOnEncrypted = other.m_enuActOnEncrypted;
        m_blnAllowInvalidCertsForSig = other.m_blnAllowInvalidCertsForSig;
        m_enuEncryptionAlgorithm = other.m_enuEncryptionAlgorithm;
        m_blnIgnoreCertificatePurpose = other.m_blnIgnoreCertificatePurpose;
        m_enuMode = other.m_enuMode;
        m_blnSendUserParameters = other.m_blnSendUserParameters;
        m_enuSignatureAlgorithm = other.m_enuSignatureAlgorithm;
    }

    /// <summary>
    /// Always passes false, so it returns a completed schema.
    /// </summary>
    public static SellenorRFLSchema ClassSchema
    {
        get { return GetRFLClassSchema(false); }
    }
    /// <summary>
    /// With true, the schema may come back without parent, tags or elements. With false, InitSchema
    /// finishes it first.
    /// </summary>
    public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
        InitSchema(ignoreInitialization);
        return _schema;
    }

    /// <summary>
    /// Returns the static field as it is, without calling InitSchema, so it reflects only whatever
    /// initialization has already happened.
    /// </summary>
    public override SellenorRFLSchema Schema
    {
        get { return _schema; }
    }

    /// <summary>
    /// The cast holds because CloneRFL, overridden below, builds the copy through this class's copy
    /// constructor.
    /// </summary>
    public JobPdfCryptSigEnc Clone()
    {
        return (JobPdfCryptSigEnc) this.CloneRFL();
    }
    public override SellenorReflection CloneRFL()
    {
        return new JobPdfCryptSigEnc(this);
    }
    /// <summary>
    /// Factory handed to SellenorRFLSchema.Create so the schema can create empty instances of this
    /// class.
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
        return new JobPdfCryptSigEnc();
    }

    /// <summary>
    /// Derives from JobBase.MemberSchema, so inherited element names can be reached through this
    /// nested class too. The setters are internal, and these statics are assigned only in
    /// InitSchema.
    /// </summary>
    public class MemberSchema : JobBase.MemberSchema
    {
         static public SellenorRFLSchemaElement ActOnEncrypted { get; internal set; }
         static public SellenorRFLSchemaElement AllowInvalidCertsForSig { get; internal set; }
         static public SellenorRFLSchemaElement EncryptionAlgorithm { get; internal set; }
         static public SellenorRFLSchemaElement IgnoreCertificatePurpose { get; internal set; }
         static public SellenorRFLSchemaElement Mode { get; internal set; }
         static public SellenorRFLSchemaElement SendUserParameters { get; internal set; }
         static public SellenorRFLSchemaElement SignatureAlgorithm { get; internal set; }

         /// <summary>
         /// Relation elements, added by AddRelationSchemaElement rather than AddSchemaElement.
         /// </summary>
         static public SellenorRFLSchemaElement Engine { get; internal set; }
         static public SellenorRFLSchemaElement Restrictions { get; internal set; }
    }
}

/// <summary>
/// Holds five verification flags and one engine reference, following the same field, setter and
/// schema pattern as JobPdfCryptSigEnc.
/// </summary>
public class JobPdfCryptVer : JobBase
{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private Boolean m_blnAllowInvalidCertsForVer;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private Boolean m_blnAllowUnknownCertsForVer;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private Boolean m_blnDetachSignature;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private Boolean m_blnDoNotCheckCertificates;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private Boolean m_blnNoImportOnVer;
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private Int64 m_refEngine;

    private static SellenorRFLSchema _schema;
    private static void InitSchema(bool ignoreInitialization)
    {
        if (_schema == null)
        {
            // The classkey tag set below repeats this key.
            _schema = SellenorRFLSchema.Create(CreateRFL, "jocrpdfve", "JobPdfCryptVer", "urn:schemas:group-ag:content-classes:jobpdfcryptver", "JobPdfCryptVer", typeof(JobPdfCryptVer).Namespace);
        }
        // Up to date?
        if (!ignoreInitialization && !_schema.Complete)
        {
            // JobBase's schema is completed before it is set as parent, as in the other job
            // classes.
            _schema.Parent = JobBase.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "jocrpdfve";
            _schema.Tags["language"] = "lss";

            // members
            MemberSchema.AllowInvalidCertsForVer = _schema.AddSchemaElement(typeof(Boolean), "AllowInvalidCertsForVer", 0);

            MemberSchema.AllowUnknownCertsForVer = _schema.AddSchemaElement(typeof(Boolean), "AllowUnknownCertsForVer", 0);

            MemberSchema.DetachSignature = _schema.AddSchemaElement(typeof(Boolean), "DetachSignature", 0);

            MemberSchema.DoNotCheckCertificates = _schema.AddSchemaElement(typeof(Boolean), "DoNotCheckCertificates", 0);

            MemberSchema.NoImportOnVer = _schema.AddSchemaElement(typeof(Boolean), "NoImportOnVer", 0);

            // references
            MemberSchema.Engine = _schema.AddRelationSchemaElement(typeof(EPPdfCrypt2), "Engine_RefID", EPPdfCrypt2.GetRFLClassSchema(true), "JobsVer");
            // The reverse name JobsVer differs from JobsSigEnc, which keeps the engine's
            // back-references to verification jobs apart from its back-references to sign/encrypt
            // jobs.
            MemberSchema.Engine.Tags["oppositereferencename"] = "JobsVer";
            MemberSchema.Engine.Tags["gemini::reftype"] = "single";
            // One engine per job, while many jobs can share one engine.
            MemberSchema.Engine.Tags["gemini::reversereftype"] = "multi";

            // Marks the schema done so later full calls do not add the elements a second time.
            _schema.Complete = true;
        }
    }

    public Boolean AllowInvalidCertsForVer
    {
        get { return m_blnAllowInvalidCertsForVer; }
        set {
            // SetChanged needs the old value still in the field, so it runs before the assignment.
            SetChanged(MemberSchema.AllowInvalidCertsForVer, m_blnAllowInvalidCertsForVer, value);
            m_blnAllowInvalidCertsForVer = value;
        }
    }
    public Boolean AllowUnknownCertsForVer
    {
        get { return m_blnAllowUnknownCertsForVer; }
        set {
            SetChanged(MemberSchema.AllowUnknownCertsForVer, m_blnAllowUnknownCertsForVer, value);
            m_blnAllowUnknownCertsForVer = value;
        }
    }
    public Boolean DetachSignature
    {
        get { return m_blnDetachSignature; }
        set {
            SetChanged(MemberSchema.DetachSignature, m_blnDetachSignature, value);
            m_blnDetachSignature = value;
        }
    }
    public Boolean DoNotCheckCertificates
    {
        get { return m_blnDoNotCheckCertificates; }
        set {
            SetChanged(MemberSchema.DoNotCheckCertificates, m_blnDoNotCheckCertificates, value);
            m_blnDoNotCheckCertificates = value;
        }
    }
    public Boolean NoImportOnVer
    {
        get { return m_blnNoImportOnVer; }
        set {
            SetChanged(MemberSchema.NoImportOnVer, m_blnNoImportOnVer, value);
            m_blnNoImportOnVer = value;
        }
    }

    // References
    public EPPdfCrypt2 Engine
    {
        // Looked up on every read from the stored ID; an ID of 0 means no engine is set.
        get { return Contexts.GetInstance<EPPdfCrypt2>(DBContext, m_refEngine); }
        set {
            Int64 intValue = Contexts.GetObjectID(value);
            SetChanged(MemberSchema.Engine, m_refEngine, intValue);
            // Shares its field and schema element with Engine_RefID, so both properties report the
            // same change.
            m_refEngine = intValue;
        }
    }
    public Int64 Engine_RefID
    {
        get { return m_refEngine; }
        set {
            SetChanged(MemberSchema.Engine, m_refEngine, value);
            m_refEngine = value;
        }
    }

    /// <summary>
    /// Every flag starts false and the engine ID starts at 0, assigned directly so nothing is
    /// reported as changed.
    /// </summary>
    public JobPdfCryptVer()
    {
        m_blnAllowInvalidCertsForVer = false;
        m_blnAllowUnknownCertsForVer = false;
        m_blnDetachSignature = false;
        m_blnDoNotCheckCertificates = false;
        m_blnNoImportOnVer = false;
        m_refEngine = (Int64) 0;
    }

    /// <summary>
    /// Copies the five flags directly into the fields without calling SetChanged.
    /// </summary>
    public JobPdfCryptVer(JobPdfCryptVer other)
        : base(other)
    {
        m_blnAllowInvalidCertsForVer = other.m_blnAllowInvalidCertsForVer;
        m_blnAllowUnknownCertsForVer = other.m_blnAllowUnknownCertsForVer;
        m_blnDetachSignature = other.m_blnDetachSignature;
        m_blnDoNotCheckCertificates = other.m_blnDoNotCheckCertificates;
        m_blnNoImportOnVer = other.m_blnNoImportOnVer;
    }

    public static SellenorRFLSchema ClassSchema
    {
        get { return GetRFLClassSchema(false); }
    }
    public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
        InitSchema(ignoreInitialization);
        return _schema;
    }

    public override SellenorRFLSchema Schema
    {
        get { return _schema; }
    }

    public JobPdfCryptVer Clone()
    {
        return (JobPdfCryptVer) this.CloneRFL();
    }
    public override SellenorReflection CloneRFL()
    {
        return new JobPdfCryptVer(this);
    }
    /// <summary>
    /// Handed to SellenorRFLSchema.Create so the schema can create empty instances.
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
        return new JobPdfCryptVer();
    }

    /// <summary>
    /// Element holders filled by InitSchema, reached by setters as MemberSchema.X.
    /// </summary>
    public class MemberSchema : JobBase.MemberSchema
    {
         static public SellenorRFLSchemaElement AllowInvalidCertsForVer { get; internal set; }
         static public SellenorRFLSchemaElement AllowUnknownCertsForVer { get; internal set; }
         static public SellenorRFLSchemaElement DetachSignature { get; internal set; }
         static public SellenorRFLSchemaElement DoNotCheckCertificates { get; internal set; }
         static public SellenorRFLSchemaElement NoImportOnVer { get; internal set; }

         static public SellenorRFLSchemaElement Engine { get; internal set; }
    }
}

/// <summary>
/// Has no members of its own. Its schema sets only a parent and a class key, with no language tag,
/// unlike the two crypt job classes.
/// </summary>
public class JobPostProcessing : JobBase
{
    private static SellenorRFLSchema _schema;
    private static void InitSchema(bool ignoreInitialization)
    {
        if (_schema == null)
        {
            // The classkey tag below repeats the key given here.
            _schema = SellenorRFLSchema.Create(CreateRFL, "jopopr", "JobPostProcessing", "urn:schemas:group-ag:content-classes:jobpostprocessing", "JobPostProcessing", typeof(JobPostProcessing).Namespace);
        }
        // Up to date?
        if (!ignoreInitialization && !_schema.Complete)
        {
            // The parent schema is completed before it is attached.
            _schema.Parent = JobBase.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "jopopr";

            // Set so later full calls skip the block.
            _schema.Complete = true;
        }
    }

    /// <summary>
    /// Has nothing to initialize beyond what JobBase's constructor does.
    /// </summary>
    public JobPostProcessing()
    {
    }

    /// <summary>
    /// Relies on the JobBase copy constructor alone, since this class adds no state.
    /// </summary>
    public JobPostProcessing(JobPostProcessing other)
        : base(other)
    {
    }

    public static SellenorRFLSchema ClassSchema
    {
        get { return GetRFLClassSchema(false); }
    }
    public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
        InitSchema(ignoreInitialization);
        return _schema;
    }

    public override SellenorRFLSchema Schema
    {
        get { return _schema; }
    }

    /// <summary>
    /// The cast holds because CloneRFL returns a new instance of this same class.
    /// </summary>
    public JobPostProcessing Clone()
    {
        return (JobPostProcessing) this.CloneRFL();
    }
    public override SellenorReflection CloneRFL()
    {
        return new JobPostProcessing(this);
    }
    private static SellenorReflection CreateRFL()
    {
        return new JobPostProcessing();
    }

    /// <summary>
    /// Empty, but present so that MemberSchema names used through this class resolve to the
    /// inherited JobBase elements.
    /// </summary>
    public class MemberSchema : JobBase.MemberSchema
    {
    }
}

/// <summary>
/// Same memberless pattern as JobPostProcessing, differing only in names, class key and URN.
/// </summary>
public class JobPostProcessingDBScan : JobBase
{
    private static SellenorRFLSchema _schema;
    private static void InitSchema(bool ignoreInitialization)
    {
        if (_schema == null)
        {
            // The classkey tag below repeats this key.
            _schema = SellenorRFLSchema.Create(CreateRFL, "jopoprdbsc", "JobPostProcessingDBScan", "urn:schemas:group-ag:content-classes:jobpostprocessingdbscan", "JobPostProcessingDBScan", typeof(JobPostProcessingDBScan).Namespace);
        }
        // Up to date?
        if (!ignoreInitialization && !_schema.Complete)
        {
            _schema.Parent = JobBase.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "jopoprdbsc";

            // Marks the schema done after the parent and class key are set.
            _schema.Complete = true;
        }
    }

    public JobPostProcessingDBScan()
    {
    }

    /// <summary>
    /// Relies on the JobBase copy constructor alone, since this class adds no state.
    /// </summary>
    public JobPostProcessingDBScan(JobPostProcessingDBScan other)
        : base(other)
    {
    }

    public static SellenorRFLSchema ClassSchema
    {
        get { return GetRFLClassSchema(false); }
    }
    public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
        InitSchema(ignoreInitialization);
        return _schema;
    }

    public override SellenorRFLSchema Schema
    {
        get { return _schema; }
    }

    /// <summary>
    /// The cast holds because CloneRFL creates this same class through its copy constructor.
    /// </summary>
    public JobPostProcessingDBScan Clone()
    {
        return (JobPostProcessingDBScan) this.CloneRFL();
    }
    public override SellenorReflection CloneRFL()
    {
        return new JobPostProcessingDBScan(this);
    }
    private static SellenorReflection CreateRFL()
    {
        return new JobPostProcessingDBScan();
    }

    public class MemberSchema : JobBase.MemberSchema
    {
    }
}

/// <summary>
/// Another memberless job class, with only a parent and a class key in its schema.
/// </summary>
public class JobPreSkipMail : JobBase
{
    private static SellenorRFLSchema _schema;
    private static void InitSchema(bool ignoreInitialization)
    {
        if (_schema == null)
        {
            // The key here and the classkey tag below must match.
            _schema = SellenorRFLSchema.Create(CreateRFL, "joprskm", "JobPreSkipMail", "urn:schemas:group-ag:content-classes:jobpreskipmail", "JobPreSkipMail", typeof(JobPreSkipMail).Namespace);
        }
        // Up to date?
        if (!ignoreInitialization && !_schema.Complete)
        {
            _schema.Parent = JobBase.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "joprskm";

            // Set last, so an initialized schema is not built again.
            _schema.Complete = true;
        }
    }

    public JobPreSkipMail()
    {
    }

    public JobPreSkipMail(JobPreSkipMail other)
        : base(other)
    {
    }

    public static SellenorRFLSchema ClassSchema
    {
        get { return GetRFLClassSchema(false); }
    }
    public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
        InitSchema(ignoreInitialization);
        return _schema;
    }

    public override SellenorRFLSchema Schema
    {
        get { return _schema; }
    }

    /// <summary>
    /// The cast holds because CloneRFL builds the same class.
    /// </summary>
    public JobPreSkipMail Clone()
    {
        return (JobPreSkipMail) this.CloneRFL();
    }
    public override SellenorReflection CloneRFL()
    {
        return new JobPreSkipMail(this);
    }
    private static SellenorReflection CreateRFL()
    {
        return new JobPreSkipMail();
    }

    public class MemberSchema : JobBase.MemberSchema
    {
    }
}

/// <summary>
/// Memberless like the other post-processing jobs. Its schema has only a parent and a class key.
/// </summary>
public class JobQuarantineResend : JobBase
{
    private static SellenorRFLSchema _schema;
    private static void InitSchema(bool ignoreInitialization)
    {
        if (_schema == null)
        {
            // The classkey tag below repeats this key.
            _schema = SellenorRFLSchema.Create(CreateRFL, "joquares", "JobQuarantineResend", "urn:schemas:group-ag:content-classes:jobquarantineresend", "JobQuarantineResend", typeof(JobQuarantineResend).Namespace);
        }
        // Up to date?
        if (!ignoreInitialization && !_schema.Complete)
        {
            _schema.Parent = JobBase.GetRFLClassSchema(false);
            _schema.Tags["classkey"] = "joquares";

            // Completion is set after the parent and tag, ending the full initialization for this
            // class.
            _schema.Complete = true;
        }
    }

    public JobQuarantineResend()
    {
    }

    public JobQuarantineResend(JobQuarantineResend other)
        : base(other)
    {
    }

    public static SellenorRFLSchema ClassSchema
    {
        get { return GetRFLClassSchema(false); }
    }
    public static SellenorRFLSchema GetRFLClassSchema(bool ignoreInitialization)
    {
        InitSchema(ignoreInitialization);
        return _schema;
    }

    /// <summary>
    /// Returns the shared static without initializing it.
    /// </summary>
    public override SellenorRFLSchema Schema
    {
        get { return _schema; }
    }

    public JobQuarantineResend Clone()
    {
        return (JobQuarantineResend) this.CloneRFL();
    }
    public override SellenorReflection CloneRFL()
    {
        return new JobQuarantineResend(this);
    }
    /// <summary>
    /// Factory given to SellenorRFLSchema.Create for creating empty instances.
    /// </summary>
    private static SellenorReflection CreateRFL()
    {
        return new JobQuarantineResend();
    }

    /// <summary>
    /// Empty nested class kept so that MemberSchema lookups through this type resolve to the
    /// inherited JobBase elements.
    /// </summary>
    public class MemberSchema : JobBase.MemberSchema
    {
    }
}
}
